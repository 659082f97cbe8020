using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eLOG01.Tests
{
    /// <summary>
    /// The program's jobs through its main window, against the device stand-in on a
    /// pseudo-terminal (run with stubs' ptyshim.so in LD_PRELOAD, as the README says).
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The records file placed beside the test assembly; the assertions below expect it to hold
        /// five records, numbered from 300.
        /// </summary>
        static readonly string Records = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "records.csv");

        [Fact]
        public void MainWindowOpensWithItsResourcesAndListsThePorts()
        {
            using (MainWindow window = new MainWindow())
            {
                Assert.Equal("读取记录条数", window.Text("button1"));
                // The port box must list exactly what SerialPort.GetPortNames returns, in the same
                // order; it is read on the window's thread through On.
                Assert.Equal(SerialPort.GetPortNames(), window.On(() => ((System.Windows.Forms.ComboBox)window.Find("serialPortComboBox")).Items.Cast<string>().ToArray()));
                // Both labels stay empty until a port is opened and the count is read.
                Assert.Equal("", window.Text("controllerIDlabel1"));
                Assert.Equal("", window.Text("startLogNumLabel"));
            }
        }

        [Fact]
        public void OpeningThePortShowsTheSlaveIDAndClosingAndReopeningWork()
        {
            using (Device device = new Device(7, Records))
            using (MainWindow window = new MainWindow())
            {
                // The stub answers 0x45 with its own slave ID, 7, whatever ID byte the request
                // carries, so the label shows 7.
                Assert.True(window.Open(device.Port));
                Assert.Equal("7", window.Text("controllerIDlabel1"));
                Assert.Equal("关闭", window.Text("openSerialportButton"));
                window.Click("openSerialportButton");
                Assert.True(MainWindow.WaitFor(() => window.Text("openSerialportButton") == "打开"));
                // Blanking the label first means the wait below can only succeed if reopening
                // asked the device again, rather than finding the old text.
                window.On(() => window.Find("controllerIDlabel1").Text = "");
                window.Click("openSerialportButton");
                Assert.True(MainWindow.WaitFor(() => window.Text("controllerIDlabel1") == "7"));
            }
        }

        [Fact]
        public void ReadingTheRecordCountShowsTheFirstRecordAndTheCount()
        {
            using (Device device = new Device(7, Records))
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.Open(device.Port));
                window.Click("button1");
                // The stub's 0x46 reply carries its record count, 5, and the smallest record
                // number, 300.
                Assert.True(MainWindow.WaitFor(() => window.Text("LogCountlabel1") == "5"));
                Assert.Equal("300", window.Text("startLogNumLabel"));
            }
        }

        [Fact]
        public void TheCountsFailureFrameLeavesTheLabelsEmpty()
        {
            // GetTempFileName creates an empty file, so the stub loads no records and answers 0x46
            // with its failure frame; the program then shows a modal box, which is dismissed here.
            string empty = Path.GetTempFileName();
            using (Device device = new Device(7, empty))
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.Open(device.Port));
                window.Click("button1");
                window.Press(window.Modal(), "OK");
                Assert.Equal("", window.Text("startLogNumLabel"));
                Assert.Equal("", window.Text("LogCountlabel1"));
            }
            File.Delete(empty);
        }

        /// <summary>
        /// The lines that the download should write for the records file, one per record and in
        /// record order, after the header.
        /// </summary>
        static readonly string[] Rows =
        {
            "300,1.25,18.40,23.00,0.50,12.60,6.30,0.75,12.80,25.50,80,13.1,12.2,Input,FloatCharge,Normal,On,Normal,0.12,3.45,40.20,120.50,0.30,8.90,95.10,310.75,2026/12/1  8:0:5",
            "301,2.10,18.75,39.38,0.55,12.58,6.92,1.55,12.90,25.75,82,13.15,12.2,Input,RaisingCharge,Normal,On,Normal,0.13,3.46,40.21,120.51,0.33,8.93,95.13,310.78,2026/12/1  8:10:5",
            "302,3.05,19.10,58.26,0.52,12.61,6.56,2.53,13.05,26.00,85,13.2,12.2,ChargeMOSTShortCircuit,EqualizingCharge,Undervoltage,On,Normal,0.14,3.47,40.22,120.52,0.38,8.98,95.18,310.83,2026/12/1  8:20:5",
            "303,0.00,0.00,0.00,0.60,12.40,7.44,0.00,12.40,24.10,70,13.2,12.1,CutOut,NotCharging,UnderMinTemp,Off,Normal,0.15,3.48,40.23,120.53,0.38,8.98,95.18,310.83,2026/12/1  8:30:5",
            "304,0.00,0.00,0.00,3.20,11.80,37.76,0.00,11.80,23.90,55,13.2,11.8,CutOut,NotCharging,Overvoltage,ShortCircuit,RatedVoltageError,0.20,3.53,40.28,120.58,0.38,8.98,95.18,310.83,2026/12/1  8:40:5",
        };

        /// <summary>
        /// Reads the CSV as it stands, sharing it with the program's writes.
        /// </summary>
        static string[] Lines(string csv)
        {
            if (!File.Exists(csv))
            {
                return new string[0];
            }
            using (StreamReader reader = new StreamReader(new FileStream(csv, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // RemoveEmptyEntries drops the empty piece after the last newline, so an empty
                // file gives no lines at all.
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        static bool Downloaded(string csv)
        {
            string[] lines = Lines(csv);
            // The file must hold exactly the header and these rows, so any leftover line, such as
            // "old", makes this false.
            return lines.Length == Rows.Length + 1 && lines[0].StartsWith("记录号,PV电流(A),") && lines.Skip(1).SequenceEqual(Rows);
        }

        [Fact]
        public void DownloadWritesOneRowPerRecordStopsAndReplacesAnExistingFile()
        {
            // A fresh name means the first save raises no overwrite question; SaveAs answers one
            // only when the file already exists.
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (Device device = new Device(7, Records))
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.Open(device.Port));
                window.Click("button1");
                Assert.True(MainWindow.WaitFor(() => window.Text("LogCountlabel1") == "5"));
                window.Click("logDownloadButton");
                window.SaveAs(csv);
                Assert.True(MainWindow.WaitFor(() => Downloaded(csv)));
                // The progress label shows records done over the total.
                Assert.Equal("5 / 5", window.Text("progrseelabel1"));
                // A download that does not stop asks for the last record again after 2 s.
                Thread.Sleep(4000);
                // Checking again after the wait shows that no extra row has been appended.
                Assert.True(Downloaded(csv));

                // With the extra line in place, the second download passes only if it replaces the
                // file instead of appending to it.
                File.AppendAllText(csv, "old\n");
                window.Click("logDownloadButton");
                window.SaveAs(csv);
                Assert.True(MainWindow.WaitFor(() => Downloaded(csv)));
            }
            File.Delete(csv);
        }

        [Fact]
        public void DownloadIntoAFileInUseSaysSoAndStops()
        {
            string csv = Path.GetTempFileName();
            using (Device device = new Device(7, Records))
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.Open(device.Port));
                window.Click("button1");
                Assert.True(MainWindow.WaitFor(() => window.Text("LogCountlabel1") == "5"));
                // FileShare.None makes the program's open of the file fail; its message box is
                // dismissed while the file is still held.
                using (new FileStream(csv, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    window.Click("logDownloadButton");
                    window.SaveAs(csv);
                    window.Press(window.Modal(), "OK");
                }
                // A download that went on would write the later records once the file is free.
                Thread.Sleep(3000);
                // The temporary file must still be empty after the wait.
                Assert.Empty(Lines(csv));
            }
            File.Delete(csv);
        }

        [Fact]
        public void DownloadBeforeTheCountIsReadStartsNothing()
        {
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            using (Device device = new Device(7, Records))
            using (MainWindow window = new MainWindow())
            {
                Assert.True(window.Open(device.Port));
                window.Click("logDownloadButton");
                window.SaveAs(csv);
                // Without a count the program shows a modal box, which is dismissed here.
                window.Press(window.Modal(), "OK");
                Thread.Sleep(1000);
                // After a second the file holds just one line.
                Assert.Single(Lines(csv));
            }
            File.Delete(csv);
        }
    }
}
