using System;
using System.IO;
using System.Xml;
using System.Collections;
using ConfigFileEditor.Blocks.Interfaces;

namespace ConfigFileEditor.Blocks
{
	/// <summary>
	/// Encapsulates the functionality that is required to support the operations
	/// on the Blocks. Provides the support to the gui to perform operations on
	/// the Blocks.
	/// </summary>
	public class BlocksModel
	{      			
		// list of all the blocks
		private ArrayList blocksList = null;
		
		[TypeContained(typeof(Block))]
		public ArrayList BlocksList
		{
			get 
			{
				return blocksList;
			}
			set
			{
				blocksList = value;
			}
		}

		// name of the blocks xml file
		private string blocksFilename = null;

		public string BlocksFilename
		{
			get
			{
				return blocksFilename;   
			}
			set
			{
				blocksFilename = value;
			}
		}

		// type of playtime the block contains
		private string playtimeType = null;

		public string PlaytimeType
		{
			get
			{
				return playtimeType;
			}
			set
			{
				playtimeType = value;
			}
		}

		// reader for the playtimes of a block
		private IPlaytimeReader reader;

		public IPlaytimeReader PlaytimeReader 
		{
			get
			{
				return reader;
			}
			set
			{
				reader = value;
			}
		}

		// validator for the uniqueness of playtimes
		private IPlaytimeUniquenessValidator validator;

		public IPlaytimeUniquenessValidator Validator
		{
			get
			{
				return validator;
			}

			set
			{
				validator = value;
			}
		}

		public BlocksModel()
		{
			blocksList = new ArrayList ();
		}

		/// <summary>
		/// Reads blocks present in the specified file, constructs a Blocks model out
		/// of them and returns to the controller.
		/// </summary>
		/// <param name="blocksFilename">XML File containing Blocks.</param>
		/// <returns>Blocks loaded in an arraylist.</returns>
		public ArrayList readBlocks(string blocksFilename)
		{
			// A missing file leaves the current list and file name unchanged and returns the
			// existing list.
			if (File.Exists (blocksFilename))
			{
				BlocksFilename = blocksFilename;
				// The list is cleared only after the file is known to exist, then refilled in file
				// order.
				BlocksList.Clear ();

				// prepare xml document
				XmlDocument doc = new XmlDocument ();
				doc.Load (BlocksFilename);

				// obtain all the blocks
				XmlNodeList blocks = doc.SelectNodes (Constants.BLOCK_TAG_XPATH);

				foreach (XmlElement block in blocks)
				{
					// obtain all block attributes
					string blockId = block.GetAttribute(Constants.BLOCKID_ATTRIBUTE);
					string startdatetime = block.GetAttribute(Constants.BLOCK_STARTDATETIME_ATTRIBUTE);
					string enddatetime = block.GetAttribute(Constants.BLOCK_ENDDATETIME_ATTRIBUTE);
					string createdatetime = block.GetAttribute(Constants.BLOCK_CREATEDATETIME_ATTRIBUTE);
					string updatedatetime = block.GetAttribute(Constants.BLOCK_UPDATEDATETIME_ATTRIBUTE);

					// read playtimes
					ArrayList convertedPlaytimes = PlaytimeReader.readPlaytimes(block);

					// Every block gets the model's playtime type, not one read from the file.
					Block description = new Block (blockId, startdatetime, 
													  enddatetime, createdatetime,
													  updatedatetime, convertedPlaytimes,
													  playtimeType);

					BlocksList.Add (description);

				}
			}
		
			return BlocksList;
		}
		
		/// <summary>
		/// Adds a new block to the list with initialized values
		/// </summary>
		public void addNewBlock()
		{
			Block blockDescription = new Block(playtimeType);

			BlocksList.Add (blockDescription);
		}

