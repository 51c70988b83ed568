namespace ConfigFileEditor.Blocks.Interfaces
{
	/// <summary>
	/// Summary description for IPlaytimeUniquenessValidator.
	/// </summary>
	public interface IPlaytimeUniquenessValidator
	{
		/// <summary>
		/// Checks a playtime against those already seen; clear resets what was seen.
		/// </summary>
		bool isPlaytimeUnique(IPlaytime playtime);
		void clearPlaytimes();
	}
}
