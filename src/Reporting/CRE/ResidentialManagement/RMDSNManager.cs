/*
 * Creates temporary ODBC data sources for the "Timberline Data" driver on demand and removes them
 * later. initialize stores the data folder. The first read of CustomDSN, StandardDSN or
 * DictionaryDSN builds an attribute string from a fresh name, that folder and a mode flag,
 * registers it, and caches the name. RemoveTimberlineDSN, which Dispose also runs, unregisters
 * each cached name using the same attribute layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Reporting.CRE.ResidentialManagement
{
    [GuidAttribute("40DFC3FB-E975-44d0-AE91-97EEB82D25E9")]
    public class RMDSNManager : IRMDSNManager, IDisposable
	{
        // The wide entry point keeps the attribute list's NUL separators, which Mono's ANSI string
        // marshalling cuts at the first NUL.
        [DllImport("odbccp32.dll", CharSet = CharSet.Unicode, EntryPoint = "SQLConfigDataSourceW")]
        private static extern bool SQLConfigDataSource(int hWnd, int fRequest, string lpszDriver, string lpszAttributes);

        private const int ODBC_ADD_DSN = 1;
		private const int ODBC_CONFIG_DSN = 2;
		private const int ODBC_REMOVE_DSN = 3;
	
		/// <summary>
		/// Attribute list for SQLConfigDataSource: key=value pairs separated by NUL and ended by a
		/// double NUL. {0} is the DSN name, {1} is the folder given as DBQ, and {2} names the mode
		/// key, which is set to 1.
		/// </summary>
		private const string c_entry = "DSN={0}\0DBQ={1}\0MaxColSupport=1500\0ShortenNames=0\0{2}=1\0\0";
		private const string c_driver = "Timberline Data";
		
		/// <summary>
		/// Holds the attribute string of the current call. It is set to null after each removal and
		/// after a failed add, but it keeps the last successful add's string.
		/// </summary>
		private string _strDSNEntry;
		
		string _strDSNCustomName = null;
		string _strDSNStandardName = null;
		string _strDSNDictionaryName = null;
		string _strDataPath = null;

		private const string DICTIONARY = "Dictionary";
		private const string STANDARDMODE = "StandardMode";
		private const string CUSTOM = "Custom";

		public RMDSNManager() { }

        public string DataFolderPath
        {
            get { return this._strDataPath; }
        }

		public string CustomDSN
		{
			get
			{
				// The folder is read only at this first access, so initialize must come before it,
				// and a later initialize does not change a DSN that already exists.
				if(_strDSNCustomName == null)
				{
					string strDSNName = CreateUniqueDSNName();
					AddTimberlineDSN(strDSNName, _strDataPath, CUSTOM);
					_strDSNCustomName = strDSNName;
				}
				return _strDSNCustomName;
			}
		}

		public string StandardDSN
		{
			get
			{
				if(_strDSNStandardName == null)
				{
					string strDSNName = CreateUniqueDSNName();
					AddTimberlineDSN(strDSNName, _strDataPath, STANDARDMODE);
					_strDSNStandardName = strDSNName;
				}
				return _strDSNStandardName;
			}
		}
		public string DictionaryDSN
		{
			get
			{
				if(_strDSNDictionaryName == null)
				{
					string strDSNName = CreateUniqueDSNName();
					AddTimberlineDSN(strDSNName, _strDataPath, DICTIONARY);
					_strDSNDictionaryName = strDSNName;
				}
				return _strDSNDictionaryName;
			}
		}

        public void initialize(string strDataFolderPath)
        {
            this._strDataPath = strDataFolderPath;
        }

		private void AddTimberlineDSN(string strDSNName, string strDataFolderPath, string strMode)
		{
            this._strDSNEntry = string.Format(c_entry, strDSNName, strDataFolderPath, strMode);

			// A zero window handle makes the ODBC installer work without showing dialog boxes. A
			// false return becomes an ApplicationException.
			bool bRet = SQLConfigDataSource(0, ODBC_ADD_DSN, c_driver, _strDSNEntry);
			if (!bRet)
			{
				_strDSNEntry = null;
				// The name field is set only after a successful add, so the next read tries again.
				throw new System.ApplicationException("TimberlineTempDSN.Configure failed on SQLConfigDataSource");
			}
		}

		/// <summary>
		/// Return values are not checked, so a failed removal does not stop the later ones.
		/// </summary>
		public void RemoveTimberlineDSN()
		{
			if(_strDSNCustomName != null)
			{
				_strDSNEntry = string.Format(c_entry, _strDSNCustomName, _strDataPath, CUSTOM);
			
				SQLConfigDataSource(0, ODBC_REMOVE_DSN, c_driver, _strDSNEntry);
				_strDSNEntry = null;
			}
		
			if(_strDSNStandardName != null)
			{
				_strDSNEntry = string.Format(c_entry, _strDSNStandardName, _strDataPath, STANDARDMODE);
				
				SQLConfigDataSource(0, ODBC_REMOVE_DSN, c_driver, _strDSNEntry);
				_strDSNEntry = null;
			}

			if(_strDSNDictionaryName != null)
			{
				_strDSNEntry = string.Format(c_entry, _strDSNDictionaryName, _strDataPath, DICTIONARY);
				
				SQLConfigDataSource(0, ODBC_REMOVE_DSN, c_driver, _strDSNEntry);
				_strDSNEntry = null;
			}
		}

		private string CreateUniqueDSNName()
		{
			// Default Guid text has its first hyphen at index 8, so Substring(1, 6) takes six hex
			// digits. For example, a Guid starting "a1b2c3d4" gives "RMReportDSN1b2c3d".
			return "RMReportDSN" + System.Guid.NewGuid().ToString().Substring(1, 6);
		}

        #region IDisposable Members

        public void Dispose()
        {
            RemoveTimberlineDSN();
        }

        #endregion
    }
}
