using System;
using Sage.Business.CRE.Payroll.Common;
using Sage.Presentation.CRE.ResidentialManagement;

// A host's part: checks the employer business number given on the command line and answers through CLI.
class Program
{
    static void Main(string[] args)
    {
        string error;
        string number = args.Length > 0 ? args[0] : "123456789RP0001";
        bool valid = CommonCanadaValidation.ValidEmployerBusinessNumber(number, out error);
        new CLI().WriteToStdOut(number + ": " + (valid ? "valid" : error) + Environment.NewLine);
    }
}
