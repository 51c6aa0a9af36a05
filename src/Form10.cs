/*
 * Shows the installed product version and a link that opens the program's web page through the
 * shell, ignoring any failure to start it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SolneVan
{
    public partial class Form10 : Form
    {
        private Label lblVersion;
        private LinkLabel linkLabel1;

        public Form10()
        {
            InitializeComponent();
            lblVersion.Text = "Installed version: " + Application.ProductVersion;
        }

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.linkLabel1 = new LinkLabel();
            this.lblVersion.Location = new Point(20, 20);
            this.lblVersion.Size = new Size(300, 20);
            this.linkLabel1.Location = new Point(20, 50);
            this.linkLabel1.Size = new Size(300, 20);
            this.linkLabel1.Text = "http://www.scoreapp.example";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.linkLabel1);
            this.ClientSize = new Size(340, 90);
            this.Name = "Form10";
            this.Text = "Check for updates";
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.scoreapp.example");
            }
            catch { }
        }
    }
}
