/*
 * Runs window code on a separate STA thread and answers the forms it opens from a timer. It also
 * reaches private fields and methods by reflection and calls the program's entry point. Device
 * starts the device process on a new TCP port and can link it to a serial name. Tests run one at a
 * time because they share Settings.Default, static fields, Console.Out and the single serial path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FMReaderRO.Tests
{
    /// <summary>
    /// Runs window code on its own thread and answers the dialogs it opens, in order; a message box
    /// that no step is waiting for is closed.
    /// </summary>
    static class Ui
    {
        public static void Run(Action body, params Func<Form, bool>[] steps)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                // On each tick the front step is tried against every visible form. A step
                // returning true is removed, so the next step waits for a later form.
                var queue = new Queue<Func<Form, bool>>(steps);
                // Mono ties a timer to the message queue of its thread, made with the first handle.
                var anchor = new Control().Handle;
                // Ticks every 300 ms, also while body sits in the message loop of a dialog it
                // opened.
                var timer = new System.Windows.Forms.Timer() { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    // Copied to a list because closing a form changes OpenForms while it is being
                    // walked; progress windows are left alone.
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is ProgressForm)).ToList())
                    {
                        if (queue.Count > 0 && queue.Peek()(f)) queue.Dequeue();
                        else if (f.GetType().Name == "MessageBoxForm") f.Close();
                    }
                };
                timer.Start();
                // An exception from body is kept and rethrown on the calling thread after the
                // join.
                try { body(); }
                catch (Exception ex) { error = ex; }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Two minutes at most; a form left waiting for input ends the test with
            // TimeoutException.
            if (!thread.Join(120000)) throw new TimeoutException();
            if (error != null) throw error;
        }

        /// <summary>
        /// A step that acts on the first open form of type T.
        /// </summary>
        public static Func<Form, bool> On<T>(Action<T> act) where T : Form
        {
            // Returns false for any other form type, so the step stays queued.
            return f => { if (!(f is T)) return false; act((T)f); return true; };
        }

        public static T Get<T>(object o, string field)
        {
            // A wrong field name makes GetField return null, and GetValue then ends in
            // NullReferenceException.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            // Unwraps TargetInvocationException so that asserts see the method's own exception and
            // message.
            try { return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static void Click(Form f, string button)
        {
            Get<Button>(f, button).PerformClick();
        }

        public static string Status(FormMain f)
        {
            return Get<ToolStripStatusLabel>(f, "tsInfo").Text;
        }

        /// <summary>
        /// Program.Main with these arguments; returns its exit code.
        /// </summary>
        public static int Main(params string[] args)
        {
            // The entry point takes the arguments as one string array, hence the wrapping
            // object[]. The cast needs Main to return an int.
            return (int)typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        public static string TempDir()
        {
            // A new folder for each call, named from a GUID; nothing here deletes it.
            var dir = Path.Combine(Path.GetTempPath(), "fmr" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// The fiscal device stand-in, started on a free port from a description; with a serial name
    /// it is also linked to that pseudo-terminal by socat.
    /// </summary>
    class Device : IDisposable
    {
        public const string Serial = "/dev/ttyUSB9";
        /// <summary>
        /// Static counter: each device gets the next port, starting at 47100.
        /// </summary>
        static int nextPort = 47100;
        public int Port;
        List<Process> procs = new List<Process>();

        public Device(string description, bool serial = false)
        {
            Port = nextPort++;
            var file = Path.Combine(Ui.TempDir(), "device.txt");
            File.WriteAllText(file, description);
            var dir = Path.GetDirectoryName(typeof(Device).Assembly.Location);
            Start("mono", Path.Combine(dir, "FiscalDevice.exe") + " " + Port + " " + file);
            // Waits up to ten seconds, 100 tries of 100 ms, for the port to accept a connection.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) break; }
                catch { Thread.Sleep(100); }
            }
            if (!serial) return;
            // socat joins a raw pseudo-terminal at Serial to the device's TCP port; the loop waits
            // for the link to appear.
            Start("socat", "pty,raw,echo=0,link=" + Serial + " tcp:127.0.0.1:" + Port);
            for (int i = 0; i < 100 && !File.Exists(Serial); i++) Thread.Sleep(100);
        }

        void Start(string exe, string args)
        {
            var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false };
            // Child processes start without the LD_PRELOAD value from this process's environment.
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            procs.Add(Process.Start(psi));
        }

        public static string Description(string fiscalized, params string[] reports)
        {
            // Key=value lines with one Z= line per report. Its password equals the zfppass that
            // the tests give FormMain.
            return "fiscal=4000123456\nfactory=DT517985\nfiscalized=" + fiscalized + "\npassword=123456\n" + string.Concat(reports.Select(z => "Z=" + z + "\n"));
        }

        public void Dispose()
        {
            foreach (var p in procs) { try { p.Kill(); p.WaitForExit(); } catch { } }
            // Waits up to five seconds for the serial link to vanish so the next device can create
            // it again.
            for (int i = 0; i < 50 && File.Exists(Serial); i++) Thread.Sleep(100);
        }
    }
}
