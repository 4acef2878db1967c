using System;
using System.Diagnostics;

namespace Whiteboard.Common
{
	/// <summary>
	/// Helper methods for the whiteboard data stream.
	/// </summary>
	public class Utility
	{
		private Utility()
		{
		}

		/// <summary>
		/// Method for retrieving the header length of whiteboard data stream.
		/// </summary>
		/// <param name="header">Whiteboard data identifier</param>
		/// <returns>Length of the header</returns>
		public static int GetHeaderLength(Byte[] header) 
		{
			// For CLDAT or WBDAT this is 5 + 3 = 8.
			return header.Length + Constants.WBDELIM.Length;
		}

		/// <summary>
		/// Method for parsing the command for upcoming number of byte executing or recieving next to notifying command.
		/// </summary>
		/// <param name="message">The command to parse for upcoming byte number</param>
		/// <returns>The number of byte</returns>
		public static int ParseUpcomingByteSize(string message) 
		{
			// Returned unchanged, as 0, when parsing fails, so callers cannot tell a failed parse
			// from a real zero.
			int bytesize = 0;
			// IndexOf returns -1 when there is no '=', so the whole message is parsed.
			int tmppos = message.IndexOf(Constants.CMD_CMDPARAMDELIM);
			// "BYTESIZE=2048" yields "2048".
			string parsed = message.Substring(tmppos + 1);
			try 
			{
				bytesize = int.Parse(parsed);
			}
			catch (ArgumentNullException) 
			{
				Trace.WriteLine("Whiteboard: bytesize part null in parsing.");
			}
			catch (FormatException) 
			{
				Trace.WriteLine("Whiteboard: bytesize parsing format error.");
			}
			catch (OverflowException) 
			{
				Trace.WriteLine("Whiteboard: overflow in bytesize parsing.");
			}
			return bytesize;
		}
	}
}
