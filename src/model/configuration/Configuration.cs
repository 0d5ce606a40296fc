/*
 * Loads the application settings from one XML file into four section objects and writes them back
 * to the same file. The constructor hands the children of each recognised section to the matching
 * class, which parses its own fields. save asks each section for its node and overwrites the file
 * with the result. Other code gets the section objects through the properties, edits them in place
 * and then calls save.
 */
using System;
using System.Xml;
using StreamGuard1.constants;

namespace StreamGuard1.model.configuration 
{
    public class Configuration
    {
        // the file the configuration was read from, and is written back to
        private String fileName;

        private GeneralSettings generalSettings;
        private StreamSettings streamSettings;
        private AlertSettings alertSettings;
        private NetworkCheckSettings networkCheckSettings;

        public GeneralSettings GeneralSettings
        {
            get { return generalSettings; }
            set { generalSettings = value; }
        }
        public StreamSettings StreamSettings
        {
            get { return streamSettings; }
            set { streamSettings = value; }
        }
        public AlertSettings AlertSettings
        {
            get { return alertSettings; }
            set { alertSettings = value; }
        }
        public NetworkCheckSettings NetworkCheckSettings
        {
            get { return networkCheckSettings; }
            set { networkCheckSettings = value; }
        }

        /// <summary>
        /// Load throws if the file is missing or is not well-formed XML, and the root element's
        /// name is not checked. An absent section leaves its property null, and a repeated section
        /// replaces the earlier one.
        /// </summary>
        public Configuration(String fileName)
        {
            this.fileName = fileName;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(fileName);

            XmlNodeList xmlNodeList = xmlDocument.DocumentElement.ChildNodes;
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                // generalSettings, streamSettings, alertSettings, networkCheckSettings
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.GENERAL_SETTINGS:
                        this.generalSettings = new GeneralSettings(xmlNode.ChildNodes);
                        break;

                    case XmlConstants.STREAM_SETTINGS:
                        this.streamSettings = new StreamSettings(xmlNode.ChildNodes);
                        break;

                    case XmlConstants.ALERT_SETTINGS:
                        this.alertSettings = new AlertSettings(xmlNode.ChildNodes);
                        break;

                    case XmlConstants.NETWORK_CHECK_SETTINGS:
                        this.networkCheckSettings = new NetworkCheckSettings(xmlNode.ChildNodes);
                        break;

                    default:
                        break;
                }
            }
        }

        // writes the whole configuration back to the file it was read from
        public void save()
        {
            // Sections are written under a new application root in this fixed order, whatever
            // order the file had. Each section must be non-null or its toXml call throws
            // NullReferenceException. Anything the constructor ignored is lost when the file is
            // overwritten.
            XmlDocument xmlDocument = new XmlDocument();
            XmlNode applicationNode = xmlDocument.CreateElement(XmlConstants.APPLICATION);
            xmlDocument.AppendChild(applicationNode);
            applicationNode.AppendChild(generalSettings.toXml(xmlDocument));
            applicationNode.AppendChild(streamSettings.toXml(xmlDocument));
            applicationNode.AppendChild(alertSettings.toXml(xmlDocument));
            applicationNode.AppendChild(networkCheckSettings.toXml(xmlDocument));
            xmlDocument.Save(fileName);
        }
    }
}
