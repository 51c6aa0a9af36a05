using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class GameTests
    {
        [Fact]
        public void ClockCountsUpAsMinutesAndSeconds()
        {
            Form3 f = Start();
            Call(f, "startMainTimer");
            Assert.True(Get<Timer>(f, "timer4").Enabled);
            Get<Label>(f, "label1").Text = "09:59";
            Tick(f, "timer4");
            Assert.Equal("10:00", Text(f, "label1"));
            Call(f, "pauseMainTimer");
            Assert.False(Get<Timer>(f, "timer4").Enabled);
        }

        [Fact]
        public void ScoresMoveTheServeBallAndCorrectionsStopAtZero()
        {
            Form3 f = Start();
            ShowPage(f, "tabControlPanel");
            Call(f, "homeScore1");
            Call(f, "homeScore1");
            Assert.Equal("2", Text(f, "label32"));
            Assert.True(Get<PictureBox>(f, "pictureBox5").Visible);
            Call(f, "awayScore1");
            Assert.Equal("1", Text(f, "label35"));
            Assert.False(Get<PictureBox>(f, "pictureBox5").Visible);
            Assert.True(Get<PictureBox>(f, "pictureBox6").Visible);

            Call(f, "awayScoreCorrection");
            Call(f, "awayScoreCorrection");
            Call(f, "homeScoreCorrection");
            Assert.Equal("0", Text(f, "label35"));
            Assert.Equal("1", Text(f, "label32"));
        }

        [Fact]
        public void SetNumberNeverGoesBelowOne()
        {
            Form3 f = Start();
            Call(f, "periodPlus");
            Assert.Equal("2", Text(f, "textBox68"));
            Call(f, "periodMinus");
            Call(f, "periodMinus");
            Assert.Equal("1", Text(f, "textBox68"));
        }

        [Fact]
        public void SwitchTradesNamesScoresSetsTimeoutsPicturesAndColours()
        {
            Form3 f = Start();
            f.txtHome.Text = "Eagles";
            f.txtAway.Text = "Bears";
            Get<Label>(f, "label32").Text = "5";
            Get<TextBox>(f, "textBox55").Text = "2";
            Get<TextBox>(f, "txtTimeOutHome").Text = "1";
            Bitmap logo = new Bitmap(4, 4);
            f.pictureBox14.Image = logo;
            Get<Panel>(f, "panel15").BackColor = Color.Red;

            Call(f, "SwitchGame");

            Assert.Equal("Bears", f.txtHome.Text);
            Assert.Equal("Eagles", f.txtAway.Text);
            Assert.Equal("0", Text(f, "label32"));
            Assert.Equal("5", Text(f, "label35"));
            Assert.Equal("2", Text(f, "textBox1"));
            Assert.Equal("0", Text(f, "textBox55"));
            Assert.Equal("1", Text(f, "txtTimeOutAway"));
            Assert.Same(logo, f.pictureBox15.Image);
            Assert.Same(logo, Get<PictureBox>(f, "pictureBox10").Image);
            Assert.Equal(Color.Red, Get<Panel>(f, "panel14").BackColor);
        }

        [Fact]
        public void ResetPicturesPutsTheBallBackAndClearsTheSavedPaths()
        {
            Form3 f = Start();
            new Ini.IniFile(Settings).IniWriteValue("Pictures", "Home", "/tmp/a.png");
            f.pictureBox14.Image = new Bitmap(4, 4);
            Call(f, "ResetPictures");
            Assert.Equal(64, f.pictureBox14.Image.Width);
            Assert.Equal(64, Get<PictureBox>(f, "pictureBox8").Image.Width);
            Assert.Equal("", Setting("Pictures", "Home"));
        }
    }
}
