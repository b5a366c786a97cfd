/*
 * Reads and writes Aatrix group records and their group item records in one data file. OpenSession
 * sets the browse-mode folder and the file number. Its four-argument overload also stores the
 * record numbers of both record types in PRSystemDefs, and every record operation here reads those
 * numbers, so that overload has to be called first. Each operation builds a GenericRecord for the
 * relevant record number, using a lazily created mapper, sets the key values on its Data and
 * searches on key 0. When the file number is 0, a method does nothing or returns null, an empty
 * list or -1. Update and Add fetch the record again after writing to confirm that it exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Sage.Data.CRE;
using Sage.Data.CRE.Transactional;

using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.Accounting.DAL;

namespace Sage.CRE300.Accounting
{
    public class PRSystemRepository : IPRSystemRepository, IDisposable
    {
        /// <summary>
        /// Index of the key used by every fetch here. Group lookups set only AatrixGroupId before
        /// searching, while item lookups set both AatrixGroupId and PRItemId.
        /// </summary>
        const int PRIMARY_KEY = 0;

        private DataFolder _dataFolder;
        private int _fileNum;

        #region IRepository Members

        public void OpenSession(string dataFolder, int fileNum)
        {
            this._dataFolder = new DataFolder(dataFolder, CursorMode.Browse, "", "");
            this._fileNum = fileNum;
        }

        /// <summary>
        /// The record numbers are written to static PRSystemDefs members. They therefore stay in
        /// effect for every instance, and the last call to this overload wins.
        /// </summary>
        public void OpenSession(string dataFolder, int fileNum, int aatrixGroupRecordNumber, int aatrixGroupItemRecordNumber)
        {
            this._dataFolder = new DataFolder(dataFolder, CursorMode.Browse, "", "");
            this._fileNum = fileNum;

            PRSystemDefs.AatrixGroupRecordNum = aatrixGroupRecordNumber;
            PRSystemDefs.AatrixGroupItemRecordNum = aatrixGroupItemRecordNumber;
        }

        public DataFolder GetDataFolder()
        {
            return _dataFolder;
        }

        /// <summary>
        /// Builds an XioRecord on the group record number, with a new dictionary for the file, and
        /// hands it the list; DisableRLS follows the same steps.
        /// </summary>
        public void EnableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
        {
            XioRecord managedRecord = new XioRecord(_dataFolder, this._fileNum, PRSystemDefs.AatrixGroupRecordNum, new XioDictionary(_dataFolder, this._fileNum));
            managedRecord.EnableRLS(listOfFileAndAuthNumbers);
        }

        public void DisableRLS(System.Collections.ArrayList listOfFileAndAuthNumbers)
        {
            XioRecord managedRecord = new XioRecord(_dataFolder, this._fileNum, PRSystemDefs.AatrixGroupRecordNum, new XioDictionary(_dataFolder, this._fileNum));
            managedRecord.DisableRLS(listOfFileAndAuthNumbers);
        }

        #endregion

        #region IPRSystemRepository Members
        
        private PRAatrixGroupDataMapper _aatrixGroupDataMapper;
        private PRAatrixGroupDataMapper PRAatrixGroupDataMapper
        {
            get
            {
                if (this._aatrixGroupDataMapper == null)
                {
                    this._aatrixGroupDataMapper = new PRAatrixGroupDataMapper();
                }
                return _aatrixGroupDataMapper;
            }
        }

        /// <summary>
        /// Looks up the exact key; returns null when the group is missing or when no session is
        /// open.
        /// </summary>
        [CLSCompliant(false)]
        public IPRAatrixGroup GetAatrixGroup(string groupId)
        {
            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> PRAatrixGroupRec = new GenericRecord<PRAatrixGroup>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);
                PRAatrixGroupRec.Data = new PRAatrixGroup();
                PRAatrixGroupRec.Data.AatrixGroupId = groupId;
                bool success = PRAatrixGroupRec.FetchEQ(PRIMARY_KEY, false);
                if (success)
                    return PRAatrixGroupRec.Data;
            }
            return null;
        }

        [CLSCompliant(false)]
        public IEnumerable<IPRAatrixGroup> GetAatrixGroups()
        {
            List<IPRAatrixGroup> aatrixGroupListItems = new List<IPRAatrixGroup>();

            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> PRAatrixGroupRec = new GenericRecord<PRAatrixGroup>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);
                PRAatrixGroupRec.Data = new PRAatrixGroup();
                // Walks all group records in key-0 order: FetchFirst positions on the first record
                // and FetchNext moves forward until a fetch fails.
                bool success = PRAatrixGroupRec.FetchFirst(PRIMARY_KEY, false);

                while (success)
                {
                    aatrixGroupListItems.Add(PRAatrixGroupRec.Data);

                    // A new Data object is assigned before each FetchNext, so the next fetch does
                    // not fill the object that was just added to the list.
                    PRAatrixGroupRec.Data = new PRAatrixGroup();
                    success = PRAatrixGroupRec.FetchNext(PRIMARY_KEY, false);
                }
            }
            return aatrixGroupListItems;
        }

        /// <summary>
        /// Only sets the active flag on the caller's object and writes nothing to the file. With no
        /// session the object is left unchanged.
        /// </summary>
        public void Initialize(PRAatrixGroup group)
        {
            if (this._fileNum != 0)
            {
                group.GroupIsActive = true;
            }
        }

        /// <summary>
        /// Fetches the record by its id with the true argument and then deletes it. If the group is
        /// not found, nothing happens and no error is raised.
        /// </summary>
        public void Remove(PRAatrixGroup group)
        {
            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> PRAatrixGroupRec = new GenericRecord<PRAatrixGroup>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);
                PRAatrixGroupRec.Data = new PRAatrixGroup();
                PRAatrixGroupRec.Data.AatrixGroupId = group.AatrixGroupId;
                bool success = PRAatrixGroupRec.FetchEQ(PRIMARY_KEY, true);
                if (success)
                {
                    PRAatrixGroupRec.Delete();
                }
            }
        }

        /// <summary>
        /// Returns 0 when the record was found, rewritten and found again, and -1 when no session
        /// is open or the second fetch misses. Throws DataConflictWithObjectException when the
        /// group no longer exists.
        /// </summary>
        public int Update(PRAatrixGroup group)
        {
            int rValue = -1;

            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroup> PRAatrixGroupRec = new GenericRecord<PRAatrixGroup>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);
                PRAatrixGroupRec.Data = new PRAatrixGroup();

                PRAatrixGroupRec.Data.AatrixGroupId = group.AatrixGroupId;
                bool success = PRAatrixGroupRec.FetchEQ(PRIMARY_KEY, true);
                if (success)
                {
                    // The caller's object replaces the fetched one before Update, so the caller's
                    // values are the ones written under the same key.
                    PRAatrixGroupRec.Data = group;

                    PRAatrixGroupRec.Update();
                    success = PRAatrixGroupRec.FetchEQ(PRIMARY_KEY, false);
                    if (success)
                    {
                        rValue = 0;
                    }
                }
                else
                {
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Aatrix Group {0} has been deleted.", group.AatrixGroupId), null);
                }
            }
            return rValue;
        }

        /// <summary>
        /// Silently does nothing when no session is open or the group id is null or empty. After
        /// the insert, the record is fetched by key, and a DataException is thrown if it cannot be
        /// found.
        /// </summary>
        public void Add(PRAatrixGroup group)
        {
            if ((this._fileNum != 0)
            && (!string.IsNullOrEmpty(group.AatrixGroupId)))
            {
                GenericRecord<PRAatrixGroup> PRAatrixGroupRec = new GenericRecord<PRAatrixGroup>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupRecordNum, PRAatrixGroupDataMapper);

                PRAatrixGroupRec.Data = group;

                PRAatrixGroupRec.Insert();
                bool success = PRAatrixGroupRec.FetchEQ(PRIMARY_KEY, false);
                if (!success)
                {
                    throw new System.Data.DataException(string.Format("Data Conflict:  Aatrix Group {0} could not be added.", group.AatrixGroupId));
                }
            }
        }

        private PRAatrixGroupItemDataMapper _aatrixGroupItemDataMapper;
        private PRAatrixGroupItemDataMapper PRAatrixGroupItemDataMapper
        {
            get
            {
                if (this._aatrixGroupItemDataMapper == null)
                {
                    this._aatrixGroupItemDataMapper = new PRAatrixGroupItemDataMapper();
                }
                return _aatrixGroupItemDataMapper;
            }
        }

        /// <summary>
        /// Needs both ids to match; returns null on a miss or when no session is open.
        /// </summary>
        [CLSCompliant(false)]
        public IPRAatrixGroupItem GetAatrixGroupItem(string groupId, string itemId)
        {
            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> PRAatrixGroupItemRec = new GenericRecord<PRAatrixGroupItem>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);
                PRAatrixGroupItemRec.Data = new PRAatrixGroupItem();
                PRAatrixGroupItemRec.Data.AatrixGroupId = groupId;
                PRAatrixGroupItemRec.Data.PRItemId = itemId;
                bool success = PRAatrixGroupItemRec.FetchEQ(PRIMARY_KEY, false);
                if (success)
                    return PRAatrixGroupItemRec.Data;
            }
            return null;
        }

        [CLSCompliant(false)]
        public IEnumerable<IPRAatrixGroupItem> GetAatrixGroupItems(string groupId)
        {
            List<IPRAatrixGroupItem> aatrixGroupItems = new List<IPRAatrixGroupItem>();

            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> PRAatrixGroupItemRec = new GenericRecord<PRAatrixGroupItem>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);
                PRAatrixGroupItemRec.Data = new PRAatrixGroupItem();
                PRAatrixGroupItemRec.Data.AatrixGroupId = groupId;
                // An empty item id together with FetchGE positions the record at the first key at
                // or after (groupId, empty), which is where this group's items start in key order.
                PRAatrixGroupItemRec.Data.PRItemId = string.Empty;
                bool success = PRAatrixGroupItemRec.FetchGE(PRIMARY_KEY, false);

                // FetchGE can land on another group's record, so the group id is checked before
                // the first add as well as after each FetchNext.
                while ((success) && (PRAatrixGroupItemRec.Data.AatrixGroupId == groupId))
                {
                    aatrixGroupItems.Add(PRAatrixGroupItemRec.Data);

                    PRAatrixGroupItemRec.Data = new PRAatrixGroupItem();
                    success = PRAatrixGroupItemRec.FetchNext(PRIMARY_KEY, false);
                    if (success)
                    {
                        if (!PRAatrixGroupItemRec.Data.AatrixGroupId.Equals(groupId))
                        {
                            success = false;
                        }
                    }
                }
            }
            return aatrixGroupItems;
        }

        /// <summary>
        /// No defaults are applied to group items.
        /// </summary>
        public void Initialize(PRAatrixGroupItem groupItem)
        {
        }

        /// <summary>
        /// Same lookup-then-delete steps as group removal, but matched on both the group id and the
        /// item id; a missing item is ignored.
        /// </summary>
        public void Remove(PRAatrixGroupItem groupItem)
        {
            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> PRAatrixGroupItemRec = new GenericRecord<PRAatrixGroupItem>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);
                PRAatrixGroupItemRec.Data = new PRAatrixGroupItem();
                PRAatrixGroupItemRec.Data.AatrixGroupId = groupItem.AatrixGroupId;
                PRAatrixGroupItemRec.Data.PRItemId = groupItem.PRItemId;
                bool success = PRAatrixGroupItemRec.FetchEQ(PRIMARY_KEY, true);
                if (success)
                {
                    PRAatrixGroupItemRec.Delete();
                }
            }
        }

        /// <summary>
        /// Same contract as the group Update: 0 on a confirmed rewrite, -1 when there is no session
        /// or the second fetch misses, and an exception when the item was deleted.
        /// </summary>
        public int Update(PRAatrixGroupItem groupItem)
        {
            int rValue = -1;

            if (this._fileNum != 0)
            {
                GenericRecord<PRAatrixGroupItem> PRAatrixGroupItemRec = new GenericRecord<PRAatrixGroupItem>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);
                PRAatrixGroupItemRec.Data = new PRAatrixGroupItem();
                PRAatrixGroupItemRec.Data.AatrixGroupId = groupItem.AatrixGroupId;
                PRAatrixGroupItemRec.Data.PRItemId = groupItem.PRItemId;
                bool success = PRAatrixGroupItemRec.FetchEQ(PRIMARY_KEY, true);
                if (success)
                {
                    PRAatrixGroupItemRec.Data = groupItem;

                    PRAatrixGroupItemRec.Update();
                    success = PRAatrixGroupItemRec.FetchEQ(PRIMARY_KEY, false);
                    if (success)
                    {
                        rValue = 0;
                    }
                }
                else
                {
                    throw new DataConflictWithObjectException(string.Format("Data Conflict:  Aatrix Group Item {0} {1} has been deleted.", groupItem.AatrixGroupId, groupItem.PRItemId), null);
                }
            }
            return rValue;
        }

        /// <summary>
        /// Both the group id and the item id must be non-empty. Otherwise nothing is inserted and
        /// no error is raised.
        /// </summary>
        public void Add(PRAatrixGroupItem groupItem)
        {
            if ((this._fileNum != 0)
            && (!string.IsNullOrEmpty(groupItem.AatrixGroupId))
            && (!string.IsNullOrEmpty(groupItem.PRItemId)))
            {
                GenericRecord<PRAatrixGroupItem> PRAatrixGroupItemRec = new GenericRecord<PRAatrixGroupItem>(this._fileNum, this._dataFolder, PRSystemDefs.AatrixGroupItemRecordNum, PRAatrixGroupItemDataMapper);

                PRAatrixGroupItemRec.Data = groupItem;

                PRAatrixGroupItemRec.Insert();
                bool success = PRAatrixGroupItemRec.FetchEQ(PRIMARY_KEY, false);
                if (!success)
                {
                    throw new System.Data.DataException(string.Format("Data Conflict:  Aatrix Group Item {0} {1} could not be added.", groupItem.AatrixGroupId, groupItem.PRItemId));
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose(bool) contains no cleanup, so disposing releases nothing, the DataFolder
        /// included.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }
        #endregion
    }
}
