// Stand-in for Windows Media Player's ActiveX control (AxWMPLib), which cannot exist under Mono.
// It is a plain Control that keeps the URL and the mute setting the program gives it; play and
// stop render nothing.
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        public string URL { get; set; }
        public Settings settings { get; } = new Settings();
        public Controls Ctlcontrols { get; } = new Controls();

        public class Settings
        {
            public bool mute { get; set; }
        }

        public class Controls
        {
            public void play() { }
            public void stop() { }
        }
    }
}
