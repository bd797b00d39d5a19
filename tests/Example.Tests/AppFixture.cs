// Test helpers: one Form1 started as Program starts it (Main on an STA thread), beside a fresh copy of
// the shipped ini, with the reader stand-in served on 127.0.0.1:8888; message boxes are answered.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Example;
using ReaderStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Example.Tests
{
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }

    public class AppFixture : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        public readonly string IniPath;
        public readonly string LogPath;
        public Reader Http;
        public Form1 Form;
        TcpListener listener;
        Thread ui;
        volatile bool closing;

        public AppFixture()
        {
            // Form1 appends file names to BaseDirectory, which ends in a separator when the program
            // runs as Example.exe; the test runner's domain under Mono gives it without one.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", Any).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = Bin;
            // The runner's own threads wait on the pool, and the HTTP client and server need it too.
            ThreadPool.SetMinThreads(32, 32);
            string name = AppDomain.CurrentDomain.FriendlyName;
            name = name.Substring(0, name.IndexOf("."));
            string work = Path.Combine(Path.GetTempPath(), "example-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            IniPath = Path.Combine(Bin, name + ".ini");
            LogPath = Path.Combine(Bin, name + ".log");
            File.Copy(Path.Combine(Bin, "shipped", "Example.ini"), IniPath, true);
            File.Delete(LogPath);
            Environment.CurrentDirectory = work;
            Http = Reader.Load(Path.Combine(Bin, "tags.txt"));
            listener = ReaderHttpServer.Start(Http, "http://127.0.0.1:8888/");

            ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            WaitUntil(() => OpenForms().OfType<Form1>().Any(f => f.IsHandleCreated && f.Visible));
            Form = OpenForms().OfType<Form1>().First();
            WaitUntil(() => File.Exists(LogPath) && Log().Contains("setGpiEnable()")); // the end of Form1_Load
            Ui(() => { });
            Thread closer = new Thread(AnswerMessageBoxes) { IsBackground = true };
            closer.Start();
        }

        static Form[] OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        // A message box is a form of its own: close each one as it appears (its text is in the log).
        void AnswerMessageBoxes()
        {
            while (!closing)
            {
                foreach (Form f in OpenForms().Where(f => !(f is Form1) && f.IsHandleCreated))
                {
                    try { f.BeginInvoke(new MethodInvoker(f.Close)); } catch (Exception) { }
                }
                Thread.Sleep(100);
            }
        }

        public void Ui(Action a) { Form.Invoke(a); }
        public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }

        public T Get<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, Any).GetValue(Form);
        }
        public void Set(string name, object value) { typeof(Form1).GetField(name, Any).SetValue(Form, value); }
        public object Call(string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(Form, args);
        }
        public T Control<T>(string name) where T : System.Windows.Forms.Control { return Get<T>(name); }

        public static void WaitUntil(Func<bool> condition, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in " + ms + " ms");
                Thread.Sleep(50);
            }
        }

        public void Click(string button) { Ui(() => Control<Button>(button).PerformClick()); }
        public string Text(string control) { return Ui(() => Control<System.Windows.Forms.Control>(control).Text); }
        public void Type(string textBox, string text)
        {
            Ui(() =>
            {
                TextBox box = Control<TextBox>(textBox);
                box.Text = text;
                typeof(System.Windows.Forms.Control).GetMethod("OnLostFocus", Any).Invoke(box, new object[] { EventArgs.Empty });
            });
        }
        /// <summary>A user's click on a check box (under Mono only a click raises CheckStateChanged).</summary>
        public void Toggle(string checkBox)
        {
            Ui(() => typeof(System.Windows.Forms.Control).GetMethod("OnClick", Any).Invoke(Control<CheckBox>(checkBox), new object[] { EventArgs.Empty }));
        }
        public void Select(string comboBox, int index) { Ui(() => Control<ComboBox>(comboBox).SelectedIndex = index); }
        public string[][] Rows()
        {
            return Ui(() => Control<ListView>("listView1").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray());
        }

        /// <summary>Start, wait until the list shows rows that pass the check, Stop and wait for the buttons.</summary>
        public string[][] Read(Func<string[][], bool> done)
        {
            Click("startButton");
            string[][] rows = null;
            WaitUntil(() => Get<int>("g_readstatus") == 1 && done(rows = Rows()), 40000);
            Stop();
            return rows;
        }
        public void Stop()
        {
            if (Get<int>("g_readstatus") == 1) Click("stopButton");
            Stopped();
        }
        /// <summary>Waits until reading has ended and the buttons are back.</summary>
        public void Stopped(int ms = 20000)
        {
            WaitUntil(() => Get<int>("g_readstatus") == 0 && Ui(() => Control<RadioButton>("SetPanel_RadioInv").Enabled), ms);
        }

        /// <summary>Right-clicks a row as a user does and picks an item of the context menu.</summary>
        public void Menu(int row, string item)
        {
            Ui(() =>
            {
                ListView list = Control<ListView>("listView1");
                list.Items[row].Selected = true;
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", Any).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
            });
            Ui(() => { Control<ContextMenuStrip>("contextMenu").Close(); });
            Ui(() => Get<ToolStripMenuItem>(item).PerformClick());
        }

        public void ResetTags()
        {
            Http.Tags.Clear();
            Http.Tags.AddRange(Reader.Load(Path.Combine(Bin, "tags.txt")).Tags);
        }

        public string Log()
        {
            using (var s = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s, System.Text.Encoding.GetEncoding("shift_jis")).ReadToEnd();
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Ui(() => Form.Close());
            ui.Join(10000);
            closing = true;
            listener.Stop();
        }
    }
}
