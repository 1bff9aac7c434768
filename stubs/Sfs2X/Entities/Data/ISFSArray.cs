// Replacement for the SmartFox 2X client library (Sfs2X): the ordered data container as the game calls it.
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// Typed values by position, read back at the index they were added at. Add/Get pairs that only
	/// one side of the game calls are here for the other side (stand-in server, tests). See SFSValues
	/// for how getters convert; an index past the end throws ArgumentOutOfRangeException.
	/// </summary>
	public interface ISFSArray
	{
		int Size();
		ByteArray ToBinary();

		bool GetBool(int index);
		short GetShort(int index);
		int GetInt(int index);
		long GetLong(int index);
		float GetFloat(int index);
		string GetUtfString(int index);
		bool[] GetBoolArray(int index);
		int[] GetIntArray(int index);
		ByteArray GetByteArray(int index);
		ISFSArray GetSFSArray(int index);

		void AddBool(bool val);
		void AddShort(short val);
		void AddInt(int val);
		void AddLong(long val);
		void AddFloat(float val);
		void AddUtfString(string val);
		void AddBoolArray(bool[] val);
		void AddIntArray(int[] val);
		void AddByteArray(ByteArray val);
		void AddSFSArray(ISFSArray val);
	}
}
