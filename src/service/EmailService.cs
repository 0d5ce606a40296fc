/*
 * Mails the enabled contacts from the alert settings when a stream server goes down or recovers.
 * Both notify methods build their mail through send, which reports whether the SMTP send
 * succeeded. Only the down path throttles. It uses a caller-owned table of last send times keyed
 * by server name and updates it only after a successful send.
 */
using System;
using System.Collections;
using System.Net.Mail;
using StreamGuard1.model;
using StreamGuard1.model.configuration;

namespace StreamGuard1.service 
{
    public class EmailService
    {
        // Mails the enabled contacts that the player's stream failed, at most once per stream
        // server within the minimum notification interval; the last time is kept by server name.
        public void notifyBroadcastStreamDown(Configuration configuration, MediaPlayer mediaPlayer, Hashtable lastNotificationStreamServer)
        {
            String serverName = mediaPlayer.JobItem.ServerName;
            // The table needs an entry for every server name, because a missing key gives null and
            // the unboxing cast throws NullReferenceException. Example: with an interval of 30
            // minutes and the last mail at 10:00, the check skips the mail at 10:20 and sends at
            // 10:31.
            DateTime lastNotification = (DateTime)lastNotificationStreamServer[serverName];
            if (DateTime.Now < lastNotification.AddMinutes(configuration.AlertSettings.MinimumIntervalNotification))
            {
                LogService.logInfo("Not sending alert for server " + serverName + ", last one was sent at " + lastNotification + ".");
                return;
            }

            // The time is recorded only on success, so a failed attempt, or one with no enabled
            // contact, is retried at the next down report.
            if (send(configuration.AlertSettings, mediaPlayer.JobItem, "The stream is down."))
            {
                lastNotificationStreamServer[serverName] = DateTime.Now;
            }
        }

        // mails the enabled contacts that the player's stream has recovered
        public void notifyBroadcastStreamUp(Configuration configuration, MediaPlayer mediaPlayer, Hashtable lastNotificationStreamServer)
        {
            // Recovery mails are not throttled and do not update the table, so they never hold
            // back a later down alert.
            send(configuration.AlertSettings, mediaPlayer.JobItem, "The stream has recovered.");
        }

        private bool send(AlertSettings alertSettings, JobItem jobItem, String state)
        {
            try
            {
                MailMessage mailMessage = new MailMessage();
                mailMessage.From = new MailAddress(alertSettings.FromAddress);
                for (int i = 0; i < alertSettings.Contacts.Count; i++)
                {
                    Contact contact = (Contact)alertSettings.Contacts[i];
                    if (contact.ContactEnabled)
                    {
                        // MailAddress throws for an empty or malformed address, and the catch
                        // below then drops the whole mail, not just that contact.
                        mailMessage.To.Add(new MailAddress(contact.ContactEmailAddress, contact.ContactName));
                    }
                }
                if (mailMessage.To.Count == 0)
                {
                    LogService.logInfo("No enabled contact to send the alert to.");
                    return false;
                }
                mailMessage.Subject = alertSettings.Subject;
                mailMessage.Body = alertSettings.MessageBody + "\r\n\r\n" + state + "\r\nServer: " + jobItem.ServerName +
                                   "\r\nChannel: " + jobItem.ChannelName + "\r\nURL: " + jobItem.Url;

                new SmtpClient(alertSettings.SmtpServer).Send(mailMessage);
                LogService.logInfo("Sent alert [" + state + "] for " + jobItem.Url + " to " + mailMessage.To + ".");
                return true;
            }
            catch (Exception exception)
            {
                LogService.logError("Could not send the alert for " + jobItem.Url + ".", exception);
                return false;
            }
        }
    }
}
