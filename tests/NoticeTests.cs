/*
 * Tests the notices shown at start: the new-version panel, the timed block panel and the update
 * label. It also checks the settings values that turn them on or off across a restart.
 */
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class NoticeTests
    {
        [Fact]
        public void StartNoticesFollowTheSavedValuesAndCloseThemselves()
        {
            Form3 f = Start();
            Assert.True(Get<Panel>(f, "pnlNewVersionAd").Visible);
            Click(f, "btnCloseNewVersion");
            // Closing the new-version panel stores the running version, so the next start skips
            // that panel.
            Assert.Equal(Application.ProductVersion, Setting("Sets", "version"));
            new global::Ini.IniFile(Settings).IniWriteValue("Dynamics", "r", "1");
            // Each flag is set to 1 before the restart; the test expects each to read back as 0
            // once its notice has shown.
            new global::Ini.IniFile(Settings).IniWriteValue("Dynamics", "web", "1");

            f = Start(fresh: false);
            Assert.False(Get<Panel>(f, "pnlNewVersionAd").Visible);
            Assert.Equal("0", Setting("Dynamics", "web"));
            Assert.True(Get<Panel>(f, "pnlBlock").Visible);
            // The block panel outlasts 29 ticks and goes on the 30th, and only then is `r`
            // cleared.
            for (int i = 0; i < 29; i++) Tick(f, "timerControlBlock");
            Assert.True(Get<Panel>(f, "pnlBlock").Visible);
            Tick(f, "timerControlBlock");
            Assert.False(Get<Panel>(f, "pnlBlock").Visible);
            Assert.Equal("0", Setting("Dynamics", "r"));

            Assert.True(Get<Label>(f, "lblAppUpdate").Visible);
            // A single tick hides the update label, and `btnUpdate` opens the version form.
            Tick(f, "timerLabelUpdate");
            Assert.False(Get<Label>(f, "lblAppUpdate").Visible);
            Click(f, "btnUpdate");
            Assert.NotNull(Application.OpenForms["Form10"]);
        }
    }
}
