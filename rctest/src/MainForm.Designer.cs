namespace rctest
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CSVLabel = new System.Windows.Forms.Label();
            this.ChangeCSVButton = new System.Windows.Forms.Button();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.DisconnectButton = new System.Windows.Forms.Button();
            this.GetRegsButton = new System.Windows.Forms.Button();
            this.ChecksumButton = new System.Windows.Forms.Button();
            this.GetLogSButton = new System.Windows.Forms.Button();
            this.GetLogDButton = new System.Windows.Forms.Button();
            this.RegsDevsTextBox = new System.Windows.Forms.RichTextBox();
            this.ComTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.COMUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.IPTextBox = new System.Windows.Forms.TextBox();
            this.FTDISNTextBox = new System.Windows.Forms.TextBox();
            this.TCPRadioButton = new System.Windows.Forms.RadioButton();
            this.COMRadioButton = new System.Windows.Forms.RadioButton();
            this.USBRadioButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.DevnameBox = new System.Windows.Forms.TextBox();
            this.RegnameBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SetSButton = new System.Windows.Forms.Button();
            this.SetDButton = new System.Windows.Forms.Button();
            this.SetNVSButton = new System.Windows.Forms.Button();
            this.SetNVDButton = new System.Windows.Forms.Button();
            this.ValueSTextBox = new System.Windows.Forms.TextBox();
            this.ValueDTextBox = new System.Windows.Forms.TextBox();
            this.LogStartButton = new System.Windows.Forms.Button();
            this.LogStopButton = new System.Windows.Forms.Button();
            this.LogSizeTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.MinTextBox = new System.Windows.Forms.TextBox();
            this.MaxTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ValuesEnumBox = new System.Windows.Forms.TextBox();
            this.ComTypeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COMUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // CSVLabel
            // 
            this.CSVLabel.AutoSize = true;
            this.CSVLabel.Location = new System.Drawing.Point(27, 27);
            this.CSVLabel.MaximumSize = new System.Drawing.Size(500, 0);
            this.CSVLabel.Name = "CSVLabel";
            this.CSVLabel.Size = new System.Drawing.Size(166, 17);
            this.CSVLabel.TabIndex = 0;
            this.CSVLabel.Text = "REMOTECONTROL.CSV";
            // 
            // ChangeCSVButton
            // 
            this.ChangeCSVButton.Location = new System.Drawing.Point(30, 90);
            this.ChangeCSVButton.Name = "ChangeCSVButton";
            this.ChangeCSVButton.Size = new System.Drawing.Size(167, 32);
            this.ChangeCSVButton.TabIndex = 1;
            this.ChangeCSVButton.Text = "Change CSV path";
            this.ChangeCSVButton.UseVisualStyleBackColor = true;
            this.ChangeCSVButton.Click += new System.EventHandler(this.ChangeCSVButton_Click);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(30, 138);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(98, 28);
            this.ConnectButton.TabIndex = 2;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Enabled = false;
            this.DisconnectButton.Location = new System.Drawing.Point(134, 138);
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new System.Drawing.Size(100, 27);
            this.DisconnectButton.TabIndex = 3;
            this.DisconnectButton.Text = "Disconnect";
            this.DisconnectButton.UseVisualStyleBackColor = true;
            this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // GetRegsButton
            // 
            this.GetRegsButton.Location = new System.Drawing.Point(30, 171);
            this.GetRegsButton.Name = "GetRegsButton";
            this.GetRegsButton.Size = new System.Drawing.Size(243, 28);
            this.GetRegsButton.TabIndex = 4;
            this.GetRegsButton.Text = "Get list of Devices and Registers";
            this.GetRegsButton.UseVisualStyleBackColor = true;
            this.GetRegsButton.Click += new System.EventHandler(this.GetRegsButton_Click);
            // 
            // ChecksumButton
            // 
            this.ChecksumButton.Location = new System.Drawing.Point(294, 90);
            this.ChecksumButton.Name = "ChecksumButton";
            this.ChecksumButton.Size = new System.Drawing.Size(183, 32);
            this.ChecksumButton.TabIndex = 5;
            this.ChecksumButton.Text = "Update CSV checksum";
            this.ChecksumButton.UseVisualStyleBackColor = true;
            this.ChecksumButton.Visible = false;
            this.ChecksumButton.Click += new System.EventHandler(this.ChecksumButton_Click);
            // 
            // GetLogSButton
            // 
            this.GetLogSButton.Location = new System.Drawing.Point(294, 138);
            this.GetLogSButton.Name = "GetLogSButton";
            this.GetLogSButton.Size = new System.Drawing.Size(206, 27);
            this.GetLogSButton.TabIndex = 6;
            this.GetLogSButton.Text = "Get data from log as string";
            this.GetLogSButton.UseVisualStyleBackColor = true;
            this.GetLogSButton.Click += new System.EventHandler(this.GetLogSButton_Click);
            // 
            // GetLogDButton
            // 
            this.GetLogDButton.Location = new System.Drawing.Point(294, 171);
            this.GetLogDButton.Name = "GetLogDButton";
            this.GetLogDButton.Size = new System.Drawing.Size(206, 29);
            this.GetLogDButton.TabIndex = 7;
            this.GetLogDButton.Text = "Get data from log as double";
            this.GetLogDButton.UseVisualStyleBackColor = true;
            this.GetLogDButton.Click += new System.EventHandler(this.GetLogDButton_Click);
            // 
            // RegsDevsTextBox
            // 
            this.RegsDevsTextBox.DetectUrls = false;
            this.RegsDevsTextBox.Location = new System.Drawing.Point(30, 210);
            this.RegsDevsTextBox.Name = "RegsDevsTextBox";
            this.RegsDevsTextBox.Size = new System.Drawing.Size(470, 440);
            this.RegsDevsTextBox.TabIndex = 8;
            this.RegsDevsTextBox.Text = "";
            this.RegsDevsTextBox.WordWrap = false;
            this.RegsDevsTextBox.Click += new System.EventHandler(this.RegsDevsTextBox_Click);
            // 
            // ComTypeGroupBox
            // 
            this.ComTypeGroupBox.Controls.Add(this.COMUpDown);
            this.ComTypeGroupBox.Controls.Add(this.label3);
            this.ComTypeGroupBox.Controls.Add(this.label2);
            this.ComTypeGroupBox.Controls.Add(this.label1);
            this.ComTypeGroupBox.Controls.Add(this.IPTextBox);
            this.ComTypeGroupBox.Controls.Add(this.FTDISNTextBox);
            this.ComTypeGroupBox.Controls.Add(this.TCPRadioButton);
            this.ComTypeGroupBox.Controls.Add(this.COMRadioButton);
            this.ComTypeGroupBox.Controls.Add(this.USBRadioButton);
            this.ComTypeGroupBox.Location = new System.Drawing.Point(542, 27);
            this.ComTypeGroupBox.Name = "ComTypeGroupBox";
            this.ComTypeGroupBox.Size = new System.Drawing.Size(320, 210);
            this.ComTypeGroupBox.TabIndex = 9;
            this.ComTypeGroupBox.TabStop = false;
            this.ComTypeGroupBox.Text = "Connection type";
            // 
            // COMUpDown
            // 
            this.COMUpDown.Location = new System.Drawing.Point(124, 110);
            this.COMUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.COMUpDown.Name = "COMUpDown";
            this.COMUpDown.Size = new System.Drawing.Size(172, 22);
            this.COMUpDown.TabIndex = 9;
            this.COMUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.COMUpDown.Click += new System.EventHandler(this.COMUpDown_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(121, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "IP address or host name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(121, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "COM port number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(121, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "USB<->CAN serial number";
            // 
            // IPTextBox
            // 
            this.IPTextBox.Location = new System.Drawing.Point(124, 167);
            this.IPTextBox.Name = "IPTextBox";
            this.IPTextBox.Size = new System.Drawing.Size(172, 22);
            this.IPTextBox.TabIndex = 5;
            this.IPTextBox.Click += new System.EventHandler(this.IPTextBox_Click);
            // 
            // FTDISNTextBox
            // 
            this.FTDISNTextBox.Location = new System.Drawing.Point(124, 49);
            this.FTDISNTextBox.Name = "FTDISNTextBox";
            this.FTDISNTextBox.Size = new System.Drawing.Size(172, 22);
            this.FTDISNTextBox.TabIndex = 3;
            this.FTDISNTextBox.Click += new System.EventHandler(this.FTDISNTextBox_Click);
            // 
            // TCPRadioButton
            // 
            this.TCPRadioButton.AutoSize = true;
            this.TCPRadioButton.Location = new System.Drawing.Point(17, 168);
            this.TCPRadioButton.Name = "TCPRadioButton";
            this.TCPRadioButton.Size = new System.Drawing.Size(72, 21);
            this.TCPRadioButton.TabIndex = 2;
            this.TCPRadioButton.Text = "TCP/IP";
            this.TCPRadioButton.UseVisualStyleBackColor = true;
            // 
            // COMRadioButton
            // 
            this.COMRadioButton.AutoSize = true;
            this.COMRadioButton.Location = new System.Drawing.Point(17, 111);
            this.COMRadioButton.Name = "COMRadioButton";
            this.COMRadioButton.Size = new System.Drawing.Size(89, 21);
            this.COMRadioButton.TabIndex = 1;
            this.COMRadioButton.Text = "COM port";
            this.COMRadioButton.UseVisualStyleBackColor = true;
            // 
            // USBRadioButton
            // 
            this.USBRadioButton.AutoSize = true;
            this.USBRadioButton.Checked = true;
            this.USBRadioButton.Location = new System.Drawing.Point(17, 50);
            this.USBRadioButton.Name = "USBRadioButton";
            this.USBRadioButton.Size = new System.Drawing.Size(57, 21);
            this.USBRadioButton.TabIndex = 0;
            this.USBRadioButton.TabStop = true;
            this.USBRadioButton.Text = "USB";
            this.USBRadioButton.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(539, 270);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Device:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(539, 302);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 11;
            this.label5.Text = "Register:";
            // 
            // DevnameBox
            // 
            this.DevnameBox.Location = new System.Drawing.Point(600, 267);
            this.DevnameBox.Name = "DevnameBox";
            this.DevnameBox.Size = new System.Drawing.Size(262, 22);
            this.DevnameBox.TabIndex = 12;
            this.DevnameBox.Text = "<Device Name:Device ID number>";
            // 
            // RegnameBox
            // 
            this.RegnameBox.Location = new System.Drawing.Point(600, 299);
            this.RegnameBox.Name = "RegnameBox";
            this.RegnameBox.Size = new System.Drawing.Size(262, 22);
            this.RegnameBox.TabIndex = 13;
            this.RegnameBox.Text = "<Register Name>";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(545, 404);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 17);
            this.label6.TabIndex = 14;
            this.label6.Text = "As string:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(545, 497);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 17);
            this.label7.TabIndex = 15;
            this.label7.Text = "As double:";
            // 
            // SetSButton
            // 
            this.SetSButton.Location = new System.Drawing.Point(573, 424);
            this.SetSButton.Name = "SetSButton";
            this.SetSButton.Size = new System.Drawing.Size(75, 23);
            this.SetSButton.TabIndex = 16;
            this.SetSButton.Text = "Set";
            this.SetSButton.UseVisualStyleBackColor = true;
            this.SetSButton.Click += new System.EventHandler(this.SetSButton_Click);
            // 
            // SetDButton
            // 
            this.SetDButton.Location = new System.Drawing.Point(573, 517);
            this.SetDButton.Name = "SetDButton";
            this.SetDButton.Size = new System.Drawing.Size(75, 23);
            this.SetDButton.TabIndex = 17;
            this.SetDButton.Text = "Set";
            this.SetDButton.UseVisualStyleBackColor = true;
            this.SetDButton.Click += new System.EventHandler(this.SetDButton_Click);
            // 
            // SetNVSButton
            // 
            this.SetNVSButton.Location = new System.Drawing.Point(692, 424);
            this.SetNVSButton.Name = "SetNVSButton";
            this.SetNVSButton.Size = new System.Drawing.Size(75, 23);
            this.SetNVSButton.TabIndex = 18;
            this.SetNVSButton.Text = "Set NV";
            this.SetNVSButton.UseVisualStyleBackColor = true;
            this.SetNVSButton.Click += new System.EventHandler(this.SetNVSButton_Click);
            // 
            // SetNVDButton
            // 
            this.SetNVDButton.Location = new System.Drawing.Point(692, 517);
            this.SetNVDButton.Name = "SetNVDButton";
            this.SetNVDButton.Size = new System.Drawing.Size(75, 23);
            this.SetNVDButton.TabIndex = 19;
            this.SetNVDButton.Text = "Set NV";
            this.SetNVDButton.UseVisualStyleBackColor = true;
            this.SetNVDButton.Click += new System.EventHandler(this.SetNVDButton_Click);
            // 
            // ValueSTextBox
            // 
            this.ValueSTextBox.Location = new System.Drawing.Point(576, 456);
            this.ValueSTextBox.Name = "ValueSTextBox";
            this.ValueSTextBox.Size = new System.Drawing.Size(270, 22);
            this.ValueSTextBox.TabIndex = 20;
            // 
            // ValueDTextBox
            // 
            this.ValueDTextBox.Location = new System.Drawing.Point(573, 546);
            this.ValueDTextBox.Name = "ValueDTextBox";
            this.ValueDTextBox.Size = new System.Drawing.Size(270, 22);
            this.ValueDTextBox.TabIndex = 21;
            // 
            // LogStartButton
            // 
            this.LogStartButton.Location = new System.Drawing.Point(537, 593);
            this.LogStartButton.Name = "LogStartButton";
            this.LogStartButton.Size = new System.Drawing.Size(75, 23);
            this.LogStartButton.TabIndex = 22;
            this.LogStartButton.Text = "Log start";
            this.LogStartButton.UseVisualStyleBackColor = true;
            this.LogStartButton.Click += new System.EventHandler(this.LogStartButton_Click);
            // 
            // LogStopButton
            // 
            this.LogStopButton.Location = new System.Drawing.Point(537, 622);
            this.LogStopButton.Name = "LogStopButton";
            this.LogStopButton.Size = new System.Drawing.Size(75, 23);
            this.LogStopButton.TabIndex = 23;
            this.LogStopButton.Text = "Log stop";
            this.LogStopButton.UseVisualStyleBackColor = true;
            this.LogStopButton.Click += new System.EventHandler(this.LogStopButton_Click);
            // 
            // LogSizeTextBox
            // 
            this.LogSizeTextBox.Location = new System.Drawing.Point(675, 606);
            this.LogSizeTextBox.Name = "LogSizeTextBox";
            this.LogSizeTextBox.Size = new System.Drawing.Size(168, 22);
            this.LogSizeTextBox.TabIndex = 24;
            this.LogSizeTextBox.Text = "1000";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(672, 586);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 17);
            this.label8.TabIndex = 25;
            this.label8.Text = "Log size, bytes:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "CAN Browser CSV file (*.csv)|*.csv|All files (*.*)|*.*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(545, 344);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 17);
            this.label9.TabIndex = 26;
            this.label9.Text = "Min:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(718, 344);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 17);
            this.label10.TabIndex = 27;
            this.label10.Text = "Max:";
            // 
            // MinTextBox
            // 
            this.MinTextBox.Location = new System.Drawing.Point(585, 344);
            this.MinTextBox.Name = "MinTextBox";
            this.MinTextBox.Size = new System.Drawing.Size(127, 22);
            this.MinTextBox.TabIndex = 28;
            // 
            // MaxTextBox
            // 
            this.MaxTextBox.Location = new System.Drawing.Point(761, 344);
            this.MaxTextBox.Name = "MaxTextBox";
            this.MaxTextBox.Size = new System.Drawing.Size(127, 22);
            this.MaxTextBox.TabIndex = 29;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(545, 374);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 17);
            this.label11.TabIndex = 30;
            this.label11.Text = "Values:";
            // 
            // ValuesEnumBox
            // 
            this.ValuesEnumBox.Location = new System.Drawing.Point(606, 374);
            this.ValuesEnumBox.Name = "ValuesEnumBox";
            this.ValuesEnumBox.Size = new System.Drawing.Size(282, 22);
            this.ValuesEnumBox.TabIndex = 31;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 678);
            this.Controls.Add(this.ValuesEnumBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.MaxTextBox);
            this.Controls.Add(this.MinTextBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.LogSizeTextBox);
            this.Controls.Add(this.LogStopButton);
            this.Controls.Add(this.LogStartButton);
            this.Controls.Add(this.ValueDTextBox);
            this.Controls.Add(this.ValueSTextBox);
            this.Controls.Add(this.SetNVDButton);
            this.Controls.Add(this.SetNVSButton);
            this.Controls.Add(this.SetDButton);
            this.Controls.Add(this.SetSButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.RegnameBox);
            this.Controls.Add(this.DevnameBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ComTypeGroupBox);
            this.Controls.Add(this.RegsDevsTextBox);
            this.Controls.Add(this.GetLogDButton);
            this.Controls.Add(this.GetLogSButton);
            this.Controls.Add(this.ChecksumButton);
            this.Controls.Add(this.GetRegsButton);
            this.Controls.Add(this.DisconnectButton);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.ChangeCSVButton);
            this.Controls.Add(this.CSVLabel);
            this.Name = "MainForm";
            this.Text = "REMOTECONTROL.DLL test";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ComTypeGroupBox.ResumeLayout(false);
            this.ComTypeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.COMUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label CSVLabel;
        private System.Windows.Forms.Button ChangeCSVButton;
        private System.Windows.Forms.Button ConnectButton;
        private System.Windows.Forms.Button DisconnectButton;
        private System.Windows.Forms.Button GetRegsButton;
        private System.Windows.Forms.Button ChecksumButton;
        private System.Windows.Forms.Button GetLogSButton;
        private System.Windows.Forms.Button GetLogDButton;
        private System.Windows.Forms.RichTextBox RegsDevsTextBox;
        private System.Windows.Forms.GroupBox ComTypeGroupBox;
        private System.Windows.Forms.RadioButton TCPRadioButton;
        private System.Windows.Forms.RadioButton COMRadioButton;
        private System.Windows.Forms.RadioButton USBRadioButton;
        private System.Windows.Forms.TextBox IPTextBox;
        private System.Windows.Forms.TextBox FTDISNTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown COMUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox DevnameBox;
        private System.Windows.Forms.TextBox RegnameBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button SetSButton;
        private System.Windows.Forms.Button SetDButton;
        private System.Windows.Forms.Button SetNVSButton;
        private System.Windows.Forms.Button SetNVDButton;
        private System.Windows.Forms.TextBox ValueSTextBox;
        private System.Windows.Forms.TextBox ValueDTextBox;
        private System.Windows.Forms.Button LogStartButton;
        private System.Windows.Forms.Button LogStopButton;
        private System.Windows.Forms.TextBox LogSizeTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox MinTextBox;
        private System.Windows.Forms.TextBox MaxTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox ValuesEnumBox;
    }
}
