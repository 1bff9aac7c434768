// Replacement for the SmartFox 2X client library (Sfs2X): user variables (set by SetUserVariablesRequest, read from a User).
using System;
using Sfs2X.Entities.Data;

namespace Sfs2X.Entities.Variables
{
	public interface UserVariable
	{
		string Name { get; }
		object Value { get; }
		int GetIntValue();
		double GetDoubleValue();
		string GetStringValue();
		ISFSArray GetSFSArrayValue();
	}

	/// <summary>A named value: a number (int, double, ...), a string or an ISFSArray.</summary>
	public class SFSUserVariable : UserVariable
	{
		private readonly string name;
		private readonly object val;

		public SFSUserVariable(string name, object val)
		{
			this.name = name;
			this.val = val;
		}

		public string Name
		{
			get { return name; }
		}

		public object Value
		{
			get { return val; }
		}

		public int GetIntValue()
		{
			return Convert.ToInt32(val);
		}

		public double GetDoubleValue()
		{
			return Convert.ToDouble(val);
		}

		public string GetStringValue()
		{
			return (string)val;
		}

		public ISFSArray GetSFSArrayValue()
		{
			return (ISFSArray)val;
		}
	}
}
