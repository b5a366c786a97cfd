/*
 * Declares a one-method interface with a fixed COM GUID that accepts a message string for output.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Presentation.CRE.ResidentialManagement
{
	[Guid("24D4A0E5-054B-4683-BB62-7612AB7D0F55")]
	public interface ICommandLineInterface
	{
		void WriteToStdOut(string strMessage);
	}
}
