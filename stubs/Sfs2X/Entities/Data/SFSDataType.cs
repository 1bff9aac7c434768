// Replacement for the SmartFox 2X client library (Sfs2X): the type tags of the values held by SFSObject and SFSArray.
namespace Sfs2X.Entities.Data
{
	/// <summary>Tag of a stored value; also the tag byte written by ToBinary.</summary>
	internal enum SFSDataType : byte
	{
		NULL = 0,
		BOOL = 1,
		SHORT = 3,
		INT = 4,
		LONG = 5,
		FLOAT = 6,
		UTF_STRING = 8,
		BOOL_ARRAY = 9,
		BYTE_ARRAY = 10,
		INT_ARRAY = 12,
		FLOAT_ARRAY = 14,
		UTF_STRING_ARRAY = 16,
		SFS_ARRAY = 17,
		SFS_OBJECT = 18,
	}

	/// <summary>A value with its type tag.</summary>
	internal sealed class SFSDataWrapper
	{
		public readonly SFSDataType Type;
		public readonly object Data;

		public SFSDataWrapper(SFSDataType type, object data)
		{
			// A null reference value is kept as NULL, as it would arrive from the wire.
			Type = data == null ? SFSDataType.NULL : type;
			Data = data;
		}
	}
}
