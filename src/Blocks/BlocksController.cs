using System;
using System.Collections;

using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks
{

	/// <summary>
	/// Encapsulates a Blocks Model, providing an interface to the Blocks Model.
	/// Supports all basic operations that are performed by gui on the Blocks.
	/// This is an application specific class.
	/// </summary>
	public class BlocksController
	{
		// BlocksModel this controller controlls.
		private BlocksModel model;

		public BlocksModel Model 
		{
			get
			{
				return model;
			}
			set
			{
				model = value;
			}
		}

		public ArrayList BlocksList 
		{
			get
			{
				return model.BlocksList;
			}
		}

		public string BlocksFilename
		{
			get
			{
				return model.BlocksFilename;
			}
			set
			{
				model.BlocksFilename = value;
			}
		}

		public string PlaytimeType
		{
			get 
			{
				return model.PlaytimeType;
			}
		}
		

		public BlocksController ()
		{}

		/// <summary>
		/// Reads blocks from the specified filename to form a model with initial
		/// values.
		/// </summary>
		/// <param name="blocksFilename">XML file containing blocks</param>
		/// <returns>Model initialized with blocks</returns>
		public ArrayList readBlocks(string blocksFilename)
		{
			return model.readBlocks (blocksFilename);
		}

		/// <summary>
		/// Adds a new block to block list.
		/// </summary>
		public void addNewBlock()
		{
			model.addNewBlock ();
		}

		/// <summary>
		/// Updates the current blocks arraylist on the model
		/// </summary>
		/// <returns>True update success, false otherwise</returns>
		public bool updateBlocks(out string errorMsg) 		
		{
			errorMsg = string.Empty;

			// The file is rewritten only when every block validates; on failure nothing is written
			// and errorMsg holds the first error found.
			if (model.validateBlocks (out errorMsg))
			{
				model.updateBlocks ();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Deletes the specified blocks from the blockslist and updates the model.
		/// </summary>
		/// <param name="blocksToBeDeleted">Blocks that have to be deleted.</param>
		public void deleteBlocks(ArrayList blocksToBeDeleted)
		{
			// Deleting also rewrites the file at once, without running validation first.
			model.deleteBlocks (blocksToBeDeleted);
		}

		public int getPlaytimePosition(string playtimeId, out int offset)
		{
			// The model always sets offset, so this default is overwritten.
			offset = -1;

			return model.getPlaytimePosition (playtimeId, out offset);	
		}

		public int getBlockPosition(string blockId)
		{
			return model.getBlockPosition (blockId);
		}

		// sets the blocks list to empty
		public void clearBlocksList()
		{
			model.clearBlocksList ();
		}

		/// <summary>
		/// Returns the properties shown for the given type name; an unknown type gives an empty
		/// array.
		/// </summary>
		public string[] getProps(string t)
		{
			string[] ret = new string[0];

			// The block type is matched by its full type name, so renaming or moving Block breaks
			// this branch.
			if (t.Equals ("ConfigFileEditor.Blocks.Block"))
			{
				ret = new string[3];
				ret[0] = Constants.BLOCKID_PROPERTY_MAPPING;
				ret[1] = Constants.STARTDATETIME_PROPERTY_MAPPING;  //read the defaults
				ret[2] = Constants.ENDDATETIME_PROPERTY_MAPPING;
				return ret;
			}

			if (t.Equals(Constants.TIMELESS_PLAYTIME_TYPE))
			{
				ret = new string[3];
				ret[0] = Constants.PLAYTIMEID_PROPERTY_MAPPING;
				ret[1] = Constants.PRIORITY_PROPERTY_MAPPING;  //read the defaults
				ret[2] = Constants.EVENTID_PROPERTY_MAPPING;
				return ret;
			}
			
			return ret;
		}
	}
}
