/*
 * Keeps the in-memory list of streams for one TransmissionInfo file and performs every operation
 * on it: reading through IStreamReader, writing through IStreamWriter, adding, deleting by index,
 * validating and searching. Concrete classes are reached only through the StreamType and
 * ChannelType names via Type.GetType and are used as IStream and IChannel. The reader, writer,
 * validator and both names must therefore be set before use. Add and delete report failures as
 * false, with the exception text in errorMsg.
 */
using System;
using System.Collections;
using System.Reflection;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo
{
	public class StreamInfoModel
	{
		#region Members
		ArrayList streamInfos;
		string streamInfoFilename;
		string streamType;
		string channelType;
		IStreamReader streamReader;
		IStreamWriter streamWriter;
		IUniquenessValidator validator;
        #endregion
		#region Properties
		public ArrayList StreamInfoList 
		{
			get {return streamInfos;}
			set {streamInfos = value;}
		}
		public string StreamInfoFilename
		{
			get {return streamInfoFilename;}
			set {streamInfoFilename = value;}
		}
		public string StreamType
		{
			get {return streamType;} 
			set {streamType = value;}
		}
		public string ChannelType
		{
			get {return channelType;}
			set {channelType=value;}
		}
		public IStreamReader StreamReader
		{
			get {return streamReader;}
			set {streamReader = value;}
		}
		public IStreamWriter StreamWriter
		{
			get {return streamWriter;}
			set {streamWriter = value;}
		}
		public IUniquenessValidator Validator
		{
			get {return validator;}
			set {validator = value;}
		}
		#endregion

		#region constructor
		public StreamInfoModel()
		{
			// Starting with an empty list lets streams be added, or the list cleared, before any
			// file is read.
			this.StreamInfoList = new ArrayList();
		}
		#endregion

		#region IOOperations
		//Removes the streams at the given positions from the stream list
		public bool deleteStreams(ArrayList tobeDeleted,out string errorMsg)
		{
			// tobeDeleted holds boxed int indices, and Contains compares them by value. For five
			// streams with {1, 3}, the new list keeps indices 0, 2 and 4, and out-of-range indices
			// are ignored. A new list replaces the old one, so holders of the old reference must
			// reread StreamInfoList.
			try
			{
				errorMsg = string.Empty;
				ArrayList updatedStreamList = new ArrayList();
				for(int i=0;i<this.StreamInfoList.Count;++i)
				{
					if(!tobeDeleted.Contains(i))
						updatedStreamList.Add(this.StreamInfoList[i]);
				}	
				StreamInfoList = updatedStreamList;
			
			}
			catch(Exception ex)
			{
				errorMsg = ex.ToString();
				return false;
			}
			return true;
		}

		public ArrayList readStreamInfoFile(string streamInfoFilename)
		{
			// The filename is stored before reading, so later writes target it even if the read
			// throws.
			this.StreamInfoFilename = streamInfoFilename;
			return StreamReader.readStreamInfoFile(this.StreamInfoFilename);
		}
		// Writes the TransmissionInfo file with the entries present in the 
		// stream list
		public bool writeStreamInfo(out string errorMsg)
		{
			return StreamWriter.writeStreamInfo(this.StreamInfoList,this.StreamInfoFilename,out errorMsg);
			
		}
		#endregion
		#region Crud Operations
		public bool addStream(out string errorMsg)
		{
			errorMsg = string.Empty;
			try
			{
				// This fails, and the failure is caught, if the name does not resolve, the class
				// lacks a public parameterless constructor or it does not implement IStream.
				// addChannel runs before the stream is appended to the end of the list.
				IStream newStream = (IStream)Activator.CreateInstance(Type.GetType(StreamType));
				newStream.addChannel();
				this.StreamInfoList.Add(newStream);
			}
			catch(Exception ex)
			{
				errorMsg = ex.ToString();
				return false;
			}
			return true;
		}
		#endregion
		#region validation
		public bool validateInputStream(string fieldName,char inputChar)
		{
			string errorMsg = string.Empty;
			// A throwaway instance is built on every keystroke just to call its three-argument
			// validateInput by reflection. Any message it sets is not read back.
			Type streamType = Type.GetType(this.StreamType);
			object stream = Activator.CreateInstance(streamType);
			return (bool)streamType.InvokeMember("validateInput",BindingFlags.InvokeMethod|BindingFlags.Public|BindingFlags.Instance,null,stream,new object[]{fieldName,inputChar,errorMsg});			
		}
		public bool validateInputChannel(string fieldName,char inputChar)
		{
			string errorMsg = string.Empty;
			Type channelType = Type.GetType(this.ChannelType);
			object channel = Activator.CreateInstance(channelType); 
			return (bool)channelType.InvokeMember("validateInput",BindingFlags.Public|BindingFlags.Instance |BindingFlags.InvokeMethod,null,channel,new object[]{fieldName,inputChar,errorMsg});			
		}
		public bool validateStreams(out string errorMsg)
		{
			errorMsg = string.Empty;
			// Resetting the validator first and then querying it once per stream judges uniqueness
			// across the whole list in one pass. Checks run in this order: stream uniqueness,
			// stream fields, channel uniqueness, then each channel, and the first failure returns
			// with its message.
			this.Validator.clearStreamInfo();
			this.Validator.clearChannelInfo();
			foreach(IStream stream in this.StreamInfoList)
			{
				if(!this.Validator.isStreamUnique(stream))
				{
					errorMsg = "Streams are not unique.";
					return false;
				}
				
				if(!stream.validateInput(out errorMsg))
					return false;
				ArrayList channels = stream.getChannels();
				if(!this.Validator.areChannelsUnique(channels))
				{
					errorMsg = "Channels are not unique across streams.";
					return false;
				}
				foreach(IChannel channel in channels)
				{
					if(!channel.validateInput(out errorMsg))
						return false;
				}
			}
			return true;
		}

		#endregion
		#region Search
		public int getChannelPosition(string channelId,out int offset)
		{
			// IChannel.Equals is called with a string id, so this matches only if the channel
			// class overrides Equals to accept one. streamCount always equals i. A match in the
			// second channel of stream 4 returns 4 with offset 1, and no match returns -1 with
			// offset -1.
			offset = -1;
			int streamCount = 0;
			for(int i=0;i<this.StreamInfoList.Count;i++)
			{
				ArrayList channels= ((IStream)this.StreamInfoList[i]).getChannels();
				for(int j=0;j<channels.Count;j++)
				{
					if(((IChannel)channels[j]).Equals(channelId))
					{
						offset = j;
						return streamCount;
					}
				}
				++streamCount;
			}
			return -1;
		}
		public int getStreamPosition(string streamId)
		{
			for(int i=0;i<this.StreamInfoList.Count;i++)
			{
				// Matches only if the stream class overrides Equals to accept a string id. Returns
				// the first matching index, or -1.
				if(((IStream)this.StreamInfoList[i]).Equals(streamId))
					return i;
			}
			return -1;
		}
		public void clearStreamList()
		{
			// Clears the current list instance in place, which also empties any other reference to
			// that same list.
			this.StreamInfoList.Clear();
		}
		#endregion


	}
}
