/*
 * Compress turns text into UTF-8 bytes, deflates them and encodes the result as Base64; Decompress
 * undoes those steps, and both return "" for null or "".
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace HL7.Common
{
	/// <summary>
	/// Compresses message text into Base64 so it can be stored in a text column.
	/// </summary>
	public class HL7Compression
	{
		public static string Compress(string Text)
		{
			if (Text == null || Text == "")
				return "";
			byte[] data = Encoding.UTF8.GetBytes(Text);
			MemoryStream ms = new MemoryStream();
			using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress))
			{
				ds.Write(data, 0, data.Length);
			}
			// ToArray runs after the using block has disposed the DeflateStream, which writes its
			// final block then; MemoryStream.ToArray still works once the stream is closed.
			return Convert.ToBase64String(ms.ToArray());
		}

		public static string Decompress(string Text)
		{
			if (Text == null || Text == "")
				return "";
			MemoryStream output = new MemoryStream();
			using (DeflateStream ds = new DeflateStream(new MemoryStream(Convert.FromBase64String(Text)), CompressionMode.Decompress))
			{
				ds.CopyTo(output);
			}
			return Encoding.UTF8.GetString(output.ToArray());
		}
	}
}
