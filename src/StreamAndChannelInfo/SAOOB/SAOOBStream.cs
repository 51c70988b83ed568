using System;
using System.Collections;
using System.Text.RegularExpressions;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo.SAOOB
{
	/// <summary>
	/// A plain data class that holds a transmission stream and its channels. Its public properties
	/// are the stream grid's columns, but for the channel list.
	/// </summary>
	public class SAOOBStream : IStream
	{
		// streamId
		private string streamId = string.Empty;

		public string StreamId
		{
			get
			{
				return streamId;
			}
			set
			{
				streamId = value;
			}
		}

		// channels carried by this stream
		private ArrayList channels = new ArrayList();

		public ArrayList Channels
		{
			get
			{
				return channels;
			}
		}

		public SAOOBStream()
		{
		}

		/// <summary>
		/// Only digits can be typed into the stream id.
		/// </summary>
		public bool validateInput(string fieldName, char inputChar, out string errorMsg)
		{
			errorMsg = string.Empty;
			if (fieldName.Equals(Constants.STREAMID_PROPERTY_MAPPING) && Char.IsDigit(inputChar))
			{
				return true;
			}
			errorMsg = Constants.INVALID_STREAMID;
			return false;
		}

		/// <summary>
		/// The stream id must be a whole number.
		/// </summary>
		public bool validateInput(out string errorMsg)
		{
			errorMsg = string.Empty;
			if (!Regex.IsMatch(StreamId, Constants.ID_REGEX))
			{
				errorMsg = Constants.INVALID_STREAMID;
				return false;
			}
			return true;
		}

		public ArrayList getChannels()
		{
			return Channels;
		}

		public void addChannel()
		{
			Channels.Add(new SAOOBChannel());
		}

		/// <summary>
		/// A bare string is matched against the stream id, which lets getStreamPosition pass an id
		/// in place of a stream object.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj is string)
			{
				return streamId.Equals((string)obj);
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Streams are otherwise equal only to themselves, so the hash code is the object's own.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
