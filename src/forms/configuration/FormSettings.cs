/*
 * Edits a configuration object in a tabbed dialog. loadConfigurationToControls copies the general,
 * stream server, alert and network-check values into the controls, and OK copies them back and
 * calls save. Only one stream server is shown at a time: selectedServer remembers which, and
 * saveServer writes the fields and channel grid back into that server before showServer replaces
 * them, so selection changes, Add and OK all save before they show. The loading flag keeps
 * selection events raised from code from running that save-then-show. Configuration must be set
 * before the controls are loaded.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using StreamGuard1.constants;
using StreamGuard1.model.configuration;
using Configuration = StreamGuard1.model.configuration.Configuration;

#endregion

namespace StreamGuard1.forms.configuration
{
    /// <summary>
    /// Shows every setting of the configuration file; OK writes them back to that file.
    /// </summary>
    public class FormSettings : Form
    {
        // the protocol flags of a channel, in the order of the channel grid's columns
        private static readonly String[] PROTOCOL_TYPES =
        {
            XmlConstants.PROTOCOL_MMST, XmlConstants.PROTOCOL_MMSU, XmlConstants.PROTOCOL_RTSPT,
            XmlConstants.PROTOCOL_RTSPU, XmlConstants.PROTOCOL_HTTP
        };

        /// <summary>
        /// Set through the Configuration property; loading, saving and every stream or OK handler
        /// dereference it, so it must be assigned first.
        /// </summary>
        private Configuration configuration;
        // index of the stream server shown in the server fields, -1 for none
        private int selectedServer = -1;
        // true while the controls are filled from code, so their events are ignored
        private bool loading;

        private TabControl tabControl;
        private TabPage tabGeneral;
        private TabPage tabStreams;
        private TabPage tabAlerts;
        private TabPage tabNetwork;
        private CheckBox chkMuteOnStartup;
        private Label labelNumberOfMediaPlayers;
        private NumericUpDown numNumberOfMediaPlayers;
        private Label labelTestDuration;
        private NumericUpDown numTestDuration;
        private ListBox lstServers;
        private Button btnAddServer;
        private Button btnRemoveServer;
        private Label labelServerName;
        private TextBox txtServerName;
        private Label labelServerDescription;
        private TextBox txtServerDescription;
        private Label labelServerFqdn;
        private TextBox txtServerFqdn;
        /// <summary>
        /// Column 0 is the channel name, column 1 the URI, and columns 2 to 6 the protocol flags in
        /// PROTOCOL_TYPES order; showServer and saveServer address cells by these indices.
        /// </summary>
        private DataGridView dgvChannels;
        private DataGridViewTextBoxColumn columnChannelName;
        private DataGridViewTextBoxColumn columnChannelUri;
        private DataGridViewCheckBoxColumn columnMmst;
        private DataGridViewCheckBoxColumn columnMmsu;
        private DataGridViewCheckBoxColumn columnRtspt;
        private DataGridViewCheckBoxColumn columnRtspu;
        private DataGridViewCheckBoxColumn columnHttp;
        private CheckBox chkAlertEnabled;
        private Label labelSmtpServer;
        private TextBox txtSmtpServer;
        private Label labelFromAddress;
        private TextBox txtFromAddress;
        private Label labelSubject;
        private TextBox txtSubject;
        private Label labelMessageBody;
        private TextBox txtMessageBody;
        private Label labelMinimumIntervalNotification;
        private NumericUpDown numMinimumIntervalNotification;
        /// <summary>
        /// Read by index in btnOk_Click: column 0 is the enabled flag, column 1 the name and column
        /// 2 the e-mail address.
        /// </summary>
        private DataGridView dgvContacts;
        private DataGridViewCheckBoxColumn columnContactEnabled;
        private DataGridViewTextBoxColumn columnContactName;
        private DataGridViewTextBoxColumn columnContactEmailAddress;
        private CheckBox chkNetworkCheckEnabled;
        private Label labelPingInterval;
        private NumericUpDown numPingInterval;
        private Label labelMinimumHealthScore;
        private NumericUpDown numMinimumHealthScore;
        private Label labelHosts;
        private TextBox txtHosts;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Gets or sets the configuration shown and saved by the dialog.
        /// </summary>
        public Configuration Configuration
        {
            get => configuration;
            set => configuration = value;
        }

        public FormSettings()
        {
            // Only builds the controls; they stay empty until Configuration is set and
            // loadConfigurationToControls is called.
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls with the values of the configuration.
        /// </summary>
        public void loadConfigurationToControls()
        {
            // Assigning NumericUpDown.Value outside the control's range throws, so stored values
            // must lie within 1 to 100 players and 1 to 86400 seconds.
            chkMuteOnStartup.Checked = configuration.GeneralSettings.MuteOnStartup;
            numNumberOfMediaPlayers.Value = configuration.GeneralSettings.NumberOfMediaPlayers;
            numTestDuration.Value = configuration.GeneralSettings.TestDuration;

            // Makes lstServers_SelectedIndexChanged ignore the selection set from code, so no
            // saveServer runs against half-filled controls; showServer is then called directly
            // below.
            loading = true;
            lstServers.Items.Clear();
            var streamServers = configuration.StreamSettings.streamServers;
            for (int i = 0; i < streamServers.Count; i++)
            {
                lstServers.Items.Add(((StreamServer) streamServers[i]).ServerName);
            }
            // An empty server list leaves no selection, and showServer(-1) then blanks the server
            // fields.
            lstServers.SelectedIndex = streamServers.Count > 0 ? 0 : -1;
            loading = false;
            showServer(lstServers.SelectedIndex);

            var alertSettings = configuration.AlertSettings;
            chkAlertEnabled.Checked = alertSettings.AlertEnabled;
            txtSmtpServer.Text = alertSettings.SmtpServer;
            txtFromAddress.Text = alertSettings.FromAddress;
            txtSubject.Text = alertSettings.Subject;
            txtMessageBody.Text = alertSettings.MessageBody;
            // No Minimum is set on this control, so it accepts 0 to 10080.
            numMinimumIntervalNotification.Value = alertSettings.MinimumIntervalNotification;
            dgvContacts.Rows.Clear();
            for (int i = 0; i < alertSettings.Contacts.Count; i++)
            {
                var contact = (Contact) alertSettings.Contacts[i];
                dgvContacts.Rows.Add(contact.ContactEnabled, contact.ContactName, contact.ContactEmailAddress);
            }

            var networkCheckSettings = configuration.NetworkCheckSettings;
            chkNetworkCheckEnabled.Checked = networkCheckSettings.NetworkCheckEnabled;
            numPingInterval.Value = networkCheckSettings.PingInterval;
            // This control keeps the default range of 0 to 100, the percentage named in its label.
            numMinimumHealthScore.Value = networkCheckSettings.MinimumHealthScore;
            // Each host in the list becomes one line; btnOk_Click splits the text back into hosts
            // line by line.
            txtHosts.Lines = (String[]) networkCheckSettings.HostList.ToArray(typeof (String));
        }

        /// <summary>
        /// Shows the stream server at the index in the server fields and the channel grid.
        /// </summary>
        private void showServer(int index)
        {
            // Remembered so that saveServer later writes the fields back into this same server,
            // even after the list box selection has moved.
            selectedServer = index;
            dgvChannels.Rows.Clear();
            // Index -1 means no selection: the fields are blanked and the channel grid stays
            // empty.
            if (index < 0)
            {
                txtServerName.Text = "";
                txtServerDescription.Text = "";
                txtServerFqdn.Text = "";
                return;
            }

            var streamServer = (StreamServer) configuration.StreamSettings.streamServers[index];
            txtServerName.Text = streamServer.ServerName;
            txtServerDescription.Text = streamServer.ServerDescription;
            txtServerFqdn.Text = streamServer.ServerFqdn;
            for (int i = 0; i < streamServer.ChannelList.Count; i++)
            {
                var channel = (Channel) streamServer.ChannelList[i];
                // Rows.Add returns the new row's index, which is used here to fetch the row and
                // set its protocol cells.
                var row = dgvChannels.Rows[dgvChannels.Rows.Add(channel.ChannelName, channel.ChannelUri)];
                for (int k = 0; k < PROTOCOL_TYPES.Length; k++)
                {
                    // Protocol k goes to column 2 + k; for example, k = 0 fills column 2 (MMST)
                    // and k = 4 fills column 6 (HTTP).
                    row.Cells[2 + k].Value = channel.isProtocolEnabled(PROTOCOL_TYPES[k]);
                }
            }
        }

        /// <summary>
        /// Puts the server fields and the channel grid back into the stream server shown.
        /// </summary>
        private void saveServer()
        {
            // With no server shown, as when the list is empty, there is nothing to write back.
            if (selectedServer < 0)
            {
                return;
            }

            var streamServer = (StreamServer) configuration.StreamSettings.streamServers[selectedServer];
            streamServer.ServerName = txtServerName.Text;
            streamServer.ServerDescription = txtServerDescription.Text;
            streamServer.ServerFqdn = txtServerFqdn.Text;

            // Commits a cell that is still being edited, so its value is in Cells[].Value before
            // the rows are read.
            dgvChannels.EndEdit();
            // The channel list is rebuilt on every call, so channels deleted in the grid
            // disappear. Each channel gets one Protocol for each of the five types, enabled or
            // not.
            streamServer.ChannelList = new ArrayList();
            foreach (DataGridViewRow row in dgvChannels.Rows)
            {
                // The grid's empty add-row at the bottom holds no channel and is skipped.
                if (row.IsNewRow)
                {
                    continue;
                }
                var channel = new Channel();
                channel.Owner = streamServer;
                // For an empty cell's null value, Convert.ToString gives an empty string and
                // Convert.ToBoolean gives false, so unfilled cells are saved as blank text and
                // disabled protocols.
                channel.ChannelName = Convert.ToString(row.Cells[0].Value);
                channel.ChannelUri = Convert.ToString(row.Cells[1].Value);
                for (int k = 0; k < PROTOCOL_TYPES.Length; k++)
                {
                    var protocol = new Protocol(PROTOCOL_TYPES[k], Convert.ToBoolean(row.Cells[2 + k].Value));
                    protocol.Owner = channel;
                    channel.Protocols.Add(protocol);
                }
                streamServer.ChannelList.Add(channel);
            }

            loading = true;
            // Refreshes the list entry to show a renamed server; the flag makes any selection
            // event raised by this replacement be ignored.
            lstServers.Items[selectedServer] = streamServer.ServerName;
            loading = false;
        }

        private void lstServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made from code under the loading flag are ignored here, because those
            // paths call showServer themselves.
            if (loading)
            {
                return;
            }
            // saveServer must run first, while selectedServer still names the previous server;
            // reversing the order would lose the edits made to that server.
            saveServer();
            showServer(lstServers.SelectedIndex);
        }

        private void btnAddServer_Click(object sender, EventArgs e)
        {
            saveServer();
            var streamServer = new StreamServer();
            streamServer.ServerName = "New server";
            configuration.StreamSettings.streamServers.Add(streamServer);

            loading = true;
            // Items.Add returns the new entry's index, which is the last one and matches the
            // server's position at the end of streamServers.
            lstServers.SelectedIndex = lstServers.Items.Add(streamServer.ServerName);
            loading = false;
            showServer(lstServers.SelectedIndex);
        }

        private void btnRemoveServer_Click(object sender, EventArgs e)
        {
            // Removes the server shown in the fields; its pending edits are not written back.
            int index = selectedServer;
            if (index < 0)
            {
                return;
            }
            configuration.StreamSettings.streamServers.RemoveAt(index);

            loading = true;
            lstServers.Items.RemoveAt(index);
            // Keeps the selection at the same position, or moves it to the new last entry. With
            // three servers, removing index 2 selects Math.Min(2, 1) = 1; removing the only server
            // selects Math.Min(0, -1) = -1, which blanks the fields.
            lstServers.SelectedIndex = Math.Min(index, lstServers.Items.Count - 1);
            loading = false;
            showServer(lstServers.SelectedIndex);
        }

        /// <summary>
        /// Puts the values of the controls back into the configuration and writes it to its file.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            configuration.GeneralSettings.MuteOnStartup = chkMuteOnStartup.Checked;
            configuration.GeneralSettings.NumberOfMediaPlayers = (int) numNumberOfMediaPlayers.Value;
            configuration.GeneralSettings.TestDuration = (int) numTestDuration.Value;

            // The current server's edits live only in the controls until saveServer copies them
            // into the configuration.
            saveServer();

            var alertSettings = configuration.AlertSettings;
            alertSettings.AlertEnabled = chkAlertEnabled.Checked;
            alertSettings.SmtpServer = txtSmtpServer.Text;
            alertSettings.FromAddress = txtFromAddress.Text;
            alertSettings.Subject = txtSubject.Text;
            alertSettings.MessageBody = txtMessageBody.Text;
            alertSettings.MinimumIntervalNotification = (int) numMinimumIntervalNotification.Value;
            dgvContacts.EndEdit();
            // Contacts are rebuilt from the grid rows, so rows deleted in the grid are dropped
            // from the configuration.
            alertSettings.Contacts = new ArrayList();
            foreach (DataGridViewRow row in dgvContacts.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                var contact = new Contact();
                contact.ContactEnabled = Convert.ToBoolean(row.Cells[0].Value);
                contact.ContactName = Convert.ToString(row.Cells[1].Value);
                contact.ContactEmailAddress = Convert.ToString(row.Cells[2].Value);
                alertSettings.Contacts.Add(contact);
            }

            var networkCheckSettings = configuration.NetworkCheckSettings;
            networkCheckSettings.NetworkCheckEnabled = chkNetworkCheckEnabled.Checked;
            networkCheckSettings.PingInterval = (int) numPingInterval.Value;
            networkCheckSettings.MinimumHealthScore = (int) numMinimumHealthScore.Value;
            networkCheckSettings.HostList = new ArrayList();
            // Each line is trimmed and blank lines are dropped: the lines " a ", "" and "b" give
            // the host list a, b.
            for (int i = 0; i < txtHosts.Lines.Length; i++)
            {
                if (txtHosts.Lines[i].Trim().Length > 0)
                {
                    networkCheckSettings.HostList.Add(txtHosts.Lines[i].Trim());
                }
            }

            configuration.save();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling save; changes already made in memory by saveServer, Add and
            // Remove stay in the configuration object.
            Close();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabStreams = new System.Windows.Forms.TabPage();
            this.tabAlerts = new System.Windows.Forms.TabPage();
            this.tabNetwork = new System.Windows.Forms.TabPage();
            this.chkMuteOnStartup = new System.Windows.Forms.CheckBox();
            this.labelNumberOfMediaPlayers = new System.Windows.Forms.Label();
            this.numNumberOfMediaPlayers = new System.Windows.Forms.NumericUpDown();
            this.labelTestDuration = new System.Windows.Forms.Label();
            this.numTestDuration = new System.Windows.Forms.NumericUpDown();
            this.lstServers = new System.Windows.Forms.ListBox();
            this.btnAddServer = new System.Windows.Forms.Button();
            this.btnRemoveServer = new System.Windows.Forms.Button();
            this.labelServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.labelServerDescription = new System.Windows.Forms.Label();
            this.txtServerDescription = new System.Windows.Forms.TextBox();
            this.labelServerFqdn = new System.Windows.Forms.Label();
            this.txtServerFqdn = new System.Windows.Forms.TextBox();
            this.dgvChannels = new System.Windows.Forms.DataGridView();
            this.columnChannelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnChannelUri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMmst = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnMmsu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnRtspt = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnRtspu = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnHttp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkAlertEnabled = new System.Windows.Forms.CheckBox();
            this.labelSmtpServer = new System.Windows.Forms.Label();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.labelFromAddress = new System.Windows.Forms.Label();
            this.txtFromAddress = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.labelMessageBody = new System.Windows.Forms.Label();
            this.txtMessageBody = new System.Windows.Forms.TextBox();
            this.labelMinimumIntervalNotification = new System.Windows.Forms.Label();
            this.numMinimumIntervalNotification = new System.Windows.Forms.NumericUpDown();
            this.dgvContacts = new System.Windows.Forms.DataGridView();
            this.columnContactEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnContactName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnContactEmailAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkNetworkCheckEnabled = new System.Windows.Forms.CheckBox();
            this.labelPingInterval = new System.Windows.Forms.Label();
            this.numPingInterval = new System.Windows.Forms.NumericUpDown();
            this.labelMinimumHealthScore = new System.Windows.Forms.Label();
            this.numMinimumHealthScore = new System.Windows.Forms.NumericUpDown();
            this.labelHosts = new System.Windows.Forms.Label();
            this.txtHosts = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabStreams.SuspendLayout();
            this.tabAlerts.SuspendLayout();
            this.tabNetwork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numNumberOfMediaPlayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numTestDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvChannels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numMinimumIntervalNotification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numPingInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numMinimumHealthScore)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabStreams);
            this.tabControl.Controls.Add(this.tabAlerts);
            this.tabControl.Controls.Add(this.tabNetwork);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(504, 362);
            this.tabControl.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.chkMuteOnStartup);
            this.tabGeneral.Controls.Add(this.labelNumberOfMediaPlayers);
            this.tabGeneral.Controls.Add(this.numNumberOfMediaPlayers);
            this.tabGeneral.Controls.Add(this.labelTestDuration);
            this.tabGeneral.Controls.Add(this.numTestDuration);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Text = "General";
            // 
            // tabStreams
            // 
            this.tabStreams.Controls.Add(this.lstServers);
            this.tabStreams.Controls.Add(this.btnAddServer);
            this.tabStreams.Controls.Add(this.btnRemoveServer);
            this.tabStreams.Controls.Add(this.labelServerName);
            this.tabStreams.Controls.Add(this.txtServerName);
            this.tabStreams.Controls.Add(this.labelServerDescription);
            this.tabStreams.Controls.Add(this.txtServerDescription);
            this.tabStreams.Controls.Add(this.labelServerFqdn);
            this.tabStreams.Controls.Add(this.txtServerFqdn);
            this.tabStreams.Controls.Add(this.dgvChannels);
            this.tabStreams.Name = "tabStreams";
            this.tabStreams.Text = "Streams";
            // 
            // tabAlerts
            // 
            this.tabAlerts.Controls.Add(this.chkAlertEnabled);
            this.tabAlerts.Controls.Add(this.labelSmtpServer);
            this.tabAlerts.Controls.Add(this.txtSmtpServer);
            this.tabAlerts.Controls.Add(this.labelFromAddress);
            this.tabAlerts.Controls.Add(this.txtFromAddress);
            this.tabAlerts.Controls.Add(this.labelSubject);
            this.tabAlerts.Controls.Add(this.txtSubject);
            this.tabAlerts.Controls.Add(this.labelMessageBody);
            this.tabAlerts.Controls.Add(this.txtMessageBody);
            this.tabAlerts.Controls.Add(this.labelMinimumIntervalNotification);
            this.tabAlerts.Controls.Add(this.numMinimumIntervalNotification);
            this.tabAlerts.Controls.Add(this.dgvContacts);
            this.tabAlerts.Name = "tabAlerts";
            this.tabAlerts.Text = "Alerts";
            // 
            // tabNetwork
            // 
            this.tabNetwork.Controls.Add(this.chkNetworkCheckEnabled);
            this.tabNetwork.Controls.Add(this.labelPingInterval);
            this.tabNetwork.Controls.Add(this.numPingInterval);
            this.tabNetwork.Controls.Add(this.labelMinimumHealthScore);
            this.tabNetwork.Controls.Add(this.numMinimumHealthScore);
            this.tabNetwork.Controls.Add(this.labelHosts);
            this.tabNetwork.Controls.Add(this.txtHosts);
            this.tabNetwork.Name = "tabNetwork";
            this.tabNetwork.Text = "Network Check";
            // 
            // chkMuteOnStartup
            // 
            this.chkMuteOnStartup.Location = new System.Drawing.Point(8, 8);
            this.chkMuteOnStartup.Name = "chkMuteOnStartup";
            this.chkMuteOnStartup.Size = new System.Drawing.Size(200, 20);
            this.chkMuteOnStartup.Text = "Mute on startup";
            // 
            // labelNumberOfMediaPlayers
            // 
            this.labelNumberOfMediaPlayers.Location = new System.Drawing.Point(8, 36);
            this.labelNumberOfMediaPlayers.Name = "labelNumberOfMediaPlayers";
            this.labelNumberOfMediaPlayers.Size = new System.Drawing.Size(160, 20);
            this.labelNumberOfMediaPlayers.Text = "Number of media players:";
            // 
            // numNumberOfMediaPlayers
            // 
            this.numNumberOfMediaPlayers.Location = new System.Drawing.Point(180, 34);
            this.numNumberOfMediaPlayers.Minimum = 1;
            this.numNumberOfMediaPlayers.Maximum = 100;
            this.numNumberOfMediaPlayers.Name = "numNumberOfMediaPlayers";
            this.numNumberOfMediaPlayers.Size = new System.Drawing.Size(80, 20);
            // 
            // labelTestDuration
            // 
            this.labelTestDuration.Location = new System.Drawing.Point(8, 62);
            this.labelTestDuration.Name = "labelTestDuration";
            this.labelTestDuration.Size = new System.Drawing.Size(160, 20);
            this.labelTestDuration.Text = "Test duration (seconds):";
            // 
            // numTestDuration
            // 
            this.numTestDuration.Location = new System.Drawing.Point(180, 60);
            this.numTestDuration.Minimum = 1;
            this.numTestDuration.Maximum = 86400;
            this.numTestDuration.Name = "numTestDuration";
            this.numTestDuration.Size = new System.Drawing.Size(80, 20);
            // 
            // lstServers
            // 
            this.lstServers.Location = new System.Drawing.Point(8, 8);
            this.lstServers.Name = "lstServers";
            this.lstServers.Size = new System.Drawing.Size(150, 134);
            this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
            // 
            // btnAddServer
            // 
            this.btnAddServer.Location = new System.Drawing.Point(8, 148);
            this.btnAddServer.Name = "btnAddServer";
            this.btnAddServer.Size = new System.Drawing.Size(72, 23);
            this.btnAddServer.Text = "Add";
            this.btnAddServer.Click += new System.EventHandler(this.btnAddServer_Click);
            // 
            // btnRemoveServer
            // 
            this.btnRemoveServer.Location = new System.Drawing.Point(86, 148);
            this.btnRemoveServer.Name = "btnRemoveServer";
            this.btnRemoveServer.Size = new System.Drawing.Size(72, 23);
            this.btnRemoveServer.Text = "Remove";
            this.btnRemoveServer.Click += new System.EventHandler(this.btnRemoveServer_Click);
            // 
            // labelServerName
            // 
            this.labelServerName.Location = new System.Drawing.Point(170, 10);
            this.labelServerName.Name = "labelServerName";
            this.labelServerName.Size = new System.Drawing.Size(80, 20);
            this.labelServerName.Text = "Name:";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(256, 8);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(230, 20);
            // 
            // labelServerDescription
            // 
            this.labelServerDescription.Location = new System.Drawing.Point(170, 36);
            this.labelServerDescription.Name = "labelServerDescription";
            this.labelServerDescription.Size = new System.Drawing.Size(80, 20);
            this.labelServerDescription.Text = "Description:";
            // 
            // txtServerDescription
            // 
            this.txtServerDescription.Location = new System.Drawing.Point(256, 34);
            this.txtServerDescription.Name = "txtServerDescription";
            this.txtServerDescription.Size = new System.Drawing.Size(230, 20);
            // 
            // labelServerFqdn
            // 
            this.labelServerFqdn.Location = new System.Drawing.Point(170, 62);
            this.labelServerFqdn.Name = "labelServerFqdn";
            this.labelServerFqdn.Size = new System.Drawing.Size(80, 20);
            this.labelServerFqdn.Text = "FQDN:";
            // 
            // txtServerFqdn
            // 
            this.txtServerFqdn.Location = new System.Drawing.Point(256, 60);
            this.txtServerFqdn.Name = "txtServerFqdn";
            this.txtServerFqdn.Size = new System.Drawing.Size(230, 20);
            // 
            // dgvChannels
            // 
            this.dgvChannels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvChannels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
             {
                 this.columnChannelName,
                 this.columnChannelUri,
                 this.columnMmst,
                 this.columnMmsu,
                 this.columnRtspt,
                 this.columnRtspu,
                 this.columnHttp
             });
            this.dgvChannels.Location = new System.Drawing.Point(8, 180);
            this.dgvChannels.Name = "dgvChannels";
            this.dgvChannels.Size = new System.Drawing.Size(478, 148);
            // 
            // columnChannelName
            // 
            this.columnChannelName.HeaderText = "Channel";
            this.columnChannelName.Name = "columnChannelName";
            this.columnChannelName.Width = 110;
            // 
            // columnChannelUri
            // 
            this.columnChannelUri.HeaderText = "URI";
            this.columnChannelUri.Name = "columnChannelUri";
            this.columnChannelUri.Width = 100;
            // 
            // columnMmst
            // 
            this.columnMmst.HeaderText = "MMST";
            this.columnMmst.Name = "columnMmst";
            this.columnMmst.Width = 45;
            // 
            // columnMmsu
            // 
            this.columnMmsu.HeaderText = "MMSU";
            this.columnMmsu.Name = "columnMmsu";
            this.columnMmsu.Width = 45;
            // 
            // columnRtspt
            // 
            this.columnRtspt.HeaderText = "RTSPT";
            this.columnRtspt.Name = "columnRtspt";
            this.columnRtspt.Width = 45;
            // 
            // columnRtspu
            // 
            this.columnRtspu.HeaderText = "RTSPU";
            this.columnRtspu.Name = "columnRtspu";
            this.columnRtspu.Width = 45;
            // 
            // columnHttp
            // 
            this.columnHttp.HeaderText = "HTTP";
            this.columnHttp.Name = "columnHttp";
            this.columnHttp.Width = 45;
            // 
            // chkAlertEnabled
            // 
            this.chkAlertEnabled.Location = new System.Drawing.Point(8, 8);
            this.chkAlertEnabled.Name = "chkAlertEnabled";
            this.chkAlertEnabled.Size = new System.Drawing.Size(200, 20);
            this.chkAlertEnabled.Text = "Send alert mails";
            // 
            // labelSmtpServer
            // 
            this.labelSmtpServer.Location = new System.Drawing.Point(8, 36);
            this.labelSmtpServer.Name = "labelSmtpServer";
            this.labelSmtpServer.Size = new System.Drawing.Size(130, 20);
            this.labelSmtpServer.Text = "SMTP server:";
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Location = new System.Drawing.Point(146, 34);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(340, 20);
            // 
            // labelFromAddress
            // 
            this.labelFromAddress.Location = new System.Drawing.Point(8, 62);
            this.labelFromAddress.Name = "labelFromAddress";
            this.labelFromAddress.Size = new System.Drawing.Size(130, 20);
            this.labelFromAddress.Text = "From address:";
            // 
            // txtFromAddress
            // 
            this.txtFromAddress.Location = new System.Drawing.Point(146, 60);
            this.txtFromAddress.Name = "txtFromAddress";
            this.txtFromAddress.Size = new System.Drawing.Size(340, 20);
            // 
            // labelSubject
            // 
            this.labelSubject.Location = new System.Drawing.Point(8, 88);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(130, 20);
            this.labelSubject.Text = "Subject:";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(146, 86);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(340, 20);
            // 
            // labelMessageBody
            // 
            this.labelMessageBody.Location = new System.Drawing.Point(8, 114);
            this.labelMessageBody.Name = "labelMessageBody";
            this.labelMessageBody.Size = new System.Drawing.Size(130, 20);
            this.labelMessageBody.Text = "Message body:";
            // 
            // txtMessageBody
            // 
            this.txtMessageBody.Location = new System.Drawing.Point(146, 112);
            this.txtMessageBody.Multiline = true;
            this.txtMessageBody.Name = "txtMessageBody";
            this.txtMessageBody.Size = new System.Drawing.Size(340, 44);
            // 
            // labelMinimumIntervalNotification
            // 
            this.labelMinimumIntervalNotification.Location = new System.Drawing.Point(8, 166);
            this.labelMinimumIntervalNotification.Name = "labelMinimumIntervalNotification";
            this.labelMinimumIntervalNotification.Size = new System.Drawing.Size(130, 20);
            this.labelMinimumIntervalNotification.Text = "Minimum interval (min):";
            // 
            // numMinimumIntervalNotification
            // 
            this.numMinimumIntervalNotification.Location = new System.Drawing.Point(146, 164);
            this.numMinimumIntervalNotification.Maximum = 10080;
            this.numMinimumIntervalNotification.Name = "numMinimumIntervalNotification";
            this.numMinimumIntervalNotification.Size = new System.Drawing.Size(80, 20);
            // 
            // dgvContacts
            // 
            this.dgvContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
             {
                 this.columnContactEnabled,
                 this.columnContactName,
                 this.columnContactEmailAddress
             });
            this.dgvContacts.Location = new System.Drawing.Point(8, 192);
            this.dgvContacts.Name = "dgvContacts";
            this.dgvContacts.Size = new System.Drawing.Size(478, 136);
            // 
            // columnContactEnabled
            // 
            this.columnContactEnabled.HeaderText = "Enabled";
            this.columnContactEnabled.Name = "columnContactEnabled";
            this.columnContactEnabled.Width = 55;
            // 
            // columnContactName
            // 
            this.columnContactName.HeaderText = "Name";
            this.columnContactName.Name = "columnContactName";
            this.columnContactName.Width = 150;
            // 
            // columnContactEmailAddress
            // 
            this.columnContactEmailAddress.HeaderText = "E-mail address";
            this.columnContactEmailAddress.Name = "columnContactEmailAddress";
            this.columnContactEmailAddress.Width = 210;
            // 
            // chkNetworkCheckEnabled
            // 
            this.chkNetworkCheckEnabled.Location = new System.Drawing.Point(8, 8);
            this.chkNetworkCheckEnabled.Name = "chkNetworkCheckEnabled";
            this.chkNetworkCheckEnabled.Size = new System.Drawing.Size(200, 20);
            this.chkNetworkCheckEnabled.Text = "Check the network";
            // 
            // labelPingInterval
            // 
            this.labelPingInterval.Location = new System.Drawing.Point(8, 36);
            this.labelPingInterval.Name = "labelPingInterval";
            this.labelPingInterval.Size = new System.Drawing.Size(160, 20);
            this.labelPingInterval.Text = "Ping interval (seconds):";
            // 
            // numPingInterval
            // 
            this.numPingInterval.Location = new System.Drawing.Point(180, 34);
            this.numPingInterval.Minimum = 1;
            this.numPingInterval.Maximum = 86400;
            this.numPingInterval.Name = "numPingInterval";
            this.numPingInterval.Size = new System.Drawing.Size(80, 20);
            // 
            // labelMinimumHealthScore
            // 
            this.labelMinimumHealthScore.Location = new System.Drawing.Point(8, 62);
            this.labelMinimumHealthScore.Name = "labelMinimumHealthScore";
            this.labelMinimumHealthScore.Size = new System.Drawing.Size(160, 20);
            this.labelMinimumHealthScore.Text = "Minimum health score (%):";
            // 
            // numMinimumHealthScore
            // 
            this.numMinimumHealthScore.Location = new System.Drawing.Point(180, 60);
            this.numMinimumHealthScore.Name = "numMinimumHealthScore";
            this.numMinimumHealthScore.Size = new System.Drawing.Size(80, 20);
            // 
            // labelHosts
            // 
            this.labelHosts.Location = new System.Drawing.Point(8, 88);
            this.labelHosts.Name = "labelHosts";
            this.labelHosts.Size = new System.Drawing.Size(200, 20);
            this.labelHosts.Text = "Hosts to ping (one a line):";
            // 
            // txtHosts
            // 
            this.txtHosts.Location = new System.Drawing.Point(8, 110);
            this.txtHosts.Multiline = true;
            this.txtHosts.Name = "txtHosts";
            this.txtHosts.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHosts.Size = new System.Drawing.Size(478, 218);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(360, 382);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(441, 382);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(528, 416);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.Text = "Settings";
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabStreams.ResumeLayout(false);
            this.tabStreams.PerformLayout();
            this.tabAlerts.ResumeLayout(false);
            this.tabAlerts.PerformLayout();
            this.tabNetwork.ResumeLayout(false);
            this.tabNetwork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numNumberOfMediaPlayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numTestDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvChannels)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numMinimumIntervalNotification)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dgvContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numPingInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numMinimumHealthScore)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
