using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace TorlaNex.RocketBoy.Utilities
{
	public static class LZMACompressor
	{
		/// <summary>
		/// Reads the LZMA "alone" format: 5 property bytes, the 8-byte unpacked length (-1 when
		/// the data ends in an end marker), then the packed data.
		/// </summary>
		public static void DecompressStreamLZMA(Stream input, Stream output)
		{
			byte[] properties = new byte[5];
			byte[] length = new byte[8];
			input.ReadExactly(properties, 0, properties.Length);
			input.ReadExactly(length, 0, length.Length);
			using (LzmaStream lzma = new LzmaStream(properties, input, input.Length - input.Position, BitConverter.ToInt64(length, 0)))
			{
				lzma.CopyTo(output);
			}
		}
	}
}
