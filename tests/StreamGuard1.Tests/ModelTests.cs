/*
 * Tests the model classes without any window. It checks license validity over its time span and a
 * read, save and read round trip of TestHelper's configuration XML. It also checks how a play
 * result updates a protocol's status, check time and previous state, and the job queue's hand-out
 * order.
 */
using System;
using System.Collections;
using StreamGuard1.constants;
using StreamGuard1.model;
using StreamGuard1.model.configuration;
using WMPLib;
using Xunit;
using Queue = StreamGuard1.model.Queue;

namespace StreamGuard1.Tests
{
    public class ModelTests
    {
        // Program opens the summary window only for a license whose time span includes now.
        [Theory]
        [InlineData(-1, 30, true)]
        [InlineData(-30, -1, false)]
        [InlineData(1, 30, false)]
        public void licenseIsValidOnlyWithinItsTimeSpan(int startDays, int expireDays, bool valid)
        {
            // Offsets are days from now: -1 to 30 spans now, -30 to -1 has expired, and 1 to 30
            // has not yet begun.
            var license = TestHelper.license("FULL", DateTime.Now.AddDays(startDays), DateTime.Now.AddDays(expireDays));

            Assert.Equal(valid, license.isValid());
        }

        [Fact]
        public void configurationIsWrittenBackInTheFormatItIsReadIn()
        {
            // The ports are never connected to here. Mute and the network check are on, the
            // minimum score is 75, and there are two hosts.
            string fileName = TestHelper.writeConfiguration(8080, 8081, "Y", "Y", 75, "<host>localhost</host><host>gateway</host>");
            // Saving the loaded configuration and then reading it again checks that each value
            // below survives the write.
            new Configuration(fileName).save();

            var configuration = new Configuration(fileName);

            Assert.True(configuration.GeneralSettings.MuteOnStartup);
            Assert.Equal(2, configuration.GeneralSettings.NumberOfMediaPlayers);
            Assert.Equal(1, configuration.GeneralSettings.TestDuration);
            var servers = configuration.StreamSettings.streamServers;
            Assert.Equal(2, servers.Count);
            var up = (StreamServer) servers[0];
            Assert.Equal(new[] {"Up", "listens", "localhost:8080"}, new[] {up.ServerName, up.ServerDescription, up.ServerFqdn});
            var channel = (Channel) up.ChannelList[0];
            Assert.Equal("A", channel.ChannelName);
            // mmst is N in the file and reads back as disabled; rtspt is Y.
            Assert.False(channel.isProtocolEnabled("mmst"));
            Assert.True(channel.isProtocolEnabled("rtspt"));
            // The full URL joins the protocol scheme, the server address and the channel URI:
            // http, localhost:8080 and /a.
            Assert.Equal("http://localhost:8080/a", channel.getProtocol("http").getFullUrl());
            var alerts = configuration.AlertSettings;
            Assert.True(alerts.AlertEnabled);
            Assert.Equal(new[] {"localhost", "monitor@localhost", "Stream alert", "Check the stream."},
                         new[] {alerts.SmtpServer, alerts.FromAddress, alerts.Subject, alerts.MessageBody});
            Assert.Equal(15, alerts.MinimumIntervalNotification);
            // Contact index 1 is the disabled one; its N flag reads back as false.
            var off = (Contact) alerts.Contacts[1];
            Assert.Equal(new object[] {false, "Off", "off@localhost"}, new object[] {off.ContactEnabled, off.ContactName, off.ContactEmailAddress});
            var network = configuration.NetworkCheckSettings;
            Assert.True(network.NetworkCheckEnabled);
            Assert.Equal(1, network.PingInterval);
            Assert.Equal(75, network.MinimumHealthScore);
            Assert.Equal(new ArrayList {"localhost", "gateway"}, network.HostList);
        }

        [Fact]
        public void aPlayResultSetsStatusLastCheckedAndPreviousState()
        {
            var settings = new Configuration(TestHelper.writeConfiguration(8080, 8081)).StreamSettings;
            var protocol = ((Channel) ((StreamServer) settings.streamServers[0]).ChannelList[0]).getProtocol("http");
            // The job names server, channel and protocol, which locate the protocol record, and
            // carries its URL.
            var job = new JobItem("Up", "A", "http", protocol.getFullUrl());
            // A protocol never checked counts as previously OK.
            Assert.Equal(Constants.STATE_OK, settings.getPreviousState(job));

            // wmppsReady means the connection failed. The status becomes error, the previous state
            // becomes error and LastChecked becomes now.
            settings.reportStatus(job, WMPPlayState.wmppsReady);
            Assert.Equal(Constants.STATUS_ERR, protocol.Status);
            Assert.Equal(Constants.STATE_ERR, settings.getPreviousState(job));
            Assert.True(DateTime.Now - protocol.LastChecked < TimeSpan.FromMinutes(1));

            // a plain status leaves the previous state for the next result to compare against
            settings.reportStatus(job, Constants.STATUS_TESTING);
            Assert.Equal(Constants.STATUS_TESTING, protocol.Status);
            Assert.Equal(Constants.STATE_ERR, settings.getPreviousState(job));

            // wmppsPlaying maps to OK for both the status and the previous state.
            settings.reportStatus(job, WMPPlayState.wmppsPlaying);
            Assert.Equal(Constants.STATUS_OK, protocol.Status);
            Assert.Equal(Constants.STATE_OK, settings.getPreviousState(job));
            // the other protocol of the channel is untouched
            Assert.Equal(Constants.STATUS_NA, ((Channel) ((StreamServer) settings.streamServers[0]).ChannelList[0]).getProtocol("rtspt").Status);
        }

        [Fact]
        public void queueHandsOutJobsInOrderWithRequestedOnesFirst()
        {
            var queue = new Queue();
            var first = new JobItem("s", "c", "http", "http://one");
            var second = new JobItem("s", "c", "http", "http://two");
            var requested = new JobItem("s", "c", "http", "http://requested");
            // addList appends in list order, and addToTop then puts the requested job ahead of
            // both.
            queue.addList(new ArrayList {first, second});
            queue.addToTop(requested);

            Assert.Equal(3, queue.getCount());
            Assert.Same(requested, queue.getFirstItem());
            Assert.Same(first, queue.getFirstItem());
            Assert.Same(second, queue.getFirstItem());
            Assert.Equal(0, queue.getCount());
            // An empty queue returns null rather than throwing.
            Assert.Null(queue.getFirstItem());
        }
    }
}
