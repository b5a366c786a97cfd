using System;
using System.Runtime.InteropServices;

namespace Sage.Messaging.CRE.ResidentialManagement.RMTSAssemblyResolver
{
	/// <summary>
	/// COM face of RMTSResolver: creating the resolver is all a host needs, so it has no members.
	/// </summary>
	public interface IRMTSResolver
	{
	}
}
