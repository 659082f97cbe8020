namespace eLOG01
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button openSerialportButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button logDownloadButton;
        private System.Windows.Forms.Button dataCircleButton;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.ComboBox serialPortComboBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer readLogtimer;
        private System.Windows.Forms.Timer startReadLogtimer;
        private System.Windows.Forms.Timer timeOuttimer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label progrseelabel1;
        private System.Windows.Forms.Label controllerIDlabel1;
        private System.Windows.Forms.Label startLogNumLabel;
        private System.Windows.Forms.Label LogCountlabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.refreshButton = new System.Windows.Forms.Button();
            this.openSerialportButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.logDownloadButton = new System.Windows.Forms.Button();
            this.dataCircleButton = new System.Windows.Forms.Button();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.serialPortComboBox = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.readLogtimer = new System.Windows.Forms.Timer(this.components);
            this.startReadLogtimer = new System.Windows.Forms.Timer(this.components);
            this.timeOuttimer = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.progrseelabel1 = new System.Windows.Forms.Label();
            this.controllerIDlabel1 = new System.Windows.Forms.Label();
            this.startLogNumLabel = new System.Windows.Forms.Label();
            this.LogCountlabel1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(179)))), ((int)(((byte)(253)))));
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.ForeColor = System.Drawing.Color.Transparent;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            this.refreshButton.MouseLeave += new System.EventHandler(this.refreshButton_MouseLeave);
            this.refreshButton.MouseHover += new System.EventHandler(this.refreshButton_MouseHover);
            // 
            // openSerialportButton
            // 
            resources.ApplyResources(this.openSerialportButton, "openSerialportButton");
            this.openSerialportButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(179)))), ((int)(((byte)(253)))));
            this.openSerialportButton.FlatAppearance.BorderSize = 0;
            this.openSerialportButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.openSerialportButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.openSerialportButton.ForeColor = System.Drawing.Color.White;
            this.openSerialportButton.Name = "openSerialportButton";
            this.openSerialportButton.UseVisualStyleBackColor = false;
            this.openSerialportButton.Click += new System.EventHandler(this.openSerialportButton_Click);
            this.openSerialportButton.MouseLeave += new System.EventHandler(this.refreshButton_MouseLeave);
            this.openSerialportButton.MouseHover += new System.EventHandler(this.refreshButton_MouseHover);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar1.Name = "progressBar1";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // logDownloadButton
            // 
            resources.ApplyResources(this.logDownloadButton, "logDownloadButton");
            this.logDownloadButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(179)))), ((int)(((byte)(253)))));
            this.logDownloadButton.FlatAppearance.BorderSize = 0;
            this.logDownloadButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.logDownloadButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.logDownloadButton.ForeColor = System.Drawing.SystemColors.Control;
            this.logDownloadButton.Name = "logDownloadButton";
            this.logDownloadButton.UseVisualStyleBackColor = false;
            this.logDownloadButton.Click += new System.EventHandler(this.logDownloadButton_Click);
            this.logDownloadButton.MouseLeave += new System.EventHandler(this.refreshButton_MouseLeave);
            this.logDownloadButton.MouseHover += new System.EventHandler(this.refreshButton_MouseHover);
            // 
            // dataCircleButton
            // 
            resources.ApplyResources(this.dataCircleButton, "dataCircleButton");
            this.dataCircleButton.Name = "dataCircleButton";
            this.dataCircleButton.UseVisualStyleBackColor = true;
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // serialPortComboBox
            // 
            resources.ApplyResources(this.serialPortComboBox, "serialPortComboBox");
            this.serialPortComboBox.FormattingEnabled = true;
            this.serialPortComboBox.Name = "serialPortComboBox";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(179)))), ((int)(((byte)(253)))));
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.ForeColor = System.Drawing.SystemColors.Control;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseLeave += new System.EventHandler(this.refreshButton_MouseLeave);
            this.button1.MouseHover += new System.EventHandler(this.refreshButton_MouseHover);
            // 
            // readLogtimer
            // 
            this.readLogtimer.Tick += new System.EventHandler(this.readLogtimer_Tick);
            // 
            // startReadLogtimer
            // 
            this.startReadLogtimer.Tick += new System.EventHandler(this.startReadLogtimer_Tick);
            // 
            // timeOuttimer
            // 
            this.timeOuttimer.Tick += new System.EventHandler(this.timeOuttimer_Tick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dataCircleButton);
            this.panel1.Name = "panel1";
            // 
            // progrseelabel1
            // 
            resources.ApplyResources(this.progrseelabel1, "progrseelabel1");
            this.progrseelabel1.Name = "progrseelabel1";
            // 
            // controllerIDlabel1
            // 
            resources.ApplyResources(this.controllerIDlabel1, "controllerIDlabel1");
            this.controllerIDlabel1.Name = "controllerIDlabel1";
            // 
            // startLogNumLabel
            // 
            resources.ApplyResources(this.startLogNumLabel, "startLogNumLabel");
            this.startLogNumLabel.Name = "startLogNumLabel";
            // 
            // LogCountlabel1
            // 
            resources.ApplyResources(this.LogCountlabel1, "LogCountlabel1");
            this.LogCountlabel1.Name = "LogCountlabel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LogCountlabel1);
            this.Controls.Add(this.startLogNumLabel);
            this.Controls.Add(this.controllerIDlabel1);
            this.Controls.Add(this.progrseelabel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.serialPortComboBox);
            this.Controls.Add(this.logDownloadButton);
            this.Controls.Add(this.openSerialportButton);
            this.Controls.Add(this.refreshButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
