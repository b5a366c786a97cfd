// Base of the stand-ins for the suite's modules (the cash and ledger programs, hosts that can't be
// had): a message board that reads the data folder from the descriptor's DataConnection URL, loads
// the module's data file there (DataSet XML) and answers each message from it. Replies are
//   <Response> ...rows... <MessageResponse Status="Succeeded"/> </Response>
// and failures <Response><Errors><Error Code=".." Message=".."/></Errors><MessageResponse
// Status="Failed"/></Response>.
using System;
using System.Data;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using Sage.Messaging;

namespace StandIns
{
    public class ModuleException : Exception
    {
        public ModuleException(string code, string message) : base(message)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    public abstract class ModuleBoard : IMessageBoard
    {
        /// <summary>
        /// The code that the suite gives when a data file can't be opened.
        /// </summary>
        public const string ERR_DATABASE = "-2143026688";
        public const string ERR_UNSUPPORTED = "-1";

        protected abstract string DataFileName { get; }

        /// <summary>
        /// Answers one message with a whole reply (see Reply).
        /// </summary>
        protected abstract string Answer(string messageId, XmlElement message, DataSet data, string dataFile);

        public string SendMessage(string descriptorXml, object body)
        {
            try
            {
                XmlDocument descriptor = new XmlDocument();
                descriptor.LoadXml(descriptorXml);
                string messageId = descriptor.DocumentElement.GetAttribute("MessageId");
                XmlElement connection = (XmlElement)descriptor.SelectSingleNode("//DataConnection");
                string dataFile = Path.Combine(connection == null ? "" : connection.GetAttribute("URL"), DataFileName);
                if (!File.Exists(dataFile))
                {
                    throw new ModuleException(ERR_DATABASE, "Unable to open the data file " + dataFile);
                }
                DataSet data = new DataSet();
                data.ReadXml(dataFile);
                XmlDocument message = new XmlDocument();
                message.LoadXml(string.IsNullOrEmpty(body as string) ? "<Message/>" : (string)body);
                return Answer(messageId, message.DocumentElement, data, dataFile);
            }
            catch (ModuleException e)
            {
                return Errors(e.Code, e.Message);
            }
        }

        public static string Reply(string rows)
        {
            return Reply(rows, "Succeeded");
        }

        public static string Reply(string rows, string status)
        {
            return "<Response>" + rows + Element("MessageResponse", "Status", status) + "</Response>";
        }

        public static string Errors(string code, string message)
        {
            return Reply("<Errors>" + Element("Error", "Code", code, "Message", message) + "</Errors>", "Failed");
        }

        /// <summary>
        /// A return value as the suite sends it: ReadXml reads its text into ReturnParam_Text. An
        /// empty value goes as an empty CDATA section, which ReadXml still reads into that column.
        /// </summary>
        public static string ReturnValue(string value)
        {
            return "<ReturnParam Name=\"ReturnValue\">" + (value.Length == 0 ? "<![CDATA[]]>" : SecurityElement.Escape(value)) + "</ReturnParam>";
        }

        public static string Element(string name, params string[] attributes)
        {
            StringBuilder element = new StringBuilder("<" + name);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                element.Append(" " + attributes[i] + "=\"" + SecurityElement.Escape(attributes[i + 1]) + "\"");
            }
            return element.Append("/>").ToString();
        }

        /// <summary>
        /// The table's rows whose Filter properties match, each as an element holding only the
        /// requested properties.
        /// </summary>
        protected static string Get(DataTable table, XmlElement get, string elementName)
        {
            if (table == null)
            {
                throw new ModuleException(ERR_UNSUPPORTED, "Unknown entity " + get.GetAttribute("Entity"));
            }
            StringBuilder rows = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                if (Matches(row, get.SelectNodes("Filter/Properties/Property")))
                {
                    XmlNodeList requested = get.SelectNodes("Properties/Property");
                    string[] attributes = new string[requested.Count * 2];
                    for (int i = 0; i < requested.Count; i++)
                    {
                        attributes[2 * i] = ((XmlElement)requested[i]).GetAttribute("Name");
                        attributes[2 * i + 1] = Value(row, attributes[2 * i]);
                    }
                    rows.Append(Element(elementName, attributes));
                }
            }
            return rows.ToString();
        }

        protected static bool Matches(DataRow row, XmlNodeList filter)
        {
            foreach (XmlElement property in filter)
            {
                if (Value(row, property.GetAttribute("Name")) != property.GetAttribute("Value"))
                {
                    return false;
                }
            }
            return true;
        }

        protected static string Value(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column))
            {
                throw new ModuleException(ERR_UNSUPPORTED, "Unknown property " + column);
            }
            return row[column].ToString();
        }
    }

    /// <summary>
    /// Stand-in for the suite's cash module; its data file holds a BankAccount table (ClientID,
    /// Description, Value, ...).
    /// </summary>
    public class CashModule : ModuleBoard
    {
        protected override string DataFileName
        {
            get { return "CashModule.xml"; }
        }

        protected override string Answer(string messageId, XmlElement message, DataSet data, string dataFile)
        {
            XmlElement get = (XmlElement)message.SelectSingleNode("Get");
            if (messageId != "Get" || get == null)
            {
                throw new ModuleException(ERR_UNSUPPORTED, "Message " + messageId + " is not supported");
            }
            return Reply(Get(data.Tables[get.GetAttribute("Entity")], get, get.GetAttribute("Entity")));
        }
    }
}
