/*
 * Holds one stream test job: the server and channel it belongs to, the protocol to use and the
 * address to play. StreamSettings finds the Protocol a play result updates by server name, channel
 * name and protocol type. EmailService puts the server, channel and URL into alert mails.
 */
using System;

namespace StreamGuard1.model 
{
    public class JobItem
    {
        private String serverName;
        private String channelName;
        // mmst, mmsu, rtspt, rtspu or http
        private String protocolType;
        private String url;

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        public string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }
        }
        public string ProtocolType
        {
            get { return protocolType; }
            set { protocolType = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public JobItem(String serverName, String channelName, String protocolType, String url)
        {
            this.serverName = serverName;
            this.channelName = channelName;
            this.protocolType = protocolType;
            this.url = url;
        }
    }
}
