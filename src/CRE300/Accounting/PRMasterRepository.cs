/*
 * Reads one header record of EFT settings into a PREFTSettings object. OpenSession sets the
 * browse-mode folder and the file number. Until then GetPREFTSettings returns null, because a file
 * number of 0 is treated as no session.
 */
using System;
using System.Data.SqlClient;

using Sage.Data.CRE.Transactional;

using Sage.CRE300.Accounting.Domain;
using Sage.CRE300.Accounting.DAL;

namespace Sage.CRE300.Accounting
{
    public class PRMasterRepository : IPRMasterRepository, IDisposable
    {
        private DataFolder _dataFolder;
        private int _fileNum;

        #region IRepository Members

        public void OpenSession(string dataFolder, int fileNum)
        {
            this._dataFolder = new DataFolder(dataFolder, CursorMode.Browse, "", "");
            this._fileNum = fileNum;
        }

        #endregion

        #region IPRMasterRepository Members

        private PREFTSettingsDataMapper _prEFTSettingsDataMapper;
        /// <summary>
        /// The mapper is created on first use and then reused for every later fetch made by this
        /// instance.
        /// </summary>
        private PREFTSettingsDataMapper PREFTSettingsDataMapper
        {
            get
            {
                if (this._prEFTSettingsDataMapper == null)
                {
                    this._prEFTSettingsDataMapper = new PREFTSettingsDataMapper();
                }
                return _prEFTSettingsDataMapper;
            }
        }

        [CLSCompliant(false)]
        public IPREFTSettings GetPREFTSettings()
        {
            // A file number of 0 skips the read entirely and returns null, without using the
            // folder.
            if (this._fileNum != 0)
            {
                // Reads header 1 of the file through the mapper, filling the fresh PREFTSettings
                // assigned to Data just below. If FetchCurrent reports failure, the method returns
                // null instead of a partly filled object.
                GenericHeader<PREFTSettings> managedPREFTSettings = new GenericHeader<PREFTSettings>(this._fileNum, this._dataFolder, 1, this.PREFTSettingsDataMapper);
                managedPREFTSettings.Data = new PREFTSettings();
                bool preftSettingsSuccess = managedPREFTSettings.FetchCurrent(false);
                if (preftSettingsSuccess)
                    return managedPREFTSettings.Data;
            }
            return null;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose(bool) contains no cleanup, so disposing this object releases nothing, the
        /// DataFolder included.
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
