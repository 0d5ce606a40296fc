/*
 * Drives the summary window end to end over loopback sockets. A started listener serves as the
 * "Up" server, and a port that was freed right after binding serves as the silent "Down" server,
 * so the player's TCP connect succeeds or fails accordingly. Each test writes a fresh
 * configuration and opens the form through TestHelper. It then clicks buttons and private menu
 * items and pumps the message loop until the expected counts, colours, queue contents, logs or
 * captured mails appear. Dispose closes the form and the listener, so the next test starts from
 * nothing shared.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StreamGuard1.constants;
using StreamGuard1.forms;
using StreamGuard1.forms.configuration;
using StreamGuard1.model;
using StreamGuard1.model.configuration;
using StreamGuard1.service;
using WMPLib;
using Xunit;
using static StreamGuard1.Tests.TestHelper;

namespace StreamGuard1.Tests
{
    // The jobs of the summary window, run behind the license check as Program joins them.
    public class FormSummaryTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port. Nothing accepts from this listener, but a
        /// connect still completes into its backlog, which the player counts as playing.
        /// </summary>
        private readonly TcpListener upServer = new TcpListener(IPAddress.Loopback, 0);
        private readonly int upPort;
        private readonly int downPort;
        private FormSummary form;

        public FormSummaryTests()
        {
            upServer.Start();
            upPort = ((IPEndPoint) upServer.LocalEndpoint).Port;
            // a port where nothing listens
            var silent = new TcpListener(IPAddress.Loopback, 0);
            // Binding and then stopping leaves a port on which nothing listens, so connects to the
            // Down server are refused instead of succeeding.
            silent.Start();
            downPort = ((IPEndPoint) silent.LocalEndpoint).Port;
            silent.Stop();
        }

        public void Dispose()
        {
            // A test that failed before opening the form leaves it null, and
            // fileExitClosesTheWindow has already disposed it.
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
            upServer.Stop();
        }

        /// <summary>
        /// Returns the OK, N/A and error totals in that order, so index 1 is N/A and index 2 is
        /// error.
        /// </summary>
        private string[] counts()
        {
            return new[] {"textSummaryOk", "textSummaryNa", "textSummaryErr"}.Select(name => control<TextBox>(form, name).Text).ToArray();
        }

        private void click(string menuItem)
        {
            // The menu item is a private field read by reflection; PerformClick raises its Click
            // handler as a user click would.
            field<ToolStripMenuItem>(form, menuItem).PerformClick();
        }

        [Fact]
        public void windowShowsOneRowPerEnabledProtocol()
        {
            writeConfiguration(upPort, downPort);
            form = openSummary();

            var grid = control<DataGridView>(form, "dgvSummary");
            // One row per enabled protocol: Up's rtspt and http plus Down's http make three, and
            // Up's mmst (N) gets no row.
            Assert.Equal(3, grid.Rows.Count);
            // Row 0 is Up's rtspt entry, and its last cell, the error text, starts empty.
            Assert.Equal(new object[] {"A", "Up", $"rtspt://localhost:{upPort}/a", ""},
                         grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
            Assert.Equal($"http://localhost:{downPort}/b", grid.Rows[2].Cells[2].Value);
            Assert.Equal(MessageConstants.COLOR_NA, grid.Rows[2].DefaultCellStyle.BackColor);
            // Before any run, all three rows count as N/A.
            Assert.Equal(new[] {"0", "3", "0"}, counts());
        }

        [Fact]
        public void startTestsRecordsOkForAListeningServerAndErrForASilentOne()
        {
            // with the network check off, the score counts as healthy
            writeConfiguration(upPort, downPort, minimumHealthScore: 100);
            form = openSummary();
            using (var smtp = new SmtpListener())
            {
                control<Button>(form, "btnStartTests").PerformClick();

                // The players connect in the background, so the test waits up to 15 seconds for
                // the Down row to count as an error.
                Assert.True(pump(() => counts()[2] == "1", 15));
                var grid = control<DataGridView>(form, "dgvSummary");
                Assert.Equal(MessageConstants.COLOR_ERR, grid.Rows[2].DefaultCellStyle.BackColor);
                Assert.NotEqual("", grid.Rows[2].Cells[3].Value);
                // Checks the form's live configuration, not just the grid, for the Up channel's
                // protocol records.
                var up = (Channel) ((StreamServer) form.Configuration.StreamSettings.streamServers[0]).ChannelList[0];
                Assert.Equal(Constants.STATE_OK, up.getProtocol("http").PreviousState);
                Assert.Equal(Constants.STATE_OK, up.getProtocol("rtspt").PreviousState);
                // A DateTime never assigned has year 1, so any other year shows that a result was
                // recorded.
                Assert.NotEqual(1, up.getProtocol("http").LastChecked.Year);
                Assert.True(field<System.Timers.Timer>(form, "blinkTimer").Enabled);
                // The silent server's failure is also written to both logs.
                Assert.Contains($"returned an error", log(LogService.APPLICATION_LOG));
                Assert.Contains($"Server: Down, channel: B, URL: http://localhost:{downPort}/b", log(LogService.STREAM_ERROR_LOG));
                // Exactly one alert mail goes out, for the Down server; the two Up protocols end
                // OK and produce none.
                Assert.Equal(1, smtp.count());
                Assert.Contains($"URL: http://localhost:{downPort}/b", smtp.Messages[0]);
            }
        }

        [Fact]
        public void stopTestsPutsThePlayersJobsBackAtTheFrontOfTheQueue()
        {
            writeConfiguration(upPort, downPort);
            // With autoStart the run begins as the window opens, so the players already hold jobs
            // when openSummary returns.
            form = openSummary(autoStart: true);
            Assert.True(form.TestRunning);
            // The configuration has two media players, so two of the three jobs are out of the
            // queue.
            var players = form.MediaPlayers.Cast<MediaPlayer>().ToList();
            var jobs = players.Select(player => player.JobItem).ToList();
            Assert.DoesNotContain(null, jobs);

            click("stopTestsToolStripMenuItem");

            Assert.False(form.TestRunning);
            Assert.All(players, player => Assert.Null(player.JobItem));
            Assert.All(players, player => Assert.Equal(WMPPlayState.wmppsStopped, player.Player.playState));
            // Stopping hands both players' jobs back, so the queue holds all three again.
            Assert.Equal(3, form.Queue.getCount());
            // Jobs go back on top in player order, so player two's job, pushed last, comes out
            // first and player one's next.
            Assert.Same(jobs[1], form.Queue.getFirstItem());
            Assert.Same(jobs[0], form.Queue.getFirstItem());
            // After the stop every row goes back to N/A.
            Assert.True(pump(() => counts()[1] == "3"));
            Assert.True(control<Button>(form, "btnStartTests").Visible);
        }

        [Fact]
        public void stopWhileTheTimersBatchMailsAnAlertWaitsForItAndQueuesEachJobOnce()
        {
            writeConfiguration(upPort, downPort);
            form = openSummary(autoStart: true);
            // a mail server that never answers holds the second batch in the alert for the silent server
            var stalledSmtp = new TcpListener(IPAddress.Loopback, 2525);
            stalledSmtp.Start();
            // Pending turns true once the alert's mail client has connected, so a batch is then
            // held inside the alert.
            Assert.True(pump(stalledSmtp.Pending, 15));
            // Stopping the listener half a second later ends the hung session, so the stop, which
            // waits for that batch, can return.
            new Thread(() => { Thread.Sleep(500); stalledSmtp.Stop(); }).Start();

            click("stopTestsToolStripMenuItem");

            Assert.False(form.TestRunning);
            Assert.All(form.MediaPlayers.Cast<MediaPlayer>(), player => Assert.Null(player.JobItem));
            // Even with a batch interrupted mid-alert, each of the three jobs is queued once and
            // not twice.
            Assert.Equal(3, form.Queue.getCount());
        }

        [Fact]
        public void soundButtonsAndMenuMuteAndUnmuteEveryPlayer()
        {
            writeConfiguration(upPort, downPort, muteOnStartup: "Y");
            form = openSummary();
            var players = form.MediaPlayers.Cast<MediaPlayer>().ToList();
            // MuteOnStartup Y mutes each player and leaves the Sound On menu item unchecked.
            Assert.All(players, player => Assert.True(player.Player.settings.mute));
            Assert.False(field<ToolStripMenuItem>(form, "soundOnToolStripMenuItem").Checked);

            // The button unmutes every player and brings up the Sound Off button in its place.
            control<Button>(form, "btnSoundOn").PerformClick();
            Assert.All(players, player => Assert.False(player.Player.settings.mute));
            Assert.True(control<Button>(form, "btnSoundOff").Visible);

            // Clicking the menu item while sound is on mutes every player again.
            click("soundOnToolStripMenuItem");
            Assert.All(players, player => Assert.True(player.Player.settings.mute));
        }

        [Fact]
        public void requestTestQueuesTheRowFirstAndCopyUrlCopiesIt()
        {
            writeConfiguration(upPort, downPort);
            form = openSummary();
            var grid = control<DataGridView>(form, "dgvSummary");
            // Column 0, row 2 is the Down row; a point inside its on-screen rectangle becomes the
            // stored right-click position.
            Rectangle cell = grid.GetCellDisplayRectangle(0, 2, false);
            // where the right click on the third row was
            typeof(FormSummary).GetField("mousePoint", BindingFlags.Instance | BindingFlags.NonPublic)
                               .SetValue(form, grid.PointToScreen(new Point(cell.X + 5, cell.Y + 5)));
            string url = $"http://localhost:{downPort}/b";

            // The first context item queues an immediate test and confirms with a message box,
            // which messageOf captures and closes so the click can return.
            Assert.Contains("immediate test", messageOf(() => grid.ContextMenuStrip.Items[0].PerformClick()));
            // The requested job is handed out ahead of the rest of the queue.
            var job = form.Queue.getFirstItem();
            Assert.Equal(new[] {"Down", "B", "http", url}, new[] {job.ServerName, job.ChannelName, job.ProtocolType, job.Url});
            Assert.Equal(MessageConstants.COLOR_RETEST, grid.Rows[2].DefaultCellStyle.BackColor);

            // The second context item copies the clicked row's URL to the clipboard.
            grid.ContextMenuStrip.Items[1].PerformClick();
            Assert.Equal(url, Clipboard.GetText());
        }

        [Theory]
        [InlineData("EVALUATION", "Valid until ")]
        [InlineData("FULL", "Number of Licenses: 5")]
        public void aboutShowsTheLicense(string licenseType, string expected)
        {
            writeConfiguration(upPort, downPort);
            form = openSummary(licenseType: licenseType);

            // About shows a message box whose text is captured and closed.
            string message = messageOf(() => click("aboutToolStripMenuItem"));

            Assert.StartsWith(MessageConstants.HELP_ABOUT, message);
            // The license holder's name from TestHelper.license appears for both types. An
            // evaluation license adds its end date, and a full one its count of 5.
            Assert.Contains("Jo Tester", message);
            Assert.Contains(expected, message);
        }

        [Fact]
        public void fileExitClosesTheWindow()
        {
            writeConfiguration(upPort, downPort);
            form = openSummary();

            click("exitToolStripMenuItem");

            // The close is completed through the message loop, so the test pumps until the form is
            // disposed.
            Assert.True(pump(() => form.IsDisposed));
        }

        [Fact]
        public void aLowNetworkScoreIsShownAndLoggedAndHoldsBackAlerts()
        {
            // One host resolves and one under the reserved .invalid domain never does, so the
            // score is 1 of 2, or 50%, below the minimum of 100.
            writeConfiguration(upPort, downPort, networkCheckEnabled: "Y", minimumHealthScore: 100,
                               hosts: "<host>localhost</host><host>no-such-host.invalid</host>");
            form = openSummary();
            var statusBarPanel = field<StatusBarPanel>(form, "statusBarPanel");

            // The ping runs in the background, and the status bar shows the score once it arrives.
            Assert.True(pump(() => statusBarPanel.Text.StartsWith("Network score: 50%")));
            Assert.Contains("Possible Network Issue.  Current network score is 50%.", log(LogService.STREAM_ERROR_LOG));
            using (var smtp = new SmtpListener())
            {
                control<Button>(form, "btnStartTests").PerformClick();
                Assert.True(pump(() => counts()[2] == "1", 15));
                // The Down stream still ends in error, but with the score under the minimum no
                // mail goes out and the reason is logged instead.
                Assert.Equal(0, smtp.count());
                Assert.Contains("Not sending alert due to potential network issue.  Current network score is 50.", log(LogService.APPLICATION_LOG));
            }
        }

        [Fact]
        public void settingsDialogWritesTheChangedValuesOnOkOnly()
        {
            string fileName = writeConfiguration(upPort, downPort);
            form = openSummary();

            // While ShowDialog blocks inside the click, withDialog finds the settings window by
            // type name and runs the edits on it.
            withDialog(nameof(FormSettings), () => click("editConfigurationToolStripMenuItem"), dialog =>
            {
                // The test duration read from the file is 1.
                Assert.Equal(1, control<NumericUpDown>(dialog, "numTestDuration").Value);
                control<NumericUpDown>(dialog, "numTestDuration").Value = 42;
                var servers = control<ListBox>(dialog, "lstServers");
                servers.SelectedIndex = 1;
                // Index 1 of the server list is Down; its address is changed.
                control<TextBox>(dialog, "txtServerFqdn").Text = "localhost:9";
                // Checking column 2 of the first channel row shows up below as mmst enabled for
                // Down, alongside its http.
                control<DataGridView>(dialog, "dgvChannels").Rows[0].Cells[2].Value = true;
                // the edits of the second server stay when the first is shown
                servers.SelectedIndex = 0;
                // Adds a third contact, enabled.
                control<DataGridView>(dialog, "dgvContacts").Rows.Add(true, "Night", "night@localhost");
                // Hosts are entered one per line, so this text becomes two host entries.
                control<TextBox>(dialog, "txtHosts").Text = "localhost\r\ngateway";
                control<Button>(dialog, "btnOk").PerformClick();
            });

            // A new Configuration reads the file back from disk, showing that OK saved the edits.
            var saved = new Configuration(fileName);
            Assert.Equal(42, saved.GeneralSettings.TestDuration);
            var down = (StreamServer) saved.StreamSettings.streamServers[1];
            Assert.Equal("localhost:9", down.ServerFqdn);
            Assert.True(((Channel) down.ChannelList[0]).isProtocolEnabled("mmst"));
            Assert.True(((Channel) down.ChannelList[0]).isProtocolEnabled("http"));
            // Switching back to server 0 left its channel as it was.
            Assert.Equal("A", ((Channel) ((StreamServer) saved.StreamSettings.streamServers[0]).ChannelList[0]).ChannelName);
            var night = (Contact) saved.AlertSettings.Contacts[2];
            Assert.Equal(new object[] {true, "Night", "night@localhost"}, new object[] {night.ContactEnabled, night.ContactName, night.ContactEmailAddress});
            Assert.Equal(new ArrayList {"localhost", "gateway"}, saved.NetworkCheckSettings.HostList);
            // the running window keeps the configuration it has
            Assert.Equal(1, form.Configuration.GeneralSettings.TestDuration);

            // Snapshot of the file, to show that Cancel writes nothing.
            string before = File.ReadAllText(fileName);
            withDialog(nameof(FormSettings), () => click("editConfigurationToolStripMenuItem"), dialog =>
            {
                control<NumericUpDown>(dialog, "numTestDuration").Value = 7;
                control<Button>(dialog, "btnCancel").PerformClick();
            });
            Assert.Equal(before, File.ReadAllText(fileName));
        }
    }
}
