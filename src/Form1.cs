using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolneVan
{
    public partial class Form1 : Form
    {
        public bool isEditing;
        public int data = 3;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the clock and score fonts to one of four families: data 0 to 3 is font 1 to 4.
        /// </summary>
        public void fontselect()
        {
            string[] families = { "Arial", "Times New Roman", "Courier New", "Verdana" };
            string family = families[data];
            label1.Font = new Font(family, label1.Font.Size, FontStyle.Bold);
            label2.Font = new Font(family, label2.Font.Size, FontStyle.Bold);
            label3.Font = new Font(family, label3.Font.Size, FontStyle.Bold);
        }
    }
}
