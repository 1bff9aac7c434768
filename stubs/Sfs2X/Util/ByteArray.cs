// Replacement for the SmartFox 2X client library (Sfs2X): a byte buffer with a read/write position, as the game calls it.
using System;

namespace Sfs2X.Util
{
	public class ByteArray
	{
		private byte[] buffer;
		private int position;

		public ByteArray()
		{
			buffer = new byte[0];
		}

		public ByteArray(byte[] buf)
		{
			buffer = buf;
		}

		/// <summary>The whole content; setting it starts reading from the beginning.</summary>
		public byte[] Bytes
		{
			get { return buffer; }
			set
			{
				buffer = value;
				position = 0;
			}
		}

		/// <summary>Bytes left to read from the current position.</summary>
		public int BytesAvailable
		{
			get { return buffer.Length - position; }
		}

		public byte[] ReadBytes(int count)
		{
			if (count > BytesAvailable)
			{
				throw new IndexOutOfRangeException("ByteArray: only " + BytesAvailable + " bytes available, " + count + " asked");
			}
			byte[] result = new byte[count];
			Buffer.BlockCopy(buffer, position, result, 0, count);
			position += count;
			return result;
		}

		/// <summary>Writes at the current position, growing the content as needed.</summary>
		public void WriteBytes(byte[] data)
		{
			int end = position + data.Length;
			if (end > buffer.Length)
			{
				Array.Resize(ref buffer, end);
			}
			Buffer.BlockCopy(data, 0, buffer, position, data.Length);
			position = end;
		}
	}
}
