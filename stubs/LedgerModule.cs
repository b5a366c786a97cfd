// Stand-in for the suite's general ledger (a host program that can't be had): answers the
// messages of the ledger interface from its data file, LedgerModule.xml (DataSet XML with its
// schema) in the data folder, with the tables:
//   Settings (PrefixSectionName, AccountingMethod, InUse), Mask (Section, Mask: '#' takes one
//   character, anything else is a literal), Account (Value formatted, Title, Prefix,
//   FutureBalanceAccrual, FutureBalanceCash, KeepsBudgets), Base (Value, Title, Type), PrefixA /
//   PrefixAB / PrefixABC (Value, Description), Journal (Number, Title), Budget (Type, Year,
//   Account, AnnualAccrual, AnnualCash), CustomDescription (Code, Description), Period (Prefix,
//   Start, End, YearEnd, Closed), and Transaction (Batch, Account, AccountingDate, Amount: debits
//   positive, credits negative), to which posting adds.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace StandIns
{
    public class LedgerModule : ModuleBoard
    {
        protected override string DataFileName
        {
            get { return "LedgerModule.xml"; }
        }

        protected override string Answer(string messageId, XmlElement message, DataSet data, string dataFile)
        {
            XmlElement request = (XmlElement)message.FirstChild;
            string name = request == null ? "" : request.Name;
            DataRow settings = data.Tables["Settings"].Rows[0];
            switch (name)
            {
                case "GetPrefixSectionName":
                    return Reply(Element("PrefixSectionName", "Value", settings["PrefixSectionName"].ToString()));
                case "GetAccountingMethod":
                    return Reply(Element("AccountingMethod", "Value", settings["AccountingMethod"].ToString()));
                case "Get":
                    return Reply(GetEntity(request, data, message.GetAttribute("Formatted") != "false"));
                case "Format":
                    return Reply(Element("Formatted", "Value", Format(data, request.GetAttribute("Value"), request.GetAttribute("Section"))));
                case "Unformat":
                    return Reply(Element("Unformatted", "Value", Unformat(data, request.GetAttribute("Value"), request.GetAttribute("Section"))));
                case "ValidateAccounts":
                    foreach (XmlElement account in request.SelectNodes("Account"))
                    {
                        FindAccount(data, account.GetAttribute("Value"));
                    }
                    return Reply("");
                case "BuildAccounts":
                    XmlElement build = (XmlElement)request.SelectSingleNode("BuildAccount");
                    string built = Format(data, Plain(build.GetAttribute("Prefix")) + Plain(build.GetAttribute("Base")) + Plain(build.GetAttribute("Name")), "FullAccount");
                    return Reply(Element("FullAccount", "Value", built));
                case "ValidateAccountingDate":
                    return ValidateAccountingDate(data, request.GetAttribute("Prefix"), request.GetAttribute("Date"));
                case "IsCalendarDate":
                    XmlElement prefix = (XmlElement)request.SelectSingleNode("Prefix");
                    FindPeriod(data, prefix.GetAttribute("Value"), prefix.GetAttribute("Date"));
                    return Reply("");
                case "GetYEDate":
                case "GetPeriodEndDate":
                    DataRow current = Periods(data, request.GetAttribute("Prefix")).FirstOrDefault(p => !Convert.ToBoolean(p["Closed"]));
                    if (current == null)
                    {
                        throw new ModuleException("9022", "The fiscal calendar has no open period.");
                    }
                    DateTime date = Date(current[name == "GetYEDate" ? "YearEnd" : "End"].ToString());
                    return Reply(Element("Date", "Value", XmlConvert.ToString(date, XmlDateTimeSerializationMode.Unspecified)));
                case "GetCustomDescriptions":
                    StringBuilder descriptions = new StringBuilder();
                    foreach (XmlElement code in request.SelectNodes("GetCustomDescription"))
                    {
                        DataRow row = data.Tables["CustomDescription"].Rows.Cast<DataRow>().FirstOrDefault(r => r["Code"].ToString() == code.GetAttribute("Code"));
                        if (row != null)
                        {
                            descriptions.Append(Element("CustomDescription", "Code", row["Code"].ToString(), "Description", row["Description"].ToString()));
                        }
                    }
                    return Reply(descriptions.ToString());
                case "GetRollingBudget":
                    return Reply(RollingBudget(data, request));
                case "GetActivity":
                    DateTime upTo = DateTime.Parse(request.GetAttribute("Date"), CultureInfo.CurrentCulture);
                    decimal amount = Transactions(data, request.GetAttribute("Account"))
                        .Where(t => Date(t["AccountingDate"].ToString()) <= upTo)
                        .Sum(t => decimal.Parse(t["Amount"].ToString(), CultureInfo.InvariantCulture));
                    return Reply(Element("Activity", "Amount", amount.ToString(CultureInfo.InvariantCulture)));
                case "CheckResourceAccessibility":
                    if (Convert.ToBoolean(settings["InUse"]))
                    {
                        throw new ModuleException("403001", "The general ledger is in use by another process.");
                    }
                    return Reply(ReturnValue("True"));
                case "Post":
                    return Post(data, dataFile, settings, (XmlElement)request.FirstChild);
                default:
                    throw new ModuleException(ERR_UNSUPPORTED, "Message " + messageId + " is not supported");
            }
        }

        private static DateTime Date(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Plain(string value)
        {
            return new string(value.Where(char.IsLetterOrDigit).ToArray());
        }

        private static string Mask(DataSet data, string section)
        {
            DataRow mask = data.Tables["Mask"].Rows.Cast<DataRow>().FirstOrDefault(r => r["Section"].ToString() == section);
            if (mask == null)
            {
                throw new ModuleException("9001", "Unknown section " + section);
            }
            return mask["Mask"].ToString();
        }

        private static string Format(DataSet data, string value, string section)
        {
            string mask = Mask(data, section);
            if (value.Length != mask.Count(c => c == '#'))
            {
                throw new ModuleException("9002", value + " does not fit the " + section + " mask " + mask);
            }
            StringBuilder formatted = new StringBuilder();
            int next = 0;
            foreach (char c in mask)
            {
                formatted.Append(c == '#' ? value[next++] : c);
            }
            return formatted.ToString();
        }

        private static string Unformat(DataSet data, string value, string section)
        {
            string mask = Mask(data, section);
            if (value.Length != mask.Length)
            {
                throw new ModuleException("9002", value + " does not fit the " + section + " mask " + mask);
            }
            return new string(value.Where((c, i) => mask[i] == '#').ToArray());
        }

        private static DataRow FindAccount(DataSet data, string value)
        {
            if (value.Length == 0)
            {
                throw new ModuleException("9009", "An account is required.");
            }
            DataRow account = data.Tables["Account"].Rows.Cast<DataRow>().FirstOrDefault(r => r["Value"].ToString() == value);
            if (account == null)
            {
                throw new ModuleException("9010", "Account " + value + " does not exist.");
            }
            return account;
        }

        private string GetEntity(XmlElement get, DataSet data, bool formatted)
        {
            string entity = get.GetAttribute("Entity");
            switch (entity)
            {
                case "FullAccount":
                    return Get(data.Tables["Account"], get, "Account");
                case "BaseAccount":
                    return Get(data.Tables["Base"], get, "Base");
                case "Journal":
                    return Get(data.Tables["Journal"], get, "Account");
                case "PrefixA":
                case "PrefixAB":
                case "PrefixABC":
                    string rows = Get(data.Tables[entity], get, entity);
                    if (formatted)
                    {
                        return rows;
                    }
                    XmlDocument document = new XmlDocument();
                    document.LoadXml("<Rows>" + rows + "</Rows>");
                    foreach (XmlElement row in document.DocumentElement.SelectNodes("*[@Value]"))
                    {
                        row.SetAttribute("Value", Unformat(data, row.GetAttribute("Value"), entity));
                    }
                    return document.DocumentElement.InnerXml;
                default:
                    return Get(data.Tables[entity], get, entity);
            }
        }

        private static DataRow[] Periods(DataSet data, string prefix)
        {
            return data.Tables["Period"].Rows.Cast<DataRow>()
                .Where(p => p["Prefix"].ToString() == prefix || p["Prefix"].ToString() == "")
                .OrderBy(p => Date(p["Start"].ToString())).ToArray();
        }

        private static DataRow FindPeriod(DataSet data, string prefix, string dateText)
        {
            DateTime date;
            DataRow period = null;
            if (DateTime.TryParse(dateText, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                period = Periods(data, prefix).FirstOrDefault(p => Date(p["Start"].ToString()) <= date && date <= Date(p["End"].ToString()));
            }
            if (period == null)
            {
                throw new ModuleException("9022", "That date has not been entered into your Fiscal Calendar.");
            }
            return period;
        }

        private static string ValidateAccountingDate(DataSet data, string prefix, string date)
        {
            if (prefix.Length == 0 && data.Tables["Settings"].Rows[0]["PrefixSectionName"].ToString() != "Not used")
            {
                throw new ModuleException("401032", "Prefix required.");
            }
            DataRow period = FindPeriod(data, prefix, date);
            if (Convert.ToBoolean(period["Closed"]))
            {
                throw new ModuleException("403069", "Closed Period. Invalid date specified for processing.");
            }
            bool earlierOpen = Periods(data, prefix).Any(p => Date(p["End"].ToString()) < Date(period["Start"].ToString()) && !Convert.ToBoolean(p["Closed"]));
            return Reply(earlierOpen ? Element("Warning", "Code", "403141", "Message", "Previous Calendar Month/Current Fiscal Period has not been closed.") : "");
        }

        private static string RollingBudget(DataSet data, XmlElement request)
        {
            DataRow account = FindAccount(data, request.GetAttribute("Account"));
            if (!Convert.ToBoolean(account["KeepsBudgets"]))
            {
                throw new ModuleException("12720", "This account is not marked to store budgets.");
            }
            string type = (Convert.ToInt32(request.GetAttribute("BudgetType")) - 116).ToString(CultureInfo.InvariantCulture);
            string year = DateTime.Parse(request.GetAttribute("Date"), CultureInfo.CurrentCulture).Year.ToString(CultureInfo.InvariantCulture);
            DataRow budget = data.Tables["Budget"].Rows.Cast<DataRow>().FirstOrDefault(
                b => b["Account"].ToString() == account["Value"].ToString() && b["Type"].ToString() == type && b["Year"].ToString() == year);
            if (budget == null)
            {
                throw new ModuleException("9015", "There is no record for this budget.");
            }
            string column = request.GetAttribute("AccountingMethod") == "cash" ? "AnnualCash" : "AnnualAccrual";
            return Element("RollingBudget", "Value", budget[column].ToString());
        }

        private static DataRow[] Transactions(DataSet data, string account)
        {
            return data.Tables["Transaction"].Rows.Cast<DataRow>().Where(t => t["Account"].ToString() == account).ToArray();
        }

        private static string Post(DataSet data, string dataFile, DataRow settings, XmlElement step)
        {
            switch (step == null ? "" : step.Name)
            {
                case "ReserveResources":
                    if (Convert.ToBoolean(settings["InUse"]))
                    {
                        return Reply(ReturnValue("False"), "AlreadyInUse");
                    }
                    settings["InUse"] = true;
                    data.WriteXml(dataFile, XmlWriteMode.WriteSchema);
                    return Reply(ReturnValue("True"), "ReservedSuccessfully");
                case "ReleaseResources":
                    settings["InUse"] = false;
                    data.WriteXml(dataFile, XmlWriteMode.WriteSchema);
                    return Reply(ReturnValue("True"));
                case "Process":
                    foreach (XmlElement batch in step.SelectNodes("Batch"))
                    {
                        decimal balance = 0;
                        foreach (XmlElement transaction in batch.SelectNodes("TransactionList/Transaction"))
                        {
                            decimal amount = decimal.Parse(transaction.GetAttribute("Amount"), CultureInfo.InvariantCulture);
                            balance += transaction.SelectSingleNode("Debit") != null ? amount : -amount;
                        }
                        if (balance != 0)
                        {
                            throw new ModuleException("123", "Batch " + batch.GetAttribute("ID") + " is out of balance.");
                        }
                        foreach (XmlElement side in batch.SelectNodes("TransactionList/Transaction/*"))
                        {
                            FindAccount(data, side.GetAttribute("Account"));
                        }
                    }
                    foreach (XmlElement transaction in step.SelectNodes("Batch/TransactionList/Transaction"))
                    {
                        XmlElement side = (XmlElement)transaction.FirstChild;
                        decimal amount = decimal.Parse(transaction.GetAttribute("Amount"), CultureInfo.InvariantCulture);
                        DataRow posted = data.Tables["Transaction"].NewRow();
                        posted["Batch"] = ((XmlElement)transaction.ParentNode.ParentNode).GetAttribute("ID");
                        posted["Account"] = side.GetAttribute("Account");
                        posted["AccountingDate"] = transaction.GetAttribute("AccountingDate");
                        posted["Amount"] = (side.Name == "Debit" ? amount : -amount).ToString(CultureInfo.InvariantCulture);
                        data.Tables["Transaction"].Rows.Add(posted);
                    }
                    data.WriteXml(dataFile, XmlWriteMode.WriteSchema);
                    return Reply(ReturnValue("True"));
                default:
                    throw new ModuleException(ERR_UNSUPPORTED, "Post step not supported");
            }
        }
    }
}
