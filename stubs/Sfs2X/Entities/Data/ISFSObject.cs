// Replacement for the SmartFox 2X client library (Sfs2X): the key/value data container as the game calls it.
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
	/// <summary>
	/// Typed values by key. The game reads what it writes and what the server sends; the Put/Get pairs
	/// that only one side of the game calls are here so that the other side (the stand-in server, a
	/// test) can write or inspect the same values. See SFSValues for how getters convert.
	/// </summary>
	public interface ISFSObject
	{
		bool ContainsKey(string key);
		string[] GetKeys();
		int Size();

		bool GetBool(string key);
		short GetShort(string key);
		int GetInt(string key);
		long GetLong(string key);
		float GetFloat(string key);
		string GetUtfString(string key);
		int[] GetIntArray(string key);
		float[] GetFloatArray(string key);
		string[] GetUtfStringArray(string key);
		ByteArray GetByteArray(string key);
		ISFSArray GetSFSArray(string key);
		ISFSObject GetSFSObject(string key);

		void PutBool(string key, bool val);
		void PutShort(string key, short val);
		void PutInt(string key, int val);
		void PutLong(string key, long val);
		void PutFloat(string key, float val);
		void PutUtfString(string key, string val);
		void PutIntArray(string key, int[] val);
		void PutFloatArray(string key, float[] val);
		void PutUtfStringArray(string key, string[] val);
		void PutByteArray(string key, ByteArray val);
		void PutSFSArray(string key, ISFSArray val);
		void PutSFSObject(string key, ISFSObject val);
	}
}
