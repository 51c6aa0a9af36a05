/*
 * Tests the match controls on the panel and checks that each change shows on the open board. It
 * covers the clock, points with the serve ball, the limits on corrections, timeouts and sets,
 * finishing a set, a new game and switching sides.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class GameTests
    {
        [Fact]
        public void ClockButtonsCountResetAndShowOnTheBoard()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            Click(f, "btnStart");
            Assert.True(Get<Timer>(f, "timer4").Enabled);
            Get<Label>(f, "label1").Text = "09:59";
            // One tick on 09:59 gives 10:00, so seconds roll over into minutes, and the board
            // shows the same value.
            Tick(f, "timer4");
            Assert.Equal("10:00", b.label1.Text);
            Click(f, "btnPause");
            Assert.False(Get<Timer>(f, "timer4").Enabled);
            Click(f, "btnReset");
            Assert.Equal("00:00", Text(f, "label1"));
        }

        [Fact]
        public void ScoresMoveTheServeBallAndCorrectionsStopAtZero()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            // `button18` scores for home: two presses give 2, and the serve ball shows on the home
            // side of both forms.
            Click(f, "button18");
            Click(f, "button18");
            Assert.Equal("2", b.label2.Text);
            Assert.True(Get<PictureBox>(f, "pictureBox5").Visible);
            Assert.True(b.pictureBox3.Visible);
            // An away point from `button21` moves the serve ball to the away side on the panel
            // (`pictureBox6`) and on the board (`pictureBox4`).
            Click(f, "button21");
            Assert.Equal("1", b.label3.Text);
            Assert.False(Get<PictureBox>(f, "pictureBox5").Visible);
            Assert.True(Get<PictureBox>(f, "pictureBox6").Visible);
            Assert.False(b.pictureBox3.Visible);
            Assert.True(b.pictureBox4.Visible);

            Click(f, "btnCorrectionAway");
            // `label35` holds the away points. From 1, the first correction gives 0 and the second
            // stays at 0; the home correction takes 2 down to 1.
            Click(f, "btnCorrectionAway");
            Click(f, "btnCorrectionHome");
            Assert.Equal("0", Text(f, "label35"));
            Assert.Equal("1", b.label2.Text);
        }

        [Fact]
        public void TimeoutsStayBetweenZeroAndNineAndSetsWonNeverGoBelowZero()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            // Ten presses stop at 9.
            for (int i = 0; i < 10; i++) Click(f, "btnTimeOutPlusHome");
            Assert.Equal("9", b.txtTimeOutHome.Text);
            Click(f, "btnTimeOutMinusAway");
            // Minus at 0 leaves 0, so the following plus gives 1.
            Click(f, "btnTimeOutPlusAway");
            Assert.Equal("1", b.txtTimeOutAway.Text);
            Click(f, "btnTimeOutMinusHome");
            Assert.Equal("8", Text(f, "txtTimeOutHome"));
            Get<TextBox>(f, "txtTimeOutAway").Text = "";
            Click(f, "btnTimeOutPlusAway");
            Click(f, "btnTimeOutMinusAway");
            // An empty box stays empty after both plus and minus, and the board shows the same.
            Assert.Equal("", b.txtTimeOutAway.Text);

            Click(f, "btnSetHomeCorrectPlus");
            // `textBox1` counts home sets and `textBox55` away sets; the away minus at 0 stays at
            // 0.
            Click(f, "btnSetAwayCorrectMinus");
            Assert.Equal("1", b.lblSetsHome.Text);
            Assert.Equal("0", Text(f, "textBox55"));
            Click(f, "btnSetHomeCorrectMinus");
            Assert.Equal("0", Text(f, "textBox1"));
        }

        [Fact]
        public void FinishSetRecordsTheSetAndGivesItToTheSideWithMorePoints()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            Get<Label>(f, "label32").Text = "25";
            Get<Label>(f, "label35").Text = "20";
            // `label32` holds the home points and `label1` the match clock.
            Get<Label>(f, "label1").Text = "24:10";
            Get<TextBox>(f, "txtTimeOutHome").Text = "2";
            Click(f, "btnFinishSet");
            // The first set's home points, away points and time go to `textBox56`, `textBox57` and
            // `textBox58`.
            Assert.Equal(new[] { "25", "20", "24:10" }, new[] { Text(f, "textBox56"), Text(f, "textBox57"), Text(f, "textBox58") });
            // Home wins 25 to 20, so home sets go to 1, while points, home timeouts and the clock
            // reset. The set number in `textBox68` moves to 2.
            Assert.Equal(new[] { "1", "0", "0", "0", "00:00", "2" }, new[] { Text(f, "textBox1"), Text(f, "textBox55"), Text(f, "label32"), Text(f, "txtTimeOutHome"), Text(f, "label1"), Text(f, "textBox68") });
            Assert.Equal("2", b.lblSetNo.Text);

            Get<Label>(f, "label35").Text = "25";
            // Home points are back at 0 after the first set, so 25 for away wins set two:
            // `textBox60` keeps the away points and the board counts one away set.
            Click(f, "btnFinishSet");
            Assert.Equal("25", Text(f, "textBox60"));
            Assert.Equal("1", b.lblSetsAway.Text);
        }

        [Fact]
        public void NewGameResetsTheGameOnlyAfterYes()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            Click(f, "button18");
            f.txtHome.Text = "Eagles";
            Get<TextBox>(f, "textBox56").Text = "25";
            // Answering No leaves every value as it was.
            Answer(DialogResult.No, () => Click(f, "btnNewGame"));
            Assert.Equal("Eagles", f.txtHome.Text);

            Answer(DialogResult.Yes, () => Click(f, "btnNewGame"));
            // After Yes, the names, points, set records, set number and clock go back to their
            // start values and the serve ball is hidden.
            Assert.Equal(new[] { "Home", "0", "", "1", "00:00" }, new[] { f.txtHome.Text, b.label2.Text, Text(f, "textBox56"), Text(f, "textBox68"), b.label1.Text });
            Assert.False(Get<PictureBox>(f, "pictureBox5").Visible);
            Assert.False(b.pictureBox3.Visible);
        }

        [Fact]
        public void SwitchTradesEverySideOnThePanelAndTheBoard()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            f.txtHome.Text = "Eagles";
            Get<Label>(f, "label32").Text = "5";
            Get<TextBox>(f, "textBox55").Text = "2";
            Get<TextBox>(f, "txtTimeOutHome").Text = "1";
            Bitmap logo = new Bitmap(4, 4);
            f.pictureBox14.Image = logo;
            Get<Panel>(f, "panel15").BackColor = Color.Red;

            Click(f, "btnSwitch");

            // Before the switch, home is Eagles with 5 points, 0 sets and 1 timeout, and away is
            // "Away" with 0 points and 2 sets. Afterwards each side holds the other's values.
            Assert.Equal(new[] { "Away", "Eagles", "0", "5", "2", "0", "1" }, new[] { b.lblHome.Text, b.lblAway.Text, b.label2.Text, b.label3.Text, b.lblSetsHome.Text, b.lblSetsAway.Text, b.txtTimeOutAway.Text });
            // The home logo from `pictureBox14` now shows in the board's away picture, and
            // `panel15`'s colour moves to `panel14`.
            Assert.Same(logo, b.pictureBox40.Image);
            Assert.Equal(Color.Red, Get<Panel>(f, "panel14").BackColor);
        }
    }
}
