/*
 * Builds an in-memory list of field descriptions for one table of a data file and serves the
 * choice lists of its radio, list and combo fields. The constructor fixes the table number and
 * whether the table is read as a header or as a record definition. OpenSession then opens the data
 * folder in browse mode and sets the file number, and it must run before GenerateDictionary, which
 * reads that file's dictionary and wraps each selected field definition in a MetaDataField.
 * GetListData searches the list GenerateDictionary built, so it needs that call first. Each
 * MetaDataField forwards its properties to the wrapped definition and, for choice fields, also
 * holds a one-table DataSet of the items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;
using Sage.Data.MetaData;

namespace Sage.CRE300.Accounting
{
    /// <summary>
    /// Holds one generated field list at a time; a new GenerateDictionary call replaces the
    /// previous list rather than adding to it.
    /// </summary>
    public class MetaDataRepository : IMetaDataRepository
    {
        /// <summary>
        /// Set by OpenSession and passed to XioDictionary in GenerateDictionary, so OpenSession has
        /// to be called before the dictionary is generated.
        /// </summary>
        private DataFolder _dataFolder;
        /// <summary>
        /// Null until GenerateDictionary runs, so GetListData called earlier throws
        /// NullReferenceException when it enumerates this field. Afterwards it holds the selected
        /// fields in dictionary order.
        /// </summary>
        private IList<MetaDataField> _fieldDictionary;
        /// <summary>
        /// Number of the header or record definition whose field range is read; the constructor
        /// only accepts values above zero.
        /// </summary>
        private int _tableNumber;
        /// <summary>
        /// True reads the field range from GetHeadDef, false from GetRecordDef.
        /// </summary>
        private bool _bHeader;
        /// <summary>
        /// File number handed to XioDictionary together with the data folder.
        /// </summary>
        private int _fileNum;
        /// <summary>
        /// A table number of zero or less throws before any field is set, so an instance always
        /// holds a positive table number.
        /// </summary>
        public MetaDataRepository(int metaDataTableNumber, bool bHeader)
        {
            if (metaDataTableNumber <= 0)
                throw new ArgumentNullException("metaDataTableNumber");
            this._tableNumber = metaDataTableNumber;
            this._bHeader = bHeader;
        }

        /// <summary>
        /// Each call replaces both the folder and the file number, so later dictionary reads use
        /// the most recent session.
        /// </summary>
        public void OpenSession(string datafolder, int fileNum)
        {
            this._dataFolder = new DataFolder(datafolder, CursorMode.Browse, string.Empty, string.Empty);
            this._fileNum = fileNum;
        }

        public void GenerateDictionary(string[] fields)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads a contiguous block of field definitions, StartField through StartField + NumFields
        /// - 1. For example, StartField 40 with NumFields 3 reads fields 40, 41 and 42. Fields
        /// flagged NoReport are skipped unless bIncludeNoReportFields is true.
        /// </summary>
        public void GenerateDictionary(bool bIncludeNoReportFields)
        {
            this._fieldDictionary = new List<MetaDataField>();
            XioDictionary dict = new XioDictionary(this._dataFolder, this._fileNum);

            int iStartField;
            int iNumFields;

            // Header and record definitions both supply StartField and NumFields, so only the
            // source of the range changes between the two branches.
            if (this._bHeader)
            {
                HeadDef head = dict.GetHeadDef(this._tableNumber);
                iStartField = head.StartField;
                iNumFields = head.NumFields;
            }
            else
            {
                RecordDef recordDef = dict.GetRecordDef(this._tableNumber);
                iStartField = recordDef.StartField;
                iNumFields = recordDef.NumFields;
            }

            // The upper bound is exclusive. A NumFields of 0 runs no iterations and leaves an
            // empty list, so every later GetListData call returns null.
            for (int iFieldNum = iStartField; iFieldNum < iStartField + iNumFields; ++iFieldNum)
            {
                FieldDef fieldDef = dict.GetFieldDef(iFieldNum);
                // A field is kept when it is reportable, or when the caller asks for all fields
                // including the non-reportable ones.
                if (!fieldDef.NoReport || bIncludeNoReportFields)
                {
                    // The type test compares exact, case-sensitive strings. Only fields of these
                    // three types get a choice table; every other field is wrapped without list
                    // data.
                    if (fieldDef.FieldType == "X_RADIO"
                    || fieldDef.FieldType == "X_LIST"
                    || fieldDef.FieldType == "X_COMBO")
                    {
                        var alphas = new List<ItemAlpha>();
                        // Items are numbered from 1 through NumItems. A choice field with NumItems
                        // 0 still gets a DataSet, but its table has no rows.
                        for (int i = 1; i <= fieldDef.NumItems; i++)
                        {
                            ItemAlpha alpha = dict.GetItemAlpha(iFieldNum, i);
                            // The ItemID is overwritten with the loop index, so the Id column
                            // always holds the item's 1-based position, whatever the dictionary
                            // returned.
                            alpha.ItemID = i;
                            alphas.Add(alpha);
                        }
                        _fieldDictionary.Add(new MetaDataField(fieldDef, alphas));
                    }
                    else
                    {
                        this._fieldDictionary.Add(new MetaDataField(fieldDef));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the choice DataSet of the first field whose name equals fieldName, compared
        /// case-sensitively. Returns null when no field matches, and also when the matching field
        /// is not a radio, list or combo field, because those fields carry no list data.
        /// </summary>
        public DataSet GetListData(string fieldName)
        {
            foreach (MetaDataField item in this._fieldDictionary)
            {
                if (item.ColumnName == fieldName)
                {
                    return item.ListData;
                }
            }

            return null;
        }

        /// <summary>
        /// Read-only adapter that exposes one dictionary field definition through IDataField. Most
        /// properties simply return the same-named value from the wrapped FieldDef.
        /// </summary>
        internal class MetaDataField : IDataField
        {
            private FieldDef _fieldDef;
            /// <summary>
            /// Stays null for fields built with the single-argument constructor; ListData and
            /// NumItems rely on that null.
            /// </summary>
            private DataSet _fieldItems;

            internal MetaDataField(FieldDef fieldDef)
            {
                this._fieldDef = fieldDef;
            }

            /// <summary>
            /// Builds one DataTable with the columns Id, Abbreviation and Description, then adds
            /// one row per item in the order the items were given. Id is stored as text, so item 3
            /// becomes "3".
            /// </summary>
            internal MetaDataField(FieldDef fieldDef, IList<ItemAlpha> fieldItems)
                : this(fieldDef)
            {
                this._fieldDef = fieldDef;
                DataTable fieldsTable = new DataTable();

                // The columns are created without a type, so DataColumn defaults each of them to
                // string; that is why ItemID is converted with ToString before it is stored.
                fieldsTable.Columns.Add(new DataColumn() { ColumnName = "Id" });
                fieldsTable.Columns.Add(new DataColumn() { ColumnName = "Abbreviation" });
                fieldsTable.Columns.Add(new DataColumn() { ColumnName = "Description" });

                DataSet entryList = new DataSet();
                // The table is wrapped in a DataSet because GetListData and ListData hand out a
                // DataSet, with the items in Tables[0].
                entryList.Tables.Add(fieldsTable);

                foreach (ItemAlpha alpha in fieldItems)
                {
                    fieldsTable.Rows.Add(new object[] { alpha.ItemID.ToString(), alpha.ItemAbbr, alpha.ItemDesc });
                }
                _fieldItems = entryList;
            }

            #region IDataField Members

            public bool AllowDBNull
            {
                get { throw new NotImplementedException(); }
            }

            public bool AlphaCapitals
            {
                get
                {
                    return this._fieldDef.AlphaCapitals;
                }
            }

            public bool AlphaChoice
            {
                get
                {
                    return this._fieldDef.AlphaChoice;
                }
            }

            public bool AlphaOperatorStamp
            {
                get
                {
                    return this._fieldDef.AlphaOperatorStamp;
                }
            }

            public bool AlphaRightJustify
            {
                get
                {
                    return this._fieldDef.AlphaRightJustify;
                }
            }

            public bool AlphaSwitchName
            {
                get
                {
                    return this._fieldDef.AlphaSwitchName;
                }
            }

            public int AlphaTextType
            {
                get
                {
                    return this._fieldDef.AlphaTextType;
                }
            }

            public bool AuditRequired
            {
                get
                {
                    return this._fieldDef.AuditRequired;
                }
            }

            public string BaseCatalogName
            {
                get { throw new NotImplementedException(); }
            }

            public string BaseColumnName
            {
                get { throw new NotImplementedException(); }
            }

            public string BaseSchemaName
            {
                get { throw new NotImplementedException(); }
            }

            public string BaseTableName
            {
                get { throw new NotImplementedException(); }
            }

            public int Bytes
            {
                get
                {
                    return this._fieldDef.Bytes;
                }
            }

            public int ClassNum
            {
                get
                {
                    return this._fieldDef.ClassNum;
                }
            }

            public int ClassType
            {
                get
                {
                    return this._fieldDef.ClassType;
                }
            }

            public string ColumnDescription
            {
                get { throw new NotImplementedException(); }
            }

            /// <summary>
            /// Returns the same value as FieldName; GetListData matches on this property.
            /// </summary>
            public string ColumnName
            {
                get
                {
                    return this._fieldDef.FieldName;
                }
            }

            public int ColumnOrdinal
            {
                get { throw new NotImplementedException(); }
            }

            public int ColumnSize
            {
                get { throw new NotImplementedException(); }
            }

            public int CorrespondenceCode
            {
                get
                {
                    return this._fieldDef.CorrespondenceCode;
                }
            }

            public int CountryCode
            {
                get
                {
                    return this._fieldDef.CountryCode;
                }
            }
            /// <summary>
            /// Implemented explicitly, so CustomField can only be read through an IDataField
            /// reference and not through a MetaDataField variable.
            /// </summary>
            bool IDataField.CustomField
            {
                get
                {
                    return this._fieldDef.CustomField;
                }
            }
            public Type DataType
            {
                get
                {
                    return this._fieldDef.DataType;
                }
            }

            public bool DateMonthYear
            {
                get
                {
                    return this._fieldDef.DateMonthYear;
                }
            }

            public bool DateStamp
            {
                get
                {
                    return this._fieldDef.DateStamp;
                }
            }

            public int DefaultWidth
            {
                get
                {
                    return this._fieldDef.DefaultWidth;
                }
            }

            public int DescriptionBreak
            {
                get
                {
                    return this._fieldDef.DescriptionBreak;
                }
            }

            public bool Encrypted
            {
                get
                {
                    return this._fieldDef.Encrypted;
                }
            }

            public Guid EntityId
            {
                get { throw new NotImplementedException(); }
            }

            public bool ExtendedEditionOnly
            {
                get
                {
                    return this._fieldDef.ExtendedEditionOnly;
                }
            }

            public string FieldDescription
            {
                get
                {
                    return this._fieldDef.FieldDescription;
                }
            }

            public int FieldId
            {
                get
                {
                    return this._fieldDef.FieldId;
                }
            }

            public int FieldLength
            {
                get
                {
                    return this._fieldDef.FieldLength;
                }
            }

            public string FieldName
            {
                get
                {
                    return this._fieldDef.FieldName;
                }
            }

            public string FieldType
            {
                get
                {
                    return this._fieldDef.FieldType;
                }
            }

            public int FileId
            {
                get
                {
                    return this._fieldDef.FileId;
                }
            }

            public bool Formatted
            {
                get
                {
                    return this._fieldDef.Formatted;
                }
            }

            public int InitialValue
            {
                get
                {
                    return this._fieldDef.InitialValue;
                }
            }

            /// <summary>
            /// Reports the same flag as PrimaryKeyField.
            /// </summary>
            public bool IsKeyColumn
            {
                get
                {
                    return this.PrimaryKeyField;
                }
            }

            /// <summary>
            /// Null for fields that are not radio, list or combo fields.
            /// </summary>
            public DataSet ListData
            {
                get
                {
                    return this._fieldItems;
                }
            }

            public int MinHeadWidth
            {
                get
                {
                    return this._fieldDef.MinHeadWidth;
                }
            }

            public bool Miscellaneous
            {
                get
                {
                    return this._fieldDef.Miscellaneous;
                }
            }

            public bool NoDelete
            {
                get
                {
                    return this._fieldDef.NoDelete;
                }
            }

            public bool NoReport
            {
                get
                {
                    return this._fieldDef.NoReport;
                }
            }

            /// <summary>
            /// Counts the rows of the choice table built in the constructor rather than reading the
            /// definition's NumItems. A field without list data reports 0.
            /// </summary>
            public int NumItems
            {
                get
                {
                    if (this._fieldItems != null)
                        return _fieldItems.Tables[0].Rows.Count;
                    else return 0;
                }
            }

            public bool NumericCommas
            {
                get
                {
                    return this._fieldDef.NumericCommas;
                }
            }

            public int NumericDecimalPlaces
            {
                get
                {
                    return this._fieldDef.NumericDecimalPlaces;
                }
            }

            public bool NumericNonZero
            {
                get
                {
                    return this._fieldDef.NumericNonZero;

                }
            }

            public bool NumericPercent
            {
                get
                {
                    return this._fieldDef.NumericPercent;
                }
            }

            public bool NumericPrintZero
            {
                get
                {
                    return this._fieldDef.NumericPrintZero;
                }
            }

            public int NumericScale
            {
                get { throw new NotImplementedException(); }
            }

            public bool NumericSigned
            {
                get
                {
                    return this._fieldDef.NumericSigned;
                }
            }

            public int NumericSuppressPlaces
            {
                get
                {
                    return this._fieldDef.NumericSuppressPlaces;
                }
            }

            public bool NumericTotal
            {
                get
                {
                    return this._fieldDef.NumericTotal;
                }
            }

            public int OdbcOptions
            {
                get
                {
                    return this._fieldDef.OdbcOptions;
                }
            }

            public bool PluralDescription
            {
                get
                {
                    return this._fieldDef.PluralDescription;
                }
            }

            public bool PrimaryKeyField
            {
                get
                {
                    return this._fieldDef.PrimaryKeyField;
                }
            }

            public DbType ProviderType
            {
                get { throw new NotImplementedException(); }
            }

            public bool Required
            {
                get
                {
                    return this._fieldDef.Required;
                }
            }

            public int SectionNumber
            {
                get
                {
                    return this._fieldDef.SectionNumber;
                }
            }

            public int SortFlag
            {
                get
                {
                    return this._fieldDef.SortFlag;
                }
            }

            public bool TimeElapsed
            {
                get
                {
                    return this._fieldDef.TimeElapsed;
                }
            }

            public bool TimeStamp
            {
                get
                {
                    return this._fieldDef.TimeStamp;
                }
            }

            public bool Verify
            {
                get
                {
                    return this._fieldDef.Verify;
                }
            }

            public IAlphaListItem this[string Abbr]
            {
                get { throw new NotImplementedException(); }
            }

            #endregion
        }
    }
}
