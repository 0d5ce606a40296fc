/*
 * Appends time-stamped, level-tagged text lines to one of two files in the program's base
 * directory. Every public method builds a level and a message and hands them to write. General
 * messages go to the application log at INFO, DEBUG or ERROR. Stream failures go to the stream
 * error log. One static lock keeps appends from concurrent callers in this process from
 * overlapping.
 */
using System;
using System.IO;
using StreamGuard1.model;

namespace StreamGuard1.service 
{
    // Writes plain text lines with time and level to the application log, and the stream
    // problems to the stream error log; both files lie beside the program.
    public class LogService
    {
        public const String APPLICATION_LOG = "application.log";
        public const String STREAM_ERROR_LOG = "streamerror.log";

        private static readonly object logLock = new object();

        public static void logInfo(String message)
        {
            write(APPLICATION_LOG, "INFO", message);
        }

        public static void logDebug(String message)
        {
            write(APPLICATION_LOG, "DEBUG", message);
        }

        public static void logError(String message)
        {
            write(APPLICATION_LOG, "ERROR", message);
        }

        public static void logError(String message, Exception exception)
        {
            // The concatenation calls the exception's ToString, so its type, message and stack
            // trace follow the message in the logged text.
            write(APPLICATION_LOG, "ERROR", message + " " + exception);
        }

        public static void logStreamException(String message)
        {
            write(STREAM_ERROR_LOG, "ERROR", message);
        }

        public static void logStreamException(MediaPlayer mediaPlayer)
        {
            // The player's current job supplies the server, channel and URL, so call this only
            // while the player holds a job.
            JobItem jobItem = mediaPlayer.JobItem;
            write(STREAM_ERROR_LOG, "ERROR", "Stream failed.  Server: " + jobItem.ServerName + ", channel: " +
                                             jobItem.ChannelName + ", URL: " + jobItem.Url);
        }

        private static void write(String fileName, String level, String message)
        {
            lock (logLock)
            {
                // The path is anchored at the AppDomain base directory, not the working directory.
                // Each line reads as a local time in yyyy-MM-dd HH:mm:ss, then the level, then the
                // message.
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName),
                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message + Environment.NewLine);
            }
        }
    }
}
