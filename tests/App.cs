using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SolneVan.Tests
{
    /// <summary>
    /// Starts the control panel as Program does, in the fresh HOME the test command sets, and
    /// reaches its controls and handlers the way the designer wiring does.
    /// </summary>
    static class App
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static string Home => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>The program's data folder: the one folder it makes under HOME.</summary>
        public static string Data => Directory.GetDirectories(Home).Single(d => File.Exists(Path.Combine(d, "team_db.db")));

        public static string Settings => Path.Combine(Data, "settings.ini");

        public static Form3 Start(bool fresh = true)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Dispose();
            if (fresh) foreach (string dir in Directory.GetDirectories(Home).Where(d => !Path.GetFileName(d).StartsWith("."))) Directory.Delete(dir, true);
            Form3 form = new Form3();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static Form1 OpenBoard(Form3 panel)
        {
            Click(panel, "btnNext");
            return (Form1)Application.OpenForms["Form1"];
        }

        public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

        public static void Set(object o, string field, object value) => o.GetType().GetField(field, Any).SetValue(o, value);

        public static string Text(object o, string field) => Get<Control>(o, field).Text;

        public static void Raise(object o, string method, EventArgs e) => o.GetType().GetMethod(method, Any).Invoke(o, new object[] { e });

        public static void Click(object o, string field) => Raise(Get<Control>(o, field), "OnClick", EventArgs.Empty);

        public static void Tick(object o, string field) => Raise(Get<Timer>(o, field), "OnTick", EventArgs.Empty);

        public static void Leave(object o, string field) => Raise(Get<Control>(o, field), "OnLeave", EventArgs.Empty);

        public static void FileOk(object o, string dialog, string fileName)
        {
            FileDialog d = Get<FileDialog>(o, dialog);
            d.FileName = fileName;
            Raise(d, "OnFileOk", new CancelEventArgs());
        }

        /// <summary>Runs the action, answers each message box or dialog it shows and returns the last message.</summary>
        public static string Answer(DialogResult answer, Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Namespace == "System.Windows.Forms");
                if (box == null) return;
                text = (string)box.GetType().GetField("msgbox_text", Any)?.GetValue(box) ?? text;
                box.DialogResult = answer;
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return text;
        }

        /// <summary>Writes a picture file of the given width under HOME and gives its path.</summary>
        public static string Picture(int width)
        {
            string path = Path.Combine(Home, width + ".png");
            new System.Drawing.Bitmap(width, width).Save(path);
            return path;
        }

        public static string Setting(string section, string key) => new global::Ini.IniFile(Settings).IniReadValue(section, key);
    }
}
