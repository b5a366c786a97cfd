/*
 * Writes each message unchanged to standard output, adding no newline, under a fixed Guid
 * attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Presentation.CRE.ResidentialManagement
{
	[Guid("DF50E587-44E0-4693-913A-2EA4660FF890")]
	public class CLI : ICommandLineInterface
	{
		public void WriteToStdOut(string strMessage)
		{
			Console.Out.Write(strMessage);
		}
	}
}
