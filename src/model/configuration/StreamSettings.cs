/*
 * Holds the stream servers from the configuration XML and records test results on them. The
 * constructor builds one StreamServer per stream server element, and toXml writes them back in
 * list order. The status methods find the Protocol a JobItem names by server name, then channel
 * name, then protocol type, and set or read its state.
 */
using System;
using System.Collections;
using System.Xml;
using StreamGuard1.constants;
using StreamGuard1.util;
using WMPLib;

namespace StreamGuard1.model.configuration 
{
    public class StreamSettings : Base
    {
        // list of StreamServer
        public ArrayList streamServers;

        /// <summary>
        /// Only stream server elements are read; anything else in the section is skipped and lost
        /// on save.
        /// </summary>
        public StreamSettings(XmlNodeList xmlNodeList)
        {
            this.streamServers = new ArrayList();
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                if (xmlNode.Name.Equals(XmlConstants.STREAM_SERVER))
                {
                    streamServers.Add(new StreamServer(xmlNode.ChildNodes));
                }
            }
        }

        public XmlNode toXml(XmlDocument xmlDocument)
        {
            XmlNode streamSettingsNode = xmlDocument.CreateElement(XmlConstants.STREAM_SETTINGS);
            for (int i = 0; i < streamServers.Count; i++)
            {
                streamSettingsNode.AppendChild(((StreamServer)streamServers[i]).toXml(xmlDocument));
            }
            return streamSettingsNode;
        }

        // sets the status (OK, ERR, N/A, TESTING, RETEST) of the protocol the job tests
        public void reportStatus(JobItem jobItem, String status)
        {
            getProtocol(jobItem).Status = status;
        }

        // records the result of a play: playing is OK, any other state ERR
        public void reportStatus(JobItem jobItem, WMPPlayState playState)
        {
            Protocol protocol = getProtocol(jobItem);
            // Only wmppsPlaying counts as OK, so buffering, stopped or any other state records
            // ERR. PreviousState is set here and not in the string overload. getPreviousState
            // therefore keeps the last play result while Status holds a value set through that
            // other overload.
            String state = (playState == WMPPlayState.wmppsPlaying) ? Constants.STATE_OK : Constants.STATE_ERR;
            protocol.Status = state;
            protocol.PreviousState = state;
            protocol.LastChecked = DateTime.Now;
        }

        // the result of the last play of the job's protocol, OK or ERR
        public String getPreviousState(JobItem jobItem)
        {
            return getProtocol(jobItem).PreviousState;
        }

        /// <summary>
        /// Takes the first server with the job's name that has a matching channel, skipping
        /// same-named servers that lack it. When nothing matches it returns null, and the callers
        /// then throw NullReferenceException.
        /// </summary>
        private Protocol getProtocol(JobItem jobItem)
        {
            for (int i = 0; i < streamServers.Count; i++)
            {
                StreamServer streamServer = (StreamServer)streamServers[i];
                if (!streamServer.ServerName.Equals(jobItem.ServerName))
                {
                    continue;
                }
                for (int j = 0; j < streamServer.ChannelList.Count; j++)
                {
                    Channel channel = (Channel)streamServer.ChannelList[j];
                    if (channel.ChannelName.Equals(jobItem.ChannelName))
                    {
                        return channel.getProtocol(jobItem.ProtocolType);
                    }
                }
            }
            return null;
        }
    }
}
