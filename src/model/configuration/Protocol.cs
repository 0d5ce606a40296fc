using System;
using System.Windows.Forms;
using StreamGuard1.util;
using StreamGuard1.constants;
using System.Xml;



namespace StreamGuard1.model.configuration 
{
    public class Protocol : Base
    {
        // MMST, MMSU, RTSPT, RTSPU, HTTP
        private String protocolType;

        // true = enabled, false = disabled
        private bool protocolEnabled;

        // last time this protocol was checked
        private DateTime lastChecked;

        // OK, ERR or N/A (not checked)
        private string status;

        // channel this protocol is related to
        private Channel owner;

        // (State Transition) OK->ERR = Send Alert 
        // (State Transition) ERR->OK = Status Change (notify only)
        // used to determine state transition between last check and current check
        private string previousState;

        public string ProtocolType
        {
            get { return protocolType; }
            set { protocolType = value; }
        }
        public bool ProtocolEnabled
        {
            get { return protocolEnabled; }
            set { protocolEnabled = value; }
        }
        public DateTime LastChecked
        {
            get { return lastChecked; }
            set { lastChecked = value; }
        }
        public string Status 
        {
            get { return status; }
            set { status = value; }
        }
        public Channel Owner {
            get { return owner; }
            set { owner = value; }
        }
        public string PreviousState {
            get { return previousState; }
            set { previousState = value; }
        }

        /// <summary>
        /// New protocols start with status N/A and previous state OK, so a first failed check
        /// counts as an OK to ERR transition.
        /// </summary>
        public Protocol(string protocolType,bool protocolEnabled)
        {
            this.status = Constants.STATUS_NA;
            this.previousState = Constants.STATE_OK;
            this.protocolType = protocolType;
            this.protocolEnabled = protocolEnabled;
        }
        /// <summary>
        /// The element is named after the protocol type, so the type must be a valid XML name.
        /// </summary>
        public XmlNode toXmlDocument(XmlDocument xmlDocument) 
        {
            return createLeafNode(xmlDocument, this.protocolType, this.protocolEnabled);
        }

        public String getFullUrl()
        {
            return this.protocolType + Constants.URL_DELIMETER + this.Owner.Owner.ServerFqdn + this.Owner.ChannelUri;
        }
    }
}
