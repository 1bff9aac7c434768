// Replacement for the SmartFox 2X client library (Sfs2X): the key/value data container, holding typed values for real.
using System.Collections.Generic;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// Unlike the Sfs2X SFSObject, this stub has no NewInstance factory and no double, byte or null
	/// entries (PutDouble, PutNull, IsNull and the like).
	/// </summary>
	public class SFSObject : ISFSObject
	{
		private readonly Dictionary<string, SFSDataWrapper> dataHolder = new Dictionary<string, SFSDataWrapper>();

		internal IEnumerable<KeyValuePair<string, SFSDataWrapper>> Entries
		{
			get { return dataHolder; }
		}

		internal SFSDataWrapper GetData(string key)
		{
			SFSDataWrapper w;
			dataHolder.TryGetValue(key, out w);
			return w;
		}

		internal void PutData(string key, SFSDataWrapper w)
		{
			dataHolder[key] = w;
		}

		public bool ContainsKey(string key)
		{
			return dataHolder.ContainsKey(key);
		}

		public string[] GetKeys()
		{
			return new List<string>(dataHolder.Keys).ToArray();
		}

		public int Size()
		{
			return dataHolder.Count;
		}

		public bool GetBool(string key) { return SFSValues.ToBool(GetData(key)); }
		public short GetShort(string key) { return SFSValues.ToShort(GetData(key)); }
		public int GetInt(string key) { return SFSValues.ToInt(GetData(key)); }
		public long GetLong(string key) { return SFSValues.ToLong(GetData(key)); }
		public float GetFloat(string key) { return SFSValues.ToFloat(GetData(key)); }
		public string GetUtfString(string key) { return SFSValues.ToRef<string>(GetData(key), SFSDataType.UTF_STRING); }
		public int[] GetIntArray(string key) { return SFSValues.ToRef<int[]>(GetData(key), SFSDataType.INT_ARRAY); }
		public float[] GetFloatArray(string key) { return SFSValues.ToRef<float[]>(GetData(key), SFSDataType.FLOAT_ARRAY); }
		public string[] GetUtfStringArray(string key) { return SFSValues.ToRef<string[]>(GetData(key), SFSDataType.UTF_STRING_ARRAY); }
		public ByteArray GetByteArray(string key) { return SFSValues.ToRef<ByteArray>(GetData(key), SFSDataType.BYTE_ARRAY); }
		public ISFSArray GetSFSArray(string key) { return SFSValues.ToRef<ISFSArray>(GetData(key), SFSDataType.SFS_ARRAY); }
		public ISFSObject GetSFSObject(string key) { return SFSValues.ToRef<ISFSObject>(GetData(key), SFSDataType.SFS_OBJECT); }

		public void PutBool(string key, bool val) { PutData(key, new SFSDataWrapper(SFSDataType.BOOL, val)); }
		public void PutShort(string key, short val) { PutData(key, new SFSDataWrapper(SFSDataType.SHORT, val)); }
		public void PutInt(string key, int val) { PutData(key, new SFSDataWrapper(SFSDataType.INT, val)); }
		public void PutLong(string key, long val) { PutData(key, new SFSDataWrapper(SFSDataType.LONG, val)); }
		public void PutFloat(string key, float val) { PutData(key, new SFSDataWrapper(SFSDataType.FLOAT, val)); }
		public void PutUtfString(string key, string val) { PutData(key, new SFSDataWrapper(SFSDataType.UTF_STRING, val)); }
		public void PutIntArray(string key, int[] val) { PutData(key, new SFSDataWrapper(SFSDataType.INT_ARRAY, val)); }
		public void PutFloatArray(string key, float[] val) { PutData(key, new SFSDataWrapper(SFSDataType.FLOAT_ARRAY, val)); }
		public void PutUtfStringArray(string key, string[] val) { PutData(key, new SFSDataWrapper(SFSDataType.UTF_STRING_ARRAY, val)); }
		public void PutByteArray(string key, ByteArray val) { PutData(key, new SFSDataWrapper(SFSDataType.BYTE_ARRAY, val)); }
		public void PutSFSArray(string key, ISFSArray val) { PutData(key, new SFSDataWrapper(SFSDataType.SFS_ARRAY, val)); }
		public void PutSFSObject(string key, ISFSObject val) { PutData(key, new SFSDataWrapper(SFSDataType.SFS_OBJECT, val)); }
	}
}
