/*
 * Downloads logged records from a device over a serial port and saves them as a CSV file. Opening
 * the port sends a request whose reply fills the slave ID label, and button1 then asks for the
 * first record number and the record count. The download button writes the CSV header and arms a
 * one-shot timer that sets the record range and starts readLogtimer. That timer sends one record
 * request at a time, gated by respondFlag. The DataReceived handler gathers the reply bytes on the
 * UI thread, dispatches on signIndex, and for a full 113-byte record decodes 25 fields and appends
 * a row. A shared timeout counter in both timers steps nextLogNum back so a record with no reply
 * is asked for again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Drawing;
namespace eLOG01
{
    public partial class Form1 : Form
    {
        private SerialPort port;
        private byte[] TxData1 = new byte[0];
        /// <summary>
        /// Holds the bytes of the current reply. It is resized to replyLength on every chunk, so
        /// its Length always equals the bytes gathered so far, and the length checks in cases 1 and
        /// 2 depend on this.
        /// </summary>
        private byte[] replyData = new byte[0];
        /// <summary>
        /// Set by PortSlaveIDValid from the ID label through ValidateSlaveID, and left at 0 when
        /// the label text does not parse.
        /// </summary>
        private byte slaveID = 0x01;
        /// <summary>
        /// The last result of SerialPort.GetPortNames, shown in the combo box.
        /// </summary>
        private string[] portName;
        /// <summary>
        /// Chooses how DataReceived reads a reply: 0 for the slave ID after opening, 1 for the
        /// start number and count, 2 for one logged record. It is set just before the matching
        /// request is written.
        /// </summary>
        private int signIndex = 0;
        /// <summary>
        /// Created in Form1_Load. Accu holds the record count used by the progress bar, and Servo
        /// keeps readLogtimer enabled.
        /// </summary>
        private InterData mOwnerChannel;
        /// <summary>
        /// The CSV file chosen in the save dialog. InsertHeader creates it and InsertData appends
        /// to it.
        /// </summary>
        private string path;
        /// <summary>
        /// Bytes of the current reply gathered so far in replyData. It is reset to 0 once a reply
        /// has been handled, so the next reply starts at index 0.
        /// </summary>
        private int replyLength=0;
        /// <summary>
        /// endLogNum is one past the last record to read, and nextLogNum is the next record to
        /// request.
        /// </summary>
        private int endLogNum = 0;
        /// <summary>
        /// Incremented after each record request is written, and decremented when a request times
        /// out.
        /// </summary>
        private int nextLogNum = 0;
        private int logcount = 0;
        /// <summary>
        /// Both timers add 100 to it. Since it starts at 0 and always grows in steps of 100, it
        /// passes exactly through 2000, which is the only value the timeout checks. It is reset by
        /// every received chunk and after each timeout.
        /// </summary>
        int timeOutCount = 0;
        /// <summary>
        /// The timeout acts only while this is true. It is set when a request goes out and cleared
        /// when any bytes arrive.
        /// </summary>
        bool timeOutBool = false;
        /// <summary>
        /// Gate for the request loop in readLogtimer. True means the last record was handled or
        /// timed out, so the next request may go out; it is cleared as each request is written.
        /// </summary>
        private bool respondFlag = false;
        private bool pauseMonitor;        
        private bool closeTimer;
        private bool readLog;
        public Form1()
        {
            InitializeComponent();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The second assignment is the one that stays, so the form scales by DPI and not by
            // font.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {                    
            // Lists the ports again, as Form1_Load does at start-up.
            SetSerialPortComboBox();
        }

        /// <summary>
        /// 检查当前串口是否可用
        /// </summary>
        /// <returns>
        /// true：可用
        /// false：不可用
        /// </returns>
        private bool PortSlaveIDValid()
        {
            // The port must be open first. The ID label is only filled by the reply to the request
            // sent when the port opens.
            if (!serialPort1.IsOpen)
            {
                return false;
            }
            // As a side effect, slaveID takes the parsed label value.
            if (!ValidateSlaveID(controllerIDlabel1.Text.Trim(), out slaveID))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证设备从机ID的合法性
        /// </summary>
        /// <param name="SlaveIDText">设备从机ID号</param>
        /// <param name="SlaveID">输出值，如果输入合法则SlaveID等于对应的byte，不合法等于0</param>
        /// <returns>
        /// true：输入合法
        /// false：输入不合法
        /// </returns>

        private bool ValidateSlaveID(string SlaveIDText, out byte SlaveID)
        {
            bool r = false;
            try
            {
                // Convert.ToByte parses decimal text in 0..255. For example "17" gives 17 and
                // true, while "300" overflows and "abc" fails to parse; both land in the catch,
                // giving false and 0.
                SlaveID = Convert.ToByte(SlaveIDText);
                r = true;
            }
            catch
            {
                r = false;
                SlaveID = 0x00;
            }
            return r;
        }

        /// <summary>
        /// 检查串口并设置串口列表
        /// </summary>
        private void SetSerialPortComboBox()
        {
            // GetPortNames gives an empty array when no port exists, and then the list stays empty
            // and nothing is selected.
            portName = SerialPort.GetPortNames();
            if (portName == null)
            {
                portName[0] = "无可用串口";
            }
            serialPortComboBox.Items.Clear();
            serialPortComboBox.Items.AddRange(portName);
            if (serialPortComboBox.Items.Count != 0)
            {
                // Preselects the last name listed; with COM1 and COM3 listed, COM3 is chosen.
                serialPortComboBox.SelectedIndex = serialPortComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Toggles the port. When it is closed, it opens the selected port at 115200 baud, 8 data
        /// bits, no parity, one stop bit, and asks for the slave ID. When it is open, it closes it.
        /// </summary>
        private void OperateSerialPort()
        {
            // Clears the progress counters so a new download starts from zero, and drops the bytes
            // of a reply left unfinished.
            mOwnerChannel.Kd = 0;//----重新读取数据-----
            mOwnerChannel.Accu = 0;
            respondFlag = false;
            replyLength = 0;
            // Cancels any download start that is still waiting, so a reopened port begins idle.
            startReadLogtimer.Stop();
            startReadLogtimer.Dispose();


            if (serialPort1 == null || !serialPort1.IsOpen)
            {           
                try
                {
                    // With no port selected, SelectedItem is null and this throws. The catch shows
                    // the message and the port stays closed.
                    serialPort1.PortName = serialPortComboBox.SelectedItem.ToString();
                    serialPort1.BaudRate = 115200;
                    serialPort1.DataBits = 8;
                    serialPort1.StopBits = StopBits.One;
                    serialPort1.Parity = Parity.None;
                    serialPort1.Open();
                    openSerialportButton.Text = "关闭";
                    serialPortComboBox.Enabled = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                //---获取从机ID ----
                try
                {
                    // signIndex 0 routes the reply to the slave ID case. The request is written
                    // even if opening failed, and a write to a closed port throws into the empty
                    // catch below.
                    signIndex = 0;                    
                    serialPort1.Write(dataConvertor.requestReadSerialPortAndSlaveID(), 0, dataConvertor.requestReadSerialPortAndSlaveID().Length);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // After closing, the button text and the combo box return to their closed-port
                    // state, so the next click opens again.
                    serialPort1.Close();
                    serialPort1.Dispose();
                    openSerialportButton.Text = "打开";
                    serialPortComboBox.Enabled = true;                    
                }
                catch
                { }
            }
        }

        private void openSerialportButton_Click(object sender, EventArgs e)
        {   
            OperateSerialPort();
        }

        //----读取数据记录条数----
        private void button1_Click(object sender, EventArgs e)
        {
            // A failed write is ignored silently; only a failed port or ID check is reported.
            try
            {
                if (PortSlaveIDValid())
                {
                    timeOutBool = true;
                    // signIndex 1 routes the reply to the case that fills the start number and
                    // count labels.
                    signIndex = 1;                   
                    serialPort1.Write(dataConvertor.requestReadDataLogCount(Convert.ToByte(controllerIDlabel1.Text)), 0, dataConvertor.requestReadDataLogCount(Convert.ToByte(controllerIDlabel1.Text)).Length);
                }
                else
                {
                    MessageBox.Show("串口未打开或者异常，请检查串口和eLOG01设备");
                }
            }
            catch
            {}
        }

        /// <summary>
        /// SerialPort raises this on a worker thread. Bytes are read here and handled on the UI
        /// thread through BeginInvoke, so that closing the port does not wait on the UI thread; the
        /// timeout timer and the counters are touched there only.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads only the bytes available now. A reply may arrive in several chunks, which are
            // joined in replyData below.
            int n = serialPort1.BytesToRead;
            byte[] chunk = new byte[n];           
             serialPort1.Read(chunk, 0, n);
             // n and chunk belong to this call, so each posted callback appends its own bytes in
             // the order the callbacks were posted.
             this.BeginInvoke((EventHandler)(delegate
             {
                 // Any incoming bytes count as a response, so the timeout is cancelled and its
                 // counter cleared.
                 timeOuttimer.Stop();             
                 timeOutBool = false;
                 timeOutCount = 0;
                 replyLength += n;
                 try
                 {
                     // For example, with 60 bytes held and a 53-byte chunk, replyLength becomes
                     // 113, the array grows to 113, and the chunk is copied in at offset 60.
                     Array.Resize(ref replyData, replyLength);
                     chunk.CopyTo(replyData, replyLength - chunk.Length);
                     switch (signIndex)
                     {
                         // The slave ID reply needs at least 5 bytes, and the byte at index 2 is
                         // shown in decimal as the ID.
                         case 0:
                             //----串口初始化则获取从机ID----
                             if (replyLength < 5)
                             {
                                 // The rest of the reply has not arrived yet.
                                 break;
                             }
                             controllerIDlabel1.Text = replyData[2].ToString();
                             // Resetting replyLength makes the next chunk shrink replyData and
                             // start at index 0.
                             replyLength = 0;
                             break;
                         // A 5-byte reply is reported as a failure. In a 105-byte reply, bytes
                         // 4..7 and 8..11 are big-endian numbers; for example bytes 4..7 = 00 00
                         // 01 2C give a start number of 300. A reply longer than 105 bytes is
                         // dropped without parsing.
                         case 1:
                             //----获取数据记录条数----                            
                             if (replyData.Length == 5)
                             {
                                 MessageBox.Show("读取失败");
                             }
                             else if (replyData.Length == 105)
                             {                                 
                                 startLogNumLabel.Text = (replyData[5] * 65536 + replyData[4] * 16777216 + replyData[7] + replyData[6] * 256).ToString();
                                 LogCountlabel1.Text = (replyData[9] * 65536 + replyData[8] * 16777216 + replyData[11] + replyData[10] * 256).ToString();
                             }
                             else if (replyData.Length < 105)
                             {
                                 // The rest of the reply has not arrived yet.
                                 break;
                             }
                             replyLength = 0;
                             respondFlag = false;
                             break;
                         case 2:
                             // In a full 113-byte record, dataValue follows the CSV column order.
                             // Fields 13..15 are raw status words that InsertData turns into text,
                             // and field 24 is the timestamp.
                             if (replyData.Length == 113)
                             {
                                 string controllerid = controllerIDlabel1.Text;
                                 string[] dataValue = new string[25];                                
                                // Bytes 11..14 form the big-endian record number.
                                dataValue[0] =(replyData[14] + replyData[13] * 256 + replyData[12] * 65536 + replyData[11] * 16777216).ToString();
                                 // Two-byte big-endian values scaled by 1/100; for example bytes
                                 // 23,24 = 0x04,0xD2 give 1234, written as "12.34".
                                 dataValue[1] = ((replyData[24] + replyData[23] * 256d) / 100d).ToString("0.00");
                                 dataValue[2] = ((replyData[22] + replyData[21] * 256d) / 100d).ToString("0.00");
                                 // Four-byte values keep their low word, big-endian, in the first
                                 // pair and their high word in the second. For example bytes
                                 // 25..28 = 00 64 00 01 give 100 + 65536 = 65636, written as
                                 // "656.36".
                                 dataValue[3] = ((replyData[26] + replyData[25] * 256 + (replyData[28] + replyData[27] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[4] = ((replyData[48] + replyData[47] * 256d) / 100d).ToString("0.00");
                                 dataValue[5] = ((replyData[46] + replyData[45] * 256d) / 100d).ToString("0.00");
                                 dataValue[6] = ((replyData[50] + replyData[49] * 256d + (replyData[52] + replyData[51] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[7] = ((replyData[32] + replyData[31] * 256d) / 100d).ToString("0.00");
                                 dataValue[8] = ((replyData[30] + replyData[29] * 256d) / 100d).ToString("0.00");
                                 dataValue[9] = ((replyData[54] + replyData[53] * 256d) / 100d).ToString("0.00");
                                 // Fields 10, 13, 14 and 15 stay unscaled. Fields 11 and 12 are
                                 // divided by 100 with no fixed decimal format.
                                 dataValue[10] = Convert.ToString(Convert.ToDouble(replyData[60] + replyData[59] * 256));
                                 dataValue[11] = Convert.ToString(Convert.ToDouble(replyData[76] + replyData[75] * 256) / 100);
                                 dataValue[12] = Convert.ToString(Convert.ToDouble(replyData[78] + replyData[77] * 256) / 100);
                                 dataValue[13] = Convert.ToString(Convert.ToDouble(replyData[64] + replyData[63] * 256));
                                 dataValue[14] = Convert.ToString(Convert.ToDouble(replyData[66] + replyData[65] * 256));
                                 dataValue[15] = Convert.ToString(Convert.ToDouble(replyData[68] + replyData[67] * 256));                                 
                                 dataValue[16] = ((replyData[80] + replyData[79] * 256 + (replyData[82] + replyData[81] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[17] = ((replyData[84] + replyData[83] * 256 + (replyData[86] + replyData[85] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[18] = ((replyData[88] + replyData[87] * 256 + (replyData[90] + replyData[89] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[19] = ((replyData[92] + replyData[91] * 256 + (replyData[94] + replyData[93] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[20] = ((replyData[96] + replyData[95] * 256 + (replyData[98] + replyData[97] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[21] = ((replyData[100] + replyData[99] * 256 + (replyData[102] + replyData[101] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[22] = ((replyData[104] + replyData[103] * 256 + (replyData[106] + replyData[105] * 256d) * 65536d) / 100d).ToString("0.00");
                                 dataValue[23] = ((replyData[108] + replyData[107] * 256 + (replyData[110] + replyData[109] * 256d) * 65536d) / 100d).ToString("0.00");
                                 // Bytes 20 down to 15 are printed in decimal without zero
                                 // padding, giving "20" + year + "/month/day  hour:minute:second".
                                 dataValue[24] = "20" + replyData[20].ToString() + "/" + replyData[19].ToString() + "/" + replyData[18].ToString() + "  " + replyData[17].ToString() + ":" + replyData[16].ToString() + ":" + replyData[15].ToString();
                                 InsertData(controllerid, dataValue);
                                 replyLength = 0;
                                 // Allows readLogtimer to send the next record request.
                                 respondFlag = true;                               
                             }
                             else if (replyLength < 113 && replyLength != 5)
                             {
                                 // The rest of the reply has not arrived yet.
                                 break;
                             }
                             else
                             {
                                 // A failure frame or a wrong length: the same record is asked for
                                 // again, and the next one waits for its reply.
                                 readRunninglogAgain();
                                 replyLength = 0;
                             } 
                             break;
                     }
                     
                 }
                 catch (Exception ex)
                 {
                     // Errors from decoding or from InsertData are shown in a message box, and the
                     // handler keeps running for later chunks.
                     MessageBox.Show(ex.Message);
                 }

             }));                      
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The port list and mOwnerChannel are set up before any button can use them.
            SetSerialPortComboBox();
            mOwnerChannel = new InterData();
            // Mono never raises DataReceived, so there a background poll calls its handler while
            // bytes are waiting, until the form is gone.
            if (Type.GetType("Mono.Runtime") != null)
            {
                new System.Threading.Thread(delegate()
                {
                    while (!IsDisposed)
                    {
                        try
                        {
                            if (serialPort1.IsOpen && serialPort1.BytesToRead > 0)
                            {
                                // The handler is called with null event args, which it never
                                // reads. The poll repeats every 20 ms.
                                serialPort1_DataReceived(serialPort1, null);
                            }
                        }
                        catch
                        { }
                        System.Threading.Thread.Sleep(20);
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private void logDownloadButton_Click(object sender, EventArgs e)
        {
            // A download needs an open port and a parseable slave ID.
            if (!PortSlaveIDValid())
            {
                MessageBox.Show("串口未打开或者异常，请检查串口和eLOG01设备");
                return;
            }
            //----选择文件地址----
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "CSV文件|*.csv";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                string localFilePath=saveFileDialog1.FileName; //获得文件路径
                localFilePath.Substring(localFilePath.LastIndexOf("\\") + 1);
                path = localFilePath;
                //----在文件开始部分添加各列名称----
                try
                {
                    string tableName = "";
                    // These column names are written as the first line of the new file.
                    string[] dataValue = new string[] { "记录号",
                        "PV电流(A)", "PV电压(V)", "PV功率(W)",   
                        "负载电流(A)", "负载电压(V)", "负载功率(W)", 
                        "蓄电池电流(A)",  "蓄电池电压(V)",  "蓄电池温度(℃)",  "蓄电池SOC(%)",  "蓄电池最高电压(V)", 
                        "蓄电池最低电压(V)","阵列状态","充电状态","蓄电池状态", "负载状态","设备状态",
                        "当日累计用电量(KWh)","当月累计用电量(KWh)","当年累计用电量(KWh)","总累计用电量(KWh)",
                        "当日累计充电量(KWh)","当月累计充电量(KWh)","当年累计充电量(KWh)","总累计充电量(KWh)"
                    };
                    // The header starts the file anew; the rows are appended below it.
                    InsertHeader(tableName, dataValue);
                }
                catch
                { }
            }
            else
            {
                return;
            }
            //----下载----
            signIndex = 2;
            timeOutBool = true;
            // The start timer fires after 200 ms and disables itself in its tick, so it runs once.
            // It relies on the start number and count labels already being filled through button1.
            startReadLogtimer.Enabled = true; //只执行一次
            startReadLogtimer.Interval = 200;
            startReadLogtimer.Start();
        }

        private void timeOuttimer_Tick(object sender, EventArgs e)
        {            
             // Adds 100 per tick. At exactly 2000 with no reply, nextLogNum steps back and
             // respondFlag is set, as in readLogtimer_Tick, so the same record is asked for again.
             timeOutCount=timeOutCount+100;
             // The loop runs at most once, since it clears timeOutBool.
             while (timeOutCount == 2 * 1000 && timeOutBool)
             {
                 nextLogNum--;
                 timeOutCount=0;
                 timeOuttimer.Stop();
                 timeOuttimer.Dispose();
                 timeOutBool = false;
                 respondFlag = true;//-----单下传时，如果数据有问题，跳出循环------
             }
        }


        //---读取所有下传的记录信息----
        private void readLogtimer_Tick(object sender, EventArgs e)
        {
            try
            {
                timeOuttimer.Enabled = true;
                timeOuttimer.Interval = 200;
                timeOuttimer.Start();
                timeOutBool = true;
                // Runs at most once per tick, because respondFlag is cleared inside the loop.
                while (endLogNum > nextLogNum && respondFlag)
                {
                    if (mOwnerChannel.Accu != mOwnerChannel.Kd)
                    {
                        // After each request Kd is set to nextLogNum minus the start number. For
                        // example, with Kd 24 and Accu 50 the bar shows (25 / 50) × 100 = 50 and
                        // the label shows "25 / 50".
                        progressBar1.Value = Convert.ToInt32((mOwnerChannel.Kd + 1) / mOwnerChannel.Accu * 100);
                        progrseelabel1.Text = (mOwnerChannel.Kd + 1).ToString() + " / " + (mOwnerChannel.Accu).ToString();
                    }
                    serialPort1.Write(dataConvertor.requestReadDataLog(Convert.ToByte(controllerIDlabel1.Text),
                        nextLogNum, 1), 0, dataConvertor.requestReadDataLog(Convert.ToByte(controllerIDlabel1.Text),
                        nextLogNum, 1).Length);
                    nextLogNum++;
                    respondFlag = false;
                    timeOutBool = true;
                    mOwnerChannel.Kd = Convert.ToDouble(nextLogNum) - Convert.ToDouble(startLogNumLabel.Text);//已读条数
                }
                // Added together with timeOuttimer's ticks, so the 2000 mark is reached sooner
                // than either timer alone would reach it.
                timeOutCount=timeOutCount+100;
                // On timeout, nextLogNum steps back so the same record is requested again, and
                // respondFlag reopens the request loop.
                while (timeOutCount == 2 * 1000 && timeOutBool)
                {
                    nextLogNum--;
                    timeOuttimer.Stop();
                    timeOuttimer.Dispose();
                    timeOutBool = false;
                    respondFlag = false;
                    respondFlag = true;//-----单下传部分数据时，如果数据有问题，跳出循环将数据读完------                    
                    timeOutCount=0;
                }                
                // Once the reply to the last record is handled, Servo goes false; a lost reply
                // before that still steps nextLogNum back above.
                if (nextLogNum == endLogNum && respondFlag)
                {
                    mOwnerChannel.Servo = false;
                }
                // Servo going false stops this timer and so ends the download.
                readLogtimer.Enabled = mOwnerChannel.Servo;
            }
            catch (Exception ex)
            {
                // A request that cannot be sent stops the download, and the user is told.
                readLogtimer.Enabled = false;
                MessageBox.Show(ex.Message);
            }
        }

        //---下发运行日记---
        private void readRunninglogAgain()
        { 
            // Requests record nextLogNum - 1 again, the one last asked for, with the current slave
            // ID. respondFlag is cleared until the reply is handled.
            serialPort1.Write(dataConvertor.requestReadDataLog(Convert.ToByte(controllerIDlabel1.Text),
                        nextLogNum - 1, 1), 0, dataConvertor.requestReadDataLog(Convert.ToByte(controllerIDlabel1.Text),
                        nextLogNum - 1, 1).Length);
            respondFlag = false;
            // nextLogNum is unchanged here, so this value stays what the original request set.
            mOwnerChannel.Kd = Convert.ToDouble(nextLogNum) - Convert.ToDouble(startLogNumLabel.Text);//已读条数

        }

        /// <summary> 
        /// 插入数据  
        /// </summary> 
        public void InsertHeader(string tableName, string[] dataValue)
        {
            try
            {
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
                string line = "";
                int count = dataValue.Length;
                for (int i = 0; i < count; i++)
                {
                    if (dataValue[i] == null)
                    {
                        line = line ?? "";
                    }
                    else
                    {
                        line = line + dataValue[i];
                    };

                    if (i < count - 1)
                    {
                        line = line + ",";
                    }
                }
                sw.WriteLine(line);//开始写入值   
                sw.Flush();//清除缓冲区  
                sw.Close();
                fs.Close();
            }
            catch
            { };
        }
        /// <summary> 
        /// 插入数据  
        /// </summary> 
        public void InsertData(string tableName, string[] dataValue)
        {
            try
            {
                // Status words come from fields 13..15, plus a 0 for the fourth. Five indexes are
                // then read from the result to pick the first text of an entry in each of five
                // status tables.
                ushort[] statusWords = new ushort[] { Convert.ToUInt16(dataValue[13]), Convert.ToUInt16(dataValue[14]), Convert.ToUInt16(dataValue[15]), 0 };
                int[] statusIndexes = dataConvertor.UshortsToStatusIndexes(statusWords);
                string arrayStatus = dataConvertor.ArrayStatus[statusIndexes[0]][0];
                string chargeStatus = dataConvertor.ChargeStatus[statusIndexes[1]][0];
                string batteryStatus = dataConvertor.BatteryStatus[statusIndexes[2]][0];
                string loadStatus = dataConvertor.LoadStatus[statusIndexes[3]][0];
                string controllerStatus = dataConvertor.ControllerStatus[statusIndexes[4]][0];
                // Builds 27 values: fields 0..12, five status texts, the eight totals in fields
                // 16..23, and the timestamp.
                string[] dataValuetrue = new string[] { 
                    dataValue[0], dataValue[1], dataValue[2], 
                    dataValue[3], dataValue[4], dataValue[5], 
                    dataValue[6], dataValue[7], dataValue[8], 
                    dataValue[9],dataValue[10],dataValue[11], 
                    dataValue[12], arrayStatus,chargeStatus,batteryStatus,
                    loadStatus, controllerStatus, dataValue[16],
                    dataValue[17],dataValue[18],dataValue[19],
                    dataValue[20],dataValue[21],dataValue[22],
                    dataValue[23],dataValue[24]
                    
                };  
                           
                // Appends one row per record after the header line.
                FileStream fs1 = new FileStream(path, FileMode.Append);
                StreamWriter sw1 = new StreamWriter(fs1, System.Text.Encoding.UTF8);
                string line = "";
                int count = dataValuetrue.Length;
                for (int i = 0; i < count; i++)
                {
                    if (dataValuetrue[i] == null)
                    {
                        line = line ?? "";
                    }
                    else
                    {
                        line = line + dataValuetrue[i];
                    };

                    if (i < count - 1)
                    {
                        line = line + ",";
                    }
                }
                sw1.WriteLine(line);//开始写入值  
                sw1.Flush();//清除缓冲区  
                sw1.Close();
                fs1.Close();
            }
            catch (Exception ex)
            {
                // A row that cannot be written stops the download, and the user is told.
                readLogtimer.Enabled = false;
                MessageBox.Show(ex.Message);
            };
        }


        private void startReadLogtimer_Tick(object sender, EventArgs e)
        {
            // An empty start label means the count reply never arrived, so the download does not
            // start and the user is warned.
            if (startLogNumLabel.Text != "")
            {
                readLogtimer.Enabled = true; 
                readLogtimer.Interval = 100;
                respondFlag = true;
                // For example, start 300 and count 50 read records 300..349, with endLogNum = 350.
                nextLogNum = Convert.ToInt32(startLogNumLabel.Text);
                endLogNum = Convert.ToInt32(LogCountlabel1.Text) + nextLogNum;
                // The record count is the divisor of the progress bar.
                mOwnerChannel.Accu = Convert.ToDouble(LogCountlabel1.Text);
                // Servo stays true until readLogtimer sees the last record handled.
                mOwnerChannel.Servo = true;
                mOwnerChannel.AjustTime = 100;
                closeTimer = false;
                startReadLogtimer.Enabled = false;
                startReadLogtimer.Stop();
                startReadLogtimer.Dispose();           
            }
            else
            {
                startReadLogtimer.Enabled = false;
                startReadLogtimer.Stop();
                startReadLogtimer.Dispose();
                MessageBox.Show("请检查设备是否正常连接");
            }
        }

        private void refreshButton_MouseLeave(object sender, EventArgs e)
        {
            // Shared by all four coloured buttons: hovering draws a 1-pixel border and leaving
            // removes it.
            Button currentButton = sender as Button;
            currentButton.FlatAppearance.BorderSize = 0;
        }

        private void refreshButton_MouseHover(object sender, EventArgs e)
        {
            Button currentButton = sender as Button;
            currentButton.FlatAppearance.BorderSize = 1;
        }

    }

    #region 校验类
    /// <summary>
    /// CRC16 with the register starting at 0xFFFF and the reflected polynomial 0xA001. Empty input
    /// therefore returns {0xFF, 0xFF}.
    /// </summary>
    public class CheckData
    {
        /// <summary>
        /// 对Byte[]进行CRC16校验
        /// </summary>
        /// <param name="data"></param>
        /// <returns>返回校验用byte[]，第0位为高位，第1位为低位</returns>
        public static byte[] CRC16_C(byte[] data)//----CRC校验----
        {
            byte CRCLo = 0xff, CRCHi = 0xff;//CRC寄存器
            byte CL = 0x01, CH = 0xA0;//多项式码0xA001
            byte sign, signLo;
            // Each byte is XORed into the low byte. The 16-bit register is then shifted right 8
            // times, and 0xA001 is XORed in whenever the bit shifted out was 1.
            foreach (byte b in data)
            {
                CRCLo ^= b; //与CRC数组低8位进行异或,存储在CRC的低8位
                for (int i = 0; i <= 7; i++)
                {
                    // The old high byte is saved so its bit 0 can carry into bit 7 of the low
                    // byte, which shifts the two bytes as one 16-bit value.
                    sign = CRCHi;
                    signLo = CRCLo;
                    CRCHi >>= 1;
                    CRCLo >>= 1;
                    if ((sign & 0x01) == 0x01)
                    {
                        CRCLo |= 0x80;  //CRC的高8位、低8位，整体右移1位
                    }
                    if ((signLo & 0x01) == 0x01)//如果数值的最低位为1
                    {
                        CRCHi ^= CH;    //CRC寄存器的高8位和多项式码0xA001的高8位相异或
                        CRCLo ^= CL;    //CRC寄存器的低8位和多项式码0xA001的低8位相异或
                    }
                }
            }
            // The high byte comes first in the result.
            return new byte[] { CRCHi, CRCLo };
        }
 
    }


    #endregion
}
