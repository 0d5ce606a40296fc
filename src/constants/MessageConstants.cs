/*
 * Holds shared constants: the row colours that mark each test state in the summary grid, and the
 * About text. As static readonly and const members, they cannot change while the program runs.
 */
using System;
using System.Drawing;

namespace StreamGuard1.constants 
{
    class MessageConstants
    {
        // row colours of the summary grid
        public static readonly Color COLOR_OK = Color.LightGreen;
        public static readonly Color COLOR_NA = Color.White;
        public static readonly Color COLOR_ERR = Color.Salmon;
        public static readonly Color COLOR_TESTING = Color.LightYellow;
        public static readonly Color COLOR_RETEST = Color.Orange;

        /// <summary>
        /// The two CRLF pairs leave a blank line between the title line and the description.
        /// </summary>
        public const String HELP_ABOUT = "Stream monitor, version 1.0\r\n\r\n" +
            "Plays every configured stream in turn, records whether it plays, pings the network " +
            "and mails the contacts when a stream goes down or comes back.";
    }
}
