// Replacement for the SmartFox 2X client library (Sfs2X): the ordered data container, holding typed values for real.
using System.Collections.Generic;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// Unlike the Sfs2X SFSArray, this stub has no methods for SFSObject, double, byte or null
	/// elements, so only the element types below can be added or read.
	/// </summary>
	public class SFSArray : ISFSArray
	{
		private readonly List<SFSDataWrapper> dataHolder = new List<SFSDataWrapper>();

		/// <summary>Reads an array written by ToBinary (the bytes from the start, whatever the read position).</summary>
		public static SFSArray NewFromBinaryData(ByteArray ba)
		{
			return SFSCodec.DecodeArray(ba.Bytes);
		}

		public ByteArray ToBinary()
		{
			return new ByteArray(SFSCodec.Encode(this));
		}

		internal IList<SFSDataWrapper> Elements
		{
			get { return dataHolder; }
		}

		internal void AddData(SFSDataWrapper w)
		{
			dataHolder.Add(w);
		}

		public int Size()
		{
			return dataHolder.Count;
		}

		public bool GetBool(int index) { return SFSValues.ToBool(dataHolder[index]); }
		public short GetShort(int index) { return SFSValues.ToShort(dataHolder[index]); }
		public int GetInt(int index) { return SFSValues.ToInt(dataHolder[index]); }
		public long GetLong(int index) { return SFSValues.ToLong(dataHolder[index]); }
		public float GetFloat(int index) { return SFSValues.ToFloat(dataHolder[index]); }
		public string GetUtfString(int index) { return SFSValues.ToRef<string>(dataHolder[index], SFSDataType.UTF_STRING); }
		public bool[] GetBoolArray(int index) { return SFSValues.ToRef<bool[]>(dataHolder[index], SFSDataType.BOOL_ARRAY); }
		public int[] GetIntArray(int index) { return SFSValues.ToRef<int[]>(dataHolder[index], SFSDataType.INT_ARRAY); }
		public ByteArray GetByteArray(int index) { return SFSValues.ToRef<ByteArray>(dataHolder[index], SFSDataType.BYTE_ARRAY); }
		public ISFSArray GetSFSArray(int index) { return SFSValues.ToRef<ISFSArray>(dataHolder[index], SFSDataType.SFS_ARRAY); }

		public void AddBool(bool val) { AddData(new SFSDataWrapper(SFSDataType.BOOL, val)); }
		public void AddShort(short val) { AddData(new SFSDataWrapper(SFSDataType.SHORT, val)); }
		public void AddInt(int val) { AddData(new SFSDataWrapper(SFSDataType.INT, val)); }
		public void AddLong(long val) { AddData(new SFSDataWrapper(SFSDataType.LONG, val)); }
		public void AddFloat(float val) { AddData(new SFSDataWrapper(SFSDataType.FLOAT, val)); }
		public void AddUtfString(string val) { AddData(new SFSDataWrapper(SFSDataType.UTF_STRING, val)); }
		public void AddBoolArray(bool[] val) { AddData(new SFSDataWrapper(SFSDataType.BOOL_ARRAY, val)); }
		public void AddIntArray(int[] val) { AddData(new SFSDataWrapper(SFSDataType.INT_ARRAY, val)); }
		public void AddByteArray(ByteArray val) { AddData(new SFSDataWrapper(SFSDataType.BYTE_ARRAY, val)); }
		public void AddSFSArray(ISFSArray val) { AddData(new SFSDataWrapper(SFSDataType.SFS_ARRAY, val)); }
	}
}
