// Replacement for the SmartFox 2X client library (Sfs2X): binary form of SFSArray / SFSObject (ToBinary, NewFromBinaryData,
// and the copy the in-process stand-in connection makes of every message). A self-consistent format of this replacement:
// a type byte (SFSDataType) before each value, big-endian numbers, int32 counts and lengths, UTF-8 strings.
using System;
using System.IO;
using System.Text;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
	internal static class SFSCodec
	{
		public static byte[] Encode(SFSArray arr)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			WriteValue(w, new SFSDataWrapper(SFSDataType.SFS_ARRAY, arr));
			return ms.ToArray();
		}

		public static byte[] Encode(SFSObject obj)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			WriteValue(w, new SFSDataWrapper(SFSDataType.SFS_OBJECT, obj));
			return ms.ToArray();
		}

		public static SFSArray DecodeArray(byte[] bytes)
		{
			return (SFSArray)ReadValue(new BinaryReader(new MemoryStream(bytes))).Data;
		}

		public static SFSObject DecodeObject(byte[] bytes)
		{
			return (SFSObject)ReadValue(new BinaryReader(new MemoryStream(bytes))).Data;
		}

		/// <summary>The object as the other end of a connection receives it.</summary>
		public static SFSObject Copy(ISFSObject obj)
		{
			return obj == null ? null : DecodeObject(Encode((SFSObject)obj));
		}

		/// <summary>
		/// Sfs2X itself writes UTF string lengths, object keys and element counts (byte arrays
		/// aside) as 16-bit values; this stub uses 32-bit ones throughout, so its bytes cannot be
		/// read by the real library or a SmartFox server.
		/// </summary>
		private static void WriteInt(BinaryWriter w, int v)
		{
			w.Write((byte)(v >> 24)); w.Write((byte)(v >> 16)); w.Write((byte)(v >> 8)); w.Write((byte)v);
		}

		private static int ReadInt(BinaryReader r)
		{
			byte[] b = r.ReadBytes(4);
			if (b.Length < 4) throw new EndOfStreamException();
			return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
		}

		private static void WriteString(BinaryWriter w, string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			WriteInt(w, b.Length);
			w.Write(b);
		}

		private static string ReadString(BinaryReader r)
		{
			int len = ReadInt(r);
			byte[] b = r.ReadBytes(len);
			if (b.Length < len) throw new EndOfStreamException();
			return Encoding.UTF8.GetString(b);
		}

		private static void WriteValue(BinaryWriter w, SFSDataWrapper v)
		{
			w.Write((byte)v.Type);
			switch (v.Type)
			{
			case SFSDataType.NULL:
				break;
			case SFSDataType.BOOL:
				w.Write((byte)((bool)v.Data ? 1 : 0));
				break;
			case SFSDataType.SHORT:
				short s = (short)v.Data;
				w.Write((byte)(s >> 8)); w.Write((byte)s);
				break;
			case SFSDataType.INT:
				WriteInt(w, (int)v.Data);
				break;
			case SFSDataType.LONG:
				long l = (long)v.Data;
				WriteInt(w, (int)(l >> 32)); WriteInt(w, (int)l);
				break;
			case SFSDataType.FLOAT:
				WriteInt(w, BitConverter.SingleToInt32Bits((float)v.Data));
				break;
			case SFSDataType.UTF_STRING:
				WriteString(w, (string)v.Data);
				break;
			case SFSDataType.BOOL_ARRAY:
				bool[] ba = (bool[])v.Data;
				WriteInt(w, ba.Length);
				foreach (bool x in ba) w.Write((byte)(x ? 1 : 0));
				break;
			case SFSDataType.BYTE_ARRAY:
				byte[] bytes = ((ByteArray)v.Data).Bytes;
				WriteInt(w, bytes.Length);
				w.Write(bytes);
				break;
			case SFSDataType.INT_ARRAY:
				int[] ia = (int[])v.Data;
				WriteInt(w, ia.Length);
				foreach (int x in ia) WriteInt(w, x);
				break;
			case SFSDataType.FLOAT_ARRAY:
				float[] fa = (float[])v.Data;
				WriteInt(w, fa.Length);
				foreach (float x in fa) WriteInt(w, BitConverter.SingleToInt32Bits(x));
				break;
			case SFSDataType.UTF_STRING_ARRAY:
				string[] sa = (string[])v.Data;
				WriteInt(w, sa.Length);
				foreach (string x in sa) WriteString(w, x ?? string.Empty);
				break;
			case SFSDataType.SFS_ARRAY:
				SFSArray arr = (SFSArray)v.Data;
				WriteInt(w, arr.Size());
				foreach (SFSDataWrapper e in arr.Elements) WriteValue(w, e);
				break;
			case SFSDataType.SFS_OBJECT:
				SFSObject obj = (SFSObject)v.Data;
				WriteInt(w, obj.Size());
				foreach (var kv in obj.Entries)
				{
					WriteString(w, kv.Key);
					WriteValue(w, kv.Value);
				}
				break;
			default:
				throw new InvalidOperationException("Cannot encode SFS type " + v.Type);
			}
		}

		private static SFSDataWrapper ReadValue(BinaryReader r)
		{
			SFSDataType type = (SFSDataType)r.ReadByte();
			int n;
			switch (type)
			{
			case SFSDataType.NULL:
				return new SFSDataWrapper(type, null);
			case SFSDataType.BOOL:
				return new SFSDataWrapper(type, r.ReadByte() != 0);
			case SFSDataType.SHORT:
				byte[] sb = r.ReadBytes(2);
				if (sb.Length < 2) throw new EndOfStreamException();
				return new SFSDataWrapper(type, (short)((sb[0] << 8) | sb[1]));
			case SFSDataType.INT:
				return new SFSDataWrapper(type, ReadInt(r));
			case SFSDataType.LONG:
				long hi = ReadInt(r);
				long lo = (uint)ReadInt(r);
				return new SFSDataWrapper(type, (hi << 32) | lo);
			case SFSDataType.FLOAT:
				return new SFSDataWrapper(type, BitConverter.Int32BitsToSingle(ReadInt(r)));
			case SFSDataType.UTF_STRING:
				return new SFSDataWrapper(type, ReadString(r));
			case SFSDataType.BOOL_ARRAY:
				n = ReadInt(r);
				bool[] ba = new bool[n];
				for (int i = 0; i < n; i++) ba[i] = r.ReadByte() != 0;
				return new SFSDataWrapper(type, ba);
			case SFSDataType.BYTE_ARRAY:
				n = ReadInt(r);
				byte[] bytes = r.ReadBytes(n);
				if (bytes.Length < n) throw new EndOfStreamException();
				return new SFSDataWrapper(type, new ByteArray(bytes));
			case SFSDataType.INT_ARRAY:
				n = ReadInt(r);
				int[] ia = new int[n];
				for (int i = 0; i < n; i++) ia[i] = ReadInt(r);
				return new SFSDataWrapper(type, ia);
			case SFSDataType.FLOAT_ARRAY:
				n = ReadInt(r);
				float[] fa = new float[n];
				for (int i = 0; i < n; i++) fa[i] = BitConverter.Int32BitsToSingle(ReadInt(r));
				return new SFSDataWrapper(type, fa);
			case SFSDataType.UTF_STRING_ARRAY:
				n = ReadInt(r);
				string[] sa = new string[n];
				for (int i = 0; i < n; i++) sa[i] = ReadString(r);
				return new SFSDataWrapper(type, sa);
			case SFSDataType.SFS_ARRAY:
				n = ReadInt(r);
				SFSArray arr = new SFSArray();
				for (int i = 0; i < n; i++) arr.AddData(ReadValue(r));
				return new SFSDataWrapper(type, arr);
			case SFSDataType.SFS_OBJECT:
				n = ReadInt(r);
				SFSObject obj = new SFSObject();
				for (int i = 0; i < n; i++)
				{
					string key = ReadString(r);
					obj.PutData(key, ReadValue(r));
				}
				return new SFSDataWrapper(type, obj);
			}
			throw new InvalidDataException("Unknown SFS type " + (int)type);
		}
	}
}
