/*
 * Tests how the board follows the control panel: names, titles, fonts, the clock view, the
 * off-screen cover, video playback and layout dragging. Each test starts Form3 in an empty HOME,
 * opens Form1 through `btnNext`, and drives private controls and handlers by reflection, so it
 * never waits on real timers or dialogs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class BoardTests
    {
        [Fact]
        public void BoardOpensWithThePanelsStateAndFollowsIt()
        {
            Form3 f = Start();
            f.txtHome.Text = "Eagles";
            f.txtSet.Text = "Final";
            // The panel's font radio buttons set `dataforfont`, which the board takes when it
            // opens and again on each later change (`radioButton9` gives 1 and `radioButton23`
            // gives 3).
            Get<RadioButton>(f, "radioButton9").Checked = true;
            Form1 b = OpenBoard(f);
            Assert.Same(Get<TabPage>(f, "tabControlPanel"), Get<TabControl>(f, "tabControl1").SelectedTab);
            Assert.Equal(new[] { "Eagles", "Final" }, new[] { b.lblHome.Text, b.label6.Text });
            Assert.Equal(1, b.dataforfont);
            // A second `btnNext` must reuse the open board; `Same` checks that it is the same
            // object, not an equal one.
            Click(f, "btnNext");
            Assert.Same(b, Application.OpenForms["Form1"]);

            f.txtAway.Text = "Bears";
            Get<TextBox>(f, "textBox68").Text = "3";
            Get<TextBox>(f, "txtFreeText").Text = "Cup final";
            // These edits come after the board is open, so they have to reach it at once, without
            // pressing `btnNext` again.
            Assert.Equal(new[] { "Bears", "3", "Cup final" }, new[] { b.lblAway.Text, b.lblSetNo.Text, b.lblFreeText.Text });
            Get<RadioButton>(f, "radioButton23").Checked = true;
            Assert.Equal(3, b.dataforfont);
        }

        [Fact]
        public void ClockViewShowsTheMatchClockTheTimeOfDayOrNothing()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            Assert.True(Get<Timer>(f, "timer6").Enabled);
            Get<Label>(f, "label1").Text = "12:34";
            Get<RadioButton>(f, "radioShowSystemClock").Checked = true;
            // `timer6` copies the chosen clock view to the board on each tick, so every radio
            // change is followed by a manual tick.
            Tick(f, "timer6");
            Assert.Equal(DateTime.Now.ToString("HH:mm"), b.label1.Text);
            Get<RadioButton>(f, "radioDisable").Checked = true;
            Tick(f, "timer6");
            Assert.False(b.label1.Visible);
            Get<RadioButton>(f, "radioShowTimer").Checked = true;
            Tick(f, "timer6");
            Assert.True(b.label1.Visible);
            // Going back to the match clock shows the label again and copies the panel's "12:34"
            // to the board.
            Assert.Equal("12:34", b.label1.Text);
        }

        [Fact]
        public void BoardOffCoversTheBoardWithTheTimeOfDayUntilPressedAgain()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            Click(f, "btnMainBoardOff");
            Assert.True(b.grpOffScreen.Visible);
            // Clearing `lblClock` first makes the tick's write visible to the assertion.
            b.lblClock.Text = "";
            Tick(f, "timerOffScreen");
            Assert.NotEqual("", b.lblClock.Text);
            Click(f, "btnMainBoardOff");
            Assert.False(b.grpOffScreen.Visible);
            // The second press removes the cover and also stops its timer.
            Assert.False(Get<Timer>(f, "timerOffScreen").Enabled);
        }

        [Fact]
        public void VideosAreListedPreviewedMutedAndPlayedOnTheBoard()
        {
            Form3 f = Start();
            // `Answer` closes the message box that appears and returns its text.
            Assert.Equal("Please select a video first.", Answer(DialogResult.OK, () => Click(f, "btnPlayPreview")));
            FileOk(f, "openFileDialog3", "/v/a.mp4");
            FileOk(f, "openFileDialog3", "/v/b.mp4");
            ListBox list = Get<ListBox>(f, "listBox1");
            // Choosing an entry shows its path in `textBox2`; the delete then removes that
            // selected entry, `b.mp4`, and leaves only `a.mp4`.
            list.SelectedIndex = 1;
            Assert.Equal("/v/b.mp4", Text(f, "textBox2"));
            Click(f, "btnVideoDelete");
            Assert.Equal(new object[] { "/v/a.mp4" }, list.Items.Cast<object>());
            list.SelectedIndex = 0;
            Click(f, "btnPlayPreview");
            AxWindowsMediaPlayer preview = Get<AxWindowsMediaPlayer>(f, "axWindowsMediaPlayer1");
            Assert.Equal("/v/a.mp4", preview.URL);
            // The preview plays the selected file muted.
            Assert.True(preview.settings.mute);

            Form1 b = OpenBoard(f);
            Click(f, "btnPlayMain");
            Assert.Equal("/v/a.mp4", b.axWindowsMediaPlayer1.URL);
            Assert.True(b.axWindowsMediaPlayer1.Visible);
            Click(f, "btnVideoStop");
            Assert.False(b.axWindowsMediaPlayer1.Visible);
        }

        [Fact]
        public void RedesignNeedsTheBoardThenDragsItsPartsUntilSaved()
        {
            Form3 f = Start();
            // Redesign refuses until a board is open.
            Assert.Equal("Please open the main board first.", Answer(DialogResult.OK, () => Click(f, "btnRedesignMainBoard")));
            Form1 b = OpenBoard(f);
            Click(f, "btnRedesignMainBoard");
            Assert.True(b.isEditing);
            Assert.True(b.btnFinishDesign.Visible);
            Assert.False(b.btnSave1.Visible);
            // Design mode shows the finish button, hides `btnSave1` and disables the panel's
            // redesign button until the design is saved.
            Assert.False(f.btnRedesignMainBoard.Enabled);

            int left = b.label2.Left;
            // `MouseEventArgs` takes button, clicks, x, y and wheel delta. Pressing at x=10 and
            // moving to x=40 moves the label 30 pixels to the right.
            Raise(b.label2, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Raise(b.label2, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 10, 0));
            Assert.Equal(left + 30, b.label2.Left);

            Click(b, "btnFinishDesign");
            Assert.False(b.isEditing);
            Assert.False(b.panel23.Visible);
            Assert.False(b.pictureBox3.Visible);
            Assert.True(f.btnRedesignMainBoard.Enabled);
            Assert.Equal("Redesign main board", f.btnRedesignMainBoard.Text);
            // Once editing is off, a further move to x=80 leaves the label where it was.
            Raise(b.label2, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 80, 10, 0));
            Assert.Equal(left + 30, b.label2.Left);
        }
    }
}
