namespace ConfigFileEditor.StreamAndChannelInfo.Interfaces
{
	/// <summary>
	/// Summary description for IChannel.
	/// </summary>
	public interface IChannel
	{
		/// <summary>
		/// Checks one typed character for the named field, before it is accepted.
		/// </summary>
		bool validateInput(string fieldName, char inputChar, out string errorMsg);
		bool validateInput(out string errorMsg);
	}
}
