using System;
using System.IO;
using Whiteboard.Common;

namespace Whiteboard.Common.Example
{
	/// <summary>
	/// Joins the data of a file as one client's data, as a client and the whiteboard service do.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Announces INPUT's size, sends it in CLDAT pieces, joins them and writes them to OUTPUT.
		/// </summary>
		/// <param name="args">INPUT and OUTPUT file paths</param>
		/// <returns>0 on success, 1 on missing arguments</returns>
		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- INPUT OUTPUT");
				return 1;
			}
			byte[] data = File.ReadAllBytes(args[0]);
			string command = Constants.MSG_CLIENTSEND_START + Constants.CMD_PARAMDELIM + Constants.PARAM_OBJECTS_BYTESIZE
				+ Constants.CMD_CMDPARAMDELIM + data.Length;
			int size = Utility.ParseUpcomingByteSize(command);

			string user = "client1";
			UserDataMerger merger = new UserDataMerger();
			merger.CreateUserDataArray(user, size);
			int headerlen = Utility.GetHeaderLength(Constants.CLDAT);
			int pieces = 0;
			bool complete = size == 0;
			for (int pos = 0; pos < data.Length && !complete; pos += Constants.DEFAULT_DATASPLITSIZE)
			{
				int len = Math.Min(Constants.DEFAULT_DATASPLITSIZE, data.Length - pos);
				byte[] piece = new byte[headerlen + len];
				Constants.CLDAT.CopyTo(piece, 0);
				Constants.WBDELIM.CopyTo(piece, Constants.CLDAT.Length);
				Array.Copy(data, pos, piece, headerlen, len);
				pieces++;
				if (merger.IsUserDataSplit(piece))
				{
					complete = merger.AddChunk(user, piece);
				}
			}
			byte[] joined = merger.GetUserDataArray(user);
			File.WriteAllBytes(args[1], joined);
			merger.RemoveUserData(user);

			Console.WriteLine("Registry path: " + Constants.REG_REGISTRYPATH);
			Console.WriteLine("Announced size: " + size);
			Console.WriteLine("Pieces: " + pieces);
			Console.WriteLine("Bytes written: " + joined.Length);
			return 0;
		}
	}
}
