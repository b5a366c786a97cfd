// Stand-in for the suite's desktop (Sage.ApplicationServices.UI), a host program that can't be
// had: its message board answers the data-folder messages from the folders on disk (a data folder
// holds this stand-in's company file, Company.txt, whose text is the company name), shows a
// folder dialog for Dlg.Datafolder.Select, and answers its sign-in dialog with Cancel.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sage.Messaging;
using StandIns;

namespace Sage.ApplicationServices.UI
{
    public static class EnterpriseMessageIds
    {
        public const string CREDENTIALS_DLG = "Dlg.Credentials";
    }

    public class EnterpriseMessageBoard : IMessageBoard
    {
        public const string CompanyFile = "Company.txt";
        public const string ERR_NO_COMPANY = "-2147467259";

        public string SendMessage(string descriptorXml, object body)
        {
            XmlDocument descriptor = new XmlDocument();
            descriptor.LoadXml(descriptorXml);
            XmlElement properties = (XmlElement)descriptor.SelectSingleNode("//Properties");
            string folder = properties == null ? null : properties.GetAttribute("Folder");
            string companyFile = folder == null ? null : Path.Combine(folder, CompanyFile);

            switch (descriptor.DocumentElement.GetAttribute("MessageId"))
            {
                case "Datafolder.IsValid":
                    if (!Directory.Exists(folder))
                    {
                        return ModuleBoard.Errors(ModuleBoard.ERR_DATABASE, "The data folder " + folder + " cannot be found.");
                    }
                    return ReturnValue(File.Exists(companyFile).ToString());
                case "Datafolder.GetCompanyName":
                    string name = File.Exists(companyFile) ? File.ReadAllText(companyFile).Trim() : "";
                    if (name.Length == 0)
                    {
                        return ModuleBoard.Errors(ERR_NO_COMPANY, "The data folder " + folder + " holds no company.");
                    }
                    return ReturnValue(name);
                case "Dlg.Datafolder.Select":
                    using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                    {
                        dialog.SelectedPath = Directory.GetCurrentDirectory();
                        return ReturnValue(dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : "");
                    }
                case EnterpriseMessageIds.CREDENTIALS_DLG:
                    return ModuleBoard.Reply("<DialogResult>" + DialogResult.Cancel + "</DialogResult>");
                default:
                    return ModuleBoard.Errors(ModuleBoard.ERR_UNSUPPORTED, "Message not supported.");
            }
        }

        private static string ReturnValue(string value)
        {
            return ModuleBoard.Reply(ModuleBoard.ReturnValue(value));
        }
    }

    public interface ITSDialogResponse
    {
        DialogResult Result { get; }
        void ThrowExceptionIfErrorExists();
    }

    public class EnterpriseMessageResponse : ITSDialogResponse
    {
        private readonly XmlDocument _response = new XmlDocument();

        public EnterpriseMessageResponse(string xml)
        {
            _response.LoadXml(xml);
        }

        public DialogResult Result
        {
            get
            {
                XmlNode result = _response.SelectSingleNode("//DialogResult");
                return result == null ? DialogResult.None : (DialogResult)Enum.Parse(typeof(DialogResult), result.InnerText);
            }
        }

        public void ThrowExceptionIfErrorExists()
        {
            XmlElement error = (XmlElement)_response.SelectSingleNode("//Error");
            if (error != null)
            {
                throw new ApplicationException(error.GetAttribute("Code") + " " + error.GetAttribute("Message"));
            }
        }
    }
}
