/*
 * Pairs a Windows Media Player ActiveX control, supplied at construction, with a JobItem that
 * stays null until it is assigned.
 */
using AxWMPLib;

namespace StreamGuard1.model 
{
    public class MediaPlayer
    {
        private AxWindowsMediaPlayer player;
        private JobItem jobItem;

        public AxWindowsMediaPlayer Player
        {
            get { return player; }
            set { player = value; }
        }
        public JobItem JobItem
        {
            get { return jobItem; }
            set { jobItem = value; }
        }

        public MediaPlayer(AxWindowsMediaPlayer player)
        {
            this.player = player;
        }
    }
}
