/*
 * Forwards the stream page's requests to StreamInfoModel and adds only the ordering of save and
 * delete plus two reflection helpers for grid binding. Model must be set before any member is
 * used, because every member dereferences it.
 */
using System;
using System.Reflection;
using System.Collections;

namespace ConfigFileEditor.StreamAndChannelInfo
{
	public class StreamInfoController
	{
		private StreamInfoModel model;
		public StreamInfoModel Model
		{
			get {return model;}
			set {model=value;}
		}
		#region Properties
		public string StreamInfoFilename
		{
			get {return Model.StreamInfoFilename;}
			set {Model.StreamInfoFilename = value;}
		}
		public ArrayList StreamList
		{
			get {return Model.StreamInfoList;}
		}
		public string StreamType
		{
			get {return Model.StreamType;}
		}
		public string ChannelType
		{
			get {return Model.ChannelType;}
		}
		#endregion
		public StreamInfoController()
		{

		}
		#region IO Operations
		/// <summary>
		/// The model returns the list without keeping it, so assigning it to StreamInfoList here is
		/// what makes it the working list for saving, searching and paging.
		/// </summary>
		public ArrayList readStreamInfoFile(string streamInfoFilename)
		{
			ArrayList streamInfoList = Model.readStreamInfoFile(streamInfoFilename);
			model.StreamInfoList = streamInfoList;
			return model.StreamInfoList;
		}
		/// <summary>
		/// Writing runs only after every stream and channel passes validation, and errorMsg carries
		/// the message of whichever step failed.
		/// </summary>
		public bool saveStreamInfo(out string errorMsg)
		{
			errorMsg = string.Empty;
            if(model.validateStreams(out errorMsg))
				if(model.writeStreamInfo(out errorMsg))
					return true;
			
			return false;
		}
		
		/// <summary>
		/// Deletion is persisted at once. The model swaps in the shortened list before writing, so
		/// a failed write still leaves the streams removed in memory.
		/// </summary>
		public bool deleteStreams(ArrayList tobeDeleted,out string errorMsg)
		{
			errorMsg = string.Empty;
			if(model.deleteStreams(tobeDeleted,out errorMsg))
			{
				if(model.writeStreamInfo(out errorMsg))
					return true;
			}
			return false;
		}
		#endregion

		#region utility methods
		//Gets all the properties of a given type
		public string[] getProps(Type t)
		{
			// The result has one slot per public property, and the STREAM_CHANNEL_LIST slot stays
			// null instead of being removed. A type with three properties including the list
			// yields three entries, one of them null, so callers must skip nulls.
			string[] props;
			PropertyInfo []propInfos = t.GetProperties();
			props = new string[propInfos.Length];
			for(int i=0;i<propInfos.Length;++i)
			{
				PropertyInfo pi = propInfos[i];
				// We dont want to display the list
				if(!pi.Name.Equals(Constants.STREAM_CHANNEL_LIST))
					props[i] = pi.Name; 
			}
			return props;
		}
		
		#endregion
		#region DataBinding Methods
		public Array getStreamArray(ArrayList streamList)
		{
			
			// An array typed as the configured stream class lets the grid match the table style
			// named after that class. SetValue throws if an element is of another type.
			Type streamType = Type.GetType(model.StreamType);
			Array streamArr = Array.CreateInstance(streamType,streamList.Count);
			for(int i=0;i<streamList.Count;++i)
			{
				streamArr.SetValue(streamList[i],i);
			}
			return streamArr;
		}
		#endregion
		#region CRUD Methods
		public bool addStream(out string errorMsg)
		{
			errorMsg = string.Empty;
			return model.addStream(out errorMsg);
		}
		public bool validateInputStream(string fieldName,char inputChar)
		{
			return model.validateInputStream(fieldName,inputChar);
		}
		public bool validateInputChannel(string fieldName,char inputChar)
		{
			return model.validateInputChannel(fieldName,inputChar);
		}
		#endregion
		#region Search 
		public int getChannelPosition(string channelId,out int offset)
		{
			offset = -1;
			return model.getChannelPosition(channelId,out offset);
		}
		public int getStreamPosition(string streamId)
		{
			return model.getStreamPosition(streamId);
		}
		public void clearStreamList()
		{
			model.clearStreamList();
		}
		#endregion
	}
}
