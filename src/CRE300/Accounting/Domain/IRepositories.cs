/*
 * Declares three repository contracts, each with an OpenSession taking a data folder and a file
 * number: field metadata and list data, the payroll master's transfer settings, and the payroll
 * system's tax-reporting groups and their items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Sage.Data.CRE.Transactional;

namespace Sage.CRE300.Accounting.Domain
{
    public interface IMetaDataRepository
    {
        void OpenSession(string datafolder, int fileNum);
        void GenerateDictionary(string[] fields);
        /// <summary>
        /// One overload names the fields to include; the other only says whether no-report fields
        /// are included.
        /// </summary>
        void GenerateDictionary(bool bIncludeNoReportFields);
        DataSet GetListData(string fieldName);
    }

    public interface IPRMasterRepository
    {
        void OpenSession(string dataFolder, int fileNum);
        [CLSCompliant(false)]
        IPREFTSettings GetPREFTSettings();
    }

    public interface IPRSystemRepository
    {
        void OpenSession(string dataFolder, int fileNum);
        void OpenSession(string dataFolder, int fileNum, int aatrixGroupRecordNumber, int aatrixGroupItemRecordNumber);
        DataFolder GetDataFolder();
        /// <summary>
        /// Both take an untyped ArrayList, so what its elements hold is not checked at compile
        /// time.
        /// </summary>
        void EnableRLS(ArrayList listOfFileAndAuthNumbers);
        void DisableRLS(ArrayList listOfFileAndAuthNumbers);
        [CLSCompliant(false)]
        IPRAatrixGroup GetAatrixGroup(string groupId);
        [CLSCompliant(false)]
        IEnumerable<IPRAatrixGroup> GetAatrixGroups();
        /// <summary>
        /// Groups and group items each get the same set of calls: get one, get all, initialize,
        /// add, update and remove.
        /// </summary>
        void Initialize(PRAatrixGroup group);
        void Remove(PRAatrixGroup group);
        int Update(PRAatrixGroup group);
        void Add(PRAatrixGroup group);
        [CLSCompliant(false)]
        IPRAatrixGroupItem GetAatrixGroupItem(string groupId, string itemId);
        [CLSCompliant(false)]
        IEnumerable<IPRAatrixGroupItem> GetAatrixGroupItems(string groupId);
        void Initialize(PRAatrixGroupItem groupItem);
        void Remove(PRAatrixGroupItem groupItem);
        int Update(PRAatrixGroupItem groupItem);
        void Add(PRAatrixGroupItem groupItem);
    }
}
