// Replacement for the SmartFox 2X client library (Sfs2X): a user as the client sees it (MySelf, event "user" values).
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
	public interface User
	{
		int Id { get; }
		string Name { get; }
		UserVariable GetVariable(string varName);
	}

	public class SFSUser : User
	{
		private readonly int id;
		private readonly string name;
		private readonly Dictionary<string, UserVariable> variables = new Dictionary<string, UserVariable>();

		public SFSUser(int id, string name)
		{
			this.id = id;
			this.name = name;
		}

		public int Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>null when the user has no variable of that name.</summary>
		public UserVariable GetVariable(string varName)
		{
			UserVariable v;
			variables.TryGetValue(varName, out v);
			return v;
		}

		internal void SetVariable(UserVariable v)
		{
			variables[v.Name] = v;
		}

		public override string ToString()
		{
			return "[User: " + name + ", Id: " + id + "]";
		}
	}
}
