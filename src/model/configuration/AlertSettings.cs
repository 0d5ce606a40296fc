/*
 * Holds the alert mail settings from the alert section of the configuration XML and writes them
 * back. The constructor matches each child element by name against XmlConstants. toXml rebuilds
 * the elements in a fixed order, with the contacts nested under one contacts element. EmailService
 * reads these values each time it builds a mail, so changes made through the setters apply to the
 * next mail. They reach the file only when Configuration.save runs.
 */
using System;
using System.Collections;
using System.Xml;
using StreamGuard1.constants;
using StreamGuard1.util;

namespace StreamGuard1.model.configuration 
{
    public class AlertSettings : Base
    {
        // true = mails are sent when a stream goes down or comes back
        private bool alertEnabled;
        private String smtpServer;
        private String fromAddress;
        private String subject;
        private String messageBody;
        // minutes between two mails about the same stream server
        private int minimumIntervalNotification;
        // list of Contact
        private ArrayList contacts;

        public bool AlertEnabled
        {
            get { return alertEnabled; }
            set { alertEnabled = value; }
        }
        public string SmtpServer
        {
            get { return smtpServer; }
            set { smtpServer = value; }
        }
        public string FromAddress
        {
            get { return fromAddress; }
            set { fromAddress = value; }
        }
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public string MessageBody
        {
            get { return messageBody; }
            set { messageBody = value; }
        }
        public int MinimumIntervalNotification
        {
            get { return minimumIntervalNotification; }
            set { minimumIntervalNotification = value; }
        }
        public ArrayList Contacts
        {
            get { return contacts; }
            set { contacts = value; }
        }

        /// <summary>
        /// A missing element leaves its field at false, null or 0, and a repeated one keeps the
        /// later value. Unknown names are ignored, so the next save drops them. The contact list is
        /// created first, so it is empty, not null, when there is no contacts element.
        /// </summary>
        public AlertSettings(XmlNodeList xmlNodeList)
        {
            this.contacts = new ArrayList();
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.ALERT_ENABLED:
                        // Only text exactly equal to XmlConstants.YES turns alerts on; any other
                        // text, including a different letter case, leaves them off.
                        this.alertEnabled = xmlNode.InnerText.Equals(XmlConstants.YES);
                        break;

                    case XmlConstants.SMTP_SERVER:
                        this.smtpServer = xmlNode.InnerText;
                        break;

                    case XmlConstants.FROM_ADDRESS:
                        this.fromAddress = xmlNode.InnerText;
                        break;

                    case XmlConstants.SUBJECT:
                        this.subject = xmlNode.InnerText;
                        break;

                    case XmlConstants.MESSAGE_BODY:
                        this.messageBody = xmlNode.InnerText;
                        break;

                    case XmlConstants.MINIMUM_INTERVAL_NOTIFICATION:
                        // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                        // OverflowException outside the int range, and either stops the whole
                        // configuration from loading.
                        this.minimumIntervalNotification = Convert.ToInt32(xmlNode.InnerText);
                        break;

                    case XmlConstants.CONTACTS:
                        // Every child of the contacts element, whatever its name, becomes one
                        // Contact built from that child's own children. A second contacts element
                        // appends to the same list rather than replacing it.
                        for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                        {
                            contacts.Add(new Contact(xmlNode.ChildNodes[j].ChildNodes));
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The contacts element comes after the six leaf values and holds one element per Contact,
        /// in list order.
        /// </summary>
        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode alertSettingsNode = xmlDocument.CreateElement(XmlConstants.ALERT_SETTINGS);
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.ALERT_ENABLED, alertEnabled));
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.SMTP_SERVER, smtpServer));
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.FROM_ADDRESS, fromAddress));
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.SUBJECT, subject));
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.MESSAGE_BODY, messageBody));
            alertSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.MINIMUM_INTERVAL_NOTIFICATION, minimumIntervalNotification.ToString()));
            XmlNode contactsNode = xmlDocument.CreateElement(XmlConstants.CONTACTS);
            alertSettingsNode.AppendChild(contactsNode);
            for (int i = 0; i < contacts.Count; i++)
            {
                contactsNode.AppendChild(((Contact)contacts[i]).toXml(xmlDocument));
            }
            return alertSettingsNode;
        }
    }
}
