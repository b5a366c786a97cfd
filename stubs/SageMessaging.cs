// Stand-in for the suite's message library (Sage.Messaging): message boards, message type
// descriptors and response collections. A board made from a routing catalog hands each message to
// the module that the catalog names; the catalog is this stand-in's own small format:
//   <RoutingCatalog Module="Namespace.Type, Assembly" />
using System;
using System.Security;
using System.Xml;

namespace Sage.Messaging
{
    public interface IMessageBoard
    {
        /// <summary>
        /// Sends a message described by the descriptor XML with its body, and returns the reply XML.
        /// </summary>
        string SendMessage(string descriptorXml, object body);
    }

    public interface IMessageResponses
    {
        string Xml { get; set; }
        int ErrorCount { get; }
    }

    public class MessageResponseCollection : IMessageResponses
    {
        public string Xml { get; set; }

        /// <summary>
        /// The number of Error elements in the reply.
        /// </summary>
        public int ErrorCount
        {
            get
            {
                if (string.IsNullOrEmpty(Xml))
                {
                    return 0;
                }
                XmlDocument document = new XmlDocument();
                document.LoadXml(Xml);
                return document.GetElementsByTagName("Error").Count;
            }
        }
    }

    public interface IMessageTypeDescriptor
    {
        string Xml { get; }
        bool MustHaveTarget { get; set; }
        string ExtendedXml { get; set; }
    }

    public class MessageTypeDescriptor : IMessageTypeDescriptor
    {
        private readonly string _messageId;

        public MessageTypeDescriptor(string messageId)
        {
            _messageId = messageId;
            ExtendedXml = "";
        }

        public bool MustHaveTarget { get; set; }

        /// <summary>
        /// Extra elements carried inside the descriptor.
        /// </summary>
        public string ExtendedXml { get; set; }

        public string Xml
        {
            get
            {
                return "<MessageTypeDescriptor MessageId=\"" + SecurityElement.Escape(_messageId) + "\" MustHaveTarget=\""
                    + MustHaveTarget + "\">" + ExtendedXml + "</MessageTypeDescriptor>";
            }
        }
    }

    public static class MessageBoardFactory
    {
        public static IMessageBoard CreateMessageBoardFromCatalogFile(string catalogPath)
        {
            XmlDocument catalog = new XmlDocument();
            catalog.Load(catalogPath);
            string module = catalog.DocumentElement.GetAttribute("Module");
            Type type = Type.GetType(module, true);
            return (IMessageBoard)Activator.CreateInstance(type);
        }
    }
}
