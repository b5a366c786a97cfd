/*
 * Translates numeric option indexes from payroll list fields into short code strings and answers
 * which related inputs each code allows or requires. ConfigureROEMetaData must supply both data
 * file paths first, because the file number getters open those files on first use and fail on a
 * blank path. Each metadata repository is built on first access and opens its file. Each option
 * list is then read from a repository, reshaped, and cached for the life of the object.
 * Translations throw a type-specific exception when an index has no entry or a blank code, and
 * every predicate calls a translation, so they throw in the same cases. Dispose closes whichever
 * files were opened.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Sage.CRE300.Accounting;
using Sage.Business.CRE.Payroll.Common;
using Sage.Data.CRE;

namespace Sage.Business.CRE.Payroll.CanadaROE
{
	public class ROEMetaData : IROEMetaData, IDisposable
	{
		private const string PRS_ROE_SETTINGS_HEADER_NAME = "PRS_SYSTEM_ROE_SETTINGS";
		private const string PRM_EMPLOYEE_RECORD_NAME = "PRM_MASTER_EMPLOYEE";
		private const string PRM_EMPLOYEE_PAY_RECORD_NAME = "PRM_MASTER_EMPLOYEE_PAY";

        /// <summary>
        /// List field names passed to GetListData. The first three are read from the settings
        /// repository and the last two from the employee and employee pay repositories.
        /// </summary>
        private const string PRS_VAC_TYPE_FIELD_NAME = "ROEVTYP";
        private const string PRS_OTHER_MONIES_TYPE_FIELD_NAME = "ROEOTP1";
        private const string PRS_SPECIAL_PAY_TYPE_FIELD_NAME = "ROESTP1";
        private const string PRM_TERM_REASON_TYPE_FIELD_NAME = "ETRMRES";
        private const string PRM_PAYPERIOD_TYPE_FIELD_NAME = "EPFREQ";

        /// <summary>
        /// Pay period abbreviations as stored (WK, BW, SM, MTH, SAN, ANN, CHK, DEM) paired with the
        /// single-letter codes that PayPeriodList rewrites them to.
        /// </summary>
        private const string WK = "WK";
        private const string W = "W";
        private const string BW = "BW";
        private const string B = "B";
        private const string SM = "SM";
        private const string S = "S";
        private const string MTH = "MTH";
        private const string SAN = "SAN";
        private const string ANN = "ANN";
        private const string CHK = "CHK";
        private const string DEM = "DEM";
        private const string M = "M";
        /// <summary>
        /// Codes compared against translated results by the predicate methods below. Each matches
        /// whole strings after translation, so a case or padding difference in stored data would
        /// make a predicate return its fallback value.
        /// </summary>
        private const string K00_Other = "K00";
        private const string K15_OtherCanadianForces = "K15";
        private const string vp1_Included = "1";
        private const string vp3_PaidForLeave = "3";
        private const string vp4_Anniversary = "4";
        private const string B05_Bonus_Holiday = "B05";
        private const string B06_Bonus_Prod_Incentive = "B06";
        private const string B07_Bonus_Event = "B07";
        private const string H00_Honorariums = "H00";
        private const string I00_SickLeave = "I00";
        private const string O00_Other = "O00";
        private const string S00_Settlement = "S00";
        private const string U12_SUB_Mat_Pat = "U12";
        private const string U13_SUB_Layoff = "U13";
        private const string U14_SUB_Illness = "U14";
        private const string U15_SUB_Training = "U15";
        /// <summary>
        /// Pairs of special payment abbreviations. SpecialPaymentsList replaces each left-hand
        /// value with the right-hand one, and blanks all other values.
        /// </summary>
        private const string PSL1 = "PSL1";
        private const string PSL01 = "PSL01";
        private const string WLI1 = "WLI1";
        private const string WLI01 = "WLI01";
        private const string WLI2 = "WLI2";
        private const string WLI02 = "WLI02";
        private const string MAT1 = "MAT1";
        private const string MAT01 = "MAT01";

        private const string InvalidPayPeriodMsg = "Invalid Pay Period Index.";
        private const string InvalidTerminationRsnMsg = "Invalid Termination Reason Index.";
        private const string InvalidVacationPayMsg = "Invalid Vacation Pay Index.";
        private const string InvalidOtherMoniesMsg = "Invalid Other Monies Index.";
        private const string InvalidSpecialPmtMsg = "Invalid Special Payments Index.";

        /// <summary>
        /// Zero means the file is not open. The file number getters set these on first open, and
        /// CloseFiles resets them to zero.
        /// </summary>
        private short _prmFileNum;
        private short _prsFileNum;
        /// <summary>
        /// Built and cached by the repository getters. Once created, they are not rebuilt, even
        /// after CloseFiles.
        /// </summary>
        private MetaDataRepository _prsROESettingsMetaDataRepository;
        private MetaDataRepository _prmEmployeeMetaDataRepository;
        private MetaDataRepository _prmEmployeePayMetaDataRepository;        

		//Lists to hold item element values
        private List<ItemElement> _payPeriodList;
        private List<ItemElement> _terminationReasonList;
		private List<ItemElement> _vacPayList;
		private List<ItemElement> _otherMoniesPayList;
		private List<ItemElement> _specialPaymentsList;

        
		//Helper functions etc.
		enum metaDataRepositoryEnum
		{
			PRM_Emp,
			PRM_EmpPay,
			PRS_ROE
		};

		/// <summary>
		/// Any value other than PRM_Emp or PRM_EmpPay selects the settings repository. Reading the
		/// chosen getter may create the repository and open its data file.
		/// </summary>
		private MetaDataRepository GetMetaDataRepository(metaDataRepositoryEnum mdrEnum)
		{
			if ( mdrEnum == metaDataRepositoryEnum.PRM_Emp )
			{
				return PRMEmployeeMetaDataRepository;
			}
			else if ( mdrEnum == metaDataRepositoryEnum.PRM_EmpPay )
			{
				return PRMEmployeePayMetaDataRepository;
			}
			else
			{
				return PRSROESettingsMetaDataRepository;
			}
		}

        /// <summary>
        /// Builds one element per list row whose Id parses as a 16-bit integer. Rows with a missing
        /// or non-numeric Id are dropped, and the result is empty when GetListData returns null.
        /// With bBlankOutFirstAbbr set, the element with Num 1 gets an empty abbreviation. For
        /// example, a row Id "1" with abbreviation "X" stores an empty string, so translating index
        /// 1 throws.
        /// </summary>
        private List<ItemElement> CreateItemElementListFromMetaData(string strFieldName, metaDataRepositoryEnum mdrEnum, bool bBlankOutFirstAbbr)
        {
            List<ItemElement> itemElementList = new List<ItemElement>();

            DataSet optionsFieldDataSet = GetMetaDataRepository(mdrEnum).GetListData(strFieldName);
            if (optionsFieldDataSet != null)
            {
                DataTable optionsFieldTable = optionsFieldDataSet.Tables[0];
                foreach (DataRow dr in optionsFieldTable.Rows)
                {
                    ItemElement ie = new ItemElement();
                    // Parsing writes straight into the element's field. A failed parse leaves it
                    // at 0, and the element is discarded.
                    if (Int16.TryParse(dr.Field<String>("Id"),out ie.Num))
                    {
						if(bBlankOutFirstAbbr && ie.Num == 1)
			            {
							ie.Abbr = string.Empty;
			            }
                        else
                        {
							ie.Abbr = dr.Field<String>("Abbreviation");
                        }

						ie.Desc = dr.Field<String>("Description");

                        itemElementList.Add(ie);
                    }
                }
        	}

        	return itemElementList;
        }

        /// <summary>
        /// Linear scan that returns the first match, so when an id appears twice the earlier row
        /// wins. Returns an empty string when nothing matches, which every Translate method treats
        /// as an invalid index.
        /// </summary>
        private string GetAbbreviationFromItemElement(int nId, List<ItemElement> itemElementList)
		{
			string abbr = string.Empty;
			foreach (ItemElement ie in itemElementList)
			{
				if (nId == ie.Num)
				{
					abbr = ie.Abbr;
					break;
				}
			}

			return abbr;
		}

		private string _prmDataFilePath = "";
		private string _prsDataFilePath = "";
		private Sage.Data.CRE.FileOpenerUtility _fileOpener = new Sage.Data.CRE.FileOpenerUtility();

		public ROEMetaData()
		{
			bool doTests = false;
			if(doTests)
			{
				DoTests();
			}
		}

		/// <summary>
		/// Each path is stored before it is checked, so a blank prm path throws after the prs path
		/// has already been kept. Null, empty or whitespace paths throw ArgumentNullException. A
		/// file that is already open is not reopened under a new path until CloseFiles resets its
		/// number.
		/// </summary>
		public void ConfigureROEMetaData(string prsFilePath, string prmFilePath)
		{
			_prsDataFilePath = prsFilePath;
			if(string.IsNullOrWhiteSpace(prsFilePath))
			{	throw new System.ArgumentNullException("prsFilePath");}
			_prmDataFilePath = prmFilePath;
			if(string.IsNullOrWhiteSpace(prmFilePath))
			{	throw new System.ArgumentNullException("prmFilePath");}
		} // End ConfigureROEMetaData

		private void DoTests()
        {
            try
            {
                string strTranslate = TranslateVacationPayToROECode(1);
            }
            catch (Exception /* e */)
            {
            }
            TranslateVacationPayToROECode(2);
            TranslateVacationPayToROECode(5);
            try
            {
                TranslateVacationPayToROECode(10);
            }
            catch (Exception /* e */)
            {
            }

            IsVacationPayStartDateAllowed(5);
            IsVacationPayEndDateAllowed(5);
            IsVacationPayAmountMandatory(3);
            TranslatePayPeriodToROECode(1);
            TranslatePayPeriodToROECode(4);
            TranslatePayPeriodToROECode(8);
            try
            {
                TranslatePayPeriodToROECode(9);
            }
            catch (Exception /* e */)
            {
            }

            try
            {
                TranslateTerminationReasonToROECode(1);
            }
            catch (Exception /* e */)
            {
            }
            TranslateTerminationReasonToROECode(4);
            TranslateTerminationReasonToROECode(28);
            try
            {
                TranslateTerminationReasonToROECode(32);
            }
            catch (Exception /* e */)
            {
            }
            AreTerminationReasonCommentsMandatory(4);
            AreTerminationReasonCommentsMandatory(20);
            try
            {
                TranslateOtherMoniesToROECode(1);
            }
            catch (Exception /* e */)
            {
            }
            TranslateOtherMoniesToROECode(4);
            TranslateOtherMoniesToROECode(20);  // This is a duplicate id in the options popup and
            // so we only pick up the first one.
            try
            {
                TranslateOtherMoniesToROECode(24);
            }
            catch (Exception /* e */)
            {
            }
            IsOtherMoniesStartDateAllowed(4);
            IsOtherMoniesEndDateAllowed(4);
            IsOtherMoniesAmountMandatory(4);
            IsOtherMoniesAmountMandatory(19);
            try
            {
                TranslateSpecialPaymentsToROECode(1);
            }
            catch (Exception /* e */)
            {
            }
            TranslateSpecialPaymentsToROECode(2);
            TranslateSpecialPaymentsToROECode(5);
            try
            {
                TranslateSpecialPaymentsToROECode(10);
            }
            catch (Exception /* e */)
            {
            }
            IsSpecialPaymentsAmountMandatory(2);
            IsSpecialPaymentsAmountMandatory(3);
		}

        // Data File Internal DD Support
        private Sage.CRE300.Accounting.MetaDataRepository PRMEmployeeMetaDataRepository
		{
			get
			{
				if (_prmEmployeeMetaDataRepository == null)
				{
					_prmEmployeeMetaDataRepository = new Sage.CRE300.Accounting.MetaDataRepository(Sage.CRE300.AcctgInfrastructure.Repositories.PRMasterDefs.EmployeeRecordNum, false);
					_prmEmployeeMetaDataRepository.OpenSession(Sage.Data.CRE.CRESessionFactory.GetCRESession().CompanyDataFolder, PRMFileNum);
					_prmEmployeeMetaDataRepository.GenerateDictionary(true);
                }

			    return _prmEmployeeMetaDataRepository;
			}
		}

		/// <summary>
		/// Shares the same employee data file as PRMEmployeeMetaDataRepository, so the file is
		/// opened at most once for both.
		/// </summary>
		private Sage.CRE300.Accounting.MetaDataRepository PRMEmployeePayMetaDataRepository
		{
			get
			{
				if (_prmEmployeePayMetaDataRepository == null)
				{
					_prmEmployeePayMetaDataRepository = new Sage.CRE300.Accounting.MetaDataRepository(3, false);
					_prmEmployeePayMetaDataRepository.OpenSession(Sage.Data.CRE.CRESessionFactory.GetCRESession().CompanyDataFolder, PRMFileNum);
					_prmEmployeePayMetaDataRepository.GenerateDictionary(true);
				}

    			return _prmEmployeePayMetaDataRepository;
			}
		}

        /// <summary>
        /// The only repository opened on the settings file. Vacation, other monies and special
        /// payment lists all come from it.
        /// </summary>
        private Sage.CRE300.Accounting.MetaDataRepository PRSROESettingsMetaDataRepository
        {
            get
            {
                if (_prsROESettingsMetaDataRepository == null)
                {
                    _prsROESettingsMetaDataRepository = new Sage.CRE300.Accounting.MetaDataRepository(6, true);
					_prsROESettingsMetaDataRepository.OpenSession(Sage.Data.CRE.CRESessionFactory.GetCRESession().CompanyDataFolder, PRSFileNum);
                    _prsROESettingsMetaDataRepository.GenerateDictionary(true);
                }

                return _prsROESettingsMetaDataRepository;
            }
        }

        /// <summary>
        /// Opens the employee data file on first use and caches its number. The path is split and
        /// the directory gets a trailing backslash, so "C:\Data\PRM.dat" is passed as "C:\Data\"
        /// and "PRM.dat". A zero result raises an error naming the XioStatus. Every failure,
        /// including an unset path, is rethrown as a DataException carrying the path and the
        /// message.
        /// </summary>
        private int PRMFileNum
        {
            get
            {
                if (_prmFileNum == 0)
                {
                    try
                    {
						if(string.IsNullOrWhiteSpace(_prmDataFilePath))
						{ throw new Exception("PRMFilePath has not been set.  Need to set it in ConfigureROEMetaData()");}

						string filename = System.IO.Path.GetFileName(_prmDataFilePath);
						string directory = System.IO.Path.GetDirectoryName(_prmDataFilePath);

						if (directory[directory.Length - 1] != '\\')
							directory += "\\";

						_prmFileNum = _fileOpener.OpenDataFileWithPath(directory, filename);

                        if (_prmFileNum == 0)
                        {
							throw new Exception(string.Format("XioStatus = {0}",_fileOpener.XioStatus().ToString()));
                        }
                    }
                    catch (Exception e)
                    {
						throw new DataException(string.Format("Problem attempting to open {0}: {1}", _prmDataFilePath, e.Message));
                    }
                }

                return _prmFileNum;
            }
        }

        /// <summary>
        /// Same open-and-cache steps as PRMFileNum, applied to the settings file path.
        /// </summary>
        private int PRSFileNum
        {
            get
            {
                if (_prsFileNum == 0)
                {
                    try
                    {
						if(string.IsNullOrWhiteSpace(_prsDataFilePath))
						{ throw new Exception("PRSFilePath has not been set.  Need to set it in ConfigureROEMetaData()");}

						string filename = System.IO.Path.GetFileName(_prsDataFilePath);
						string directory = System.IO.Path.GetDirectoryName(_prsDataFilePath);

						if (directory[directory.Length - 1] != '\\')
							directory += "\\";

						_prsFileNum = _fileOpener.OpenDataFileWithPath(directory, filename);

                        if (_prsFileNum == 0)
                        {
	                        throw new Exception(string.Format("XioStatus = {0}",_fileOpener.XioStatus().ToString()));
                        }
                    }
                    catch (Exception e)
                    {
						throw new DataException(string.Format("Problem attempting to open {0}: {1}",_prsDataFilePath,e.Message));
                    }
                }

                return _prsFileNum;
            }
        }

        //Pay Period	0x7138A601
        private List<ItemElement> PayPeriodList
        {
            // Built from EPFREQ without blanking index 1. Every abbreviation is then rewritten: WK
            // to W, BW to B, SM to S, and MTH, SAN, ANN, CHK and DEM to M. Any other value becomes
            // empty, so its index throws on translation.
            get
            {
                if (_payPeriodList == null)
                {
                    _payPeriodList = CreateItemElementListFromMetaData(PRM_PAYPERIOD_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRM_EmpPay, false);

                    foreach (ItemElement ie in _payPeriodList)
                    {
                        switch (ie.Abbr)
                        {
                            case WK:
                                ie.Abbr = W;
                                break;
                            case BW:
                                ie.Abbr = B;
                                break;
                            case SM:
                                ie.Abbr = S;
                                break;
                            case MTH:
                            case SAN:
                            case ANN:
                            case CHK:
                            case DEM:
                                ie.Abbr = M;
                                break;
                            default:
                                ie.Abbr = string.Empty;
                                break;
                        }
                    }
                }

                return _payPeriodList;
            }
        }

        /// <summary>
        /// For example, if index 2 holds "BW", the list stores "B" and that is returned. An index
        /// that is absent or was blanked throws InvalidPayPeriodTypeException.
        /// </summary>
        public string TranslatePayPeriodToROECode(int nPayPeriodIndex)
        {
            string outputStr = GetAbbreviationFromItemElement(nPayPeriodIndex, PayPeriodList);

            if (string.IsNullOrEmpty(outputStr))
            {
                throw new InvalidPayPeriodTypeException();
            }

            return outputStr;
        }

        //Termination reason  0x695610E9
        private List<ItemElement> TerminationReasonList
        {
            // Read from ETRMRES on the employee repository with index 1 blanked, so index 1 is
            // never a valid termination reason. Other abbreviations are kept as stored.
            get
            {
                if (_terminationReasonList == null)
                {
                    _terminationReasonList = CreateItemElementListFromMetaData(PRM_TERM_REASON_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRM_Emp, true);
                }

                return _terminationReasonList;
            }
        }

        public string TranslateTerminationReasonToROECode(int nTerminationReasonIndex)
        {
            string outputStr = GetAbbreviationFromItemElement(nTerminationReasonIndex, TerminationReasonList);

            if (string.IsNullOrEmpty(outputStr))
            {
                throw new InvalidSeparationCodeException();
            }

            return outputStr;
        }

        /// <summary>
        /// True only when the translated code is K00 or K15. An invalid index throws
        /// InvalidSeparationCodeException instead of returning false.
        /// </summary>
        public bool AreTerminationReasonCommentsMandatory(int nTerminationReasonIndex)
        {
            if (TranslateTerminationReasonToROECode(nTerminationReasonIndex) == K00_Other ||
                TranslateTerminationReasonToROECode(nTerminationReasonIndex) == K15_OtherCanadianForces)
            {
                return true;
            }

            return false;
        }

        //Vacation pay list  0x3D4EB131
        private List<ItemElement> VacPayList
        {
            // Read from ROEVTYP on the settings repository with index 1 blanked. Abbreviations are
            // not rewritten.
            get
            {
                if (_vacPayList == null)
                {
                    _vacPayList = CreateItemElementListFromMetaData(PRS_VAC_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE, true);
                }

                return _vacPayList;
            }
        }

        public string TranslateVacationPayToROECode(int nVacationPayIndex)
        {
            string outputStr = GetAbbreviationFromItemElement(nVacationPayIndex, VacPayList);

            if (string.IsNullOrEmpty(outputStr))
            {
                throw new InvalidVacationPayCodeException();
            }

            return outputStr;
        }

        /// <summary>
        /// True for codes "3" and "4" only. Any other valid code returns false, and an invalid
        /// index throws.
        /// </summary>
        public bool IsVacationPayStartDateAllowed(int nVacationPayIndex)
        {
            // Only "Paid for leave" and "Anniversary of lay off date" are supported
            if (TranslateVacationPayToROECode(nVacationPayIndex) == vp3_PaidForLeave ||
                TranslateVacationPayToROECode(nVacationPayIndex) == vp4_Anniversary)
            {
                return true;
            }

            // No other vacation pay options are supported
            return false;
        }

        /// <summary>
        /// Narrower than the start date rule: only code "3" allows an end date.
        /// </summary>
        public bool IsVacationPayEndDateAllowed(int nVacationPayIndex)
        {
            if (TranslateVacationPayToROECode(nVacationPayIndex) == vp3_PaidForLeave)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for every valid index whose code is not "1". Index 1 itself is blanked and throws
        /// rather than returning false.
        /// </summary>
        public bool IsVacationPayAmountMandatory(int nVacationPayIndex)
        {
            // Assume that all valid values for the vacation pay field - except "Included" - require the amount field also be set
            if (TranslateVacationPayToROECode(nVacationPayIndex) != vp1_Included)
            {
                return true;
            }

            return false;
        }

        //OtherMonies
        private List<ItemElement> OtherMoniesPayList
        {
            // Read from ROEOTP1 on the settings repository with index 1 blanked. Abbreviations are
            // used as stored.
            get
            {
                if (_otherMoniesPayList == null)
                {
                    _otherMoniesPayList = CreateItemElementListFromMetaData(PRS_OTHER_MONIES_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE, true);
                }

                return _otherMoniesPayList;
            }
        }

        public string TranslateOtherMoniesToROECode(int nOtherMoniesIndex)
        {
            string outputStr = GetAbbreviationFromItemElement(nOtherMoniesIndex, OtherMoniesPayList);

            if (string.IsNullOrEmpty(outputStr))
            {
                throw new InvalidOtherMoniesCodeException();
            }

            return outputStr;
        }

        /// <summary>
        /// True for B05, B06, B07, H00, I00, O00 and S00. Every other valid code returns false.
        /// </summary>
        public bool IsOtherMoniesStartDateAllowed(int nOtherMoniesIndex)
        {
            if (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B05_Bonus_Holiday ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B06_Bonus_Prod_Incentive ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B07_Bonus_Event ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == H00_Honorariums ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == I00_SickLeave ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == O00_Other ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == S00_Settlement)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A subset of the start date codes: B06, H00, O00 and S00.
        /// </summary>
        public bool IsOtherMoniesEndDateAllowed(int nOtherMoniesIndex)
        {
            if (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == B06_Bonus_Prod_Incentive ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == H00_Honorariums ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == O00_Other ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == S00_Settlement)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inverted test: the amount is optional only for U12 through U15 and mandatory for every
        /// other valid code.
        /// </summary>
        public bool IsOtherMoniesAmountMandatory(int nOtherMoniesIndex)
        {
            if (TranslateOtherMoniesToROECode(nOtherMoniesIndex) == U12_SUB_Mat_Pat ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == U13_SUB_Layoff ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == U14_SUB_Illness ||
                TranslateOtherMoniesToROECode(nOtherMoniesIndex) == U15_SUB_Training)
            {
                return false;
            }

            return true;
        }

        //Special payments

        private List<ItemElement> SpecialPaymentsList
        {
            // Index 1 is blanked first, then the switch rewrites the four known abbreviations.
            // Everything else becomes empty, so only entries that held PSL1, WLI1, WLI2 or MAT1
            // can translate without throwing.
            get
            {
                if (_specialPaymentsList == null)
                {
                    //Some of the special payment ids need to be overriden on the fly with the v13 codes
                    _specialPaymentsList = CreateItemElementListFromMetaData(PRS_SPECIAL_PAY_TYPE_FIELD_NAME, metaDataRepositoryEnum.PRS_ROE, true);

                    foreach (ItemElement ie in _specialPaymentsList)
                    {
                        switch (ie.Abbr)
                        {
                            case PSL1:
                                ie.Abbr = PSL01;
                                break;
                            case WLI1:
                                ie.Abbr = WLI01;
                                break;
                            case WLI2:
                                ie.Abbr = WLI02;
                                break;
                            case MAT1:
                                ie.Abbr = MAT01;
                                break;
                            default:
                                ie.Abbr = string.Empty;
                                break;
                        }
                    }
                }

                return _specialPaymentsList;
            }
        }

        public string TranslateSpecialPaymentsToROECode(int nSpecialPaymentsIndex)
        {
            string outputStr = GetAbbreviationFromItemElement(nSpecialPaymentsIndex, SpecialPaymentsList);

            if (string.IsNullOrEmpty(outputStr))
            {
                throw new InvalidSpecialPaymentsCodeException();
            }

            return outputStr;
        }

        /// <summary>
        /// True only for PSL01 and MAT01. The WLI codes translate successfully but return false.
        /// </summary>
        public bool IsSpecialPaymentsAmountMandatory(int nSpecialPaymentsIndex)
        {
            if (TranslateSpecialPaymentsToROECode(nSpecialPaymentsIndex) == PSL01 ||
                TranslateSpecialPaymentsToROECode(nSpecialPaymentsIndex) == MAT01)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Only the data files are closed. Cached repositories and option lists stay in memory.
        /// </summary>
        public void Dispose()
        {
            CloseFiles();
        }

        /// <summary>
        /// Closes each file whose number is positive and resets it to zero, so a repeated call does
        /// nothing. A later read of PRMFileNum or PRSFileNum opens the file again.
        /// </summary>
        public void CloseFiles()
        {
            if (_prsFileNum > 0)
            {
                _fileOpener.CloseDataFile(_prsFileNum);
                _prsFileNum = 0;
            }

            if (_prmFileNum > 0)
            {
                _fileOpener.CloseDataFile(_prmFileNum);
                _prmFileNum = 0;
            }
        }

        /// <summary>
        /// One list option. Because it is a class, the switch loops can rewrite Abbr in place while
        /// iterating. Desc is stored but never read by the translations.
        /// </summary>
        private class ItemElement
        {
            public Int16 Num;
            public string Abbr;
            public string Desc;
        }

    }
}
