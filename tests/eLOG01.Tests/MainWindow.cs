using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace eLOG01.Tests
{
    /// <summary>
    /// The program as a user starts it: Program.Main on a thread of its own, and its main window,
    /// driven through the window's own controls. Every wait is bounded.
    /// </summary>
    sealed class MainWindow : IDisposable
    {
        public readonly Form Form;
        readonly Thread thread;

        public MainWindow()
        {
            // Under Mono, Idle is raised on the window's thread once the window is up and the
            // thread waits for messages; a call on the window before that can run inside its
            // creation.
            ManualResetEvent idle = new ManualResetEvent(false);
            EventHandler onIdle = delegate
            {
                if (Thread.CurrentThread == thread)
                {
                    idle.Set();
                }
            };
            Application.Idle += onIdle;
            thread = new Thread(delegate() { typeof(Form1).Assembly.EntryPoint.Invoke(null, null); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            idle.WaitOne(20000);
            Application.Idle -= onIdle;
            Form = Application.OpenForms.OfType<Form1>().Last();
        }

        public static bool WaitFor(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        public T On<T>(Func<T> work)
        {
            return (T)Form.Invoke(work);
        }

        public Control Find(string name)
        {
            return Form.Controls.Find(name, true)[0];
        }

        public string Text(string name)
        {
            return On(() => Find(name).Text);
        }

        /// <summary>
        /// Clicks without waiting, as a click may open a modal box.
        /// </summary>
        public void Click(string name)
        {
            Form.BeginInvoke((Action)(() => ((Button)Find(name)).PerformClick()));
        }

        /// <summary>
        /// Chooses the port and clicks 打开; true once the slave ID shows.
        /// </summary>
        public bool Open(string port)
        {
            On(() => ((ComboBox)Find("serialPortComboBox")).SelectedItem = port);
            Click("openSerialportButton");
            return WaitFor(() => Text("controllerIDlabel1") != "");
        }

        /// <summary>
        /// The modal box or dialog that the program has open over its window, besides those
        /// given, or null.
        /// </summary>
        public Form Modal(Form besides = null)
        {
            Form box = null;
            WaitFor(() => (box = On(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f != besides && f.Visible))) != null);
            return box;
        }

        public void Press(Form box, string button)
        {
            box.BeginInvoke((Action)(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
        }

        /// <summary>
        /// Answers the save dialog with a file name, and an overwrite question with OK.
        /// </summary>
        public void SaveAs(string path)
        {
            Form dialog = Modal();
            On(() => dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
            Press(dialog, "Save");
            if (File.Exists(path))
            {
                Press(Modal(dialog), "OK");
            }
            WaitFor(() => On(() => !dialog.Visible));
        }

        public void Dispose()
        {
            On(() =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    f.Close();
                }
                return 0;
            });
            thread.Join(10000);
        }
    }

    /// <summary>
    /// The device stand-in of stubs/, served by socat on a pseudo-terminal that Mono lists as a
    /// serial port.
    /// </summary>
    sealed class Device : IDisposable
    {
        static int count;
        public readonly string Port = "/dev/ttyUSB" + (90 + Interlocked.Increment(ref count));
        readonly Process socat;

        public Device(byte slaveID, string records)
        {
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceStub.exe");
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Port + " EXEC:\"mono " + stub + " " + slaveID + " " + records + "\"");
            MainWindow.WaitFor(() => File.Exists(Port));
        }

        public void Dispose()
        {
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            socat.WaitForExit(10000);
        }
    }
}
