using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModemTools.Tests
{
    /// <summary>
    /// The program as a user runs it: the real fMain, started as Program.Main starts it, on one UI
    /// thread, with a fresh modem stand-in (stubs/modem.py) on COM1 in the working directory and
    /// no stored settings.
    /// </summary>
    public sealed class App : IDisposable
    {
        static Control ui;
        public fMain Main;
        /// <summary>The command lines that the stand-in took, in order.</summary>
        public readonly List<string> Received = new List<string>();
        readonly Process modem;

        static App()
        {
            var ready = new ManualResetEvent(false);
            Control host = null;
            var thread = new Thread(() =>
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                host = new Control();
                host.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            ui = host;
        }

        public App()
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs);
            modem = new Process();
            modem.StartInfo = new ProcessStartInfo("python3", "\"" + Path.Combine(stubs, "stubs", "modem.py") + "\"");
            modem.StartInfo.UseShellExecute = false;
            modem.StartInfo.RedirectStandardOutput = true;
            modem.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Received) Received.Add(e.Data); };
            modem.Start();
            modem.BeginOutputReadLine();
            Until(() => Sent().Contains("ready"));
            lock (Received) Received.Clear();
            Registry.CurrentUser.DeleteSubKeyTree(ProgramSettings.RegPath, false);
            Open();
        }

        /// <summary>Starts a new main window, as the program's next start does.</summary>
        public void Open()
        {
            Main = Do(() => { var f = new fMain(); f.Show(); return f; });
        }

        public static T Do<T>(Func<T> f) { return (T)ui.Invoke(f); }
        public static void Do(Action a) { ui.Invoke(a); }

        public static void Until(Func<bool> done, int ms = 30000)
        {
            var t = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(t.ElapsedMilliseconds < ms, "timed out");
                Thread.Sleep(20);
            }
        }

        public string[] Sent() { lock (Received) return Received.ToArray(); }

        public T Find<T>(string name) where T : Control
        {
            // The pages share some names: the one that is shown comes first.
            return Do(() => (T)Main.Controls.Find(name, true).OrderByDescending(c => c.Visible).First());
        }

        /// <summary>Selects a page in the tree by its text.</summary>
        public void Page(string text)
        {
            Do(() => { var tree = Find<TreeView>("TrV_Main"); tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text); });
        }

        public string Text(string name) { return Do(() => Find<Control>(name).Text); }

        public void Type(string name, string text) { Do(() => { Find<Control>(name).Text = text; }); }

        /// <summary>Clicks as a user does: the click may open a modal box, so the test goes on at once.</summary>
        static void Later(Action click)
        {
            ui.BeginInvoke(click);
            Do(() => { });
        }

        public void Click(Control c)
        {
            if (c is Button)
                Later(((Button)c).PerformClick);
            else
                Later(() => c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty }));
        }

        /// <summary>Clicks the control, or the tool strip item, of that name.</summary>
        public void Click(string name)
        {
            if (Do(() => Main.Controls.Find(name, true).Length) > 0)
                Click(Find<Control>(name));
            else
                Later(Tool(name).PerformClick);
        }

        /// <summary>The item of a tool strip or menu of the main window, by its name.</summary>
        public ToolStripItem Tool(string name)
        {
            return Do(() => All(Main).OfType<ToolStrip>().SelectMany(s => Items(s.Items)).First(i => i.Name == name));
        }

        static IEnumerable<Control> All(Control c) { return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All)); }

        static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>Runs a command button and waits for the operation to end; returns the status line.</summary>
        public string Run(string button)
        {
            Click(button);
            Until(() => Text("L_ExecStatus") != fMain.CstrExecutionInPogress);
            return Text("L_ExecStatus");
        }

        /// <summary>Waits for the dialog of that type to open.</summary>
        public static T Dialog<T>() where T : Form
        {
            T dialog = null;
            Until(() => (dialog = Do(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null);
            return dialog;
        }

        /// <summary>Waits for the message box, closes it and returns its text.</summary>
        public string Box()
        {
            Form box = null;
            Until(() => (box = Do(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"))) != null);
            return Do(() =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
                return text;
            });
        }

        public void Dispose()
        {
            Do(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    f.Close();
            });
            modem.Kill();
            modem.WaitForExit();
        }
    }
}
