/*
 * Holds one merchant account record as an entity keyed by a string. All of its values sit together
 * in a private struct. Each property setter writes its struct field and then raises
 * OnPropertyChanged with that property's name. PrimaryKey and MerchantAccountID read and write the
 * same field, so they are two views of one value.
 */
using System;

namespace Sage.CRE300.AccountingCore.Entities
{
    public class MerchantAccount : EntityBase<string>
    {
        /// <summary>
        /// Because _data is a struct field of the class, the setters change it in place, and the
        /// whole record stays in one member.
        /// </summary>
        private struct MerchantAccountData
        {
            internal string _MerchantAccountID;
            internal string _SPSMerchantID;
            internal string _SPSMerchantKey;
            internal string _BankAccount;
            internal DateTime _DateTimeStamp;

        }
        private MerchantAccountData _data;

        /// <summary>
        /// Setting PrimaryKey also changes MerchantAccountID, but only the name "PrimaryKey" is
        /// raised; the MerchantAccountID setter does the reverse.
        /// </summary>
        public override string PrimaryKey
        {
            get
            {
                return _data._MerchantAccountID;
            }

            set
            {
                _data._MerchantAccountID = value;
                OnPropertyChanged("PrimaryKey");
            }
        }
        public string MerchantAccountID
        {
            get
            {
                return _data._MerchantAccountID;
            }

            set
            {
                _data._MerchantAccountID = value;
                OnPropertyChanged("MerchantAccountID");
            }
        }
        public string SPSMerchantID
        {
            get
            {
                return _data._SPSMerchantID;
            }

            set
            {
                _data._SPSMerchantID = value;
                OnPropertyChanged("SPSMerchantID");
            }
        }
        public string SPSMerchantKey
        {
            get
            {
                return _data._SPSMerchantKey;
            }

            set
            {
                _data._SPSMerchantKey = value;
                OnPropertyChanged("SPSMerchantKey");
            }
        }
        public string BankAccount
        {
            get
            {
                return _data._BankAccount;
            }

            set
            {
                _data._BankAccount = value;
                OnPropertyChanged("BankAccount");
            }
        }
        /// <summary>
        /// Until it is set, this returns default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime DateTimeStamp
        {
            get
            {
                return _data._DateTimeStamp;
            }

            set
            {
                _data._DateTimeStamp = value;
                OnPropertyChanged("DateTimeStamp");
            }
        }

    }

}
