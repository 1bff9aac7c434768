// Replacement for the SmartFox 2X client library (Sfs2X): the reading rules shared by SFSObject and SFSArray.
using System;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// How a stored value is handed to a typed getter. Numbers keep the type they were written with
	/// (as on the wire); a numeric getter converts from any numeric type (a short or long read with
	/// GetInt, an int read with GetFloat, ...). A missing or null value gives 0 / false / null. Any
	/// other mismatch (a string read with GetInt, an int read with GetUtfString) throws
	/// InvalidCastException.
	/// </summary>
	internal static class SFSValues
	{
		private static object Numeric(SFSDataWrapper w)
		{
			if (w == null || w.Type == SFSDataType.NULL)
			{
				return null;
			}
			switch (w.Type)
			{
			case SFSDataType.SHORT:
			case SFSDataType.INT:
			case SFSDataType.LONG:
			case SFSDataType.FLOAT:
				return w.Data;
			}
			throw new InvalidCastException("SFS value of type " + w.Type + " is not a number");
		}

		public static short ToShort(SFSDataWrapper w)
		{
			object v = Numeric(w);
			return v == null ? (short)0 : Convert.ToInt16(v);
		}

		public static int ToInt(SFSDataWrapper w)
		{
			object v = Numeric(w);
			return v == null ? 0 : Convert.ToInt32(v);
		}

		public static long ToLong(SFSDataWrapper w)
		{
			object v = Numeric(w);
			return v == null ? 0L : Convert.ToInt64(v);
		}

		public static float ToFloat(SFSDataWrapper w)
		{
			object v = Numeric(w);
			return v == null ? 0f : Convert.ToSingle(v);
		}

		public static bool ToBool(SFSDataWrapper w)
		{
			return w == null || w.Type == SFSDataType.NULL ? false : (bool)w.Data;
		}

		/// <summary>Reference values: null when missing, InvalidCastException when of another type.</summary>
		public static T ToRef<T>(SFSDataWrapper w, SFSDataType type) where T : class
		{
			if (w == null || w.Type == SFSDataType.NULL)
			{
				return null;
			}
			if (w.Type != type)
			{
				throw new InvalidCastException("SFS value of type " + w.Type + " read as " + type);
			}
			return (T)w.Data;
		}
	}
}
