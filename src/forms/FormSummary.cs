/*
 * Runs the main window of a stream monitor. It builds one job per enabled protocol of each
 * configured channel, plays the jobs in batches on a fixed pool of embedded media player controls,
 * and shows each stream's status in a grid with running totals. A job timer fires every
 * TestDuration seconds. Each tick judges the streams handed out last time by their play state,
 * records the result, may send alert or recovery emails, gives the next queued jobs to idle
 * players, and refills the queue once it runs dry. Timer handlers run off the UI thread, so screen
 * changes are posted back with BeginInvoke, and testLock keeps a batch, a start and a stop from
 * overlapping. An optional ping timer keeps a network score that holds back down alerts while it
 * is below the configured minimum.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using AxWMPLib;
using StreamGuard1.constants;
using StreamGuard1.forms.configuration;
using StreamGuard1.model;
using StreamGuard1.model.configuration;
using StreamGuard1.service;
using Timer = System.Timers.Timer;
using Queue = StreamGuard1.model.Queue;
using License = StreamGuard1.model.License;
using Configuration = StreamGuard1.model.configuration.Configuration;

#endregion

namespace StreamGuard1.forms
{
    /// <summary>
    /// Summary description for FormSummary.
    /// </summary>
    public class FormSummary : Form
    {
        /// <summary>
        /// Read from the file named in the app settings at construction. Jobs, grid rows, alert
        /// settings and per-protocol status all come from this object, and reportStatus writes each
        /// test result back into it.
        /// </summary>
        private Configuration configuration;
        private bool mutePlayers;
        private bool testRunning;
        /// <summary>
        /// Holds the MediaPlayer wrappers created in Load, one per configured player. A wrapper
        /// whose JobItem is null counts as idle and can take the next job.
        /// </summary>
        private ArrayList mediaPlayers;
        /// <summary>
        /// Holds pending jobs. runTest takes items from the front, RequestImmediateTest and
        /// hitStopButton push onto the front, and startTest refills it with a full job list once it
        /// is empty.
        /// </summary>
        private Queue queue;
        /// <summary>
        /// Percentage from the last ping check, starting at 100. runTest sends a down alert only
        /// while this is at least the configured minimum health score.
        /// </summary>
        private double networkConnectionScore;
        private License license;
        private bool autoStart;
        /// <summary>
        /// Elapsed runs on a thread-pool thread, not the UI thread. OnTimer stops this timer for
        /// the length of a batch and startTest starts it again.
        /// </summary>
        private Timer jobTimer;
        /// <summary>
        /// Flips the error indicator once a second, but only while updateSummary has it enabled
        /// because some stream counts as failed.
        /// </summary>
        private Timer blinkTimer;
        private Timer networkCheckTimer;
        /// <summary>
        /// Screen position of the last mouse press on the grid. The context menu handlers use it to
        /// find which row was clicked.
        /// </summary>
        private Point mousePoint;
        private ToolTip toolTip;
        /// <summary>
        /// Maps each stream server name to a time. It is seeded in the constructor and handed to
        /// EmailService with every alert and recovery notice.
        /// </summary>
        private Hashtable lastNotificationStreamServer;
        // held while a batch runs or the tests are started or stopped, so the UI thread and the
        // job timer's thread never change the players and the queue at once
        private readonly object testLock = new object();
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Panel panelMediaPlayers;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Panel panelToolbar;
        private ToolStripMenuItem testsToolStripMenuItem;
        private ToolStripMenuItem startTestToolStripMenuItem;
        private ToolStripMenuItem stopTestsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Label label1;
        private PictureBox pictureSummaryErr;
        private PictureBox pictureSummaryOk;
        private PictureBox pictureSummaryNa;
        private TextBox textSummaryNa;
        private TextBox textSummaryErr;
        private TextBox textSummaryOk;
        private Button btnStartTests;
        private Button btnStopTests;
        private Button btnSoundOn;
        private Button btnSoundOff;
        private DataGridView dgvSummary;
        private ToolStripMenuItem editConfigurationToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem soundOnToolStripMenuItem;
        private StatusBar statusBar;
        private StatusBarPanel statusBarPanel;
        private DataGridViewTextBoxColumn columnChannelName;
        private DataGridViewTextBoxColumn columnServerName;
        private DataGridViewTextBoxColumn columnUrl;
        private DataGridViewTextBoxColumn columnLastChecked;

        /// <summary>
        /// Gets or sets the Configuration settings.
        /// </summary>
        /// <value>The configuration.</value>
        public Configuration Configuration
        {
            // Returns the live object, so runTest and updateSummary see any change made through it
            // on their next run.
            get => configuration;
            set => configuration = value;
        }


        /// <summary>
        /// Represents if we should mute the media players or not.
        /// </summary>
        /// <value><c>true</c> if [mute players]; otherwise, <c>false</c>.</value>
        public bool MutePlayers
        {
            get => mutePlayers;
            set => mutePlayers = value;
        }
        // "True" if the test is running, false otherwise

        /// <summary>
        /// Gets or sets a value indicating whether [test running].
        /// </summary>
        /// <value><c>true</c> if [test running]; otherwise, <c>false</c>.</value>
        public bool TestRunning
        {
            // OnTimer runs a batch only while this is true. The start and stop handlers flip it
            // under testLock; this setter does not take the lock.
            get => testRunning;
            set => testRunning = value;
        }

        /// <summary>
        /// Gets or sets the media players to be created.
        /// </summary>
        /// <value>The media players.</value>
        public ArrayList MediaPlayers
        {
            // Load replaces this list with newly created players, so a value set before Load does
            // not survive it.
            get => mediaPlayers;
            set => mediaPlayers = value;
        }

        /// <summary>
        /// Gets or sets the queue containing the list of JobItems to be processed.
        /// </summary>
        /// <value>The queue.</value>
        public Queue Queue
        {
            get => queue;
            set => queue = value;
        }

        /// <summary>
        /// Gets or sets the network connection score.
        /// </summary>
        /// <value>The network connection score.</value>
        public double NetworkConnectionScore
        {
            get => networkConnectionScore;
            set => networkConnectionScore = value;
        }

        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        /// <value>The license.</value>
        public License License
        {
            // aboutToolStripMenuItem_Click reads this, so it must be set before the About menu is
            // used.
            get => license;
            set => license = value;
        }

        /// <summary>
        /// Read once, in Load. It must be set before the form loads for tests to start without a
        /// click.
        /// </summary>
        public bool AutoStart
        {
            get => autoStart;
            set => autoStart = value;
        }

        /// <summary>
        /// Loads the configuration, fills the queue and wires up the timers before any player
        /// exists. The job timer is created here but only started by startTest.
        /// </summary>
        public FormSummary()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The queue must exist before the job list is added to it below.
            queue = new Queue();


            //Read the configuration file.
            configuration = new Configuration(ConfigurationSettings.AppSettings[Constants.CONFIGURATION_FILE]);

            // Filling the queue now gives the first batch work at once. The job interval is
            // TestDuration seconds turned into milliseconds, e.g. 30 gives 30000.
            queue.addList(createJobs(configuration));
            jobTimer = new Timer(configuration.GeneralSettings.TestDuration*1000);
            jobTimer.Elapsed += OnTimer;

            // The blink interval is fixed at one second. This timer runs only while updateSummary
            // enables it.
            blinkTimer = new Timer(1000);
            blinkTimer.Elapsed += OnBlinkTimer;
            // The network check timer only exists when network checking is enabled. In that case
            // networkConnectionScore keeps the last value set by OnNetworkCheckTimer; until the
            // first ping, and without network checking, the network counts as healthy.
            networkConnectionScore = 100;
            if (configuration.NetworkCheckSettings.NetworkCheckEnabled)
            {
                // PingInterval is in seconds, e.g. 60 gives one ping round every 60000 ms.
                networkCheckTimer = new Timer(configuration.NetworkCheckSettings.PingInterval*1000);
                networkCheckTimer.Elapsed += OnNetworkCheckTimer;
                networkCheckTimer.Enabled = true;
            }

            // Adds a right-click menu to the grid. Both items rely on mousePoint, which the
            // MouseDown handler sets before the menu opens.
            var menu = new ContextMenuStrip();
            menu.Items.Add("&Request Test", null, RequestImmediateTest);
            menu.Items.Add("&Copy URL to Clipboard", null, CopyUrlToClipboard);
            dgvSummary.ContextMenuStrip = menu;

            // The same text is shown on each count box and on the icon beside it.
            toolTip = new ToolTip();
            toolTip.SetToolTip(textSummaryOk, "Number of streams that passed.");
            toolTip.SetToolTip(textSummaryNa, "Number of streams that have yet to be tested.");
            toolTip.SetToolTip(textSummaryErr, "Number of streams that failed.");
            toolTip.SetToolTip(pictureSummaryOk, "Number of streams that passed.");
            toolTip.SetToolTip(pictureSummaryNa, "Number of streams that have yet to be tested.");
            toolTip.SetToolTip(pictureSummaryErr, "Number of streams that failed.");


            // Each configured server starts with an entry dated 1 January 1999. Hashtable.Add
            // throws on a repeated key, so server names must be unique or construction fails.
            lastNotificationStreamServer = new Hashtable();
            for (int c = 0; c < configuration.StreamSettings.streamServers.Count; c++)
            {
                DateTime d = new DateTime(1999, 1, 1);
                lastNotificationStreamServer.Add(((StreamServer) configuration.StreamSettings.streamServers[c]).ServerName, d);
            }
        }

        /// <summary>
        /// Copies the URL to clipboard.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected void CopyUrlToClipboard(object source, EventArgs args)
        {
            // mousePoint is in screen coordinates, so it is turned into grid coordinates before
            // the hit test. A press on a header or below the last row gives a row index of -1, and
            // nothing is copied.
            var point = dgvSummary.PointToClient(mousePoint);
            int rowIndex = dgvSummary.HitTest(point.X, point.Y).RowIndex;
            if (rowIndex < 0)
            {
                return;
            }

            // Cell 2 is the URL column, which updateSummary fills from protocol.getFullUrl.
            Clipboard.SetDataObject((string) dgvSummary.Rows[rowIndex].Cells[2].Value);
        }

        /// <summary>
        /// Requests the immediate test.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="args">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected void RequestImmediateTest(object source, EventArgs args)
        {
            var point = dgvSummary.PointToClient(mousePoint);
            int rowIndex = dgvSummary.HitTest(point.X, point.Y).RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            // Columns 0 to 2 hold the channel, server and URL as written by updateSummary.
            string channelname = (string) dgvSummary.Rows[rowIndex].Cells[0].Value;
            string servername = (string) dgvSummary.Rows[rowIndex].Cells[1].Value;
            string url = (string) dgvSummary.Rows[rowIndex].Cells[2].Value;

            // The protocol type is taken from the URL's prefix, tested in the order below. If no
            // prefix matches, it stays an empty string.
            string protocolType = "";

            if (url.StartsWith(XmlConstants.PROTOCOL_MMST))
            {
                protocolType = XmlConstants.PROTOCOL_MMST;
            }
            else if (url.StartsWith(XmlConstants.PROTOCOL_MMSU))
            {
                protocolType = XmlConstants.PROTOCOL_MMSU;
            }
            else if (url.StartsWith(XmlConstants.PROTOCOL_RTSPT))
            {
                protocolType = XmlConstants.PROTOCOL_RTSPT;
            }
            else if (url.StartsWith(XmlConstants.PROTOCOL_RTSPU))
            {
                protocolType = XmlConstants.PROTOCOL_RTSPU;
            }
            else if (url.StartsWith(XmlConstants.PROTOCOL_HTTP))
            {
                protocolType = XmlConstants.PROTOCOL_HTTP;
            }

            // Built from the same fields createJobs uses, but the values are read back from the
            // grid row.
            JobItem jobItem = new JobItem(servername, channelname, protocolType, url);

            // Putting the job at the front makes the next batch give it to the first idle player
            // before any other queued job.
            queue.addToTop(jobItem);

            // The retest colour lasts only until the next summary refresh repaints the row from
            // its recorded status.
            dgvSummary.Rows[rowIndex].DefaultCellStyle.BackColor = MessageConstants.COLOR_RETEST;

            MessageBox.Show(
                @"Request for an immediate test of this channel has been received.  The test will be executed right after the current set of tests.",
                "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Called when [network check timer].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs" /> instance containing the event data.</param>
        protected void OnNetworkCheckTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // A new PingService is made for each tick. With an empty host list no check runs and
            // the score keeps its previous value.
            var pingService = new PingService();
            if (configuration.NetworkCheckSettings.HostList.Count > 0)
            {
                // The score from the host pings is stored after Convert.ToInt16, so it is always a
                // whole number.
                networkConnectionScore =
                    Convert.ToInt16(
                        pingService.getScore(pingService.doSanityCheck(configuration.NetworkCheckSettings.HostList)));

                // update status bar
                this.BeginInvoke(
                    new ThreadStart(() =>
                        statusBarPanel.Text = string.Concat("Network score: ", networkConnectionScore, "%.  Last updated: ",
                            DateTime.Now.ToString(), ".")
                    ));

                // Any score short of exactly 100 is logged, even one still at or above the alert
                // threshold.
                if (networkConnectionScore != 100)
                {
                    LogService.logStreamException("Possible Network Issue.  Current network score is " +
                                                  networkConnectionScore + "%.");
                }
            }
        }

        /// <summary>
        /// Called when [blink timer].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs" /> instance containing the event data.</param>
        protected void OnBlinkTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a timer thread, so the change is posted to the UI thread. Each tick flips
            // the error picture's visibility. While the picture is hidden, the error count shows
            // white on red, which gives a one-second blink.
            this.BeginInvoke(                
                new ThreadStart(() =>
                {
                    pictureSummaryErr.Visible = !pictureSummaryErr.Visible;
                    textSummaryErr.BackColor = pictureSummaryErr.Visible ? Color.White : Color.Red;
                    textSummaryErr.ForeColor = pictureSummaryErr.Visible ? Color.Black : Color.White;
                })
            );
        }

        /// <summary>
        /// Called when [timer].
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs" /> instance containing the event data.</param>
        protected void OnTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps ticks from piling up while this batch runs, which can outlast
            // the interval because runTest may wait for players. startTest starts the timer again
            // afterwards.
            jobTimer.Stop();
            // The lock makes a stop click wait for the batch to end. A tick that arrives after a
            // stop sees testRunning false and leaves the timer stopped.
            lock (testLock)
            {
                if (testRunning)
                {
                    startTest();
                }
                else
                {
                    jobTimer.Stop();
                }
            }
        }


        /// <summary>
        /// Starts the test.
        /// </summary>
        public void startTest()
        {
            // The order is batch, then refill, then timer. Example with 10 jobs and 3 players: the
            // batches take 3, 3, 3 and 1 jobs, and the queue reaches 0 after the fourth. A fresh
            // list of 10, built from the current configuration, is then queued.
            runTest();
            if (queue.getCount() == 0)
            {
                queue.addList(createJobs(configuration));
            }

            // The next batch fires one full TestDuration after this point, so time spent in
            // runTest is not taken from the interval.
            jobTimer.Start();
        }

        private void textSummaryOk_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Manages the sound button.
        /// </summary>
        private void manageSoundButton()
        {
            // Mute option is checked
            soundOnToolStripMenuItem.Checked = !mutePlayers;
            // Both sound buttons sit at the same spot in the toolbar, so one is shown at a time:
            // Sound On while muted, Sound Off while playing aloud. The menu check mark is the
            // inverse of the mute flag.
            if (mutePlayers)
            {
                btnSoundOff.Enabled = false;
                btnSoundOff.Visible = false;
                btnSoundOn.Enabled = true;
                btnSoundOn.Visible = true;
                btnSoundOn.Focus();
            }
            else
            {
                btnSoundOff.Enabled = true;
                btnSoundOff.Visible = true;
                btnSoundOn.Enabled = false;
                btnSoundOn.Visible = false;
                btnSoundOff.Focus();
            }
        }

        /// <summary>
        /// Toggles the sound.
        /// </summary>
        private void toggleSound()
        {
            // The flag is flipped first because configPlayerSound and manageSoundButton both read
            // it.
            mutePlayers = !mutePlayers;
            configPlayerSound();
            manageSoundButton();
        }

        private void btnSoundOff_Click(object sender, EventArgs e)
        {
            toggleSound();
        }

        /// <summary>
        /// Configs the player sound.
        /// </summary>
        private void configPlayerSound()
        {
            // Applies the single mute flag to every player. It needs mediaPlayers to have been
            // built by Load.
            for (int i = 0; i < mediaPlayers.Count; i++)
            {
                ((MediaPlayer) mediaPlayers[i]).Player.settings.mute = mutePlayers;
            }
        }

        private void btnSoundOn_Click(object sender, EventArgs e)
        {
            toggleSound();
        }

        /// <summary>
        /// Hits the start button.
        /// </summary>
        private void hitStartButton()
        {
            // The flag is toggled and a batch is run under the lock, so no timer batch can run
            // alongside. The start controls are enabled only while testRunning is false, so
            // reaching here from them turns tests on.
            lock (testLock)
            {
                testRunning = !testRunning;
                startTest();
            }
            // The first batch runs on the UI thread, so the window stays busy until runTest
            // returns, including any wait for players. The button state changes only after that.
            manageTestButtons();
        }

        private void btnStartTests_Click(object sender, EventArgs e)
        {
            hitStartButton();
        }

        /// <summary>
        /// Creates the jobs.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        private ArrayList createJobs(Configuration configuration)
        {
            // Walks servers, then channels, then protocols, making one job per enabled protocol.
            // Example: two servers, each with three channels of two protocols and one protocol
            // disabled per channel, give 6 jobs. This is the same order the grid rows follow.
            var jobs = new ArrayList();
            for (int streamServerCounter = 0;
                streamServerCounter < configuration.StreamSettings.streamServers.Count;
                streamServerCounter++)
            {
                var streamServer = (StreamServer) configuration.StreamSettings.streamServers[streamServerCounter];

                for (int channelCounter = 0; channelCounter < streamServer.ChannelList.Count; channelCounter++)
                {
                    var channel = (Channel) streamServer.ChannelList[channelCounter];

                    for (int protocolCounter = 0; protocolCounter < channel.Protocols.Count; protocolCounter++)
                    {
                        var protocol = (Protocol) channel.Protocols[protocolCounter];

                        if (protocol.ProtocolEnabled)
                        {
                            var jobItem = new JobItem(streamServer.ServerName, channel.ChannelName,
                                                      protocol.ProtocolType, protocol.getFullUrl());

                            jobs.Add(jobItem);
                        }
                    }
                }
            }

            return jobs;
        }


        /// <summary>
        /// Manages the test buttons.
        /// </summary>
        private void manageTestButtons()
        {
            // The menu items follow the buttons, so only the action that changes the current state
            // is enabled.
            if (testRunning)
            {
                btnStartTests.Enabled = false;
                btnStartTests.Visible = false;
                btnStopTests.Enabled = true;
                btnStopTests.Enabled = true;
                startTestToolStripMenuItem.Enabled = false;
                stopTestsToolStripMenuItem.Enabled = true;
                btnStopTests.Focus();
            }
            else
            {
                btnStartTests.Enabled = true;
                btnStartTests.Visible = true;
                btnStopTests.Enabled = false;
                btnStopTests.Enabled = false;
                startTestToolStripMenuItem.Enabled = true;
                stopTestsToolStripMenuItem.Enabled = false;
                btnStartTests.Focus();
            }
        }
        /// <summary>
        /// Hits the stop button.
        /// </summary>
        private void hitStopButton()
        {
            // Players still holding a job are stopped, marked N/A and put back at the front of the
            // queue, so they are tested first when tests are started again.
            // A batch that the job timer is running is finished first.
            lock (testLock)
            {
                // Reached from the stop controls, which are enabled only while running, or from
                // FormClosing while running, so the toggle turns tests off.
                testRunning = !testRunning;
                for (int i = 0; i < mediaPlayers.Count; i++)
                {
                    var player = (MediaPlayer) mediaPlayers[i];
                    if (player.JobItem != null)
                    {
                        // These players are stopped without their result being judged. Their
                        // streams go back to N/A and each job is queued again.
                        player.Player.Ctlcontrols.stop();
                        configuration.StreamSettings.reportStatus(player.JobItem, Constants.STATUS_NA);
                        queue.addToTop(player.JobItem);
                        player.JobItem = null;
                    }
                }
            }

            // The refresh is posted to the UI thread and repaints the rows just set to N/A.
            manageTestButtons();
            updateSummary();
        }

        /// <summary>
        /// Stops the tests button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnStopTests_Click(object sender, EventArgs args)
        {
            hitStopButton();
        }

        /// <summary>
        /// Initializes the test players.
        /// </summary>
        /// <param name="numberPlayers">The number players.</param>
        private void initTestPlayers(int numberPlayers)
        {
            // The saved control state for each player is read from this form's resources.
            var resources = new ResourceManager(typeof (FormSummary));
            mediaPlayers = new ArrayList();
            for (int i = 1; i <= numberPlayers; i++)
            {
                var player = new AxWindowsMediaPlayer();
                ((ISupportInitialize) (player)).BeginInit();
                // Players stack down the panel. Player i sits at the top margin plus (i - 1) gaps,
                // so player 3 is two gaps below player 1.
                player.Location = new Point(UiConstants.DEFAULT_PLAYER_LOCATION_X_MARGIN,
                    UiConstants.DEFAULT_PLAYER_LOCATION_Y_MARGIN + ((i - 1)*UiConstants.DEFAULT_PLAYER_LOCATION_Y_GAP));
                player.Size = new Size(UiConstants.DEFAULT_PLAYER_SIZE_HORIZONTAL, UiConstants.DEFAULT_PLAYER_SIZE_VERTICAL);
                // OcxState is assigned between BeginInit and EndInit, the usual pattern for a
                // hosted ActiveX control.
                player.OcxState = ((AxHost.State) (resources.GetObject(player.Name + ".OcxState")));
                ((ISupportInitialize) (player)).EndInit();

                // The panel scrolls when the players are taller than it.
                panelMediaPlayers.Controls.Add(player);

                // option to mute the media player when we instantiate it   
                if (configuration.GeneralSettings.MuteOnStartup)
                {
                    // Load applies the same mute setting again to all players through
                    // configPlayerSound.
                    player.settings.mute = true;
                }

                // runTest uses the wrapper to tie a player to the job it is playing.
                var mediaPlayer = new MediaPlayer(player);

                mediaPlayers.Add(mediaPlayer);
            }
        }


        /// <summary>
        /// Runs the test.
        /// </summary>
        public void runTest()
        {
            // go through and find the media players that have stopped playing,
            // record their status, and then stop them
            for (int i = 0; i < mediaPlayers.Count; i++)
            {
                var mediaPlayer = (MediaPlayer) mediaPlayers[i];
                // Only players given a job in the previous batch are judged here. Their play state
                // at this moment is the test result.
                if (mediaPlayer.JobItem != null)
                {
                    // we are recovering from an error so send out a recovery email notification
                    if (configuration.StreamSettings.getPreviousState(mediaPlayer.JobItem).Equals(Constants.STATE_ERR))
                    {
                        // A recovery notice needs both an earlier error state and a stream that is
                        // playing now. The earlier state is read before reportStatus records this
                        // batch's result.
                        if (mediaPlayer.Player.playState == WMPLib.WMPPlayState.wmppsPlaying)
                        {
                            LogService.logInfo("Media player serving [" + mediaPlayer.JobItem.Url + "] via server: " +
                                              mediaPlayer.JobItem.ServerName +
                                              " has recovered from an error.  Sending recovery message.");
                            var emailService = new EmailService();
                            emailService.notifyBroadcastStreamUp(configuration, mediaPlayer, lastNotificationStreamServer);
                        }
                    }
                    
                    // The raw play state is passed on to be recorded as this stream's status.
                    configuration.StreamSettings.reportStatus(mediaPlayer.JobItem, mediaPlayer.Player.playState);
                    //Determines if the playState is an error state.
                    if (mediaPlayer.Player.playState != WMPLib.WMPPlayState.wmppsPlaying)
                    {
                        // Any play state other than playing counts as a failure, including
                        // buffering or still connecting when the interval ends.
                        LogService.logError("Media player serving [" + mediaPlayer.JobItem.Url + "] via server: " +
                                          mediaPlayer.JobItem.ServerName + " returned an error.");
                        // stream error log
                        LogService.logStreamException(mediaPlayer);


                        // check to see if we have a possible network error, in that case
                        // do not send alert email.
                        if (networkConnectionScore >=
                            configuration.NetworkCheckSettings.MinimumHealthScore)
                        {
                            // Example: with a minimum health score of 80, a score of 100 lets the
                            // alert go out, while a score of 75 only logs that it was held back.
                            LogService.logInfo("Will attempt to send email notification for [" + mediaPlayer.JobItem.ChannelName + "].  Current network score is " +
                                networkConnectionScore + ".");
                            // Even with a healthy network, no email goes out unless alerts are
                            // enabled in the settings.
                            if (configuration.AlertSettings.AlertEnabled)
                            {
                                var emailService = new EmailService();
                                emailService.notifyBroadcastStreamDown(configuration, mediaPlayer,
                                    lastNotificationStreamServer);
                            }
                        }
                        else
                        {
                            LogService.logInfo("Not sending alert due to potential network issue.  Current network score is " +
                                            networkConnectionScore + ".");
                        }
                    }
                    
                    // Each judged player is stopped and cleared so it is free for the next job. An
                    // exception from the control is swallowed so the loop goes on to the other
                    // players. If stop throws, the two lines after it are skipped for that player.
                    LogService.logDebug("Stopping player number " + mediaPlayer.JobItem.Url + ".");
                    try
                    {
                        mediaPlayer.Player.Ctlcontrols.stop();
                        mediaPlayer.Player.URL = null;
                        mediaPlayer.JobItem = null;
                    }
                    catch (Exception)
                    {
                        //don't do anything.
                    }
                }
            }


            // wait until all players are in a ready state before issuing
            // any new sessions
            waitUntilPlayersReady();
            
            // for each player that is available, go through the queue of URLs, and 
            // process the next one
            while (getNumberOfPlayersAvailable(mediaPlayers) > 0 && queue.getCount() > 0)
            {
                // The loop ends when players or jobs run out. With 3 idle players and 2 queued
                // jobs, the first two players in list order get a job and the third stays idle.
                var mediaPlayer = getFirstAvailablePlayer(mediaPlayers);
                var jobItem = queue.getFirstItem();
                mediaPlayer.Player.URL = jobItem.Url;
                // Setting JobItem marks the player busy, so the free count drops by one on each
                // pass.
                mediaPlayer.JobItem = jobItem;
      
                // do reporting
                configuration.StreamSettings.reportStatus(jobItem, Constants.STATUS_TESTING);
            }

            // The grid refresh is posted to the UI thread, since runTest usually runs on the job
            // timer's thread.
            updateSummary();
        }


        /// <summary>
        /// Returns the first player in list order whose JobItem is null, or null when every player
        /// is busy. runTest calls it only after checking that one is free.
        /// </summary>
        public MediaPlayer getFirstAvailablePlayer(ArrayList mediaPlayers)
        {
            for (int j = 0; j < mediaPlayers.Count; j++)
            {
                if (((MediaPlayer) mediaPlayers[j]).JobItem == null)
                {
                    return (MediaPlayer) mediaPlayers[j];
                }
            }

            // not found
            return null;
        }

        /// <summary>
        /// Gets the number of players available.
        /// </summary>
        /// <param name="mediaPlayers">The media players.</param>
        /// <returns></returns>
        public int getNumberOfPlayersAvailable(ArrayList mediaPlayers)
        {
            // Counts the players with no JobItem, from 0 up to the number of players.
            int avail = 0;
            for (int j = 0; j < mediaPlayers.Count; j++)
            {
                if (((MediaPlayer) mediaPlayers[j]).JobItem == null)
                {
                    avail++;
                }
            }
            return avail;
        }

        /// <summary>
        /// Waits until players are ready.
        /// </summary>
        public void waitUntilPlayersReady()
        {
            // make sure the number of players that are ready to be re-assigned (stopped, undefined or ready) are equal to 
            // the number of players we have.
            bool notAllAvailable = true;
            // Polls once a second until every player reports ready, stopped or undefined, blocking
            // the calling thread meanwhile. There is no time limit. With no players, the loop
            // exits at once because 0 equals the count.
            while (notAllAvailable)
            {
                int numberOfIdlePlayers = 0;
                for (int i = 0; i < mediaPlayers.Count; i++)
                {
                    var player = (MediaPlayer) mediaPlayers[i];
                    if (
                        player.Player.playState == WMPLib.WMPPlayState.wmppsReady ||
                        player.Player.playState == WMPLib.WMPPlayState.wmppsStopped ||
                        player.Player.playState == WMPLib.WMPPlayState.wmppsUndefined
                        )
                    {
                        numberOfIdlePlayers++;
                    }
                }
                // all players are available, so break out
                if (numberOfIdlePlayers == mediaPlayers.Count)
                {
                    notAllAvailable = false;
                }
                else
                {
                    // need to wait
                    LogService.logDebug("Sleeping for 1 second until all players are available.");
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Froms the summary_ load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FormSummary_Load(object sender, EventArgs e)
        {
            // Mute Options
            initTestPlayers(configuration.GeneralSettings.NumberOfMediaPlayers);
            // The mute flag is set from MuteOnStartup, then pushed to all players and to the sound
            // buttons so they agree.
            mutePlayers = configuration.GeneralSettings.MuteOnStartup;
            configPlayerSound();
            manageSoundButton();

            // Adds one empty row per enabled protocol, in the same server, channel, protocol order
            // that updateSummary walks. That method fills row n from the n-th enabled protocol, so
            // the row count must match the number of enabled protocols.
            var allStreamServers = configuration.StreamSettings.streamServers;
            for (int i = 0; i < allStreamServers.Count; i++)
            {
                var streamServer = (StreamServer) allStreamServers[i];
                var allChannels = streamServer.ChannelList;
                for (int j = 0; j < allChannels.Count; j++)
                {
                    var channel = (Channel) allChannels[j];
                    var protocols = channel.Protocols;
                    for (int k = 0; k < protocols.Count; k++)
                    {
                        var protocol = (Protocol) protocols[k];
                        if (protocol.ProtocolEnabled)
                        {
                            dgvSummary.Rows.Add();
                        }
                    }
                }
            }

            // The first refresh fills the rows just added and sets the totals.
            updateSummary();


            // Auto start comes after the grid rows exist, so the first batch's refresh has rows to
            // write to.
            if (autoStart)
            {
                hitStartButton();
            }
        }

        private void panelMediaPlayers_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Froms the summary_ resize.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void FormSummary_Resize(object sender, EventArgs e)
        {
            // Sizes follow the form. A form of 900 by 700 gives a player panel of 200 by 621, a
            // toolbar and grid 668 wide, and a grid 565 tall.
            panelMediaPlayers.Size = new Size(200, Size.Height - 79);
            panelToolbar.Size = new Size(Size.Width - 232, 48);
            dgvSummary.Size = new Size(Size.Width - 232, Size.Height - 135);
        }

        /// <summary>
        /// Updates the summary.
        /// </summary>
        private void updateSummary()
        {
            // Posts the real refresh to the UI thread through the matching delegate, so this can
            // be called from timer threads. It returns at once, without waiting for the refresh.
            object[] parms = {this, EventArgs.Empty};
            BeginInvoke(new DataGridEventHandler(updateSummary), parms);
        }

        /// <summary>
        /// Updates the summary.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void updateSummary(object sender, EventArgs e)
        {
            // Saves the scroll position so rewriting every row does not move the user's view. A
            // value of -1 means no row is shown, and nothing is restored.
            int firstRow = dgvSummary.FirstDisplayedScrollingRowIndex;

            var allStreamServers = configuration.StreamSettings.streamServers;
            int nbrOk = 0;
            int nbrNa = 0;
            int nbrErr = 0;
            // counter is the next grid row to write. It moves on only for enabled protocols, which
            // keeps it in step with the rows Load created.
            int counter = 0;
            for (int i = 0; i < allStreamServers.Count; i++)
            {
                var streamServer = (StreamServer) allStreamServers[i];

                var allChannels = streamServer.ChannelList;

                for (int j = 0; j < allChannels.Count; j++)
                {
                    var channel = (Channel) allChannels[j];
                    var protocols = channel.Protocols;
                    // repeat for all protocols
                    for (int k = 0; k < protocols.Count; k++)
                    {
                        var protocol = (Protocol) protocols[k];
                        if (protocol.ProtocolEnabled)
                        {
                            dgvSummary.Rows[counter].Cells[0].Value = channel.ChannelName;
                            dgvSummary.Rows[counter].Cells[1].Value = streamServer.ServerName;
                            dgvSummary.Rows[counter].Cells[2].Value = protocol.getFullUrl();

                            // A year of 1 is the default DateTime, meaning the stream was never
                            // checked, so the cell is left empty.
                            dgvSummary.Rows[counter].Cells[3].Value = protocol.LastChecked.Year == 1
                                                                          ? ""
                                                                          : protocol.LastChecked.ToString();

                            // Testing streams count toward N/A and retest streams toward errors.
                            // Any other status gets no colour and no count. Example: OK, OK,
                            // TESTING, ERR, RETEST gives 2 OK, 1 N/A and 2 errors.
                            if (protocol.Status.Equals(Constants.STATUS_OK))
                            {
                                dgvSummary.Rows[counter].DefaultCellStyle.BackColor = MessageConstants.COLOR_OK;
                                ++nbrOk;
                            }
                            else if (protocol.Status.Equals(Constants.STATUS_NA))
                            {
                                dgvSummary.Rows[counter].DefaultCellStyle.BackColor = MessageConstants.COLOR_NA;
                                ++nbrNa;
                            }
                            else if (protocol.Status.Equals(Constants.STATUS_ERR))
                            {
                                dgvSummary.Rows[counter].DefaultCellStyle.BackColor = MessageConstants.COLOR_ERR;
                                ++nbrErr;
                            }
                            else if (protocol.Status.Equals(Constants.STATUS_TESTING))
                            {
                                dgvSummary.Rows[counter].DefaultCellStyle.BackColor = MessageConstants.COLOR_TESTING;
                                ++nbrNa;
                            }
                            else if (protocol.Status.Equals(Constants.STATUS_RETEST))
                            {
                                dgvSummary.Rows[counter].DefaultCellStyle.BackColor = MessageConstants.COLOR_RETEST;
                                ++nbrErr;
                            }

                            counter++;
                        }
                    }
                    // end of protocol
                }
            }
            // end of channel

            textSummaryOk.Text = nbrOk.ToString();
            textSummaryNa.Text = nbrNa.ToString();
            textSummaryErr.Text = nbrErr.ToString();
            // A new row colour is not repainted by itself under Mono.
            dgvSummary.Invalidate();

            // Any error or retest row starts the blink timer. With none, the timer stops and the
            // error display goes back to its steady look.
            if (nbrErr > 0)
            {
                blinkTimer.Enabled = true;
            }
            else
            {
                blinkTimer.Enabled = false;
                try
                {
                    // The reset is queued on the UI thread, so it runs after any blink toggle
                    // already waiting there.
                    this.BeginInvoke (new ThreadStart(() =>
                        {
                            // Make ERROR pictureBox visible.
                            pictureSummaryErr.Visible = true;
                            textSummaryErr.BackColor = Color.White;
                            textSummaryErr.ForeColor = Color.Black;
                        }
                        )
                    );
                }
                catch (Exception exception)
                {
                    LogService.logError("Error in OnBlinkTimer", exception);
                }
            }

            // Puts the view back where it was before the rows were rewritten.
            if (firstRow != -1)
            {
                dgvSummary.FirstDisplayedScrollingRowIndex = firstRow;
            }
        }

        /// <summary>
        /// Edits the configuration tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void editConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets a new object read from the same file, not the live configuration.
            // The running tests keep the settings they were started with while the dialog is open.
            var configurationCopy = new Configuration(ConfigurationSettings.AppSettings[Constants.CONFIGURATION_FILE]);
            var formSettings = new FormSettings();
            formSettings.Configuration = configurationCopy;
            formSettings.loadConfigurationToControls();
            formSettings.StartPosition = FormStartPosition.CenterScreen;
            formSettings.ShowDialog();
        }

        /// <summary>
        /// Exits the tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which stops any running tests first.
            Close();
        }

        /// <summary>
        /// Sounds the on tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void soundOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleSound();
        }

        /// <summary>
        /// Dgvs the summary_ mouse down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void dgvSummary_MouseDown(object sender, MouseEventArgs e)
        {
            // Saved in screen coordinates from Cursor.Position so the context menu handlers can
            // find the row under the press.
            mousePoint = Cursor.Position;
        }

        /// <summary>
        /// Starts the test tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void startTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hitStartButton();
        }

        /// <summary>
        /// Stops the tests tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void stopTestsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hitStopButton();
        }

        /// <summary>
        /// Abouts the tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string licenseMsg;
            // Evaluation licenses show the holder and the expiry date. Any other type shows the
            // holder and the number of licenses.
            if (license.LicenseType.Equals("EVALUATION"))
            {
                licenseMsg = "\r\n\r\nThis copy is an evaluation copy registered to:\r\n" + license.Name + "\r\n" +
                             license.Company + "\r\n" + license.Email + "\r\nValid until " +
                             license.ExpireTime.ToShortDateString();
            }
            else
            {
                licenseMsg = "\r\n\r\nThis copy is registered to:\r\n" + license.Name + "\r\n" + license.Company + "\r\n" +
                             license.Email + "\r\nNumber of Licenses: " + license.LicenseCount;
            }

            MessageBox.Show(MessageConstants.HELP_ABOUT + licenseMsg, "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Froms the summary_ form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
        private void FormSummary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while tests run stops them first, so players are halted and their unfinished
            // streams are marked N/A.
            if (testRunning)
            {
                hitStopButton();
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only when called through Dispose. The base
            // class then releases the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (FormSummary));
            this.panelMediaPlayers = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopTestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.soundOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.btnSoundOff = new System.Windows.Forms.Button();
            this.btnStartTests = new System.Windows.Forms.Button();
            this.btnSoundOn = new System.Windows.Forms.Button();
            this.btnStopTests = new System.Windows.Forms.Button();
            this.textSummaryNa = new System.Windows.Forms.TextBox();
            this.textSummaryErr = new System.Windows.Forms.TextBox();
            this.textSummaryOk = new System.Windows.Forms.TextBox();
            this.pictureSummaryOk = new System.Windows.Forms.PictureBox();
            this.pictureSummaryErr = new System.Windows.Forms.PictureBox();
            this.pictureSummaryNa = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvSummary = new System.Windows.Forms.DataGridView();
            this.columnChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLastChecked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this.menuStrip1.SuspendLayout();
            this.panelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryErr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryNa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMediaPlayers
            // 
            this.panelMediaPlayers.AutoScroll = true;
            this.panelMediaPlayers.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelMediaPlayers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMediaPlayers.Location = new System.Drawing.Point(12, 42);
            this.panelMediaPlayers.Name = "panelMediaPlayers";
            this.panelMediaPlayers.Size = new System.Drawing.Size(200, 625);
            this.panelMediaPlayers.TabIndex = 0;
            this.panelMediaPlayers.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMediaPlayers_Paint);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
             {
                 this.fileToolStripMenuItem,
                 this.testsToolStripMenuItem,
                 this.helpToolStripMenuItem
             });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(804, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
             {
                 this.editConfigurationToolStripMenuItem,
                 this.toolStripSeparator1,
                 this.exitToolStripMenuItem
             });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // editConfigurationToolStripMenuItem
            // 
            this.editConfigurationToolStripMenuItem.Name = "editConfigurationToolStripMenuItem";
            this.editConfigurationToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.editConfigurationToolStripMenuItem.Text = "&Settings";
            this.editConfigurationToolStripMenuItem.Click += new System.EventHandler(this.editConfigurationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // testsToolStripMenuItem
            // 
            this.testsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
             {
                 this.startTestToolStripMenuItem,
                 this.stopTestsToolStripMenuItem,
                 this.toolStripSeparator2,
                 this.soundOnToolStripMenuItem
             });
            this.testsToolStripMenuItem.Name = "testsToolStripMenuItem";
            this.testsToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.testsToolStripMenuItem.Text = "&Tests";
            // 
            // startTestToolStripMenuItem
            // 
            this.startTestToolStripMenuItem.Name = "startTestToolStripMenuItem";
            this.startTestToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.startTestToolStripMenuItem.Text = "&Start";
            this.startTestToolStripMenuItem.Click += new System.EventHandler(this.startTestToolStripMenuItem_Click);
            // 
            // stopTestsToolStripMenuItem
            // 
            this.stopTestsToolStripMenuItem.Enabled = false;
            this.stopTestsToolStripMenuItem.Name = "stopTestsToolStripMenuItem";
            this.stopTestsToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.stopTestsToolStripMenuItem.Text = "Sto&p";
            this.stopTestsToolStripMenuItem.Click += new System.EventHandler(this.stopTestsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(112, 6);
            // 
            // soundOnToolStripMenuItem
            // 
            this.soundOnToolStripMenuItem.Checked = true;
            this.soundOnToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.soundOnToolStripMenuItem.Name = "soundOnToolStripMenuItem";
            this.soundOnToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.soundOnToolStripMenuItem.Text = "So&und";
            this.soundOnToolStripMenuItem.Click += new System.EventHandler(this.soundOnToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
             {
                 this.aboutToolStripMenuItem
             });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // panelToolbar
            // 
            this.panelToolbar.BackColor = System.Drawing.SystemColors.Control;
            this.panelToolbar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelToolbar.Controls.Add(this.btnSoundOff);
            this.panelToolbar.Controls.Add(this.btnStartTests);
            this.panelToolbar.Controls.Add(this.btnSoundOn);
            this.panelToolbar.Controls.Add(this.btnStopTests);
            this.panelToolbar.Controls.Add(this.textSummaryNa);
            this.panelToolbar.Controls.Add(this.textSummaryErr);
            this.panelToolbar.Controls.Add(this.textSummaryOk);
            this.panelToolbar.Controls.Add(this.pictureSummaryOk);
            this.panelToolbar.Controls.Add(this.pictureSummaryErr);
            this.panelToolbar.Controls.Add(this.pictureSummaryNa);
            this.panelToolbar.Controls.Add(this.label1);
            this.panelToolbar.Location = new System.Drawing.Point(218, 42);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Size = new System.Drawing.Size(612, 48);
            this.panelToolbar.TabIndex = 2;
            // 
            // btnSoundOff
            // 
            this.btnSoundOff.Enabled = false;
            this.btnSoundOff.Image = ((System.Drawing.Image) (resources.GetObject("btnSoundOff.Image")));
            this.btnSoundOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSoundOff.Location = new System.Drawing.Point(100, 6);
            this.btnSoundOff.Name = "btnSoundOff";
            this.btnSoundOff.Size = new System.Drawing.Size(91, 34);
            this.btnSoundOff.TabIndex = 3;
            this.btnSoundOff.Text = "Sound Off";
            this.btnSoundOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSoundOff.UseVisualStyleBackColor = true;
            this.btnSoundOff.Visible = false;
            this.btnSoundOff.Click += new System.EventHandler(this.btnSoundOff_Click);
            // 
            // btnStartTests
            // 
            this.btnStartTests.Image = ((System.Drawing.Image) (resources.GetObject("btnStartTests.Image")));
            this.btnStartTests.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStartTests.Location = new System.Drawing.Point(3, 5);
            this.btnStartTests.Name = "btnStartTests";
            this.btnStartTests.Size = new System.Drawing.Size(91, 34);
            this.btnStartTests.TabIndex = 1;
            this.btnStartTests.Text = "Start Tests";
            this.btnStartTests.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStartTests.UseVisualStyleBackColor = true;
            this.btnStartTests.Click += new System.EventHandler(this.btnStartTests_Click);
            // 
            // btnSoundOn
            // 
            this.btnSoundOn.Enabled = false;
            this.btnSoundOn.Image = ((System.Drawing.Image) (resources.GetObject("btnSoundOn.Image")));
            this.btnSoundOn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSoundOn.Location = new System.Drawing.Point(100, 6);
            this.btnSoundOn.Name = "btnSoundOn";
            this.btnSoundOn.Size = new System.Drawing.Size(91, 34);
            this.btnSoundOn.TabIndex = 4;
            this.btnSoundOn.Text = "Sound On";
            this.btnSoundOn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSoundOn.UseVisualStyleBackColor = true;
            this.btnSoundOn.Visible = false;
            this.btnSoundOn.Click += new System.EventHandler(this.btnSoundOn_Click);
            // 
            // btnStopTests
            // 
            this.btnStopTests.Enabled = false;
            this.btnStopTests.Image = ((System.Drawing.Image) (resources.GetObject("btnStopTests.Image")));
            this.btnStopTests.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStopTests.Location = new System.Drawing.Point(3, 6);
            this.btnStopTests.Name = "btnStopTests";
            this.btnStopTests.Size = new System.Drawing.Size(91, 34);
            this.btnStopTests.TabIndex = 2;
            this.btnStopTests.Text = "Stop Tests";
            this.btnStopTests.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStopTests.UseVisualStyleBackColor = true;
            this.btnStopTests.Click += new System.EventHandler(this.btnStopTests_Click);
            // 
            // textSummaryNa
            // 
            this.textSummaryNa.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textSummaryNa.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.textSummaryNa.Location = new System.Drawing.Point(475, 9);
            this.textSummaryNa.Name = "textSummaryNa";
            this.textSummaryNa.ReadOnly = true;
            this.textSummaryNa.Size = new System.Drawing.Size(44, 24);
            this.textSummaryNa.TabIndex = 6;
            this.textSummaryNa.Text = "0";
            // 
            // textSummaryErr
            // 
            this.textSummaryErr.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textSummaryErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                               ((byte) (0)));
            this.textSummaryErr.Location = new System.Drawing.Point(557, 9);
            this.textSummaryErr.Name = "textSummaryErr";
            this.textSummaryErr.ReadOnly = true;
            this.textSummaryErr.Size = new System.Drawing.Size(44, 24);
            this.textSummaryErr.TabIndex = 7;
            this.textSummaryErr.Text = "0";
            // 
            // textSummaryOk
            // 
            this.textSummaryOk.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textSummaryOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                                                              ((byte) (0)));
            this.textSummaryOk.Location = new System.Drawing.Point(391, 9);
            this.textSummaryOk.Name = "textSummaryOk";
            this.textSummaryOk.ReadOnly = true;
            this.textSummaryOk.Size = new System.Drawing.Size(44, 24);
            this.textSummaryOk.TabIndex = 5;
            this.textSummaryOk.Text = "0";
            this.textSummaryOk.TextChanged += new System.EventHandler(this.textSummaryOk_TextChanged);
            // 
            // pictureSummaryOk
            // 
            this.pictureSummaryOk.Image = ((System.Drawing.Image) (resources.GetObject("pictureSummaryOk.Image")));
            this.pictureSummaryOk.Location = new System.Drawing.Point(362, 9);
            this.pictureSummaryOk.Name = "pictureSummaryOk";
            this.pictureSummaryOk.Size = new System.Drawing.Size(31, 28);
            this.pictureSummaryOk.TabIndex = 3;
            this.pictureSummaryOk.TabStop = false;
            // 
            // pictureSummaryErr
            // 
            this.pictureSummaryErr.Image = ((System.Drawing.Image) (resources.GetObject("pictureSummaryErr.Image")));
            this.pictureSummaryErr.Location = new System.Drawing.Point(528, 9);
            this.pictureSummaryErr.Name = "pictureSummaryErr";
            this.pictureSummaryErr.Size = new System.Drawing.Size(31, 28);
            this.pictureSummaryErr.TabIndex = 5;
            this.pictureSummaryErr.TabStop = false;
            // 
            // pictureSummaryNa
            // 
            this.pictureSummaryNa.Image = ((System.Drawing.Image) (resources.GetObject("pictureSummaryNa.Image")));
            this.pictureSummaryNa.Location = new System.Drawing.Point(445, 9);
            this.pictureSummaryNa.Name = "pictureSummaryNa";
            this.pictureSummaryNa.Size = new System.Drawing.Size(31, 28);
            this.pictureSummaryNa.TabIndex = 6;
            this.pictureSummaryNa.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(236, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Streams Summary:";
            // 
            // dgvSummary
            // 
            this.dgvSummary.AllowUserToAddRows = false;
            this.dgvSummary.AllowUserToDeleteRows = false;
            this.dgvSummary.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSummary.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
             {
                 this.columnChannelName,
                 this.columnServerName,
                 this.columnUrl,
                 this.columnLastChecked
             });
            this.dgvSummary.Location = new System.Drawing.Point(218, 96);
            this.dgvSummary.MultiSelect = false;
            this.dgvSummary.Name = "dgvSummary";
            this.dgvSummary.ReadOnly = true;
            this.dgvSummary.Size = new System.Drawing.Size(612, 571);
            this.dgvSummary.TabIndex = 4;
            this.dgvSummary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSummary_MouseDown);
            // 
            // columnChannelName
            // 
            this.columnChannelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnChannelName.HeaderText = "Channel Name";
            this.columnChannelName.Name = "columnChannelName";
            this.columnChannelName.ReadOnly = true;
            this.columnChannelName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnServerName
            // 
            this.columnServerName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnServerName.HeaderText = "Server";
            this.columnServerName.Name = "columnServerName";
            this.columnServerName.ReadOnly = true;
            this.columnServerName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnUrl
            // 
            this.columnUrl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnUrl.HeaderText = "URL";
            this.columnUrl.Name = "columnUrl";
            this.columnUrl.ReadOnly = true;
            this.columnUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnLastChecked
            // 
            this.columnLastChecked.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnLastChecked.HeaderText = "Last Checked";
            this.columnLastChecked.Name = "columnLastChecked";
            this.columnLastChecked.ReadOnly = true;
            this.columnLastChecked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 563);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[]
                                        {
                                            this.statusBarPanel
                                        });
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(804, 22);
            this.statusBar.TabIndex = 5;
            // 
            // statusBarPanel
            // 
            this.statusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel.Name = "statusBarPanel";
            this.statusBarPanel.Width = 787;
            // 
            // FormSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(804, 585);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.dgvSummary);
            this.Controls.Add(this.panelToolbar);
            this.Controls.Add(this.panelMediaPlayers);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(798, 568);
            this.Name = "FormSummary";
            this.Text = "StreamPatrol";
            this.Resize += new System.EventHandler(this.FormSummary_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSummary_FormClosing);
            this.Load += new System.EventHandler(this.FormSummary_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panelToolbar.ResumeLayout(false);
            this.panelToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryErr)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pictureSummaryNa)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// Matches the updateSummary(object, EventArgs) overload so BeginInvoke can call it on the
        /// UI thread.
        /// </summary>
        private delegate void DataGridEventHandler(object sender, EventArgs e);
    }
}
