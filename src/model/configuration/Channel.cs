/*
 * Represents one channel of a stream server: its display name, its resource path and the protocols
 * it can be reached by, loaded from XML and written back to it. StreamServer builds each Channel
 * from a channel element's children and sets its Owner, and the Channel sets itself as Owner of
 * each Protocol. Through these two links a Protocol can reach the server FQDN and the channel path
 * when it builds its URL.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using StreamGuard1.constants;

using StreamGuard1.util;
using StreamGuard1.model;
using StreamGuard1.service;

namespace StreamGuard1.model.configuration 
{
    public class Channel : Base
    {
        // the display name of the channel, e.g. Channel 1
        private String channelName;
        // the resource name of the channel, e.g. /channel1
        private String channelUri;

        // the chain list of protocols
        private ArrayList protocols;

        private StreamServer owner;

        public string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }
        }
        public string ChannelUri
        {
            get { return channelUri; }
            set { channelUri = value; }
        }
        public ArrayList Protocols
        {
            get { return protocols; }
            set { protocols = value; }
        }
        public StreamServer Owner {
            get { return owner; }
            set { owner = value; }
        }

        public Channel()
        {
            this.protocols = new ArrayList();
        }
        /// <summary>
        /// Children are matched by element name in any order, unknown names are ignored, and a
        /// repeated element overwrites the earlier value. Unlike the parameterless constructor,
        /// this one leaves protocols null unless a protocols element is present, and toXml and the
        /// lookups below read that list.
        /// </summary>
        public Channel(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                // channelName, channelUri, protocols
                XmlNode xmlNode = xmlNodeList[i];

                switch (xmlNode.Name)
                {
                    case XmlConstants.CHANNEL_NAME:
                        this.channelName = xmlNode.InnerText;
                        break;

                    case XmlConstants.CHANNEL_URI:
                        this.channelUri = xmlNode.InnerText;
                        break;

                    case XmlConstants.PROTOCOLS:
                        this.protocols = new ArrayList();
                        for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                        {
                            // The child element's name becomes the protocol type, and the protocol
                            // counts as enabled only when the text is exactly "Y". For example, an
                            // mmst element containing Y yields an enabled Protocol of type mmst.
                            Protocol protocol = new Protocol(xmlNode.ChildNodes[j].Name,xmlNode.ChildNodes[j].InnerText.Equals(XmlConstants.YES));
                            // Owner must be set so that the protocol can later reach ChannelUri,
                            // and the server beyond it, through this channel.
                            protocol.Owner = this;
                            protocols.Add(protocol);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode channelnode = xmlDocument.CreateElement(XmlConstants.CHANNEL);
            channelnode.AppendChild(createLeafNode(xmlDocument,XmlConstants.CHANNEL_NAME,channelName));
            channelnode.AppendChild(createLeafNode(xmlDocument,XmlConstants.CHANNEL_URI,channelUri));
            XmlNode protocolNode = xmlDocument.CreateElement(XmlConstants.PROTOCOLS);
            channelnode.AppendChild(protocolNode);
            for (int i = 0; i < protocols.Count; i++)
            {
                Protocol protocol = (Protocol)protocols[i];
                protocolNode.AppendChild(protocol.toXmlDocument(xmlDocument));
            }

            return channelnode;
        }

        /// <summary>
        /// Searches linearly by exact, case-sensitive type; the first match wins, and an absent
        /// type counts as disabled.
        /// </summary>
        public bool isProtocolEnabled(String protocolType)
        {
            for (int i = 0; i < protocols.Count; i++)
            {
                Protocol protocol = (Protocol)protocols[i];
                if (protocol.ProtocolType.Equals(protocolType))
                {
                    return protocol.ProtocolEnabled;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same search as isProtocolEnabled but returns the Protocol itself, or null when
        /// no protocol has that type.
        /// </summary>
        public Protocol getProtocol(String protocolType)
        {
            for (int i = 0; i < protocols.Count; i++)
            {
                Protocol protocol = (Protocol)protocols[i];
                if (protocol.ProtocolType.Equals(protocolType))
                {
                    return protocol;
                }
            }
            return null;
        }


    }
}
