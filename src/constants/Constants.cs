/*
 * Holds string values shared across the application: status and state codes, the delimiter that
 * joins a protocol scheme to a host in stream URLs, and the name of the encrypted license file,
 * which Program opens relative to the working directory.
 */
using StreamGuard1.service;
using System;

namespace StreamGuard1.constants 
{
    class Constants
    {
        public const String STATUS_OK = "OK";
        public const String STATUS_ERR = "ERR";
        public const String STATUS_NA = "N/A";
        public const String STATUS_TESTING = "TESTING";
        public const String STATUS_RETEST = "RETEST";
        public const String STATE_OK = "OK";
        public const String STATE_ERR = "ERR";
        // used for splitting a url into pieces
        public const String URL_DELIMETER = "://";
        public const String EMAIL_RECIPIENT_DELIMETER = ";";
        public const String CONFIGURATION_FILE = "configurationFile";
        public const String LICENSE_FILENAME = "license.dat";
    }
}
