using System;
using System.Collections.Generic;

namespace Sage.CRE300.Accounting.Domain
{
    /// <summary>
    /// Record numbers of the tax-reporting group records in the payroll system file, set when a
    /// repository session opens.
    /// </summary>
    public static class PRSystemDefs
    {
        public static int AatrixGroupRecordNum { get; set; }
        public static int AatrixGroupItemRecordNum { get; set; }
    }

    public interface IPRAatrixGroup
    {
        string AatrixGroupId { get; set; }
        bool GroupIsActive { get; set; }
    }

    /// <summary>
    /// A tax-reporting group (record PRS_SYSTEM_AATRIX_GROUP).
    /// </summary>
    public class PRAatrixGroup : IPRAatrixGroup
    {
        public string AatrixGroupId { get; set; }
        public bool GroupIsActive { get; set; }
    }

    public interface IPRAatrixGroupItem
    {
        string AatrixGroupId { get; set; }
        string PRItemId { get; set; }
    }

    /// <summary>
    /// A payroll item of a tax-reporting group (record PRS_SYSTEM_AATRIX_GROUP_ITEM).
    /// </summary>
    public class PRAatrixGroupItem : IPRAatrixGroupItem
    {
        public string AatrixGroupId { get; set; }
        public string PRItemId { get; set; }
    }

    public interface IPREFTSettings
    {
        object this[string fieldName] { get; set; }
    }

    /// <summary>
    /// The payroll electronic-funds-transfer settings header; a field's value by field name, null
    /// when the header holds none.
    /// </summary>
    public class PREFTSettings : IPREFTSettings
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

        public object this[string fieldName]
        {
            get
            {
                object value;
                return this._fields.TryGetValue(fieldName, out value) ? value : null;
            }
            set { this._fields[fieldName] = value; }
        }
    }
}
