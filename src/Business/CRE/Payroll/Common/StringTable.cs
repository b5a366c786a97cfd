using System;
using System.Resources;

namespace Sage.Business.CRE.Payroll.Common
{
    /// <summary>
    /// The payroll message texts, kept in the embedded StringTable resources.
    /// </summary>
    public static class StringTable
    {
        private static readonly ResourceManager _resourceManager =
            new ResourceManager("Sage.Business.CRE.Payroll.Common.StringTable", typeof(StringTable).Assembly);

        public static string GetString(string key)
        {
            return _resourceManager.GetString(key);
        }
    }
}
