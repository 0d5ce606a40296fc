/*
 * Models a streaming server with its name, description, FQDN and channel list, built from the
 * children of a streamServer XML element and written back in the same structure. Parsing works
 * top-down: each child of the channels element becomes a Channel, which in turn creates its
 * Protocols. Back-references are set at each level so that a Protocol can join the FQDN and the
 * channel path into a URL. toXml walks the same tree, asking each Channel for its own node.
 */
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using StreamGuard1.constants;
using StreamGuard1.util;

namespace StreamGuard1.model.configuration 
{
    public class StreamServer : Base
    {
        // name of the stream server
        private string serverName;
        // description of the stream server
        private string serverDescription;
        // fully qualified domain name of the stream server
        private string serverFqdn;
        // list of available channels on the stream server
        private ArrayList channelList;


        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        public string ServerDescription
        {
            get { return serverDescription; }
            set { serverDescription = value; }
        }
        public string ServerFqdn
        {
            get { return serverFqdn; }
            set { serverFqdn = value; }
        }
        public ArrayList ChannelList
        {
            get { return channelList; }
            set { channelList = value; }
            
        }

        public StreamServer()
        {
            this.channelList = new ArrayList();
        }

        /// <summary>
        /// Elements may appear in any order and unknown names are skipped. A field stays null when
        /// its element is absent, and channelList stays null without a channels element.
        /// </summary>
        public StreamServer(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                // channels, serverDescription, serverName
                XmlNode xmlNode = xmlNodeList[i];
                switch (xmlNode.Name)
                {
                    case XmlConstants.SERVER_NAME:
                        this.serverName = xmlNode.InnerText;
                        break;

                    case XmlConstants.SERVER_DESCRIPTION:
                        this.serverDescription = xmlNode.InnerText;
                        break;

                    case XmlConstants.SERVER_FQDN:
                        this.ServerFqdn = xmlNode.InnerText;
                        break;

                    case XmlConstants.CHANNELS:
                        this.channelList = new ArrayList();
                        XmlNodeList channelList = xmlNode.ChildNodes;
                        for (int j = 0; j < channelList.Count; j++)
                        {
                            XmlNode node = channelList[j];
                            // Every child of channels is passed to Channel whatever its own name,
                            // and Channel reads that child's children.
                            Channel channel = new Channel(node.ChildNodes);
                            // Without this back-reference, Protocol.getFullUrl could not reach
                            // ServerFqdn.
                            channel.Owner = this;
                            this.channelList.Add(channel);
                        }
                        break;

                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Writes name, description and FQDN before the channels, which follow in list order; the
        /// constructor does not depend on this order when reading.
        /// </summary>
        public XmlNode toXml(XmlDocument xmlDocument) 
        {
            XmlNode streamServerNode = xmlDocument.CreateElement(XmlConstants.STREAM_SERVER);
            streamServerNode.AppendChild(createLeafNode(xmlDocument,XmlConstants.SERVER_NAME,serverName));
            streamServerNode.AppendChild(createLeafNode(xmlDocument,XmlConstants.SERVER_DESCRIPTION,serverDescription));
            streamServerNode.AppendChild(createLeafNode(xmlDocument,XmlConstants.SERVER_FQDN,serverFqdn));
            XmlNode channelsNode = xmlDocument.CreateElement(XmlConstants.CHANNELS);
            streamServerNode.AppendChild(channelsNode);
            for (int i = 0; i < channelList.Count; i++)
            {
                Channel channel = (Channel)channelList[i];
                channelsNode.AppendChild(channel.toXml(xmlDocument));
            }

            return streamServerNode;
        }
    }
}
