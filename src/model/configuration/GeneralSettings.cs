/*
 * Holds the player settings from the general section of the configuration XML: the start-muted
 * flag, the player count and the test duration. The constructor matches child elements by name and
 * parses the numbers. toXml writes the three values back in a fixed order.
 */
using System;
using System.Xml;
using StreamGuard1.constants;
using StreamGuard1.util;

namespace StreamGuard1.model.configuration 
{
    public class GeneralSettings : Base
    {
        // true = the media players start muted
        private bool muteOnStartup;
        // how many streams are played at the same time
        private int numberOfMediaPlayers;
        // how long each batch of streams plays, in seconds
        private int testDuration;

        public bool MuteOnStartup
        {
            get { return muteOnStartup; }
            set { muteOnStartup = value; }
        }
        public int NumberOfMediaPlayers
        {
            get { return numberOfMediaPlayers; }
            set { numberOfMediaPlayers = value; }
        }
        public int TestDuration
        {
            get { return testDuration; }
            set { testDuration = value; }
        }

        /// <summary>
        /// A missing element leaves its field at false or 0, and a later duplicate overwrites an
        /// earlier one. The numbers are not range-checked, so a zero or negative count or duration
        /// is kept as written.
        /// </summary>
        public GeneralSettings(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.MUTE_ON_STARTUP:
                        this.muteOnStartup = xmlNode.InnerText.Equals(XmlConstants.YES);
                        break;

                    case XmlConstants.NUMBER_OF_MEDIA_PLAYERS:
                        // Convert.ToInt32 throws FormatException for empty or non-numeric text,
                        // which stops the whole configuration from loading.
                        this.numberOfMediaPlayers = Convert.ToInt32(xmlNode.InnerText);
                        break;

                    case XmlConstants.TEST_DURATION:
                        this.testDuration = Convert.ToInt32(xmlNode.InnerText);
                        break;

                    default:
                        break;
                }
            }
        }

        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode generalSettingsNode = xmlDocument.CreateElement(XmlConstants.GENERAL_SETTINGS);
            generalSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.MUTE_ON_STARTUP, muteOnStartup));
            // Numbers are stored as decimal text, the form Convert.ToInt32 reads back on the next
            // load.
            generalSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.NUMBER_OF_MEDIA_PLAYERS, numberOfMediaPlayers.ToString()));
            generalSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.TEST_DURATION, testDuration.ToString()));
            return generalSettingsNode;
        }
    }
}
