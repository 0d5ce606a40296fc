/*
 * Holds the network check settings from the configuration XML: the enable flag, the ping interval,
 * the health threshold and the hosts. The constructor reads child elements by name into the fields
 * and collects the host names into a list. toXml writes them back, with each host as its own leaf
 * element under one hosts element.
 */
using System;
using System.Collections;
using System.Xml;
using StreamGuard1.constants;
using StreamGuard1.util;

namespace StreamGuard1.model.configuration 
{
    public class NetworkCheckSettings : Base
    {
        // true = the hosts are pinged every pingInterval seconds
        private bool networkCheckEnabled;
        // seconds between two network checks
        private int pingInterval;
        // below this score (percent of hosts that answered) no alert mail is sent
        private int minimumHealthScore;
        // list of host names
        private ArrayList hostList;

        public bool NetworkCheckEnabled
        {
            get { return networkCheckEnabled; }
            set { networkCheckEnabled = value; }
        }
        public int PingInterval
        {
            get { return pingInterval; }
            set { pingInterval = value; }
        }
        public int MinimumHealthScore
        {
            get { return minimumHealthScore; }
            set { minimumHealthScore = value; }
        }
        public ArrayList HostList
        {
            get { return hostList; }
            set { hostList = value; }
        }

        /// <summary>
        /// The host list is created before parsing, so it is empty, not null, when no hosts element
        /// exists. Missing scalar elements leave false or 0, and unknown elements are ignored and
        /// dropped on save.
        /// </summary>
        public NetworkCheckSettings(XmlNodeList xmlNodeList)
        {
            this.hostList = new ArrayList();
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.NETWORK_CHECK_ENABLED:
                        this.networkCheckEnabled = xmlNode.InnerText.Equals(XmlConstants.YES);
                        break;

                    case XmlConstants.PING_INTERVAL:
                        this.pingInterval = Convert.ToInt32(xmlNode.InnerText);
                        break;

                    case XmlConstants.MINIMUM_HEALTH_SCORE:
                        // The threshold is stored as read, with no check that it lies between 0
                        // and 100. Non-numeric text throws FormatException out of the constructor.
                        this.minimumHealthScore = Convert.ToInt32(xmlNode.InnerText);
                        break;

                    case XmlConstants.HOSTS:
                        // Each child of the hosts element adds its text, whatever the child's
                        // name, so nested markup yields its concatenated text. A second hosts
                        // element appends more names.
                        for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                        {
                            hostList.Add(xmlNode.ChildNodes[j].InnerText);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode networkCheckSettingsNode = xmlDocument.CreateElement(XmlConstants.NETWORK_CHECK_SETTINGS);
            networkCheckSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.NETWORK_CHECK_ENABLED, networkCheckEnabled));
            networkCheckSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.PING_INTERVAL, pingInterval.ToString()));
            networkCheckSettingsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.MINIMUM_HEALTH_SCORE, minimumHealthScore.ToString()));
            XmlNode hostsNode = xmlDocument.CreateElement(XmlConstants.HOSTS);
            networkCheckSettingsNode.AppendChild(hostsNode);
            for (int i = 0; i < hostList.Count; i++)
            {
                // Entries are cast to String, so any other object put into HostList through the
                // setter throws InvalidCastException here.
                hostsNode.AppendChild(createLeafNode(xmlDocument, XmlConstants.HOST, (String)hostList[i]));
            }
            return networkCheckSettingsNode;
        }
    }
}
