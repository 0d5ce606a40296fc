// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer and
// WMPLib), which does not exist under Mono. It plays nothing: setting URL opens a TCP connection
// to the URL's host and port in the background, and playState becomes wmppsPlaying when the
// server accepts it, wmppsReady when it does not. Only the members the program calls are here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPlaying = 3,
        wmppsReady = 10
    }

    public class Settings
    {
        public bool mute { get; set; }
    }

    public class Controls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;

        public Controls(AxWMPLib.AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void stop()
        {
            player.setState(-1, WMPPlayState.wmppsStopped);
        }
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly object stateLock = new object();
        private WMPLib.WMPPlayState state = WMPLib.WMPPlayState.wmppsUndefined;
        // a connection still under way counts only while no newer URL or stop came in
        private int generation;
        private string url;

        public AxHost.State OcxState { get; set; }
        public WMPLib.Settings settings { get; } = new WMPLib.Settings();
        public WMPLib.Controls Ctlcontrols { get; }

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPLib.Controls(this);
            BackColor = Color.Black;
        }

        public WMPLib.WMPPlayState playState
        {
            get { lock (stateLock) { return state; } }
        }

        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                int current = setState(-1, WMPLib.WMPPlayState.wmppsUndefined);
                if (!string.IsNullOrEmpty(value))
                {
                    ThreadPool.QueueUserWorkItem(delegate { connect(value, current); });
                }
            }
        }

        // sets the state unless a newer URL or stop came in since `expected` (-1: always) and
        // returns the current generation
        internal int setState(int expected, WMPLib.WMPPlayState newState)
        {
            lock (stateLock)
            {
                if (expected == -1)
                {
                    generation++;
                }
                if (expected == -1 || expected == generation)
                {
                    state = newState;
                }
                return generation;
            }
        }

        private void connect(string url, int expected)
        {
            WMPLib.WMPPlayState result = WMPLib.WMPPlayState.wmppsReady;
            try
            {
                Uri uri = new Uri(url);
                int port = uri.Port > 0 ? uri.Port : uri.Scheme.StartsWith("mms") ? 1755 : uri.Scheme.StartsWith("rtsp") ? 554 : 80;
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(uri.Host, port);
                }
                result = WMPLib.WMPPlayState.wmppsPlaying;
            }
            catch (Exception)
            {
                // the server did not accept the connection
            }
            setState(expected, result);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
