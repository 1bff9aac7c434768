// Replacement for the SmartFox 2X client library (Sfs2X): set variables on the logged-in user.
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Requests
{
	public class SetUserVariablesRequest : IRequest
	{
		public SetUserVariablesRequest(List<UserVariable> userVariables)
		{
			UserVariables = userVariables;
		}

		public List<UserVariable> UserVariables { get; private set; }
	}
}
