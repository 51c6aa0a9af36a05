/*
 * Tests the team list: adding teams with and without a logo, showing and deleting them, choosing a
 * team for either side of the board, and carrying a side's name, picture and colour through an
 * exported team file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class TeamTests
    {
        static void AddTeams(Form3 f)
        {
            // The first click has an empty name and is followed by an 8-pixel picture from
            // `openFileDialog6`. The test expects that picture to become Eagles' logo, saved as
            // logo/Eagles.png, while Bears is added with no logo.
            Click(f, "btnAddTeam");
            FileOk(f, "openFileDialog6", Picture(8));
            Get<TextBox>(f, "txtAddTeam").Text = "Eagles";
            Click(f, "btnAddTeam");
            Get<TextBox>(f, "txtAddTeam").Text = "Bears";
            Click(f, "btnAddTeam");
        }

        [Fact]
        public void TeamsAreAddedWithTheirLogosShownAndDeleted()
        {
            Form3 f = Start();
            AddTeams(f);
            ListBox teams = Get<ListBox>(f, "listBox2");
            Assert.Equal(new object[] { "Bears", "Eagles" }, teams.Items.Cast<object>());
            Assert.True(File.Exists(Path.Combine(Data, "logo", "Eagles.png")));
            Assert.Null(Get<PictureBox>(f, "pictureBox13").Image);

            teams.SelectedItem = "Eagles";
            Assert.Equal(8, Get<PictureBox>(f, "pictureBox16").Image.Width);
            teams.SelectedItem = "Bears";
            Assert.Null(Get<PictureBox>(f, "pictureBox16").Image);
            Click(f, "btnDeleteTeam");
            // With Bears selected, two deletes are expected to leave only Eagles.
            Click(f, "btnDeleteTeam");
            Assert.Equal(new object[] { "Eagles" }, teams.Items.Cast<object>());
        }

        [Fact]
        public void ChoosingATeamSetsThatSidesNameAndPicture()
        {
            Form3 f = Start();
            AddTeams(f);
            Form1 b = OpenBoard(f);
            Panel chooser = Get<Panel>(f, "pnlSelectTeam");
            ListBox teams = Get<ListBox>(f, "listBox3");
            Click(f, "btnSelectTeamAway");
            Assert.True(chooser.Visible);
            teams.SelectedItem = "Eagles";
            // Choosing Eagles for away closes the chooser and puts the name and the 8-pixel logo
            // on the board.
            Click(f, "btnSelectTeam");
            Assert.False(chooser.Visible);
            Assert.Equal("Eagles", b.lblAway.Text);
            Assert.Equal(8, b.pictureBox40.Image.Width);

            Click(f, "btnSelectTeamHome");
            teams.SelectedItem = "Bears";
            // Closing without choosing leaves the home name unchanged, even with Bears selected.
            Click(f, "btnSelectTeamClose");
            Assert.Equal("Home", f.txtHome.Text);
            Click(f, "btnSelectTeamHome");
            Click(f, "btnSelectTeam");
            Assert.Equal("Bears", f.txtHome.Text);
            // Bears has no logo, so the board's home picture falls back to the 64-pixel default.
            Assert.Equal(64, b.pictureBox39.Image.Width);
        }

        [Fact]
        public void TeamFileCarriesNamePictureAndColourToTheOtherSide()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            f.txtHome.Text = "Eagles";
            Answer(DialogResult.Cancel, () => Click(f, "btnPictureSelectHome"));
            FileOk(f, "openFileDialog1", Picture(8));
            Get<ColorDialog>(f, "colorDialog1").Color = System.Drawing.Color.Red;
            Answer(DialogResult.OK, () => Click(f, "btnColorSelectHome"));
            Answer(DialogResult.Yes, () => Click(f, "btnExportNames"));
            // The Yes answer leads to exporting the home side's name, picture and colour to
            // eagles.ini.
            FileOk(f, "saveFileDialog4", Path.Combine(Home, "eagles"));

            Answer(DialogResult.No, () => Click(f, "btnImportNames"));
            // Answering No at import sends the file to the away side, so the home values land on
            // the board's away name, its away picture and `panel15`.
            FileOk(f, "openFileDialog5", Path.Combine(Home, "eagles.ini"));
            Assert.Equal("Eagles", b.lblAway.Text);
            Assert.Equal(8, b.pictureBox40.Image.Width);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Get<Panel>(f, "panel15").BackColor.ToArgb());
        }
    }
}
