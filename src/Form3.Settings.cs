/*
 * Settings and control-panel handlers for a scoreboard: they write choices into a settings.ini
 * under the user's Documents folder and push the same values onto the open Form1 board, found by
 * name through Application.OpenForms and left alone when absent because each lookup sits in a try.
 * Video paths, team files and a SQLite team list feed pickers on this form, and teamDataSide,
 * whichPicture and imagePath carry a choice from a button to the dialog handler that consumes it.
 * A web remote runs an HttpListener whose callback marshals each request URL to the UI thread,
 * where a PIN is checked and a short command maps to a scoreboard action.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Data.SQLite;
using System.Data;
using SolneVan.Properties;
using Ini;

namespace SolneVan
{
    public partial class Form3 : Form
    {

        /// <summary>
        /// Writes the font choice to the ini and applies it live; nothing happens when the event
        /// fires for the radio button becoming unchecked.
        /// </summary>
        private void radioButton23_CheckedChanged(object sender, EventArgs e) // Font 4
        {
            if (radioButton23.Checked == true)
            {
                // The field is zero-based while the ini stores the one-based number, so font 4 is
                // kept as 3 here and written as "4" below.
                dataforfont = 3; //Fonttype in int

                try
                {
                    Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                    ini.IniWriteValue("Font", "fonttype", "4");

                    // Application.OpenForms returns null for a form name that is not open, so with
                    // no Form1 the next line throws and the empty catch skips the live update
                    // after the ini write has already happened.
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.dataforfont = 3;
                    fr.fontselect();
                  
                    
                }
                catch { }
            }
        }

        /// <summary>
        /// Opens the default mail client through a mailto URI; a missing handler throws and is
        /// ignored.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("mailto:info@scoreapp.example");

            }
            catch { }
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.scoreapp.example");

            }
            catch { }


        }

        /// <summary>
        /// Opens a web search in the default browser; any failure to launch it is ignored.
        /// </summary>
        private void button66_Click(object sender, EventArgs e)
        {
            try
            {

                Process.Start("https://www.google.com/search?q=extend+these+displays");

            }
            catch { }
        }

        private void button98_Click(object sender, EventArgs e)
        {
            try
            {
             
                Process.Start("http://www.scoreapp.example/tips.html");

            }
            catch { }
        }

        /// <summary>
        /// Owner-draw handler for the tab headers: each tab is painted with its own text, centred
        /// both ways in the tab rectangle, in 12-pixel bold Arial.
        /// </summary>
        private void tabControl2_DrawItem(object sender, DrawItemEventArgs e) // Custom header text
        {
            
            Graphics g = e.Graphics;

            Brush _textBrush;


            TabPage _tabPage = this.tabControl2.TabPages[e.Index];

            // Get the item header text

            Rectangle _tabBounds = tabControl2.GetTabRect(e.Index);

            // The equality test matches only when State is exactly Selected, not a mix with other
            // flags; that case gets white text on a gray fill, any other state the default
            // background and the control's fore colour.
            if (e.State == DrawItemState.Selected)
            {

                // Draw a different background color, and don't paint a focus rectangle.      

                _textBrush = new SolidBrush(Color.White);
                g.FillRectangle(Brushes.Gray, e.Bounds);
            }

            else
            {
                _textBrush = new System.Drawing.SolidBrush(e.ForeColor);
                e.DrawBackground();
            }

            Font _tabFont = new Font("Arial", 12.0f, FontStyle.Bold, GraphicsUnit.Pixel);

            // Draw string. Center the text.     

            StringFormat _stringFlags = new StringFormat();

            _stringFlags.Alignment = StringAlignment.Center;

            _stringFlags.LineAlignment = StringAlignment.Center;

            g.DrawString(_tabPage.Text, _tabFont, _textBrush, _tabBounds, _stringFlags);
            // The brush, font and format are created on every paint, so they are disposed here
            // rather than kept.
            _textBrush.Dispose();
            _tabFont.Dispose();
            _stringFlags.Dispose();


        }

        /// <summary>
        /// Saved only when focus leaves the box, so typing alone does not touch the ini.
        /// </summary>
        private void txtFreeText_Leave(object sender, EventArgs e)
        {
          
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Labels", "upperhead", txtFreeText.Text);
        }

        /// <summary>
        /// Each change of the control rewrites the timeout value at once; there is no separate save
        /// step.
        /// </summary>
        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Time", "timeout", numericUpDown4.Value.ToString());
        }

        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Time", "periodinterval", numericUpDown5.Value.ToString());
        }

        /// <summary>
        /// The checked radio button maps to a code: timer 0, system clock 1, disabled 2; each test
        /// is separate, so a later checked button would overwrite an earlier write.
        /// </summary>
        private void radioShowTimer_CheckedChanged(object sender, EventArgs e)
        {
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            if (radioShowTimer.Checked)
                ini.IniWriteValue("ClockView", "show", "0");
            if (radioShowSystemClock.Checked)
                ini.IniWriteValue("ClockView", "show", "1");
            if (radioDisable.Checked)
                ini.IniWriteValue("ClockView", "show", "2");
        }

        /// <summary>
        /// Stores the language code for the chosen display name and switches both cultures of the
        /// UI thread; a name not in the list writes nothing, yet the restart message and exit below
        /// still run.
        /// </summary>
        private void cboxLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");

            // Matching uses the item's display text, so these strings must equal the combo box
            // items exactly, including accents.
            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "English")
            {
                ini.IniWriteValue("Language", "lang", "en");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "Türkçe")
            {
                ini.IniWriteValue("Language", "lang", "tr");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("tr");
            }
            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "Español")
            {
                ini.IniWriteValue("Language", "lang", "es");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
            }
            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "Italiano")
            {
                ini.IniWriteValue("Language", "lang", "it");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("it");
            }
            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "Deutsch")
            {
                ini.IniWriteValue("Language", "lang", "de");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
            }

            if (cboxLanguage.GetItemText(cboxLanguage.SelectedItem) == "Portuguese")
            {
                ini.IniWriteValue("Language", "lang", "pt");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt");
            }

            // The cultures were set just above, so the resource lookup already returns the message
            // in the newly chosen language; the app then exits and the new language takes effect
            // on the next start.
            MessageBox.Show(Resources.restartApp);
            Application.Exit();
        }

        /// <summary>
        /// With no selection SelectedItem is null, the ToString call throws and the empty catch
        /// leaves textBox2 unchanged.
        /// </summary>
        private void listBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                textBox2.Text = listBox1.SelectedItem.ToString();
            }
            catch { }
        }

        /// <summary>
        /// The chosen file is added to the list in the FileOk handler, not here.
        /// </summary>
        private void btnVideoAdd_Click(object sender, EventArgs e)
        {
            openFileDialog3.ShowDialog();
        }

        /// <summary>
        /// Removes the item by its string value; with nothing selected the removal is skipped but
        /// textBox2 is still cleared.
        /// </summary>
        private void btnVideoDelete_Click(object sender, EventArgs e)
        {
            try
            {
                listBox1.Items.Remove(listBox1.SelectedItem.ToString());
            }
            catch { }

            textBox2.Clear();
        }

        /// <summary>
        /// textBox2 holds the path last picked in listBox1; an empty box asks for a selection
        /// instead of playing.
        /// </summary>
        private void btnPlayPreview_Click(object sender, EventArgs e)
        {
            if (textBox2.Text == "")
            {
                MessageBox.Show(Resources.selectAVideo);
            }

            else
            {
                try
                {
                    axWindowsMediaPlayer1.URL = textBox2.Text;
                    // The preview player on this form is muted so only the board's player is
                    // heard.
                    axWindowsMediaPlayer1.settings.mute = true; //Mute for preview
                    axWindowsMediaPlayer1.Ctlcontrols.play();
                }
                catch { }
            }
        }

        /// <summary>
        /// Stops the preview first, then plays the same path on Form1's player and makes it visible
        /// there.
        /// </summary>
        private void btnPlayMain_Click(object sender, EventArgs e)
        {
            axWindowsMediaPlayer1.Ctlcontrols.stop();

            if (textBox2.Text == "")
            {

                MessageBox.Show(Resources.selectAVideo);
            }

            else
            {
                try
                {
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.axWindowsMediaPlayer1.URL = textBox2.Text;
                    fr.axWindowsMediaPlayer1.Ctlcontrols.play();
                    fr.axWindowsMediaPlayer1.Visible = true;
                    
                }
                catch { }
            }
        }

        /// <summary>
        /// Stops both players; Form1's player is also hidden so the board shows its normal content
        /// again.
        /// </summary>
        private void btnVideoStop_Click(object sender, EventArgs e)
        {
            axWindowsMediaPlayer1.Ctlcontrols.stop();

            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.axWindowsMediaPlayer1.Ctlcontrols.stop();
                fr.axWindowsMediaPlayer1.Visible = false;
                
            }
            catch { }
        }

        /// <summary>
        /// Runs only after the user confirms a file, so cancelling the dialog adds nothing.
        /// </summary>
        private void openFileDialog3_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            listBox1.Items.Add(openFileDialog3.FileName);
            
        }

        /// <summary>
        /// Puts Form1 into design mode: shows panel23, sets isEditing and disables this button so
        /// it cannot be pressed twice; if Form1 is not open the catch shows a hint instead.
        /// </summary>
        private void btnRedesignMainBoard_Click(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.panel23.Visible = true;
                btnRedesignMainBoard.Text = Resources.youCanDesign;
                btnRedesignMainBoard.Enabled = false;
                fr.isEditing = true;
                // Only one level is searched: buttons sitting directly inside a top-level Panel of
                // Form1 are shown, and buttons nested deeper are not reached.
                foreach (Control ctl in fr.Controls)
                {
                    if (ctl is System.Windows.Forms.Panel)
                    {
                        foreach (Control ctr in ctl.Controls)
                        {
                            if (ctr is Button)
                                ctr.Visible = true;
                        }
                    }
                }

                // These run after the loop, so they stay hidden even if the loop has just made
                // them visible.
                fr.btnSave1.Visible = false;
                fr.btnSave2.Visible = false;
                fr.btnSave3.Visible = false;

                fr.btnLoad1.Visible = false;
                fr.btnLoad2.Visible = false;
                fr.btnLoad3.Visible = false;

                fr.pictureBox3.Visible = true;
                fr.pictureBox4.Visible = true;
            }
            catch
            {
                MessageBox.Show(Resources.toDesign);

            }


        }

        /// <summary>
        /// whichPicture is set before the dialog opens so the value 3 is in place when the dialog's
        /// handlers run.
        /// </summary>
        private void btnScoreboardLogo_Click(object sender, EventArgs e)
        {
            whichPicture = 3;
            openFileDialog1.ShowDialog();
        }

        private void btnImportSettings_Click(object sender, EventArgs e)
        {
            openFileDialog4.ShowDialog();
        }

        private void btnExportSettings_Click(object sender, EventArgs e)
        {
            saveFileDialog3.ShowDialog();
        }

        /// <summary>
        /// Imports a settings file only if its [Entrance] usesettings entry reads exactly "true";
        /// otherwise, or on any error, nothing is copied and no message appears.
        /// </summary>
        private void openFileDialog4_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                Ini.IniFile ini = new Ini.IniFile(openFileDialog4.FileName);
                if (ini.IniReadValue("Entrance", "usesettings") == "true")
                {
                    // The third argument allows File.Copy to overwrite the current settings.ini.
                    System.IO.File.Copy(openFileDialog4.FileName, Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini", true);
                    MessageBox.Show(Resources.settingsWillBeActive);
                }
            }
            catch { }
        }

        private void saveFileDialog3_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ".ini" is appended to whatever name was chosen, so "backup" becomes "backup.ini".
            File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini", saveFileDialog3.FileName + ".ini");
        }

        /// <summary>
        /// Saves the set title, shows it on this form's group box and on Form1's label6; the saved
        /// message appears even when Form1 is not open.
        /// </summary>
        private void btnSaveTitles_Click(object sender, EventArgs e)
        {
            Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Titles", "Set", txtSet.Text);
            grpSet.Text = txtSet.Text;
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.label6.Text = txtSet.Text;
            }
            catch { }


            MessageBox.Show(Resources.saved);
        }

        /// <summary>
        /// Yes selects the left team (1), No the right team (2); Cancel leaves teamDataSide as it
        /// was and opens no dialog.
        /// </summary>
        private void btnImportNames_Click(object sender, EventArgs e)
        {
            DialogResult teamselect = MessageBox.Show("Import Team Data\nto left side select [YES]\nto right side select [NO]\nor Cancel ", "Select Team", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (teamselect == DialogResult.Yes)
            {

                teamDataSide = 1;
                openFileDialog5.ShowDialog();
            }
            else if (teamselect == DialogResult.No)
            {
                teamDataSide = 2;
                openFileDialog5.ShowDialog();
            }

        }

        /// <summary>
        /// Reads Name, Picture and Color from the [Team] section and applies them to the side
        /// chosen beforehand; teamDataSide is then reset to 0 so a later FileOk does nothing until
        /// a side is picked again.
        /// </summary>
        private void openFileDialog5_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (teamDataSide == 1)
                {
                    Ini.IniFile ini = new Ini.IniFile(openFileDialog5.FileName);
                    txtHome.Text = ini.IniReadValue("Team", "Name");

                    // Picture holds a file path; one image object is shared by both picture boxes
                    // here and by the board below.
                    pictureBox14.Image = Image.FromFile(ini.IniReadValue("Team", "Picture"));
                    pictureBox8.Image = pictureBox14.Image;

                    // Color is a packed 32-bit ARGB integer; a missing or non-numeric value makes
                    // Convert throw, and the catch then skips the remaining lines, including the
                    // reset of teamDataSide.
                    panel14.BackColor = Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Team", "Color")));
                    txtHome.BackColor = Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Team", "Color")));
                    teamDataSide = 0;

                    //Board
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.pictureBox39.Image = pictureBox14.Image;
                }
                else if (teamDataSide == 2)
                {
                    Ini.IniFile ini = new Ini.IniFile(openFileDialog5.FileName);
                    txtAway.Text = ini.IniReadValue("Team", "Name");
                    pictureBox15.Image = Image.FromFile(ini.IniReadValue("Team", "Picture"));
                    pictureBox10.Image = pictureBox15.Image;
                    panel15.BackColor = Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Team", "Color")));
                    txtAway.BackColor = Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Team", "Color")));
                    teamDataSide = 0;

                    //Board
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.pictureBox40.Image = pictureBox15.Image;
                 
                }
            }
            catch { }
        }

        /// <summary>
        /// Same side choice as the import: Yes exports the left team, No the right, Cancel does
        /// nothing.
        /// </summary>
        private void btnExportNames_Click(object sender, EventArgs e)
        {
            DialogResult teamselect = MessageBox.Show("Export Team Data\nfrom left side select [YES]\nfrom right side select [NO]\nor Cancel ", "Select Team", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (teamselect == DialogResult.Yes)
            {

                teamDataSide = 1;
                saveFileDialog4.ShowDialog();
            }
            else if (teamselect == DialogResult.No)
            {
                teamDataSide = 2;
                saveFileDialog4.ShowDialog();
            }
        }

        /// <summary>
        /// The name comes from the text box, but picture path and colour are copied from the
        /// [Pictures] section of settings.ini, not from the controls on screen.
        /// </summary>
        private void saveFileDialog4_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (teamDataSide == 1)
            {
                // ".ini" is appended to the chosen name, so "eagles" is written to "eagles.ini".
                Ini.IniFile ini = new Ini.IniFile(saveFileDialog4.FileName + ".ini");
                ini.IniWriteValue("Team", "Name", txtHome.Text);
                Ini.IniFile ini2 = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                ini.IniWriteValue("Team", "Picture", ini2.IniReadValue("Pictures", "Home"));
                ini.IniWriteValue("Team", "Color", ini2.IniReadValue("Pictures", "Home Color"));
                teamDataSide = 0;
            }
            else if (teamDataSide == 2)
            {
                Ini.IniFile ini = new Ini.IniFile(saveFileDialog4.FileName + ".ini");
                ini.IniWriteValue("Team", "Name", txtAway.Text);
                Ini.IniFile ini2 = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                ini.IniWriteValue("Team", "Picture", ini2.IniReadValue("Pictures", "Away"));
                ini.IniWriteValue("Team", "Color", ini2.IniReadValue("Pictures", "Away Color"));
                teamDataSide = 0;
            }
        }

        /// <summary>
        /// Resets the match state: stops timer4, restores the default team names, zeroes scores,
        /// set counts and timeouts, clears the per-set fields and sets the set counter to 1; it is
        /// called after confirmation from the button and with no confirmation from the web remote.
        /// </summary>
        private void StartNewGame()
        {
            timer4.Stop();//Timer

            label1.Text = "00:00";
            txtHome.Text = "Home";
            txtAway.Text = "Away";

            // Changing label1, label32 and label35 fires their TextChanged handlers, which copy
            // the new values onto Form1, so the board resets as well.
            label32.Text = "0";
            label35.Text = "0";
            textBox1.Text = "0";
            textBox55.Text = "0";
            txtTimeOutHome.Text = "0";
            txtTimeOutAway.Text = "0";
            textBox68.Text = "1";

            textBox56.Text = ""; textBox57.Text = ""; textBox58.Text = ""; textBox59.Text = ""; textBox60.Text = ""; textBox61.Text = ""; textBox62.Text = ""; textBox63.Text = "";
            textBox64.Text = ""; textBox65.Text = ""; textBox66.Text = ""; textBox67.Text = "";

            pictureBox5.Visible = false;
            pictureBox6.Visible = false;

            // whichSet and textBox68 are both set to 1, so the field and the text box agree at the
            // start of a match.
            whichSet = 1;

            ResetPictures();

            //Board
            try
            {
                // The board part is in its own try, so a missing Form1 does not stop the reset of
                // this form.
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.pictureBox3.Visible = false;
                fr.pictureBox4.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// Asks for confirmation before resetting; only Yes starts a new game.
        /// </summary>
        private void btnNewGame_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.NewGameWillBePrepared, Resources.btnNewGame, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                StartNewGame();
            }
        }

        /// <summary>
        /// The button's BackColor records the state: White means the board shows the game, Red
        /// means the off-screen panel with a clock is up. The sender and event args are not used,
        /// so the web remote calls this with nulls.
        /// </summary>
        private void btnMainBoardOff_Click(object sender, EventArgs e)
        {
            if (btnMainBoardOff.BackColor == Color.White)
            {
                try
                {
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.grpOffScreen.Visible = true;

                    // The clock is filled at once so it is not blank until the first timer tick.
                    fr.lblClock.Text = DateTime.Now.ToLongTimeString();

                    btnMainBoardOff.BackColor = Color.Red;
                    // The back colour changes only after the Form1 lookup has worked, so a missing
                    // board leaves the toggle state as it was.
                    timerOffScreen.Start();
                }
                catch { }
            }
            else
            {
                try
                {
                    Form1 fr = (Form1)Application.OpenForms["Form1"];
                    fr.grpOffScreen.Visible = false;

                    btnMainBoardOff.BackColor = Color.White;
                    timerOffScreen.Stop();
                }
                catch { }
            }
        }

        /// <summary>
        /// Refreshes the off-screen clock on Form1 on every tick while the timer runs.
        /// </summary>
        private void timerOffScreen_Tick(object sender, EventArgs e)
        {
            Form1 fr = (Form1)Application.OpenForms["Form1"];
            fr.lblClock.Text = DateTime.Now.ToLongTimeString();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.scoreapp.example/translate.html");

            }
            catch { }
        }

        /// <summary>
        /// Mirrors the left score onto Form1's label2 whenever the text changes, whether the change
        /// comes from a button, the web remote or a reset.
        /// </summary>
        private void label32_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.label2.Text = label32.Text;

            }
            catch { }
        }

        /// <summary>
        /// Mirrors the right score onto Form1's label3 in the same way.
        /// </summary>
        private void label35_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.label3.Text = label35.Text;

            }
            catch { }
        }

        /// <summary>
        /// Mirrors the game clock text onto Form1's label1, so every change here, including a web
        /// remote clock correction, also shows on the board.
        /// </summary>
        private void label1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.label1.Text = label1.Text;
            }
            catch { }
        }

        /// <summary>
        /// isWritingTitle is true only while txtHome has focus and false again once focus leaves.
        /// </summary>
        private void txtHome_Enter(object sender, EventArgs e)
        {
            isWritingTitle = true;
        }

        private void txtHome_Leave(object sender, EventArgs e)
        {
            isWritingTitle = false;
        }

        /// <summary>
        /// Counts the label down by one on each tick; for example, starting from "3" it shows "2",
        /// "1", "0", and at "0" it stops the timer, hides pnlBlock and writes r=0 under [Dynamics].
        /// </summary>
        private void timerControlBlock_Tick(object sender, EventArgs e)
        {
            // The label text is the counter, so it must hold an integer or Convert throws.
            lblWait30Secs.Text = (Convert.ToInt32(lblWait30Secs.Text) - 1).ToString();
            if (lblWait30Secs.Text == "0")
            {
                timerControlBlock.Stop();
                pnlBlock.Visible = false;
                IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                ini.IniWriteValue("Dynamics", "r", "0");
            }
        }

        /// <summary>
        /// One-shot timer: the first tick hides the update label and stops itself.
        /// </summary>
        private void timerLabelUpdate_Tick(object sender, EventArgs e)
        {
            lblAppUpdate.Visible = false;
            timerLabelUpdate.Stop();
        }

        /// <summary>
        /// Builds a string of the requested length from the digits 1 to 9, so a zero never appears;
        /// a length of 4 gives a four-digit PIN and 0 gives an empty string.
        /// </summary>
        public static string RandomNo(int length)
        {
            const string chars = "123456789";
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                // Each character takes four fresh bytes from the cryptographic generator, read as
                // an unsigned int and reduced modulo 9 to pick an index into chars.
                return new string(Enumerable.Repeat(chars, length)
                  .Select(s => { rng.GetBytes(buffer); return s[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)s.Length)]; }).ToArray());
            }
        }

        /// <summary>
        /// Returns the first IPv4 address in the host's DNS entry, in the order the list gives.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            // When this throws inside the web remote start, control goes to that method's catch
            // and its restart prompt.
            throw new Exception("No network adapters with an IPv4 address in the system!");
        }

        /// <summary>
        /// The button text doubles as state: "Start" starts the listener and "Stop" shuts it down;
        /// on machines without HttpListener support the start does nothing.
        /// </summary>
        private void btnWebRemote_Click(object sender, EventArgs e)
        {
            if (btnWebRemote.Text == "Start")
            {
                if (!HttpListener.IsSupported)
                {
                    return;
                }
                try
                {
                    Listener = new HttpListener();
                    Listener.Prefixes.Add(Prefix);
                    Listener.Start();

                    // Only one request is waited for here; the callback waits for the next one
                    // before handling the current request.
                    Listener.BeginGetContext(GetContextCallback, null);

                    btnWebRemote.Text = "Stop";

                    pnlWebRemote.Visible = true;

                    // A new PIN is made on each start, so pages opened for an earlier session must
                    // use the new one.
                    webRemoteKey = RandomNo(4);
                    lblWebRemoteKey.Text = "PIN: " + webRemoteKey;
                    // The URL shown uses the first local IPv4 address and port 3070; if no IPv4
                    // address is found, the exception lands in the catch below.
                    txtWebRemoteUrl.Text = "http://" + GetLocalIPAddress() + ":3070";
                }
                catch
                {

                    // Any failure while starting ends up here; after Yes, a process that is not
                    // already an administrator stores web=1 under [Dynamics], relaunches through
                    // RunElevated and exits, while an elevated one does nothing more.
                    if (MessageBox.Show("App will restart and configure web remote control.\nThis process is required only once.\nConfirm?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                        bool elevated = principal.IsInRole(WindowsBuiltInRole.Administrator);
                        if (!elevated)
                        {
                            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                            ini.IniWriteValue("Dynamics", "web", "1");

                            RunElevated(System.Windows.Forms.Application.ExecutablePath);
                            Close();
                            System.Windows.Forms.Application.Exit();
                        }
                    }

                }


            }
            else
            {

                // Stopping the listener makes the pending callback's EndGetContext throw, and that
                // callback's empty catch absorbs it.
                Listener.Stop();
                btnWebRemote.Text = "Start";
                pnlWebRemote.Visible = false;

            }
        }

        /// <summary>
        /// Runs on a thread-pool thread for each request: it ends the wait, queues the next wait at
        /// once so requests keep arriving, passes the raw URL to the UI thread and answers with the
        /// HTML page from the resources.
        /// </summary>
        private void GetContextCallback(IAsyncResult ar)
        {
            try
            {

                HttpListenerContext context = Listener.EndGetContext(ar);

                Listener.BeginGetContext(GetContextCallback, null);

                // The call is synchronous through Invoke, so the command has been applied before
                // the page is built.
                SetTextWebRemote(context.Request.RawUrl);

                string strResp = Resources.remotewithcode;

                // Team names are HTML-encoded before being put in place of the placeholders, so
                // characters such as < or & in a name do not break the page.
                strResp = strResp.Replace("leftSideTeam", WebUtility.HtmlEncode(txtHome.Text));
                strResp = strResp.Replace("rightSideTeam", WebUtility.HtmlEncode(txtAway.Text));

                var encodedResponse = Encoding.UTF8.GetBytes(strResp);
                var clientResponse = context.Response;
                clientResponse.ContentType = "text/html";
                // ContentLength64 is the UTF-8 byte count, not the character count, so non-ASCII
                // names are counted correctly.
                clientResponse.ContentLength64 = encodedResponse.Length;
                clientResponse.StatusCode = 200;
                clientResponse.OutputStream.Write(encodedResponse, 0, encodedResponse.Length);
                clientResponse.OutputStream.Close();
            }
            catch { } // suppress PropertyDisposed Exception 
        }

        //Set task order
        public void SetTextWebRemote(string text)
        {
            //prevent crossoperation timer tick and gui thread
            if (this.txtWebRemoteSetText.InvokeRequired)
            {

                // When called from the listener thread, the same method is invoked again on the UI
                // thread, where the else branch sets the text and runs the command.
                SetTextCallback d = new SetTextCallback(SetTextWebRemote);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                txtWebRemoteSetText.Text = text;
                webRemoteControl();
            }
        }

        /// <summary>
        /// Parses the last request URL: if it contains the PIN anywhere, the command is everything
        /// after the first occurrence of the PIN, and the status turns green even for an unknown
        /// command.
        /// </summary>
        private void webRemoteControl()
        {

            if (txtWebRemoteSetText.Text.Contains(webRemoteKey))
            {
                lblWebRemoteStatus.Text = "Last transmission status: OK";
                lblWebRemoteStatus.ForeColor = Color.Green;
                string pinandbutton = txtWebRemoteSetText.Text;
                // For example, with PIN "4821" and URL "/4821sh1", IndexOf gives 1, the start is 5
                // and the length 8 - 1 - 4 = 3, so buttontask is "sh1".
                string buttontask = pinandbutton.Substring(pinandbutton.IndexOf(webRemoteKey) + webRemoteKey.Length, pinandbutton.Length - pinandbutton.IndexOf(webRemoteKey) - webRemoteKey.Length);

                // The commands are compared exactly, so a trailing query string or slash makes
                // nothing match.
                if (buttontask == "mcs") //Main clock start
                {
                    startMainTimer();
                }

                if (buttontask == "mcp") //Main clock pause
                {
                    pauseMainTimer();
                }

                if (buttontask == "sh1") //Home score plus
                {
                    homeScore1();
                }

                if (buttontask == "sa1") //Away score plus
                {
                    awayScore1();
                }


                if (buttontask == "shc") //HomeScore correction
                {
                    homeScoreCorrection();
                }

                if (buttontask == "sac") //AwayScore correction
                {
                    awayScoreCorrection();
                }

                if (buttontask == "rep") //Period plus
                {
                    periodPlus();
                }

                if (buttontask == "rem") //Period minus
                {
                    periodMinus();
                }

                // A new game from the web remote skips the confirmation asked by btnNewGame_Click.
                if (buttontask == "new") // New game
                {
                    StartNewGame();
                }

                if (buttontask == "swt") // Switch game
                {
                    SwitchGame();
                }

                if (buttontask == "off") // board off
                {
                    // Passing null is fine because the handler reads neither argument; the action
                    // toggles, so each "off" flips the board state.
                    btnMainBoardOff_Click(null,null);
                }

                if (buttontask == "hor") // horn
                {
                    btnHorn_Click(null, null);
                }


                if (buttontask.StartsWith("crc")) // clockreset correction
                {
                    // The digits after "crc" become the clock, with each "c" turned into a colon:
                    // "crc12c30" becomes "12:30".
                    label1.Text = buttontask.Substring(3, buttontask.Length - 3).Replace("c", ":");

                }
            }

            else
            {
                // A URL without the PIN changes nothing except this red status.
                lblWebRemoteStatus.Text = "Check PIN on webpage";
                lblWebRemoteStatus.ForeColor = Color.Red;

            }

        }

        /// <summary>
        /// Opens the shown web remote URL in the default browser; any launch failure is ignored.
        /// </summary>
        private void btnWebRemoteOpenLink_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(txtWebRemoteUrl.Text);
            }
            catch { }
        }

        /// <summary>
        /// One handler serves both buttons and tells them apart by their text: "+" adds one, any
        /// other text subtracts one but never below 0, for example "2" becomes "1" and "0" stays
        /// "0"; non-numeric text is left as it is.
        /// </summary>
        private void btnSetHomeCorrectPlus_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (btn.Text == "+")
            {
                try { textBox1.Text = (Convert.ToInt32(textBox1.Text) + 1).ToString(); }
                catch { }
            }
            else
            {
                try
                {
                    if (Convert.ToInt32(textBox1.Text) > 0)
                        textBox1.Text = (Convert.ToInt32(textBox1.Text) - 1).ToString();
                }
                catch { }
            }
        }

        /// <summary>
        /// Same as the left-side handler, applied to textBox55.
        /// </summary>
        private void btnSetAwayCorrectPlus_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (btn.Text == "+")
            {
                try { textBox55.Text = (Convert.ToInt32(textBox55.Text) + 1).ToString(); }
                catch { }
            }
            else
            {
                try
                {
                    if (Convert.ToInt32(textBox55.Text) > 0)
                        textBox55.Text = (Convert.ToInt32(textBox55.Text) - 1).ToString();
                }
                catch { }
            }
        }
        /// <summary>
        /// Loads all team names from team_db.db in alphabetical order into both list boxes,
        /// clearing them first so they hold the same list each time; any database error leaves the
        /// lists as they were.
        /// </summary>
        private void GetTeams()
        {
            try
            {
                string connectionString = "data source=" + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/team_db.db;";

                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    SQLiteCommand cmd = new SQLiteCommand(con);
                    con.Open();

                    cmd.CommandText = "SELECT * FROM team ORDER BY name ASC";

                    SQLiteDataAdapter adapt = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();

                    adapt.Fill(dt);
                    listBox2.Items.Clear();
                    listBox3.Items.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        listBox2.Items.Add(dt.Rows[i]["name"].ToString());
                        listBox3.Items.Add(dt.Rows[i]["name"].ToString());
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Adds a team: an empty name is ignored, the chosen logo is copied first, then the name is
        /// inserted and the lists reloaded.
        /// </summary>
        private void btnAddTeam_Click(object sender, EventArgs e)
        {
            if (txtAddTeam.Text == "") return;

            try
            {
                string connectionString = "data source=" + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/team_db.db;";

                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    // The logo is saved as logo/<team name>.png, overwriting an existing one,
                    // whatever the source format, because the file is copied byte for byte; if the
                    // copy throws, the insert is skipped too.
                    if (imagePath != "") File.Copy(imagePath, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo/" + txtAddTeam.Text + ".png", true);

                    SQLiteCommand cmd = new SQLiteCommand(con);
                    con.Open();

                    cmd.CommandText = "INSERT INTO team (name) VALUES (@name)";
                    // The name goes in as a parameter, so quotes in a team name do not alter the
                    // SQL.
                    cmd.Parameters.AddWithValue("@name", txtAddTeam.Text);
                    cmd.ExecuteNonQuery();
                    
                    // The lists are reloaded before the inputs are cleared, so the new team
                    // appears right away.
                    GetTeams();

                    txtAddTeam.Text = "";
                    imagePath = "";
                    pictureBox13.Image = null;
                }
            }
            catch { }
        }

        private void btnSetImage_Click(object sender, EventArgs e)
        {
            openFileDialog6.ShowDialog();
        }

        /// <summary>
        /// imagePath is set only after the image has loaded, so a file that cannot be read as an
        /// image is not used later as the team logo.
        /// </summary>
        private void openFileDialog6_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                pictureBox13.Image = Image.FromFile(openFileDialog6.FileName);
                imagePath = openFileDialog6.FileName;
            }
            catch { }
        }

        private void btnAddTeamClear_Click(object sender, EventArgs e)
        {
            txtAddTeam.Text = "";
            imagePath = "";
            pictureBox13.Image = null;
        }

        /// <summary>
        /// Shows the logo for the selected team from logo/&lt;name&gt;.png, the same name
        /// btnAddTeam_Click uses when it saves a logo.
        /// </summary>
        private void listBox2_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                pictureBox16.Image = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo/" + listBox2.SelectedItem.ToString() + ".png");
            }
            catch
            {
                // A team without a logo file, or no selection at all, ends with an empty picture
                // instead of the previous team's logo.
                pictureBox16.Image = null;
            }
        }

    }
}
