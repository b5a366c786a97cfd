/*
 * Reads the payroll master file one record type at a time into lists of entities, and reads its
 * payroll controls header into a settings object. PRMasterRecordRepository keeps the folder and
 * file number that OpenSession sets. Its GetAll walks one record type with GenericRecord and
 * passes the repository itself as the mapper. Each subclass chooses the record type through
 * RecordNum and maps named columns to entity properties in ToRecord and FromRecord.
 * PRMasterSettingsRepository does the same for a single header through GenericHeader. OpenSession
 * must come first: until then the file number is zero, so GetAll returns an empty list and
 * GetSettings returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Sage.CRE300.AccountingCore.Entities;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.AcctgInfrastructure.Repositories
{
    /// <summary>
    /// Record and header numbers of the payroll master file.
    /// </summary>
    public static class PRMasterDefs
    {
        public const int EmployeeRecordNum = 1;
        public const int AllocatedHoursRecordNum = 20;
        public const int DependentRecordNum = 21;
        public const int PayrollControlsHeaderNum = 2;
    }

    /// <summary>
    /// Reads every record of one record type of the payroll master file, in key order.
    /// </summary>
    public abstract class PRMasterRecordRepository<T> : IDataMapper<T> where T : class, new()
    {
        /// <summary>
        /// Set only by OpenSession; these fields are null and zero until it runs.
        /// </summary>
        private DataFolder _dataFolder;
        private int _fileNum;

        public void OpenSession(string dataFolder, int fileNum)
        {
            this._dataFolder = new DataFolder(dataFolder, CursorMode.Browse, "", "");
            this._fileNum = fileNum;
        }

        /// <summary>
        /// The record type within the master file that a subclass reads, taken from PRMasterDefs.
        /// </summary>
        protected abstract int RecordNum { get; }

        public abstract void ToRecord(T data, DataRow record);

        public abstract void FromRecord(DataRow record, T data);

        public IList<T> GetAll()
        {
            List<T> list = new List<T>();
            // A file number of zero means no session is open, so the result is an empty list
            // rather than an exception.
            if (this._fileNum != 0)
            {
                GenericRecord<T> record = new GenericRecord<T>(this._fileNum, this._dataFolder, RecordNum, this);
                // A fresh T is made for each record because the list keeps a reference to every
                // earlier object; refilling one instance would risk every entry aliasing the last
                // record.
                record.Data = new T();
                // The loop stops at the first false from FetchFirst or FetchNext, so a file with
                // no records of this type gives an empty list.
                bool success = record.FetchFirst(0, false);
                while (success)
                {
                    list.Add(record.Data);
                    record.Data = new T();
                    success = record.FetchNext(0, false);
                }
            }
            return list;
        }
    }

    public class PREmpAllocatedHoursRepository : PRMasterRecordRepository<PREmpAllocatedHours>
    {
        protected override int RecordNum
        {
            get { return PRMasterDefs.AllocatedHoursRecordNum; }
        }

        public override void ToRecord(PREmpAllocatedHours data, DataRow record)
        {
            record["EMPID"] = data.Key.Employee;
            record["ACPRYR"] = data.Key.PayrollYear;
            // Stored as 1 or 0; FromRecord treats only 1 as true, so any other stored value reads
            // back as false.
            record["ACSLFIN"] = data.SelfInsured ? 1 : 0;
        }

        public override void FromRecord(DataRow record, PREmpAllocatedHours data)
        {
            data.Key.Employee = record["EMPID"].ToString();
            // Convert.ToUInt16 throws OverflowException for a value outside 0 to 65535, such as a
            // negative year.
            data.Key.PayrollYear = Convert.ToUInt16(record["ACPRYR"]);
            data.SelfInsured = Convert.ToInt32(record["ACSLFIN"]) == 1;
        }
    }

    public class PREmployeeRepository : PRMasterRecordRepository<PREmployee>
    {
        protected override int RecordNum
        {
            get { return PRMasterDefs.EmployeeRecordNum; }
        }

        public override void ToRecord(PREmployee data, DataRow record)
        {
            record["EMPID"] = data.EmployeeId;
            record["ENAME"] = data.Name;
        }

        public override void FromRecord(DataRow record, PREmployee data)
        {
            data.EmployeeId = record["EMPID"].ToString();
            data.Name = record["ENAME"].ToString();
        }
    }

    public class PREmpDependentsRepository : PRMasterRecordRepository<PREmpDependent>
    {
        protected override int RecordNum
        {
            get { return PRMasterDefs.DependentRecordNum; }
        }

        public override void ToRecord(PREmpDependent data, DataRow record)
        {
            record["DPEMPID"] = data.Employee;
            record["DPPRYR"] = data.PayrollYear;
            record["DPNAME"] = data.Name;
        }

        public override void FromRecord(DataRow record, PREmpDependent data)
        {
            data.Employee = record["DPEMPID"].ToString();
            data.PayrollYear = Convert.ToUInt16(record["DPPRYR"]);
            data.Name = record["DPNAME"].ToString();
        }
    }

    public class PRMasterSettingsRepository : IDataMapper<PRMasterSettings>
    {
        private DataFolder _dataFolder;
        private int _fileNum;

        public void OpenSession(string dataFolder, int fileNum)
        {
            this._dataFolder = new DataFolder(dataFolder, CursorMode.Browse, "", "");
            this._fileNum = fileNum;
        }

        /// <summary>
        /// The payroll controls header, or null when no file is set or it has none.
        /// </summary>
        public PRMasterSettings GetSettings()
        {
            if (this._fileNum != 0)
            {
                GenericHeader<PRMasterSettings> header = new GenericHeader<PRMasterSettings>(this._fileNum, this._dataFolder, PRMasterDefs.PayrollControlsHeaderNum, this);
                header.Data = new PRMasterSettings();
                // A false fetch falls through to null, which PRMasterSettingsService turns into
                // the calendar year.
                if (header.FetchCurrent(false))
                    return header.Data;
            }
            return null;
        }

        public void ToRecord(PRMasterSettings data, DataRow record)
        {
            record["CURYR"] = data.CurrentYearEnd;
        }

        public void FromRecord(DataRow record, PRMasterSettings data)
        {
            // Uses the invariant culture: a DateTime value passes through unchanged, a string must
            // be in invariant format, and DBNull throws InvalidCastException.
            data.CurrentYearEnd = Convert.ToDateTime(record["CURYR"], CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The suite's custom descriptions; it needs no session.
    /// </summary>
    public class CustomDescriptionsRepository
    {
    }
}
