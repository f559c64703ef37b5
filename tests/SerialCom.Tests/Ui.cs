using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SerialCom.Tests
{
    // Drives the program as a user would: its own buttons, and an answer for each dialog or message box it opens.
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        // The texts of the message boxes answered so far.
        public static readonly List<string> Messages = new List<string>();

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, Members).Invoke(target, args);
        }

        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        // Runs action; each form that opens meanwhile is answered: a message box is recorded and closed with reply,
        // any other dialog is handed to dialog.
        public static void Run(Action action, Action<Form> dialog = null, DialogResult reply = DialogResult.OK)
        {
            HashSet<Form> known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && known.Add(f)).ToList())
                {
                    if (form.GetType() == MessageBoxForm)
                    {
                        Messages.Add(Get<string>(form, "msgbox_text"));
                        form.DialogResult = reply;
                    }
                    else if (dialog != null) dialog(form);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
        }

        // Lets timers and queued calls run until done says so or the time is up.
        public static bool Wait(int milliseconds, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // Clicks a connect button of the main window and answers the ConnectType dialog through its own Connect button,
        // after fill has set its fields; other dialogs are handed to dialog.
        public static void Connect(Converter_Form window, string button, Action<ConnectType> fill, Action<Form> dialog = null)
        {
            Run(() => Click(window, button), form =>
            {
                if (form is ConnectType)
                {
                    fill((ConnectType)form);
                    Click(form, "Btn_Connect");
                }
                else if (dialog != null) dialog(form);
            });
        }

        // A main window in a fresh working directory, whose connect_ip points it at this machine, shown.
        public static Converter_Form NewWindow()
        {
            string folder = Path.Combine(Path.GetTempPath(), "serialcom-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            File.WriteAllText("connect_ip", "127.0.0.1");
            Messages.Clear();
            Converter_Form window = new Converter_Form();
            window.Show();
            Application.DoEvents();
            return window;
        }
    }

    // The device stand-in (stubs/VideoWallDevice) as a process of its own, with what it prints.
    sealed class Device : IDisposable
    {
        readonly Process process;
        public readonly List<string> Lines = new List<string>();

        public Device(params string[] options)
        {
            string folder = Path.GetDirectoryName(typeof(Device).Assembly.Location);
            process = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "VideoWallDevice.exe") + "\" " + string.Join(" ", options))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                }
            };
            process.OutputDataReceived += (s, e) => { lock (Lines) if (e.Data != null) Lines.Add(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            if (!Ui.Wait(10000, () => Printed("ready"))) throw new InvalidOperationException("device stand-in did not start");
        }

        public bool Printed(string line)
        {
            lock (Lines) return Lines.Contains(line) || Lines.Any(l => l.StartsWith(line + " "));
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }
}
