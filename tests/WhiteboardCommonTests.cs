/*
 * Tests how UserDataMerger spots CLDAT pieces, joins each sender's pieces up to the announced
 * length, refuses overflow, restarts on a new create and drops one sender, plus size parsing and
 * the registry path. Each merger test first calls CreateUserDataArray, then feeds pieces built by
 * Piece.
 */
using System;
using System.Linq;
using Whiteboard.Common;
using Xunit;

namespace Whiteboard.Common.Tests
{
	public class WhiteboardCommonTests
	{
		/// <summary>
		/// Puts the CLDAT header and delimiter in front of the data, as a client sends a piece.
		/// </summary>
		private static byte[] Piece(params byte[] data)
		{
			return Constants.CLDAT.Concat(Constants.WBDELIM).Concat(data).ToArray();
		}

		[Fact]
		public void IsUserDataSplitKnowsAClientDataHeader()
		{
			UserDataMerger merger = new UserDataMerger();
			// The CLDAT header plus delimiter counts as 8 bytes, so a piece with no data still
			// counts as a split, while another header, other bytes where the delimiter belongs, or
			// 7 bytes do not.
			Assert.Equal(8, Utility.GetHeaderLength(Constants.CLDAT));
			Assert.True(merger.IsUserDataSplit(Piece(1, 2)));
			Assert.True(merger.IsUserDataSplit(Piece()));
			Assert.False(merger.IsUserDataSplit(Constants.WBDAT.Concat(Constants.WBDELIM).Concat(new byte[] { 1 }).ToArray()));
			Assert.False(merger.IsUserDataSplit(Constants.CLDAT.Concat(new byte[] { 0, 0, 1, 1 }).ToArray()));
			Assert.False(merger.IsUserDataSplit(Piece().Take(7).ToArray()));
		}

		[Fact]
		public void AddChunkJoinsEachSendersPiecesUntilComplete()
		{
			UserDataMerger merger = new UserDataMerger();
			// An int key and a string key keep separate arrays, so interleaved pieces don't mix.
			merger.CreateUserDataArray(1, 5);
			merger.CreateUserDataArray("2", 3);
			Assert.False(merger.AddChunk(1, Piece(1, 2)));
			Assert.False(merger.AddChunk("2", Piece(7)));
			// 2 bytes plus 3 bytes reach the announced 5, so this piece completes sender 1.
			Assert.True(merger.AddChunk(1, Piece(3, 4, 5)));
			Assert.True(merger.AddChunk("2", Piece(8, 9)));
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, merger.GetUserDataArray(1));
			Assert.Equal(new byte[] { 7, 8, 9 }, merger.GetUserDataArray("2"));
		}

		[Fact]
		public void AddChunkRefusesAPiecePastTheLengthAndCreateStartsOver()
		{
			UserDataMerger merger = new UserDataMerger();
			merger.CreateUserDataArray("a", 2);
			// Three bytes exceed the length 2 and throw, yet the array still takes 1 byte,
			// reporting incomplete.
			Assert.Throws<ArgumentException>(() => merger.AddChunk("a", Piece(1, 2, 3)));
			Assert.False(merger.AddChunk("a", Piece(1)));
			// Creating again for the same sender starts over with zeroes of the new length.
			merger.CreateUserDataArray("a", 3);
			Assert.Equal(new byte[3], merger.GetUserDataArray("a"));
			Assert.True(merger.AddChunk("a", Piece(4, 5, 6)));
			Assert.Equal(new byte[] { 4, 5, 6 }, merger.GetUserDataArray("a"));
		}

		[Fact]
		public void RemoveUserDataAbortsOneSender()
		{
			UserDataMerger merger = new UserDataMerger();
			merger.CreateUserDataArray("a", 2);
			merger.CreateUserDataArray("b", 2);
			merger.AddChunk("a", Piece(1));
			merger.RemoveUserData("a");
			Assert.False(merger.CheckUserData("a"));
			Assert.Null(merger.GetUserDataArray("a"));
			Assert.True(merger.CheckUserData("b"));
		}

		[Theory]
		[InlineData("2500", 2500)]
		[InlineData("many", 0)]
		[InlineData("2147483648", 0)]
		public void ParseUpcomingByteSizeReadsTheAnnouncedSize(string size, int expected)
		{
			string command = Constants.MSG_CLIENTSEND_START + Constants.CMD_PARAMDELIM + Constants.PARAM_OBJECTS_BYTESIZE
				+ Constants.CMD_CMDPARAMDELIM + size;
			Assert.Equal(expected, Utility.ParseUpcomingByteSize(command));
		}

		[Fact]
		public void RegistryPathIsUnderTheSharedComponentsRoot()
		{
			Assert.Equal(CMCCommon.CMCCommonDefs.GetSharedComponentsRegistryRoot() + "\\Whiteboard", Constants.REG_REGISTRYPATH);
		}
	}
}
