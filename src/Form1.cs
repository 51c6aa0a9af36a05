/*
 * Shows the scoreboard that the control panel opens and fills, and lets its parts be dragged into
 * a new layout. On load it copies the two team pictures, the logo, the set title and the font
 * choice from the open Form3. While `isEditing` is true, each top-level control follows the left
 * mouse button. `btnFinishDesign_Click` ends that mode, hides the design aids and hands the
 * redesign button on Form3 back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolneVan
{
    public partial class Form1 : Form
    {
        public bool isEditing;
        public int dataforfont = 3;

        public Form1()
        {
            InitializeComponent();
            // Only the form's direct children get the drag handlers; controls nested inside panels
            // or groups never move on their own.
            foreach (Control ctl in Controls)
            {
                ctl.MouseDown += new MouseEventHandler(control_MouseDown);
                ctl.MouseMove += new MouseEventHandler(control_MouseMove);
            }
        }

        /// <summary>
        /// Shared by every dragged control and held in that control's own coordinates, so only one
        /// drag at a time is tracked.
        /// </summary>
        private Point dragStart;

        private void Form1_Load(object sender, EventArgs e)
        {
            btnFinishDesign.Text = Properties.Resources.btnSave;
            try
            {
                // `OpenForms` gives null when no Form3 is open, so the next line throws and the
                // empty catch skips the rest of the copying.
                Form3 panel = (Form3)Application.OpenForms["Form3"];
                pictureBox39.Image = panel.pictureBox14.Image;
                pictureBox40.Image = panel.pictureBox15.Image;
                pictureBoxLogo.Image = panel.pictureBox9.Image;
                label6.Text = panel.txtSet.Text;
                dataforfont = panel.dataforfont;
                // `dataforfont` must be 0 to 3 here, or the array index in `fontselect` throws and
                // the catch swallows it.
                fontselect();
            }
            catch { }
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            dragStart = e.Location;
        }

        /// <summary>
        /// In design mode the board's parts follow the mouse while its left button is down.
        /// </summary>
        private void control_MouseMove(object sender, MouseEventArgs e)
        {
            if (isEditing && e.Button == MouseButtons.Left)
            {
                Control ctl = (Control)sender;
                // The control moves by the distance from the grab point, so the grabbed pixel
                // stays under the cursor. For example, a press at x=10 and a move to x=40 add 30
                // to `Left`.
                ctl.Left += e.X - dragStart.X;
                ctl.Top += e.Y - dragStart.Y;
            }
        }

        private void btnFinishDesign_Click(object sender, EventArgs e)
        {
            isEditing = false;
            panel23.Visible = false;
            // Only buttons one level inside top-level panels are hidden; buttons placed straight
            // on the form stay as they are.
            foreach (Control ctl in Controls)
            {
                if (ctl is Panel)
                {
                    foreach (Control ctr in ctl.Controls)
                    {
                        if (ctr is Button)
                            ctr.Visible = false;
                    }
                }
            }
            pictureBox3.Visible = false;
            pictureBox4.Visible = false;

            try
            {
                Form3 panel = (Form3)Application.OpenForms["Form3"];
                panel.btnRedesignMainBoard.Text = Properties.Resources.btnRedesignMainBoard;
                panel.btnRedesignMainBoard.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Sets the clock and score fonts to one of four families: dataforfont 0 to 3 is font 1 to 4.
        /// </summary>
        public void fontselect()
        {
            string[] families = { "Arial", "Times New Roman", "Courier New", "Verdana" };
            string family = families[dataforfont];
            label1.Font = new Font(family, label1.Font.Size, FontStyle.Bold);
            label2.Font = new Font(family, label2.Font.Size, FontStyle.Bold);
            label3.Font = new Font(family, label3.Font.Size, FontStyle.Bold);
        }
    }
}
