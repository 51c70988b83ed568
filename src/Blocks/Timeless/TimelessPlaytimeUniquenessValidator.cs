using System.Collections;

using ConfigFileEditor.Blocks.Timeless;
using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks.Timeless
{
	/// <summary>
	/// Validates playtimes for uniqueness. Stores the playtimeids in a hashtable 
	/// to assert that they are unique.
	/// </summary>
	public class TimelessPlaytimeUniquenessValidator : IPlaytimeUniquenessValidator
	{
		// hashtable to store playtimeids 
		private Hashtable playtimes = null;

		public Hashtable Playtimes 
		{
			get
			{
				return playtimes;
			}
			set
			{
				playtimes = value;
			}
		}

		public TimelessPlaytimeUniquenessValidator()
		{
			Playtimes = new Hashtable ();
		}

		/// <summary>
		/// Validates that timeless playtime has a unique playtimeid. ie., 
		/// does not exist as a key in the hashtable.
		/// </summary>
		/// <param name="playtime">Playtime that is to be checked for playtimeid uniqueness.</param>
		/// <returns>True if unique, false otherwise.</returns>
		public bool isPlaytimeUnique(IPlaytime playtime)
		{
			// The cast assumes every playtime is a TimelessPlaytime; any other IPlaytime throws
			// InvalidCastException.
			if (Playtimes.ContainsKey (((TimelessPlaytime)playtime).PlaytimeId))
			{
				return false;
			}

			// Only the keys matter for uniqueness; storing the offset as the value has no effect
			// on the check.
			Playtimes [((TimelessPlaytime) playtime).PlaytimeId] = 
								((TimelessPlaytime) playtime).Offset;                  
			return true;
		}

		/// <summary>
		/// Resets the playtimes hashtable.
		/// </summary>
		public void clearPlaytimes()
		{
			playtimes.Clear ();
		}
	}
}
