/*
 * Holds the private state and the control references of a Windows Forms window, builds those
 * controls in its constructor, and sets their captions from the generated string resources. The
 * constructor only calls InitializeComponent. GetNames then writes a resource string into the Text
 * of each listed control, so it can run only after construction has finished. Each
 * Properties.Resources property looks its string up for the resource culture, or the current UI
 * culture when none is set. Running GetNames again after a culture change therefore relabels the
 * window. Several controls share one resource key, so editing one string changes all of them
 * together.
 */
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

namespace SolneVan
{
    public partial class Form3 : Form
    {
        /// <summary>
        /// As bytes these two hold values from 0 to 255 and start at 0 until something assigns
        /// them.
        /// </summary>
        byte whichPicture, level;
        /// <summary>
        /// Public, so other classes can read or set it directly. It is false until something
        /// assigns it.
        /// </summary>
        public bool registration;
        private string toplam;
        private int deger;
        private string aradeger;
        private string UpperHead;
        private int teamDataSide;
        private bool isWritingTitle = false;
        /// <summary>
        /// Written as an HTTP listener URL prefix in which the + host is the strong wildcard. A
        /// listener given this prefix answers requests for any host name on port 3070 over plain
        /// HTTP. On Windows, binding such a wildcard normally needs administrator rights or a
        /// matching URL reservation. Being const, the value is compiled into every place that uses
        /// it.
        /// </summary>
        private const string Prefix = "http://+:3070/";
        /// <summary>
        /// It has no initializer, so it is null until assigned, and code that reads it must allow
        /// for that.
        /// </summary>
        private string webRemoteKey;
        private bool selectedTeamIsHome = false;
        private bool period = true;
        private int loginEntry = 4;
        private int whichSet = 1;
        private string imagePath = "";
        private int unregisteredCount = 0;
        /// <summary>
        /// Public and mutable, so code outside the form can change it. Each new Form3 starts it at
        /// 3.
        /// </summary>
        public int dataforfont = 3;
        /// <summary>
        /// Starts null and is only filled if InitializeComponent creates it, so disposal code has
        /// to check it for null before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every control field from here down is assigned inside InitializeComponent. Before the
        /// constructor has made that call each one is null, and any member that touches them, such
        /// as GetNames, would throw a NullReferenceException.
        /// </summary>
        private Button btnNext;
        private TabControl tabControl1;
        private TabPage tabControlPanel;
        private TabPage tabFirstStep;
        private TextBox txtFreeText;
        private Button btnSave;
        /// <summary>
        /// The timer type is written with its full namespace because System.Threading, imported
        /// above, also declares a Timer class. A bare Timer would be ambiguous and would not
        /// compile.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Label label1;
        private TabPage tabSettings;
        private Button btnPause;
        private Button btnStart;
        private Button btnReset;
        private System.Windows.Forms.Timer timer2;
        private Label label32;
        private Button button20;
        private Button button19;
        private Button button18;
        private Button button21;
        private Button button22;
        private Button button23;
        private Label label35;
        private Button btnCorrectionAway;
        private Button btnCorrectionHome;
        private GroupBox grpTimer;
        private Button btnTimerPause;
        private Button btnTimerStart;
        private TextBox textBox29;
        private Label lblSec;
        private System.Windows.Forms.Timer timer3;
        private Button btnPeriodInterval;
        private Button btnTimeOut;
        private GroupBox grpPeriodInterval;
        private NumericUpDown numericUpDown5;
        private GroupBox grpTimeOut;
        private NumericUpDown numericUpDown4;
        private GroupBox grpFont;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private GroupBox grpShortcuts;
        private TextBox textBox32;
        private TextBox textBox31;
        private Label lblShortcutsHome;
        private Label lblPeriodPause;
        private TextBox textBox30;
        private Label lblPeriodStart;
        private Label label65;
        private Label label67;
        private Label label66;
        private Label lblEditNames;
        private Button button12;
        private Panel panel3;
        /// <summary>
        /// Public controls like this one can be reached from other classes, so renaming or retyping
        /// them can break code outside this form.
        /// </summary>
        public PictureBox pictureBox4;
        public PictureBox pictureBox5;
        private Panel panel4;
        public PictureBox pictureBox6;
        public PictureBox pictureBox7;
        private CheckBox chkHideButtons;
        private Button btnHorn;
        private Label lblMin;
        private TextBox textBox33;
        private TabPage tabAbout;
        private Label label71;
        private Label label72;
        private Label label73;
        private TextBox textBox34;
        private Label lblShortcutsAway;
        private ColorDialog colorDialog1;
        private TabPage tabRegister;
        private GroupBox grpClock;
        private System.Windows.Forms.Timer timer4;
        private CheckBox chkSlide;
        private System.Windows.Forms.Timer timer5;
        private Button btnFinishSet;
        private TextBox textBox55;
        private TextBox textBox1;
        private GroupBox groupBox29;
        private TextBox textBox58;
        private TextBox textBox57;
        private Label label99;
        private TextBox textBox56;
        private GroupBox groupBox32;
        private TextBox textBox65;
        private TextBox textBox66;
        private Label label102;
        private TextBox textBox67;
        private GroupBox groupBox31;
        private TextBox textBox62;
        private TextBox textBox63;
        private Label label101;
        private TextBox textBox64;
        private GroupBox groupBox30;
        private TextBox textBox59;
        private TextBox textBox60;
        private Label label100;
        private TextBox textBox61;
        private GroupBox grpSet;
        private TextBox textBox68;
        private Label lblAppUpdate;
        private GroupBox grpClockView;
        private RadioButton radioShowSystemClock;
        private RadioButton radioShowTimer;
        private System.Windows.Forms.Timer timer6;
        public RadioButton radioDisable;
        private RichTextBox richTextBox1;
        private GroupBox grpPicture;
        private Panel panel15;
        private Button btnColorSelectAway;
        private Button btnColorSelectHome;
        private Label label144;
        private Label label145;
        private Panel panel14;
        private Label lblTeamColor;
        private Button btnPictureSelectAway;
        private Button btnPictureReset;
        private Button btnPictureSelectHome;
        public PictureBox pictureBox15;
        public PictureBox pictureBox14;
        private Label lblPictureAway;
        private Label lblPictureHome;
        /// <summary>
        /// Each open-file dialog in this list is a separate instance, so each keeps its own
        /// property values, including the last chosen file name, between uses.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox10;
        private PictureBox pictureBox8;
        private ColorDialog colorDialog2;
        private Button btnSwitch;
        private Panel panel18;
        private Label label81;
        private Panel panel19;
        private Panel panel11;
        private Label label104;
        private Button button74;
        private Button button43;
        private TextBox textBox38;
        private Label label105;
        private Panel panel16;
        private Label label76;
        private Panel panel17;
        private Label label83;
        private TextBox textBox36;
        private Label label82;
        private TextBox textBox69;
        private Label label77;
        private Button button13;
        private Label label78;
        private Panel panel13;
        private Label label79;
        private Panel panel12;
        private Label label80;
        private Button btnResetToFactory;
        private PictureBox pictureBox12;
        private PictureBox pictureBox11;
        private RadioButton radioButton23;
        private RadioButton radioButton22;
        private GroupBox grpSound;
        private Button button69;
        private TextBox textBox71;
        private Button button75;
        private Label lblHorn;
        private OpenFileDialog openFileDialog2;
        /// <summary>
        /// Both team-name boxes are public and can be read from outside the form. GetNames replaces
        /// whatever they contain.
        /// </summary>
        public TextBox txtAway;
        public TextBox txtHome;
        private Panel panel23;
        private LinkLabel linkLabel4;
        private Panel panel22;
        private Label label153;
        private Panel panel1;
        private Label label64;
        private Panel panel2;
        private LinkLabel linkLabel1;
        private PictureBox pictureBox50;
        private PictureBox pictureBox1;
        private Panel panel6;
        private Button button98;
        private Button button66;
        private Label label97;
        private TabControl tabControl2;
        private TabPage tabDesign;
        private TabPage tabShortcuts;
        private TabPage tabTime;
        private TabPage tabSound;
        private GroupBox grpCustomize;
        public Button btnRedesignMainBoard;
        private TabPage tabVideo;
        private TabPage tabLanguage;
        private Button btnVideoStop;
        private Button btnPlayMain;
        private Button btnPlayPreview;
        private Label lblPreview;
        private Button btnVideoDelete;
        private Button btnVideoAdd;
        private TextBox textBox2;
        private Label lblVideoWillPlay;
        private ListBox listBox1;
        private Button button2;
        private ComboBox cboxLanguage;
        private Label lblLanguage;
        /// <summary>
        /// This is the ActiveX wrapper around the Windows Media Player control. It loads only where
        /// that COM control is registered, and hosting it needs the UI thread to run in a
        /// single-threaded apartment.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private OpenFileDialog openFileDialog3;
        private Button btnScoreboardLogo;
        public PictureBox pictureBox9;
        private Label lblScoreboardLogo;
        private TabPage tabGeneral;
        private GroupBox grpImportExportSettings;
        private Button btnExportSettings;
        private Button btnImportSettings;
        private OpenFileDialog openFileDialog4;
        private SaveFileDialog saveFileDialog3;
        private GroupBox grpTitles;
        private Button btnSaveTitles;
        /// <summary>
        /// Public, like the team-name boxes, so other classes can read or write its text directly.
        /// </summary>
        public TextBox txtSet;
        private GroupBox grpImportExportNames;
        private Button btnExportNames;
        private Button btnImportNames;
        private Button btnNewGame;
        private OpenFileDialog openFileDialog5;
        private SaveFileDialog saveFileDialog4;
        private Button btnMainBoardOff;
        private System.Windows.Forms.Timer timerOffScreen;
        private System.Windows.Forms.Timer timerControlBlock;
        private System.Windows.Forms.Timer timerLabelUpdate;
        private TabPage tabRemoteControl;
        private Label label165;
        private Panel pnlWebRemote;
        private Label lblWebRemoteStatus;
        private Button btnWebRemoteOpenLink;
        private TextBox txtWebRemoteUrl;
        private Label lblWebRemoteKey;
        private Button btnWebRemote;
        private TextBox txtWebRemoteSetText;
        private PictureBox pictureBox31;
        private Label label152;
        private PictureBox pictureBox52;
        private Button btnSetCorrection;
        private Label lblHomeCorrection;
        private Button btnSetHomeCorrectMinus;
        private Button btnSetHomeCorrectPlus;
        private Button btnSetAwayCorrectMinus;
        private Button btnSetAwayCorrectPlus;
        private Label lblAwayCorrection;
        private GroupBox grpTeams;
        private GroupBox grpAddTeam;
        private TextBox txtAddTeam;
        private Label lblName;
        private Button btnAddTeam;
        private Label lblLogo;
        private Button btnAddTeamClear;
        private Button btnSetImage;
        private PictureBox pictureBox13;
        private ListBox listBox2;
        private Button btnDeleteTeam;
        private PictureBox pictureBox16;
        private Label lblLogo2;
        private OpenFileDialog openFileDialog6;
        private Button btnSelectTeamAway;
        private Button btnSelectTeamHome;
        private Panel pnlSelectTeam;
        private Label lblSelectTeam;
        private ListBox listBox3;
        private Button btnSelectTeam;
        private Button btnSelectTeamClose;
        private Label lblOptional;
        private Label lblTeams;
        private Button btnTimeOutMinusHome;
        private Button btnTimeOutPlusHome;
        private TextBox txtTimeOutHome;
        private Label lblTimeOutHome;
        private Label lblTimeOutAway;
        private Button btnTimeOutMinusAway;
        private Button btnTimeOutPlusAway;
        private TextBox txtTimeOutAway;
        private Button btnUpdate;
        private TabPage tabWEBBroadcast;
        private Label lblRegisterWarning;
        private GroupBox grpWebService;
        private LinkLabel linkLabel5;
        private Label label119;
        private TextBox textBox3;
        private Label label118;
        private Label label109;
        private TextBox textBox27;
        private Label label106;
        private Button btnStartWEBService;
        private CheckBox chkActivateWEBService;
        private RichTextBox richTextBox3;
        private System.Windows.Forms.Timer timer7_webServiceReg;
        private Panel pnlNewVersionAd;
        private Button btnCloseNewVersion;
        private RichTextBox richTextBox2;
        private Label label62;
        private Panel pnlBlock;
        private Label lblWait30Secs;
        private Label label162;