		/// <summary>
		/// Deletes the specified blocks from the list of blocks
		/// </summary>
		/// <param name="blocksToBeDeleted">Blocks to be deleted from the list</param>
		public void deleteBlocks(ArrayList blocksToBeDeleted)
		{
			foreach (Block unwantedblock in blocksToBeDeleted)
			{
				foreach (Block block in BlocksList)
				{
					// Blocks are matched by id, not reference, and only the first match is
					// removed; the break also prevents modifying the list while enumerating it.
					if (block.BlockId.Equals (unwantedblock.BlockId))
					{
						BlocksList.Remove(block);
						break;
					}
				}
			}

			// after deleting the blocks, update the blocks xml file
			updateBlocks();
		}

		/// <summary>
		/// Validates the attributes of all the blocks in list of blocks
		/// </summary>
		/// <param name="errorMsg">Detailed error message.</param>
		/// <returns>True if all blocks are valid, false otherwise.</returns>
		public bool validateBlocks(out string errorMsg)
		{
			errorMsg = string.Empty;

			// to make sure that all the blockIds are unique
			Hashtable table = new Hashtable ();

			for (int i = 0; i < BlocksList.Count; i++)
			{
				Block blockDescription = (Block) BlocksList [i];

				// check for duplicate blockIds
				if (table.ContainsKey (blockDescription.BlockId))
				{
					errorMsg = Constants.DUPLICATE_BLOCKID;
					return false;
				}

				table [blockDescription.BlockId] = blockDescription.StartDateTime;

				// regex for blockid trimmed is digits only
				System.Text.RegularExpressions.Regex r = 
									new System.Text.RegularExpressions.Regex ("^[0-9]+$");
				if ((blockDescription.BlockId.Trim ().Length <= 0) || 
					!r.IsMatch (blockDescription.BlockId.Trim ()))
				{
					errorMsg = Constants.INVALID_BLOCKID;
					return false;
				}

				// check if start and end datetime are well formed
				DateTime start;
				DateTime end;
				
				try
				{
					start = DateTime.Parse (blockDescription.StartDateTime);
				}
				catch (Exception e)
				{
					// The exception text is appended to the message, so the user sees the parse
					// details.
					errorMsg = Constants.INVALID_STARTTIME + e.ToString ();
					return false;
				}

				try
				{
					end = DateTime.Parse (blockDescription.EndDateTime);
				}
				catch (Exception e)
				{
					errorMsg = Constants.INVALID_ENDDATETIME + e.ToString ();
					return false;
				}

				// validate that end time is greater than start time
				if (end <= start)
				{
					errorMsg = Constants.BLOCK_TIMES_ERROR;
					return false;
				}

				// validate playtimes in the block
				if (!validatePlaytimes (blockDescription.Playtimes, out errorMsg))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Method that searches position of the specified playtimeId.
		/// </summary>
		/// <param name="playtimeId">Playtime id whose position has to be returned.</param>
		/// <returns>Position of the playtime if exists.</returns>
		public int getPlaytimePosition (string playtimeId, out int offset)
		{
			offset = -1;

			// iterate through all blocks
			for (int i = 0; i < BlocksList.Count; i++)
			{
				ArrayList playtimes = ((Block) BlocksList [i]).Playtimes;

				// iterate through playtimes in each block
				for (int j = 0; j < playtimes.Count; j++)
				{
					// Equals on the playtime compares its id with the string; offset is the index
					// within the block and the return value is the block index, both -1 when not
					// found.
					if (((IPlaytime) playtimes[j]).Equals (playtimeId))
					{
						offset = j;
						return i;
					}
				}
			}

			return -1;
		}

		// Gets the position of the block with the corresponding blockid.
		public int getBlockPosition (string blockId)
		{
			// iterate through all blocks
			for (int i = 0; i < BlocksList.Count; i++)
			{
                if (((Block) BlocksList[i]).BlockId.Equals (blockId))
				{
					return i;
				}
			}
			
			return -1;
		}

		// Clears the blocks list.
		public void clearBlocksList()
		{
			BlocksList.Clear ();
		}

		/// <summary>
		/// Rewrites the blocks xml file from the blocks arraylist.
		/// </summary>
		public void updateBlocks()
		{
			// delete old file if exists
			if (File.Exists (BlocksFilename))
			{
				// The old file is deleted before the new document is built, so an exception while
				// building or saving leaves no file on disk.
				File.Delete (BlocksFilename);
			}

			// contains the header for blocks
			XmlDocument doc = new XmlDocument ();

			// root element
			XmlElement rootelement = doc.CreateElement (Constants.BLOCKS_ROOT_TAG);

			// iterate through all blocks
			for (int i = 0; i < BlocksList.Count; i++)
			{
				Block blockDescription = (Block) BlocksList [i];

				XmlElement block = doc.CreateElement (Constants.BLOCK_TAG);

				// set block attributes
				block.SetAttribute (Constants.BLOCKID_ATTRIBUTE, 
					                blockDescription.BlockId);
				// Time zone and type always come from the block defaults, not from values read
				// from the file.
				block.SetAttribute (Constants.BLOCK_ALLOWEDTIMEZONE_ATTRIBUTE, 
					                blockDescription.AllowedTimeZone);
				block.SetAttribute (Constants.BLOCK_TYPE_ATTRIBUTE, 
					                blockDescription.Type);
				block.SetAttribute (Constants.BLOCK_STARTDATETIME_ATTRIBUTE, 
					                blockDescription.StartDateTime);
				block.SetAttribute (Constants.BLOCK_ENDDATETIME_ATTRIBUTE, 
					                blockDescription.EndDateTime);
				block.SetAttribute (Constants.BLOCK_CREATEDATETIME_ATTRIBUTE, 
					                blockDescription.CreateDateTime);
				block.SetAttribute (Constants.BLOCK_UPDATEDATETIME_ATTRIBUTE, 
					                blockDescription.UpdateDateTime);

				// add mandatory schedule to the block
				XmlElement schedule = doc.CreateElement (Constants.SCHEDULE_TAG);
				XmlElement recurrence = doc.CreateElement (Constants.SCHEDULE_RECURRANCE_TAG);
				recurrence.SetAttribute (Constants.SCHEDULE_RECURRENCE_ATTRIBUTE,
											Constants.DEFAULT_RECURRENCE);
				schedule.AppendChild (recurrence);
				block.AppendChild (schedule);

				// add node for playtimes
				XmlElement playtimesNode = doc.CreateElement (Constants.PLAYTIMES_TAG);

				// write the playtimes
				for (int j = 0; j < blockDescription.Playtimes.Count; j++)
				{
					// data is written based on the type of feature in playtime
					IPlaytime playtimeToBeWritten = (IPlaytime) blockDescription.Playtimes[j];

					playtimesNode.AppendChild (playtimeToBeWritten.toXml (doc));
				}

				// add the entire playtimes node to the block
				block.AppendChild (playtimesNode);

				// add the block to the root Element
				rootelement.AppendChild (block);
			}

			// The root element is appended only after all blocks are built, so the document holds
			// a single root.
			doc.AppendChild (rootelement);

			// save the xml document
			doc.Save (BlocksFilename);
		}
		
		/// <summary>
		/// Validates the playtimes in the specified playtimes arraylist for 
		/// duplicates. This uses validations specific to each playtimes type.
		/// </summary>
		/// <param name="playtimes">Playtimes that have to be validated.</param>
		/// <param name="errorMsg">Error message incase if error in validation.</param>
		/// <returns>True if valid playtimes, false otherwise.</returns>
		private bool validatePlaytimes (ArrayList playtimes, out string errorMsg)
		{
			errorMsg = string.Empty;

			// The validator is shared, so it is cleared first; without this, ids from an earlier
			// block would count as duplicates.
			Validator.clearPlaytimes ();

			// specific validations of each feature in playtime iteratively take
			// place.
			for (int i = 0; i < playtimes.Count; i++)
			{
				// for every playtime in playtimes arraylist
				if (!Validator.isPlaytimeUnique ((IPlaytime)playtimes [i]))
				{
					errorMsg = Constants.DUPLICATE_PLAYTIMEID;
					return false;
				}

				// individual validation of individual playtime
				if (!((IPlaytime)playtimes [i]).validate (out errorMsg))
				{
					return false;
				}
			}

			return true;
		}
	}
}
