/*
 * Tests settings that are saved to settings.ini and come back when the program restarts without a
 * wipe. It also covers export and import of the settings file, the set title and the language
 * choice.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsFileExportsAndImportsOnlyWithTheEntranceMark()
        {
            Form3 f = Start();
            string mine = Path.Combine(Home, "mine");
            // Exporting to "mine" writes "mine.ini", which the later import opens.
            FileOk(f, "saveFileDialog3", mine);
            File.WriteAllText(Path.Combine(Home, "other.ini"), "[Time]\ntimeout=50\n");
            FileOk(f, "openFileDialog4", Path.Combine(Home, "other.ini"));
            // A file that the program did not export is not imported, so the timeout stays unset.
            Assert.Equal("", Setting("Time", "timeout"));

            // Editing the exported file keeps whatever marks it as the program's own, so this
            // import succeeds and brings in 45.
            new global::Ini.IniFile(mine + ".ini").IniWriteValue("Time", "timeout", "45");
            string message = Answer(DialogResult.OK, () => FileOk(f, "openFileDialog4", mine + ".ini"));
            Assert.Equal("The settings take effect after the application is restarted.", message);
            Assert.Equal("45", Setting("Time", "timeout"));
        }

        [Fact]
        public void SetTitleIsSavedAndShownOnThePanelAndTheBoard()
        {
            Form3 f = Start();
            Form1 b = OpenBoard(f);
            f.txtSet.Text = "Final";
            Assert.Equal("Saved.", Answer(DialogResult.OK, () => Click(f, "btnSaveTitles")));
            Assert.Equal(new[] { "Final", "Final", "Final" }, new[] { Text(f, "grpSet"), b.label6.Text, Setting("Titles", "Set") });
        }

        [Fact]
        public void SavedSettingsComeBackAfterARestart()
        {
            Form3 f = Start();
            Get<TextBox>(f, "txtFreeText").Text = "Cup final";
            // Leave is raised by hand because the free text is saved when its box loses focus.
            Leave(f, "txtFreeText");
            Get<NumericUpDown>(f, "numericUpDown4").Value = 45;
            Get<NumericUpDown>(f, "numericUpDown5").Value = 600;
            Get<RadioButton>(f, "radioDisable").Checked = true;
            Get<RadioButton>(f, "radioButton22").Checked = true;
            f.txtSet.Text = "Final";
            Answer(DialogResult.OK, () => Click(f, "btnSaveTitles"));
            // Each picture button first shows a dialog, answered Cancel, and then takes the file
            // from `openFileDialog1`. Widths 8 and 9 tell the away picture and the logo apart.
            Answer(DialogResult.Cancel, () => Click(f, "btnPictureSelectAway"));
            FileOk(f, "openFileDialog1", Picture(8));
            Answer(DialogResult.Cancel, () => Click(f, "btnScoreboardLogo"));
            FileOk(f, "openFileDialog1", Picture(9));
            Get<ColorDialog>(f, "colorDialog1").Color = Color.Red;
            Answer(DialogResult.OK, () => Click(f, "btnColorSelectHome"));
            FileOk(f, "openFileDialog2", "/sounds/horn.wav");

            f = Start(fresh: false);
            Assert.Equal(new[] { "Cup final", "45", "600", "Final", "Final", "/sounds/horn.wav" }, new[] { Text(f, "txtFreeText"),
                Text(f, "numericUpDown4"), Text(f, "numericUpDown5"), f.txtSet.Text, Text(f, "grpSet"), Text(f, "textBox71") });
            Assert.True(Get<RadioButton>(f, "radioDisable").Checked);
            Assert.True(Get<RadioButton>(f, "radioButton22").Checked);
            // `radioButton22` is expected to restore as font choice 2.
            Assert.Equal(2, f.dataforfont);
            Assert.Equal(8, f.pictureBox15.Image.Width);
            Assert.Equal(9, f.pictureBox9.Image.Width);
            Assert.Equal(Color.Red.ToArgb(), f.txtHome.BackColor.ToArgb());

            Form1 b = OpenBoard(f);
            Assert.Equal(8, b.pictureBox40.Image.Width);
            Assert.Equal(9, b.pictureBoxLogo.Image.Width);
            Click(f, "btnPictureReset");
            // Reset puts back a 64-pixel default picture on the board and clears the saved path.
            Assert.Equal(64, b.pictureBox40.Image.Width);
            Assert.Equal("", Setting("Pictures", "Away"));
        }

        [Fact]
        public void ChosenLanguageIsSavedEndsTheProgramAndShowsAtTheNextStart()
        {
            Form3 f = Start();
            try
            {
                // Choosing Turkish stores "tr" and hides the panel. The restart then shows a
                // Turkish caption.
                Answer(DialogResult.OK, () => Get<ComboBox>(f, "cboxLanguage").SelectedItem = "Türkçe");
                Assert.Equal("tr", Setting("Language", "lang"));
                Assert.False(f.Visible);
                f = Start(fresh: false);
                Assert.Equal("Başlat", Text(f, "btnStart"));
            }
            finally
            {
                // The finally restores the invariant culture so that tests run later still see
                // English captions.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            }
        }
    }
}
