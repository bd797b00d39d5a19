// Test helpers: one Form1 started as Program starts it (Main on an STA thread), beside a fresh copy of
// the shipped ini, with the reader stand-in served on 127.0.0.1:8888; message boxes are answered.
using System;
using System.IO;
using System.Linq;
using System.Net;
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
        public readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string IniPath;
        public readonly string LogPath;
        public Reader Http;
        public Form1 Form;
        HttpListener listener;
        volatile bool closing;

        public AppFixture()
        {
            string name = AppDomain.CurrentDomain.FriendlyName;
            name = name.Substring(0, name.IndexOf("."));
            string work = Path.Combine(Path.GetTempPath(), "example-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            IniPath = Path.Combine(work, name + ".ini");
            LogPath = Path.Combine(Bin, name + ".log");
            File.Copy(Path.Combine(Bin, "Example.ini"), IniPath);
            Environment.CurrentDirectory = work;
            Http = Reader.Load(Path.Combine(Bin, "tags.txt"));
            listener = ReaderHttpServer.Start(Http, "http://127.0.0.1:8888/");

            Thread ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            WaitUntil(() => OpenForms().OfType<Form1>().Any(f => f.IsHandleCreated && f.Visible));
            Form = OpenForms().OfType<Form1>().First();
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

        public string Log()
        {
            using (var s = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s, System.Text.Encoding.GetEncoding("shift_jis")).ReadToEnd();
        }

        public void Dispose()
        {
            closing = true;
            listener.Close();
        }
    }
}
