/*
 * Runs the operator's control panel for the scoreboard window. Buttons, timers and text-change
 * handlers update this form's own controls and then copy the same values onto Form1, which they
 * find by name through Application.OpenForms. Every board update sits in a try block: when the
 * board is closed the lookup gives null, the member access throws, and the change stays on the
 * panel only. Pictures, colours, font, horn sound and the web service ID are kept in settings.ini
 * in the user's Documents folder, and teams are kept in a SQLite file beside it. timer4 counts the
 * set clock, timer6 copies the clock view to the board, and timer7 posts the live score while the
 * web service runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using Ini;
using System.Net.Http;

using SolneVan.Properties;
using System.Diagnostics;
using System.Net;

namespace SolneVan
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// Deletes every row whose name matches the team selected in listBox2, then calls GetTeams.
        /// With nothing selected, SelectedItem is null and ToString throws, so the catch leaves the
        /// database unchanged.
        /// </summary>
        private void btnDeleteTeam_Click(object sender, EventArgs e)
        {
            try
            {            
                // The database path is built the same way as the one DBConfig creates, so both
                // point at the same team_db.db.
                string connectionString = "data source=" + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/team_db.db;";

                using (SQLiteConnection con = new SQLiteConnection(connectionString))
                {
                    SQLiteCommand cmd = new SQLiteCommand(con);
                    con.Open();


                    cmd.CommandText = "DELETE FROM team WHERE name=@name";
                    // The name is bound as a parameter rather than joined into the SQL text, so
                    // quotes in a team name cannot change the statement.
                    cmd.Parameters.AddWithValue("@name", listBox2.SelectedItem.ToString());
                    cmd.ExecuteNonQuery();

                    GetTeams();

                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the team picker and records which side the chosen team will fill;
        /// btnSelectTeam_Click reads selectedTeamIsHome later.
        /// </summary>
        private void btnSelectTeamHome_Click(object sender, EventArgs e)
        {
            pnlSelectTeam.Visible = true;
            selectedTeamIsHome = true;
        }

        private void btnSelectTeamAway_Click(object sender, EventArgs e)
        {
            pnlSelectTeam.Visible = true;
            selectedTeamIsHome = false;
        }

        private void btnSelectTeamClose_Click(object sender, EventArgs e)
        {
            pnlSelectTeam.Visible = false;
        }

        /// <summary>
        /// Puts the team picked in listBox3 on the side chosen by the home or away button, and
        /// loads that team's logo into the panel and the board. With no selection, ToString on a
        /// null item throws, the outer catch runs, and the picker stays open because the line that
        /// hides it is skipped.
        /// </summary>
        private void btnSelectTeam_Click(object sender, EventArgs e)
        {

            try
            {
                if (selectedTeamIsHome == true)
                {
                    txtHome.Text = listBox3.SelectedItem.ToString();
                    try
                    {

                        // The logo file is named after the team, e.g. "Eagles" loads
                        // logo/Eagles.png; a missing or unreadable file falls to the catch below
                        // and shows the default ball image.
                        pictureBox14.Image = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo/" + txtHome.Text + ".png");
                        // The panel has two picture boxes per side: pictureBox14 and pictureBox8
                        // for home, pictureBox15 and pictureBox10 for away. Both boxes of a side
                        // always get the same image.
                        pictureBox8.Image = pictureBox14.Image;

                        try
                        {
                            // Only the board update is wrapped here, so a closed board does not
                            // send control to the outer catch and replace a logo that loaded
                            // correctly.
                            Form1 fr = (Form1)Application.OpenForms["Form1"];
                            fr.pictureBox39.Image = pictureBox14.Image;
                        }
                        catch { }
                    }
                    catch
                    {
                        pictureBox14.Image = Resources.volleyballNew;
                        pictureBox8.Image = Resources.volleyballNew;
                        try
                        {
                            Form1 fr = (Form1)Application.OpenForms["Form1"];
                            fr.pictureBox39.Image = pictureBox14.Image;
                        }
                        catch { }
                    }
                }
                else
                {
                    txtAway.Text = listBox3.SelectedItem.ToString();
                    try
                    {

                        pictureBox15.Image = Image.FromFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo/" + txtAway.Text + ".png");
                        pictureBox10.Image = pictureBox15.Image;

                        try
                        {
                            Form1 fr = (Form1)Application.OpenForms["Form1"];
                            fr.pictureBox40.Image = pictureBox15.Image;
                        }
                        catch { }
                    }
                    catch
                    {
                        pictureBox15.Image = Resources.volleyballNew;
                        pictureBox10.Image = Resources.volleyballNew;

                        try
                        {
                            Form1 fr = (Form1)Application.OpenForms["Form1"];
                            fr.pictureBox40.Image = pictureBox15.Image;
                        }
                        catch { }
                    }
                }

                pnlSelectTeam.Visible = false;
            }
            catch { }
        }
        /// <summary>
        /// Must run before anything reads teams. CreateDirectory also creates the missing parent
        /// folder, and the embedded team_db resource is written out only when no database file
        /// exists yet, so saved teams are never overwritten.
        /// </summary>
        private void DBConfig()
        {
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo"))
            {
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/logo");
            }
            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/team_db.db"))
            {
                File.WriteAllBytes(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Evvidex Volleyball Scoreboard/team_db.db", Resources.team_db);
            }

            GetTeams();
        }
    
        private void btnTimeOutPlusHome_Click(object sender, EventArgs e)
        {
            // The text is compared as a string, so the count stays between 0 and 9 only while the
            // box holds a plain digit; text that is not a number is left as it is.
            try
            {
                if (txtTimeOutHome.Text != "9")
                    txtTimeOutHome.Text = (Convert.ToInt32(txtTimeOutHome.Text) + 1).ToString();
            }
            catch { }
        }

        /// <summary>
        /// The count stops at "9" by exact text match, as with the home counter.
        /// </summary>
        private void btnTimeOutPlusAway_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtTimeOutAway.Text != "9")
                    txtTimeOutAway.Text = (Convert.ToInt32(txtTimeOutAway.Text) + 1).ToString();
            }
            catch { }
        }

        /// <summary>
        /// The count stops at "0" by exact text match, so a count of 0 never goes negative. Text
        /// that is not a number throws in Convert and is left unchanged.
        /// </summary>
        private void btnTimeOutMinusHome_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtTimeOutHome.Text != "0")
                    txtTimeOutHome.Text = (Convert.ToInt32(txtTimeOutHome.Text) - 1).ToString();
            }
            catch { }
        }

        private void btnTimeOutMinusAway_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtTimeOutAway.Text != "0")
                    txtTimeOutAway.Text = (Convert.ToInt32(txtTimeOutAway.Text) - 1).ToString();
            }
            catch { }
        }

        /// <summary>
        /// Fires on every change to the text, including the resets in btnFinishSet and the swap in
        /// SwitchGame, so the board always shows the panel's value.
        /// </summary>
        private void txtTimeOutHome_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.txtTimeOutHome.Text = txtTimeOutHome.Text;
            }
            catch { }
        }

        private void txtTimeOutAway_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.txtTimeOutAway.Text = txtTimeOutAway.Text;
            }
            catch { }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            new Form10().Show();
        }

        /// <summary>
        /// Unchecking stops the upload timer and sets the button back to "Start", so the button
        /// text still matches the timer state that btnStartWEBService_Click toggles on.
        /// </summary>
        private void chkActivateWEBService_CheckedChanged(object sender, EventArgs e)
        {
            if (chkActivateWEBService.Checked)
            {
                grpWebService.Enabled = true;
            }
            else
            {
                grpWebService.Enabled = false;
                timer7_webServiceReg.Stop();
                btnStartWEBService.Text = "Start";
            }
        }

        /// <summary>
        /// Each tick uploads once. While registration is false, each tick also adds one to
        /// unregisteredCount, and at 60 such ticks the web service is switched off and the checkbox
        /// is locked. Because the upload is not awaited, it finishes after this handler returns.
        /// </summary>
        private void timer7_webServiceReg_Tick(object sender, EventArgs e)
        {
            if (registration == false) unregisteredCount += 1;

            ToCloud();

            if (unregisteredCount >= 60)
            {
                chkActivateWEBService.Enabled = false;
                chkActivateWEBService.Checked = false;
                grpWebService.Enabled = false;
                timer7_webServiceReg.Stop();
                btnStartWEBService.Text = "Start";
                lblRegisterWarning.Visible = true;
            }
        }

        /// <summary>
        /// Opens the page in the default browser; if no handler can be started, the failure is
        /// swallowed.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/livegamevolleyball.html");
            }
            catch { }
        }

        /// <summary>
        /// Posts a snapshot as form fields. domain is the web service ID, a2 and a3 are the team
        /// names, a4 is the set clock, a5 and a6 are the home and away points, a7 and a8 are the
        /// sets won, a9 is the set number, and a10 is the local time. The method is async void, so
        /// callers cannot wait for it, and every network or HTTP failure is swallowed.
        /// </summary>
        private async void ToCloud()
        {
            var values = new Dictionary<string, string>
            {
                {"domain", textBox3.Text},
                {"a1", textBox27.Text},
                {"a2", txtHome.Text},
                {"a3", txtAway.Text},
                {"a4", label1.Text},
                {"a5", label32.Text},
                {"a6", label35.Text},
                {"a7", textBox1.Text},
                {"a8", textBox55.Text},
                {"a9", textBox68.Text},
                {"a10", DateTime.Now.ToShortTimeString()}
            };

            try
            {
                var content = new FormUrlEncodedContent(values);
                var response = await remoteClient.PostAsync("https://www.vendor.example/cloud/upload.php", content);
                await response.Content.ReadAsStringAsync();
            }
            catch { }
        }

        /// <summary>
        /// The web service ID is read fresh from settings.ini on each click. A value shorter than
        /// four characters, including the empty value when the key is missing, is replaced by a new
        /// eight-digit ID and saved, so later runs reuse it.
        /// </summary>
        private void btnStartWEBService_Click(object sender, EventArgs e)
        {
            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            textBox3.Text = ini.IniReadValue("Sets", "wsid");
            if (textBox3.Text.Length < 4)
            {
                string webServiceID;
                Random newRandom = new Random();
                // Random.Next(0, 10) excludes its upper bound, so each of the eight characters is a
                // digit from 0 to 9, giving an ID such as "40718293".
                webServiceID = newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString() + newRandom.Next(0, 10).ToString();
                textBox3.Text = webServiceID;
                ini.IniWriteValue("Sets", "wsid", webServiceID);
            }

            // The button caption itself holds the on/off state: "Start" means the timer is
            // stopped.
            if (btnStartWEBService.Text == "Start")
            {
                timer7_webServiceReg.Start();
                btnStartWEBService.Text = "Stop";
            }
            else
            {
                timer7_webServiceReg.Stop();
                btnStartWEBService.Text = "Start";
            }
        }

        /// <summary>
        /// Saving the running version makes the version check in Form3_Load match on the next
        /// start, so the panel stays hidden until the product version changes.
        /// </summary>
        private void btnCloseNewVersion_Click(object sender, EventArgs e)
        {
            pnlNewVersionAd.Visible = false;
            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Sets", "version", Application.ProductVersion);
        }

        private HttpListener Listener;
        /// <summary>
        /// One HttpClient is created per form and reused by every ToCloud upload.
        /// </summary>
        private HttpClient remoteClient = new HttpClient();
        delegate void SetTextCallback(string text);

        /// <summary>
        /// Restores the panel from settings.ini. The culture is applied first, then DBConfig
        /// prepares the database before GetNames. Each control is set only when its key is
        /// non-empty, so a first run keeps the designer defaults.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e)
        {
            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            if (ini.IniReadValue("Language", "lang") != "")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(ini.IniReadValue("Language", "lang"));
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ini.IniReadValue("Language", "lang"));
            }

            DBConfig();
            GetNames();

            if (ini.IniReadValue("Labels", "upperhead") != "") txtFreeText.Text = ini.IniReadValue("Labels", "upperhead");
            if (ini.IniReadValue("Time", "timeout") != "") numericUpDown4.Value = Convert.ToDecimal(ini.IniReadValue("Time", "timeout"));
            if (ini.IniReadValue("Time", "periodinterval") != "") numericUpDown5.Value = Convert.ToDecimal(ini.IniReadValue("Time", "periodinterval"));
            RadioButton[] clockViews = { radioShowTimer, radioShowSystemClock, radioDisable };
            // ClockView holds a zero-based index: 0 selects the timer, 1 the system clock and 2
            // hides the clock.
            if (ini.IniReadValue("ClockView", "show") != "") clockViews[Convert.ToInt32(ini.IniReadValue("ClockView", "show"))].Checked = true;
            RadioButton[] fonts = { radioButton8, radioButton9, radioButton22, radioButton23 };
            // fonttype is stored one-based, because SelectFont writes font + 1, so one is taken
            // off here to index the array.
            if (ini.IniReadValue("Font", "fonttype") != "") fonts[Convert.ToInt32(ini.IniReadValue("Font", "fonttype")) - 1].Checked = true;
            if (ini.IniReadValue("Titles", "Set") != "")
            {
                txtSet.Text = ini.IniReadValue("Titles", "Set");
                grpSet.Text = txtSet.Text;
            }
            LoadPicture(1, ini.IniReadValue("Pictures", "Home"));
            LoadPicture(2, ini.IniReadValue("Pictures", "Away"));
            LoadPicture(3, ini.IniReadValue("Pictures", "Logo"));
            // Colours are stored as the signed ARGB integer. Opaque red, for example, is saved as
            // -65536 and rebuilt by Color.FromArgb.
            if (ini.IniReadValue("Pictures", "Home Color") != "") SetTeamColor(1, Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Pictures", "Home Color"))));
            if (ini.IniReadValue("Pictures", "Away Color") != "") SetTeamColor(2, Color.FromArgb(Convert.ToInt32(ini.IniReadValue("Pictures", "Away Color"))));
            textBox71.Text = ini.IniReadValue("Sound", "horn");
            ini.IniWriteValue("Entrance", "usesettings", "true");

            if (ini.IniReadValue("Sets", "version") != Application.ProductVersion) pnlNewVersionAd.Visible = true;
            if (ini.IniReadValue("Dynamics", "web") == "1")
            {
                try
                {
                    // Adds an HTTP URL reservation for Prefix for all users. The flag is set back
                    // to "0" right after, so the command runs only once per request, whether or
                    // not it started.
                    Process.Start("netsh", "http add urlacl url=" + Prefix + " user=Everyone");
                }
                catch { }
                ini.IniWriteValue("Dynamics", "web", "0");
            }
            if (ini.IniReadValue("Dynamics", "r") == "1")
            {
                pnlBlock.Visible = true;
                timerControlBlock.Start();
            }
            lblAppUpdate.Visible = true;
            timerLabelUpdate.Start();
            timer6.Start();
        }

        /// <summary>
        /// Creates the board window only when none is open. With more than one screen it is placed
        /// at the top-left of the second screen's working area. txtHome_TextChanged is then called
        /// by hand to push the current names and counts, since no text has changed yet.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["Form1"] == null)
            {
                Form1 fr = new Form1();
                if (Screen.AllScreens.Length > 1)
                {
                    fr.StartPosition = FormStartPosition.Manual;
                    fr.Location = Screen.AllScreens[1].WorkingArea.Location;
                }
                fr.Show();
                txtHome_TextChanged(null, null);
            }
            tabControl1.SelectedTab = tabControlPanel;
        }

        /// <summary>
        /// Copies all six values on any change, so hooking one text box to this handler refreshes
        /// the whole group on the board.
        /// </summary>
        private void txtHome_TextChanged(object sender, EventArgs e) // Names, set number, sets won and free text to the board
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.lblHome.Text = txtHome.Text;
                fr.lblAway.Text = txtAway.Text;
                fr.lblSetNo.Text = textBox68.Text;
                fr.lblSetsHome.Text = textBox1.Text;
                fr.lblSetsAway.Text = textBox55.Text;
                fr.lblFreeText.Text = txtFreeText.Text;
            }
            catch { }
        }

        private void btnPictureSelectHome_Click(object sender, EventArgs e)
        {
            // whichPicture tells the shared FileOk handler which slot the chosen file goes to.
            whichPicture = 1;
            openFileDialog1.ShowDialog();
        }

        private void btnPictureSelectAway_Click(object sender, EventArgs e)
        {
            whichPicture = 2;
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadPicture(whichPicture, openFileDialog1.FileName);
        }

        /// <summary>
        /// Shows a picture file as the home (1) or away (2) team picture or the scoreboard logo (3),
        /// on the panel and the board, and saves its path; a missing file changes nothing.
        /// </summary>
        private void LoadPicture(byte which, string fileName)
        {
            // Image.FromFile throws on an empty or missing path, so a cleared setting from
            // ResetPictures passed in at load time changes nothing. The settings are written
            // before the board lookup, so a closed board still leaves the panel and settings.ini
            // updated.
            try
            {
                Image picture = Image.FromFile(fileName);
                IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                if (which == 1)
                {
                    pictureBox14.Image = picture;
                    pictureBox8.Image = picture;
                    ini.IniWriteValue("Pictures", "Home", fileName);
                }
                if (which == 2)
                {
                    pictureBox15.Image = picture;
                    pictureBox10.Image = picture;
                    ini.IniWriteValue("Pictures", "Away", fileName);
                }
                if (which == 3)
                {
                    pictureBox9.Image = picture;
                    ini.IniWriteValue("Pictures", "Logo", fileName);
                }

                Form1 fr = (Form1)Application.OpenForms["Form1"];
                // All three board pictures are refreshed from the panel, not just the one that
                // changed.
                fr.pictureBox39.Image = pictureBox14.Image;
                fr.pictureBox40.Image = pictureBox15.Image;
                fr.pictureBoxLogo.Image = pictureBox9.Image;
            }
            catch { }
        }

        private void btnColorSelectHome_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK) SetTeamColor(1, colorDialog1.Color);
        }

        private void btnColorSelectAway_Click(object sender, EventArgs e)
        {
            if (colorDialog2.ShowDialog() == DialogResult.OK) SetTeamColor(2, colorDialog2.Color);
        }

        /// <summary>
        /// Any team value other than 1 is treated as away. The panel colour and the name box colour
        /// change together, and the ARGB integer is saved for Form3_Load to restore.
        /// </summary>
        private void SetTeamColor(int team, Color color)
        {
            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            if (team == 1)
            {
                panel14.BackColor = color;
                txtHome.BackColor = color;
                ini.IniWriteValue("Pictures", "Home Color", color.ToArgb().ToString());
            }
            else
            {
                panel15.BackColor = color;
                txtAway.BackColor = color;
                ini.IniWriteValue("Pictures", "Away Color", color.ToArgb().ToString());
            }
        }

        private void btnPictureReset_Click(object sender, EventArgs e)
        {
            ResetPictures();
        }

        private void radioButton8_CheckedChanged(object sender, EventArgs e) // Font 1
        {
            if (radioButton8.Checked) SelectFont(0);
        }

        private void radioButton9_CheckedChanged(object sender, EventArgs e) // Font 2
        {
            if (radioButton9.Checked) SelectFont(1);
        }

        private void radioButton22_CheckedChanged(object sender, EventArgs e) // Font 3
        {
            if (radioButton22.Checked) SelectFont(2);
        }

        /// <summary>
        /// Keeps the zero-based index in dataforfont here and on the board, saves it one-based, and
        /// asks the board to apply it through fontselect.
        /// </summary>
        private void SelectFont(int font)
        {
            dataforfont = font;
            try
            {
                Ini.IniFile ini = new Ini.IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
                ini.IniWriteValue("Font", "fonttype", (font + 1).ToString());

                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.dataforfont = font;
                fr.fontselect();
            }
            catch { }
        }

        /// <summary>
        /// Runs as long as timer6 is running, which starts in Form3_Load. The system clock is shown
        /// in 24-hour HH:mm form; in timer mode the board copies the panel's label1.
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e) // Clock view on the board
        {
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.label1.Visible = !radioDisable.Checked;
                if (radioShowSystemClock.Checked) fr.label1.Text = DateTime.Now.ToString("HH:mm");
                if (radioShowTimer.Checked) fr.label1.Text = label1.Text;
            }
            catch { }
        }

        /// <summary>
        /// Sets 1 to 4 each have a row of boxes for home points, away points and set time, indexed
        /// by whichSet - 1, so set 1 goes to row 0. A later set still updates the sets won but is
        /// not recorded in a row.
        /// </summary>
        private void btnFinishSet_Click(object sender, EventArgs e)
        {
            TextBox[,] setBoxes = { { textBox56, textBox57, textBox58 }, { textBox59, textBox60, textBox61 }, { textBox62, textBox63, textBox64 }, { textBox65, textBox66, textBox67 } };
            if (whichSet <= 4)
            {
                setBoxes[whichSet - 1, 0].Text = label32.Text;
                setBoxes[whichSet - 1, 1].Text = label35.Text;
                setBoxes[whichSet - 1, 2].Text = label1.Text;
            }
            // The set goes to the side with more points; for example 25 to 23 adds one to
            // textBox1. On a tie neither count changes.
            if (Convert.ToInt32(label32.Text) > Convert.ToInt32(label35.Text))
                textBox1.Text = (Convert.ToInt32(textBox1.Text) + 1).ToString();
            if (Convert.ToInt32(label35.Text) > Convert.ToInt32(label32.Text))
                textBox55.Text = (Convert.ToInt32(textBox55.Text) + 1).ToString();

            // The clock is stopped before it is reset to "00:00", so no tick runs on the cleared
            // value. whichSet and the set number both advance by one.
            timer4.Stop();
            label32.Text = "0";
            label35.Text = "0";
            txtTimeOutHome.Text = "0";
            txtTimeOutAway.Text = "0";
            label1.Text = "00:00";
            whichSet++;
            periodPlus();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            startMainTimer();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            pauseMainTimer();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            label1.Text = "00:00";
        }

        private void button18_Click(object sender, EventArgs e)
        {
            homeScore1();
        }

        private void button21_Click(object sender, EventArgs e)
        {
            awayScore1();
        }

        private void btnCorrectionHome_Click(object sender, EventArgs e)
        {
            homeScoreCorrection();
        }

        private void btnCorrectionAway_Click(object sender, EventArgs e)
        {
            awayScoreCorrection();
        }

        private void btnSwitch_Click(object sender, EventArgs e)
        {
            SwitchGame();
        }

        private void button69_Click(object sender, EventArgs e)
        {
            openFileDialog2.ShowDialog();
        }

        private void openFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            textBox71.Text = openFileDialog2.FileName;
            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Sound", "horn", textBox71.Text);
        }

        private void startMainTimer()
        {
            timer4.Start();
        }

        private void pauseMainTimer()
        {
            timer4.Stop();
        }

        /// <summary>
        /// Each tick adds one second to the mm:ss text. For example, "01:59" becomes 60 + 59 + 1 =
        /// 120 seconds and shows "02:00". Minutes are not capped: 59:59 becomes "60:00". Text that
        /// does not parse is left unchanged.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            try
            {
                string[] clock = label1.Text.Split(':');
                int seconds = Convert.ToInt32(clock[0]) * 60 + Convert.ToInt32(clock[1]) + 1;
                label1.Text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
            }
            catch { }
        }

        /// <summary>
        /// Adds a home point and shows pictureBox5 instead of pictureBox6, on the panel and through
        /// the matching pair on the board.
        /// </summary>
        private void homeScore1()
        {
            label32.Text = (Convert.ToInt32(label32.Text) + 1).ToString();
            pictureBox5.Visible = true;
            pictureBox6.Visible = false;
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.pictureBox3.Visible = true;
                fr.pictureBox4.Visible = false;
            }
            catch { }
        }

        private void awayScore1()
        {
            label35.Text = (Convert.ToInt32(label35.Text) + 1).ToString();
            pictureBox6.Visible = true;
            pictureBox5.Visible = false;
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.pictureBox4.Visible = true;
                fr.pictureBox3.Visible = false;
            }
            catch { }
        }

        /// <summary>
        /// Takes away one point but never goes below zero, and does not move the indicator pictures
        /// that homeScore1 and awayScore1 set.
        /// </summary>
        private void homeScoreCorrection()
        {
            if (Convert.ToInt32(label32.Text) > 0)
                label32.Text = (Convert.ToInt32(label32.Text) - 1).ToString();
        }

        private void awayScoreCorrection()
        {
            if (Convert.ToInt32(label35.Text) > 0)
                label35.Text = (Convert.ToInt32(label35.Text) - 1).ToString();
        }

        private void periodPlus()
        {
            textBox68.Text = (Convert.ToInt32(textBox68.Text) + 1).ToString();
        }

        /// <summary>
        /// The set number never goes below 1.
        /// </summary>
        private void periodMinus()
        {
            if (Convert.ToInt32(textBox68.Text) > 1)
                textBox68.Text = (Convert.ToInt32(textBox68.Text) - 1).ToString();
        }

        /// <summary>
        /// Swaps every per-side value at once: names, points, sets won, timeouts, pictures and
        /// colours. The second picture box of each side is reassigned after the swap so both panel
        /// boxes of a side still match.
        /// </summary>
        private void SwitchGame()
        {
            string name = txtHome.Text; txtHome.Text = txtAway.Text; txtAway.Text = name;
            string score = label32.Text; label32.Text = label35.Text; label35.Text = score;
            string sets = textBox1.Text; textBox1.Text = textBox55.Text; textBox55.Text = sets;
            string timeOut = txtTimeOutHome.Text; txtTimeOutHome.Text = txtTimeOutAway.Text; txtTimeOutAway.Text = timeOut;

            Image picture = pictureBox14.Image; pictureBox14.Image = pictureBox15.Image; pictureBox15.Image = picture;
            pictureBox8.Image = pictureBox14.Image;
            pictureBox10.Image = pictureBox15.Image;

            Color color = panel14.BackColor; panel14.BackColor = panel15.BackColor; panel15.BackColor = color;
            color = txtHome.BackColor; txtHome.BackColor = txtAway.BackColor; txtAway.BackColor = color;

            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.pictureBox39.Image = pictureBox14.Image;
                fr.pictureBox40.Image = pictureBox15.Image;
            }
            catch { }
        }

        /// <summary>
        /// SoundPlayer.Play loads and plays the file on another thread, so the interface is not
        /// held up. An empty or missing path, or a load failure, is swallowed.
        /// </summary>
        private void btnHorn_Click(object sender, EventArgs e)
        {
            try
            {
                new System.Media.SoundPlayer(textBox71.Text).Play();
            }
            catch { }
        }

        /// <summary>
        /// Puts the default ball image back on both team pictures on the panel and the board, and
        /// clears the saved paths. The scoreboard logo and the team colours are not changed.
        /// </summary>
        private void ResetPictures()
        {
            pictureBox14.Image = Resources.volleyballNew;
            pictureBox8.Image = Resources.volleyballNew;
            pictureBox15.Image = Resources.volleyballNew;
            pictureBox10.Image = Resources.volleyballNew;
            try
            {
                Form1 fr = (Form1)Application.OpenForms["Form1"];
                fr.pictureBox39.Image = Resources.volleyballNew;
                fr.pictureBox40.Image = Resources.volleyballNew;
            }
            catch { }

            IniFile ini = new IniFile(Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString() + "/Evvidex Volleyball Scoreboard/settings.ini");
            ini.IniWriteValue("Pictures", "Home", "");
            ini.IniWriteValue("Pictures", "Away", "");
        }

        /// <summary>
        /// With the runas verb and shell execution, Windows asks for elevation before starting the
        /// file. If the prompt is declined, Process.Start throws and the catch swallows it.
        /// </summary>
        private void RunElevated(string fileName)
        {
            try
            {
                ProcessStartInfo processInfo = new ProcessStartInfo(fileName);
                processInfo.Verb = "runas";
                processInfo.UseShellExecute = true;
                Process.Start(processInfo);
            }
            catch { }
        }

        /// <summary>
        /// Disposes the designer's component container only when called through Dispose, not from a
        /// finalizer, then lets the base form release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
