using System;
using System.Text.RegularExpressions;
using ConfigFileEditor.StreamAndChannelInfo.Interfaces;

namespace ConfigFileEditor.StreamAndChannelInfo.SAOOB
{
	/// <summary>
	/// A plain data class that holds one channel of a stream. Its public properties are the
	/// channel grid's columns.
	/// </summary>
	public class SAOOBChannel : IChannel
	{
		// channelId
		private string channelId = string.Empty;

		public string ChannelId
		{
			get
			{
				return channelId;
			}
			set
			{
				channelId = value;
			}
		}

		public SAOOBChannel()
		{
		}

		/// <summary>
		/// Only digits can be typed into the channel id.
		/// </summary>
		public bool validateInput(string fieldName, char inputChar, out string errorMsg)
		{
			errorMsg = string.Empty;
			if (fieldName.Equals(Constants.CHANNELID_PROPERTY_MAPPING) && Char.IsDigit(inputChar))
			{
				return true;
			}
			errorMsg = Constants.INVALID_CHANNELID;
			return false;
		}

		/// <summary>
		/// The channel id must be a whole number.
		/// </summary>
		public bool validateInput(out string errorMsg)
		{
			errorMsg = string.Empty;
			if (!Regex.IsMatch(ChannelId, Constants.ID_REGEX))
			{
				errorMsg = Constants.INVALID_CHANNELID;
				return false;
			}
			return true;
		}

		/// <summary>
		/// A bare string is matched against the channel id, which lets getChannelPosition pass an
		/// id in place of a channel object.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj is string)
			{
				return channelId.Equals((string)obj);
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Channels are otherwise equal only to themselves, so the hash code is the object's own.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