        /// <summary>
        /// Only builds the control tree. Captions from the resources are not applied here, so until
        /// GetNames runs each control shows the text the designer gave it.
        /// </summary>
        public Form3()
        {
            // Must stay the first statement, because it creates and wires every control field
            // above. Any code placed before it would see null controls.
            InitializeComponent();
        }

        /// <summary>
        /// Assigns each control's Text from a strongly typed resource property. Each property asks
        /// the resource manager for its key. When the current culture has no translation, the
        /// lookup falls back through parent cultures to the neutral resources, so the
        /// default-language text appears instead. Text is set unconditionally, so calling this
        /// again wipes anything the user typed into the text boxes it covers.
        /// </summary>
        private void GetNames()//multilingual
        {
            //labels - text
            txtHome.Text = Properties.Resources.txtHome;
            // Text boxes are reset here along with the labels. Any home or away name typed before
            // this call is replaced by the resource default. Each assignment also raises
            // TextChanged, so handlers on these boxes run during this method.
            txtAway.Text = Properties.Resources.txtAway;
            grpClock.Text = Properties.Resources.grpClock;
            lblEditNames.Text = Properties.Resources.lblEditNames;
            // The " (-1)" suffix is added outside the resource and stays the same in every
            // language. With a resource value of "Correction", the button reads "Correction (-1)".
            btnCorrectionHome.Text = Properties.Resources.btnCorrectionHome + " (-1)";
            btnCorrectionAway.Text = Properties.Resources.btnCorrectionAway + " (-1)";
            btnStart.Text = Properties.Resources.btnStart;
            btnPause.Text = Properties.Resources.btnPause;
            btnReset.Text = Properties.Resources.btnReset;
            // The finish-set, set-group and timer captions below come from their own keys. Their
            // translated length can differ from the designer text, so controls with fixed sizes
            // may clip long translations.
            btnFinishSet.Text = Properties.Resources.btnFinishSet;
            grpSet.Text = Properties.Resources.grpSet;
            grpTimer.Text = Properties.Resources.grpTimer;
            lblMin.Text = Properties.Resources.lblMin;
            lblSec.Text = Properties.Resources.lblSec;
            btnTimerStart.Text = Properties.Resources.btnTimerStart;
            btnTimerPause.Text = Properties.Resources.btnTimerPause;
            btnTimeOut.Text = Properties.Resources.btnTimeOut;
            btnPeriodInterval.Text = Properties.Resources.btnPeriodInterval;
            btnSwitch.Text = Properties.Resources.btnSwitch;
            btnHorn.Text = Properties.Resources.btnHorn;
            chkHideButtons.Text = Properties.Resources.chkHideButtons;
            lblAppUpdate.Text = Properties.Resources.lblAppUpdate;
            btnNext.Text = Properties.Resources.btnNext;

            //tabs - text
            tabControlPanel.Text = Properties.Resources.tabControlPanel;
            // Tab page captions follow. They are set on the TabPage objects themselves, so they
            // update even for tabs that are not currently selected.
            tabSettings.Text = Properties.Resources.tabSettings;
            tabFirstStep.Text = Properties.Resources.tabFirstStep;
            tabAbout.Text = Properties.Resources.tabAbout;
            tabRegister.Text = Properties.Resources.tabRegister;
            btnResetToFactory.Text = Properties.Resources.btnResetToFactory;
            tabDesign.Text = Properties.Resources.tabDesign;
            tabShortcuts.Text = Properties.Resources.tabShortcuts;
            tabTime.Text = Properties.Resources.tabTime;
            tabSound.Text = Properties.Resources.tabSound;
            // The free-text box is also overwritten with its resource default, which discards any
            // text entered there earlier.
            txtFreeText.Text = Properties.Resources.txtFreeText;
            chkSlide.Text = Properties.Resources.chkSlide;
            grpPicture.Text = Properties.Resources.grpPicture;
            lblPictureHome.Text = Properties.Resources.lblPictureHome;
            lblPictureAway.Text = Properties.Resources.lblPictureAway;
            btnPictureSelectHome.Text = Properties.Resources.btnPictureSelectHome;
            btnPictureSelectAway.Text = Properties.Resources.btnPictureSelectAway;
            btnColorSelectHome.Text = Properties.Resources.btnColorSelectHome;
            btnColorSelectAway.Text = Properties.Resources.btnColorSelectAway;
            lblTeamColor.Text = Properties.Resources.lblTeamColor;
            btnPictureReset.Text = Properties.Resources.btnPictureReset;
            grpFont.Text = Properties.Resources.grpFont;
            grpClockView.Text = Properties.Resources.grpClockView;
            radioShowTimer.Text = Properties.Resources.radioShowTimer;
            radioShowSystemClock.Text = Properties.Resources.radioShowSystemClock;
            // radioDisable is public. Only its caption is set here, and its Checked state is left
            // as it was.
            radioDisable.Text = Properties.Resources.radioDisable;
            grpCustomize.Text = Properties.Resources.grpCustomize;
            // The redesign button is public as well. Here it receives only its caption.
            btnRedesignMainBoard.Text = Properties.Resources.btnRedesignMainBoard;
            grpShortcuts.Text = Properties.Resources.grpShortcuts;
            lblPeriodStart.Text = Properties.Resources.lblPeriodStart;
            lblPeriodPause.Text = Properties.Resources.lblPeriodPause;
            lblShortcutsHome.Text = Properties.Resources.lblShortcutsHome;
            lblShortcutsAway.Text = Properties.Resources.lblShortcutsAway;
            btnSave.Text = Properties.Resources.btnSave;
            grpTimeOut.Text = Properties.Resources.grpTimeOut;
            grpPeriodInterval.Text = Properties.Resources.grpPeriodInterval;
            grpSound.Text = Properties.Resources.grpSound;
            lblHorn.Text = Properties.Resources.lblHorn;
            tabVideo.Text = Properties.Resources.tabVideo;
            tabLanguage.Text = Properties.Resources.tabLanguage;
            btnVideoAdd.Text = Properties.Resources.btnVideoAdd;
            btnVideoDelete.Text = Properties.Resources.btnVideoDelete;
            lblVideoWillPlay.Text = Properties.Resources.lblVideoWillPlay;
            lblPreview.Text = Properties.Resources.lblPreview;
            btnPlayPreview.Text = Properties.Resources.btnPlayPreview;
            btnPlayMain.Text = Properties.Resources.btnPlayMain;
            btnVideoStop.Text = Properties.Resources.btnVideoStop;
            lblLanguage.Text = Properties.Resources.lblLanguage;
            lblScoreboardLogo.Text = Properties.Resources.lblScoreboardLogo;
            btnScoreboardLogo.Text = Properties.Resources.btnScoreboardLogo;
            tabGeneral.Text = Properties.Resources.tabGeneral;
            grpImportExportSettings.Text = Properties.Resources.grpImportExportSettings;
            btnImportSettings.Text = Properties.Resources.btnImportSettings;
            btnExportSettings.Text = Properties.Resources.btnExportSettings;
            grpTitles.Text = Properties.Resources.grpTitles;
            btnSaveTitles.Text = Properties.Resources.btnSaveTitles;
            grpImportExportNames.Text = Properties.Resources.grpImportExportNames;
            btnImportNames.Text = Properties.Resources.btnImportNames;
            btnExportNames.Text = Properties.Resources.btnExportNames;
            btnNewGame.Text = Properties.Resources.btnNewGame;
            // From here on several controls borrow another control's key. This button and both
            // correction labels read btnCorrectionHome. Changing that one string relabels the home
            // correction button and these three together, and only btnCorrectionHome gets the "
            // (-1)" suffix.
            btnSetCorrection.Text = Properties.Resources.btnCorrectionHome;
            lblHomeCorrection.Text = Properties.Resources.btnCorrectionHome;
            lblAwayCorrection.Text = Properties.Resources.btnCorrectionHome;
            // The colon is added in code, not in the resource, so every language shows the same
            // punctuation. With a resource value of "Select team", the label reads "Select team:".
            lblSelectTeam.Text = Properties.Resources.selectTeam + ":";
            // btnSelectTeam and btnSetImage both read btnColorSelectHome, so they always show the
            // same caption as the home color button.
            btnSelectTeam.Text = Properties.Resources.btnColorSelectHome;
            // The teams group and the teams label further down share the teams key. The label adds
            // a trailing colon and the group caption does not.
            grpTeams.Text = Properties.Resources.teams;
            grpAddTeam.Text = Properties.Resources.addTeam;
            lblName.Text = Properties.Resources.name + ":";
            lblLogo.Text = Properties.Resources.logo + ":";
            lblLogo2.Text = Properties.Resources.logo + ":";
            // The parentheses are fixed in code. A resource value of "optional" makes the label
            // read "(optional)", whatever the language.
            lblOptional.Text = "(" + Properties.Resources.optional + ")";
            btnSetImage.Text = Properties.Resources.btnColorSelectHome;
            btnAddTeam.Text = Properties.Resources.add;
            btnAddTeamClear.Text = Properties.Resources.clear;
            lblTeams.Text = Properties.Resources.teams + ":";
            // The delete-team button reuses the video delete key, so both delete buttons always
            // match.
            btnDeleteTeam.Text = Properties.Resources.btnVideoDelete;
            // Both time-out labels read the same btnTimeOut key as the time-out button, so home
            // and away show identical captions.
            lblTimeOutHome.Text = Properties.Resources.btnTimeOut;
            lblTimeOutAway.Text = Properties.Resources.btnTimeOut;
        }
    }
}
