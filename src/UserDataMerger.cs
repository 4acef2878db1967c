using System;
using System.Collections;

namespace Whiteboard.Common
{
	/// <summary>
	/// Class for monitoring graph objects/data from the client and identifying complete object data to send to GUI.
	/// </summary>
	public class UserDataMerger : Hashtable
	{
		/// <summary>
		/// The contructor of UserDataMerger
		/// </summary>
		public UserDataMerger()
		{
		}

		/// <summary>
		/// Method for identifying Whiteboard data and the length of header.
		/// </summary>
		/// <param name="dataobj">The whiteboard object</param>
		/// <returns>true if it is actual graph object</returns>
		public bool IsUserDataSplit(Array dataobj) 
		{
			// Stays false when the array is shorter than the header, so short input is never
			// treated as split data.
			bool validDat = false;
			int headerlen = Utility.GetHeaderLength(Constants.CLDAT);
			// Requires at least headerlen elements, i.e. 8, before any element is read.
			if (dataobj.Length > headerlen - 1) 
			{
				for (int i = 0; i < headerlen; i++) 
				{
					if (i < Constants.CLDAT.Length) 
					{
						// Object.Equals compares boxed values by type as well as value, so only
						// byte elements can match; an int array with the same numbers fails.
						validDat = Object.Equals(dataobj.GetValue(i), Constants.CLDAT[i]);
					} 
					else 
					{
						// The three bytes after CLDAT must be the zero bytes of WBDELIM.
						validDat = Object.Equals(dataobj.GetValue(i), Constants.WBDELIM[i - Constants.CLDAT.Length]);
					}

					if (!validDat) 
					{
						break;
					}
				}
			}
			return validDat;
		}
		
		/// <summary>
		/// Method for creating the corresponding data stream by object number.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <param name="length">Length of byte graph object</param>
		/// <returns>true if it was created, otherwise false</returns>
		public bool CreateUserDataArray(object user, int length) 
		{
			try 
			{
				// Slot 0 is the buffer sized to the announced length, slot 1 the next write
				// offset, starting at 0.
				ArrayList list = new ArrayList(2);
				list.Add(new byte[length]); //byte array itself
				list.Add(0);	//index for storing the byte array
				// Keys are user.ToString(), so two objects with the same text share one entry.
				this.Add(user.ToString(), list);
			}
			catch (ArgumentException) 
			{
				//Entry already exists => data garbage, roll back
				this.ClearUserDataArray(user, length);
			}
			// Always true; a duplicate key resets the existing buffer instead of failing.
			return true;
		}

		/// <summary>
		/// Method for initializing the corresponding data stream by object number.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <param name="length">Length of byte graph object</param>
		/// <returns>true if it was created, otherwise false</returns>
		private bool ClearUserDataArray(object user, int length) 
		{
			try 
			{
				// Reuses the existing list, discarding any partly received data for this user.
				ArrayList list = this.GetUserDataList(user);
				list.Clear();
				list.Add(new byte[length]);
				list.Add(0);
			}
			catch (ArgumentException) 
			{
				this.RemoveUserData(user);
				this.CreateUserDataArray(user, length);
			}
			return true;
		}

		/// <summary>
		/// Method for checking the existence of data stream identifier.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <returns>true if the identifier exists, otherwise false</returns>
		public bool CheckUserData(object user) 
		{
			// Callers should check this before AddChunk or RemoveUserData, which expect the entry
			// to exist.
			return this.ContainsKey(user.ToString());
		}

		/// <summary>
		/// Method for adding rest of the data when the data stream is over the specific length.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <param name="chunk">Byte graph object</param>
		/// <returns>true if it is complete data, otherwise false</returns>
		/// <exception cref="ArgumentException">The piece does not fit the announced length</exception>
		public bool AddChunk(object user, Array chunk) 
		{
			bool retVal = false;
			ArrayList list = GetUserDataList(user);
			// Offset into the buffer where this chunk's payload starts.
			int index = (int)list[1];
			try 
			{
				long chunkLen = chunk.LongLength;
				// Skips the 8-byte header of each chunk. A 1008-byte chunk copies 1000 payload
				// bytes. A chunk shorter than 8 gives a negative count, whose
				// ArgumentOutOfRangeException is also rewrapped below.
				Array.Copy(chunk, Utility.GetHeaderLength(Constants.CLDAT), (byte[])list[0], index, chunkLen - Utility.GetHeaderLength(Constants.CLDAT));
				list[1] = index + ((int)chunkLen - Utility.GetHeaderLength(Constants.CLDAT));
				// With an announced length of 2000, two 1008-byte chunks bring the offset to 2000
				// and complete it.
				if ((int)list[1] >= ((Byte[])list[0]).Length) 
				{
					retVal = true;
				}
			}
			catch (ArgumentException e) 
			{
				//Array copy error: the piece does not fit the data stream, tell the caller
				throw new ArgumentException("The piece does not fit the announced length of the data stream.", "chunk", e);
			}

			return retVal;
		}

		/// <summary>
		/// Method for retrieving entire graph object data, generally when retrieval is completed.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <returns>Arrary of bytes of the data stream identifier</returns>
		public byte[] GetUserDataArray(object user)
		{
			foreach (DictionaryEntry entry in this)  
			{
				if (user.ToString().Equals(entry.Key)) 
				{	
					// Returns the stored buffer itself, which may still be partly filled; null
					// when the user has no entry.
					return (byte[])(((ArrayList)entry.Value)[0]);
				}
			}
			return null;
		}

		/// <summary>
		/// Method for retrieving data stream by object number.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		/// <returns>ArrayList type of data stream</returns>
		private ArrayList GetUserDataList(object user) 
		{
			foreach (DictionaryEntry entry in this) 
			{
				if (user.ToString().Equals(entry.Key)) 
				{	
					return (ArrayList)entry.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Method to removed complete data stream when it is aborted.
		/// </summary>
		/// <param name="user">Session ID of the client that sent the message</param>
		public void RemoveUserData(object user) 
		{
			ArrayList obj = this.GetUserDataList(user);
			// Drops the buffer reference before removing the entry. The entry must exist.
			obj[0] = null;
			obj.Clear();
			this.Remove(user.ToString());
		}

	}
}
