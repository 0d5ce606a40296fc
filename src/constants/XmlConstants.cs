/*
 * Names the XML elements of the configuration and license documents, grouped by section. Channel
 * and StreamServer switch on these names when loading and create elements with them when saving,
 * so changing a value here changes the file format in both directions.
 */
using System;

namespace StreamGuard1.constants 
{
    class XmlConstants
    {
        public const String APPLICATION = "application";
        public const String GENERAL_SETTINGS = "generalSettings";
        public const String STREAM_SETTINGS = "streamSettings";
        public const String ALERT_SETTINGS = "alertSettings";
        public const String NETWORK_CHECK_SETTINGS = "networkCheckSettings";

        // general settings
        public const String MUTE_ON_STARTUP = "muteOnStartup";
        public const String NUMBER_OF_MEDIA_PLAYERS = "numberOfMediaPlayers";
        public const String TEST_DURATION = "testDuration";

        // stream settings
        public const String STREAM_SERVER = "streamServer";
        public const String SERVER_NAME = "serverName";
        public const String SERVER_DESCRIPTION = "serverDescription";
        public const String SERVER_FQDN = "serverFqdn";
        public const String CHANNELS = "channels";
        public const String CHANNEL = "channel";
        public const String CHANNEL_NAME = "channelName";
        public const String CHANNEL_URI = "channelUri";
        public const String PROTOCOLS = "protocols";
        public const String PROTOCOL_MMST = "mmst";
        public const String PROTOCOL_MMSU = "mmsu";
        public const String PROTOCOL_RTSPT = "rtspt";
        public const String PROTOCOL_RTSPU = "rtspu";
        public const String PROTOCOL_HTTP = "http";

        // alert settings
        public const String ALERT_ENABLED = "alertEnabled";
        public const String SMTP_SERVER = "smtpServer";
        public const String FROM_ADDRESS = "fromAddress";
        public const String SUBJECT = "subject";
        public const String MESSAGE_BODY = "messageBody";
        public const String MINIMUM_INTERVAL_NOTIFICATION = "minimumIntervalNotification";
        
        // alert flags
        public const String CONTACTS = "contacts";
        public const String CONTACT = "contact";
        public const String CONTACT_ENABLED = "contactEnabled";
        public const String CONTACT_NAME = "contactName";
        public const String CONTACT_EMAIL_ADDRESS = "contactEmailAddress";

        // network check
        public const String NETWORK_CHECK_ENABLED = "networkCheckEnabled";
        public const String PING_INTERVAL = "pingInterval";
        public const String MINIMUM_HEALTH_SCORE = "minimumHealthScore";
        public const String HOSTS = "hosts";
        public const String HOST = "host";

        // generic
        public const String YES = "Y";
        public const String NO = "N";

        // license
        public const string LICENSE_NAME = "name";
        public const string LICENSE_COMPANY = "company";
        public const string LICENSE_SERIAL = "serial";
        public const string LICENSE_EMAIL = "email";
        public const string LICENSE_SOURCE_IP = "sourceIp";
        public const string LICENSE_START_TIME = "startTime";
        public const string LICENSE_EXPIRE_TIME = "expireTime";
        public const string LICENSE_TYPE = "licenseType";
        public const string LICENSE_COUNT = "licenseCount";
        public const string LICENSE_TYPE_EVALUATION = "EVALUATION";
        public const string LICENSE_TYPE_FULL = "FULL";        
    }
}
