/*
 * One alert recipient: whether it gets mails, a display name and an address. It is read from the
 * children of a single contact element and written back by toXml. EmailService adds only enabled
 * contacts to a mail's recipients.
 */
using System;
using System.Xml;
using StreamGuard1.constants;
using StreamGuard1.util;

namespace StreamGuard1.model.configuration 
{
    public class Contact : Base
    {
        // true = the contact gets the alert mails
        private bool contactEnabled;
        private String contactName;
        private String contactEmailAddress;

        public bool ContactEnabled
        {
            get { return contactEnabled; }
            set { contactEnabled = value; }
        }
        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
        public string ContactEmailAddress
        {
            get { return contactEmailAddress; }
            set { contactEmailAddress = value; }
        }

        /// <summary>
        /// Leaves the contact disabled, with a null name and a null address until the setters are
        /// used.
        /// </summary>
        public Contact()
        {
        }

        /// <summary>
        /// A missing element keeps its default and a repeated one keeps its last value. The enabled
        /// flag is true only when the text equals XmlConstants.YES exactly.
        /// </summary>
        public Contact(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.CONTACT_ENABLED:
                        this.contactEnabled = xmlNode.InnerText.Equals(XmlConstants.YES);
                        break;

                    case XmlConstants.CONTACT_NAME:
                        this.contactName = xmlNode.InnerText;
                        break;

                    case XmlConstants.CONTACT_EMAIL_ADDRESS:
                        this.contactEmailAddress = xmlNode.InnerText;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The three values become leaf elements under one contact element, which
        /// AlertSettings.toXml nests under its contacts element.
        /// </summary>
        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode contactNode = xmlDocument.CreateElement(XmlConstants.CONTACT);
            contactNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.CONTACT_ENABLED, contactEnabled));
            contactNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.CONTACT_NAME, contactName));
            contactNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.CONTACT_EMAIL_ADDRESS, contactEmailAddress));
            return contactNode;
        }
    }
}
