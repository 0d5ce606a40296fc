/*
 * Tests the ping-based network score and the alert mailer. Alerts go through the loopback SMTP
 * listener to enabled contacts only, at most once per server within the minimum interval. A send
 * that fails is logged and leaves the server's timestamp unchanged, so the next alert is not held
 * back.
 */
using System;
using System.Collections;
using AxWMPLib;
using StreamGuard1.model;
using StreamGuard1.model.configuration;
using StreamGuard1.service;
using Xunit;

namespace StreamGuard1.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void networkScoreIsThePercentageOfHostsThatAnswered()
        {
            var pingService = new PingService();

            var result = pingService.doSanityCheck(new ArrayList {"localhost", "localhost", "no-such-host.invalid"});

            Assert.Equal(new ArrayList {true, true, false}, result);
            // Two of three hosts answer: 2 × 100.0 / 3 = 66.666…, rounded to two decimals gives
            // 66.67.
            Assert.Equal(66.67, pingService.getScore(result));
        }

        private static MediaPlayer playerWithJob(string serverName)
        {
            // A bare player control whose URL is never set; the alert reads only the job.
            var mediaPlayer = new MediaPlayer(new AxWindowsMediaPlayer());
            mediaPlayer.JobItem = new JobItem(serverName, "B", "http", "http://localhost:1/b");
            return mediaPlayer;
        }

        [Fact]
        public void alertGoesToEnabledContactsAtMostOncePerServerWithinTheInterval()
        {
            var configuration = new Configuration(TestHelper.writeConfiguration(8080, 8081));
            // Timestamps far in the past put both servers outside the 15-minute interval.
            var lastNotification = new Hashtable {{"Down", new DateTime(1999, 1, 1)}, {"Up", new DateTime(1999, 1, 1)}};
            var emailService = new EmailService();
            using (var smtp = new SmtpListener())
            {
                emailService.notifyBroadcastStreamDown(configuration, playerWithJob("Down"), lastNotification);
                Assert.Equal(1, smtp.count());
                Assert.Contains("RCPT TO:<on@localhost>", smtp.Messages[0]);
                // The disabled contact gets no recipient line.
                Assert.DoesNotContain("off@localhost", smtp.Messages[0]);
                Assert.Contains("Subject: Stream alert", smtp.Messages[0]);
                Assert.Contains("URL: http://localhost:1/b", smtp.Messages[0]);

                // within the interval: none for the same server, one for another server
                emailService.notifyBroadcastStreamDown(configuration, playerWithJob("Down"), lastNotification);
                Assert.Equal(1, smtp.count());
                // The interval is kept per server name, so Up is mailed right after Down.
                emailService.notifyBroadcastStreamDown(configuration, playerWithJob("Up"), lastNotification);
                Assert.Equal(2, smtp.count());

                // once the interval has passed the server is mailed again
                lastNotification["Down"] = DateTime.Now.AddMinutes(-16);
                // Sixteen minutes ago is past the configured 15-minute minimum interval.
                emailService.notifyBroadcastStreamDown(configuration, playerWithJob("Down"), lastNotification);
                Assert.Equal(3, smtp.count());

                // The recovery mail is not held back by the interval, even though Down was mailed
                // just before.
                emailService.notifyBroadcastStreamUp(configuration, playerWithJob("Down"), lastNotification);
                Assert.Equal(4, smtp.count());
                Assert.Contains("The stream has recovered.", smtp.Messages[3]);
            }
        }

        [Fact]
        public void aMailThatCannotBeSentIsLoggedAndTriedAgainNextTime()
        {
            var configuration = new Configuration(TestHelper.writeConfiguration(8080, 8081));
            var lastNotification = new Hashtable {{"Down", new DateTime(1999, 1, 1)}};

            // no SMTP server listens
            new EmailService().notifyBroadcastStreamDown(configuration, playerWithJob("Down"), lastNotification);

            // The failed send leaves the old timestamp in place, so the next alert for Down is not
            // suppressed.
            Assert.Equal(new DateTime(1999, 1, 1), lastNotification["Down"]);
            Assert.Contains("ERROR Could not send the alert for http://localhost:1/b.", TestHelper.log(LogService.APPLICATION_LOG));
        }
    }
}
