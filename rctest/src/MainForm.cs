/*
 * Drives a test window for a remote-control library through Module1. The user picks a CSV path and
 * a connection type, then connects, which fills the shared Module1.rcHandle that every later call
 * passes. From there the user lists devices and registers, clicks one to load its limits, allowed
 * values and current value, then writes values or starts, stops and reads a register log. Every
 * library call returns an integer result code, and ErrMsg turns each non-zero code into a message
 * box. RegsDevsOnClickEnable decides whether a click in the big text box picks a device or
 * register: listing turns it on and showing a log turns it off.
 */
using System;

namespace rctest
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 1 while RegsDevsTextBox holds the device and register list written by
        /// GetRegsButton_Click; 0 at start and while it holds a log. RegsDevsTextBox_Click reads
        /// its lines only when it is 1.
        /// </summary>
        private int RegsDevsOnClickEnable;

        public MainForm()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            this.InitializeComponent();

            // Инициализация полей.
            this.RegsDevsOnClickEnable = 0;
        }



        private void ChangeCSVButton_Click(object sender, System.EventArgs e)
        {
            // Show the dialog and get result.
            if (this.openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is kept only as the label text, and ConnectButton_Click and
                // ChecksumButton_Click read it from there.
                this.CSVLabel.Text = this.openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Clicking the input of a connection type checks its radio button, so the value the user
        /// edits is the one ConnectButton_Click uses; the next two handlers do the same for COM and
        /// TCP/IP.
        /// </summary>
        private void FTDISNTextBox_Click(object sender, System.EventArgs e)
        {
            this.USBRadioButton.Checked = true;
        }

        private void COMUpDown_Click(object sender, System.EventArgs e)
        {
            this.COMRadioButton.Checked = true;
        }

        private void IPTextBox_Click(object sender, System.EventArgs e)
        {
            this.TCPRadioButton.Checked = true;
        }

        private void ConnectButton_Click(object sender, System.EventArgs e)
        {
            // The checked radio button gives the connection type and its hardware name.
            int contype = 0;
            // USB is the default (contype 0) with the serial number text. For example, COM with 3
            // in the up-down gives contype 1 and "COM3", and TCP/IP gives contype 2 with the host
            // text.
            string hwdevice = this.FTDISNTextBox.Text;
            if (this.COMRadioButton.Checked)
            {
                contype = 1;
                hwdevice = "COM" + this.COMUpDown.Value.ToString();
            }
            else if (this.TCPRadioButton.Checked)
            {
                contype = 2;
                hwdevice = this.IPTextBox.Text;
            }
            // The buttons swap only on result 0, so a failed connect leaves Connect enabled for
            // another try.
            int result = Module1.rcConnect2(out Module1.rcHandle, contype, hwdevice, this.CSVLabel.Text);
            if (result == 0)
            {
                this.ConnectButton.Enabled = false;
                this.DisconnectButton.Enabled = true;
            }
            this.ErrMsg(result);
        }

        private void DisconnectButton_Click(object sender, System.EventArgs e)
        {
            // The buttons swap before the call, so even a failed disconnect leaves Connect enabled
            // again.
            this.ConnectButton.Enabled = true;
            this.DisconnectButton.Enabled = false;
            int result = Module1.rcDisconnect2(Module1.rcHandle);
            this.ErrMsg(result);
        }

        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            // This replaces the designer's title and shows the checksum button that the designer
            // hides, once the form first appears.
            this.Text = "REMOTECONTROL64.DLL test";
            this.ChecksumButton.Visible = true;
        }

        private void GetRegsButton_Click(object sender, System.EventArgs e)
        {
            // Each buffer's Capacity of 500 is passed with it as the size the library may fill.
            System.Text.StringBuilder devname = new System.Text.StringBuilder(500);
            System.Text.StringBuilder regname = new System.Text.StringBuilder(500);

            // Each device on its own line, and its registers indented under it. Result 1
            // (RMTCTRLERR_NOMOREDATA) is the end of a list.
            this.RegsDevsTextBox.Clear();
            int result = Module1.rcGetFirstDeviceName2(Module1.rcHandle, devname, devname.Capacity);
            // A device whose first register call gives 1 just gets no indented lines; results
            // other than 0 and 1 end both loops and reach ErrMsg.
            while (result == 0)
            {
                this.RegsDevsTextBox.AppendText(devname + "\n");
                result = Module1.rcGetFirstRegisterName2(Module1.rcHandle, devname.ToString(), regname, regname.Capacity);
                while (result == 0)
                {
                    this.RegsDevsTextBox.AppendText("    " + regname + "\n");
                    result = Module1.rcGetNextRegisterName2(Module1.rcHandle, regname, regname.Capacity);
                }
                // Only the end of this device's registers (1) moves on to the next device; any
                // other code leaves result non-zero, which ends the outer loop too.
                if (result == 1) result = Module1.rcGetNextDeviceName2(Module1.rcHandle, devname, devname.Capacity);
            }
            if (result != 1) this.ErrMsg(result);
            this.RegsDevsOnClickEnable = 1;
        }

        private void RegsDevsTextBox_Click(object sender, System.EventArgs e)
        {
            if (this.RegsDevsOnClickEnable == 0) return;
            string[] lines = this.RegsDevsTextBox.Lines;
            // The caret position after the click gives the line; a click past the last line or on
            // a blank line does nothing.
            int line = this.RegsDevsTextBox.GetLineFromCharIndex(this.RegsDevsTextBox.SelectionStart);
            if (line >= lines.Length || lines[line].Trim().Length == 0) return;
            // Device lines start at column 0 and register lines with four spaces, as
            // GetRegsButton_Click writes them.
            if (!lines[line].StartsWith(" "))
            {
                this.DevnameBox.Text = lines[line];
                return;
            }
            // A register line: its device is the nearest device line above it.
            this.RegnameBox.Text = lines[line].Trim();
            // Walks upward past indented lines. In the list GetRegsButton_Click writes, the first
            // line is a device line, so the walk stops by then at the latest.
            int devline = line;
            while (lines[devline].StartsWith(" ")) devline--;
            this.DevnameBox.Text = lines[devline];

            string devname = this.DevnameBox.Text;
            string regname = this.RegnameBox.Text;
            System.Text.StringBuilder text = new System.Text.StringBuilder(500);
            double min = 0, max = 0, value = 0;
            int timestamp;
            // Each read runs only if the one before returned 0, so the first failing code is the
            // one ErrMsg reports at the end.
            int result = Module1.rcGetRegMinVal2(Module1.rcHandle, devname, regname, out min);
            if (result == 0) result = Module1.rcGetRegMaxVal2(Module1.rcHandle, devname, regname, out max);
            if (result == 0)
            {
                this.MinTextBox.Text = min.ToString();
                this.MaxTextBox.Text = max.ToString();
                this.ValuesEnumBox.Text = "";
                result = Module1.rcGetRegFirstEnumValue2(Module1.rcHandle, devname, regname, text, text.Capacity);
                while (result == 0)
                {
                    // Values are joined with ", ", so two values A and B become "A, B".
                    if (this.ValuesEnumBox.Text.Length > 0) this.ValuesEnumBox.AppendText(", ");
                    this.ValuesEnumBox.AppendText(text.ToString());
                    result = Module1.rcGetRegNextEnumValue2(Module1.rcHandle, devname, regname, text, text.Capacity);
                }
            }
            // Result 1 (RMTCTRLERR_NOMOREDATA) ends the list of allowed values.
            if (result == 1) result = Module1.rcGetRegAsString2(Module1.rcHandle, devname, regname, text, text.Capacity, 50, out timestamp);
            if (result == 0)
            {
                this.ValueSTextBox.Text = text.ToString();
                result = Module1.rcGetRegAsDouble2(Module1.rcHandle, devname, regname, out value, 50, out timestamp);
            }
            if (result == 0) this.ValueDTextBox.Text = value.ToString();
            this.ErrMsg(result);
        }

        private void SetSButton_Click(object sender, System.EventArgs e)
        {
            // Writes the string box as the new value of the register named in the two name boxes,
            // and the library's result goes straight to ErrMsg.
            this.ErrMsg(Module1.rcSetRegFromString2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, this.ValueSTextBox.Text));
        }

        private void SetNVSButton_Click(object sender, System.EventArgs e)
        {
            // Same as SetSButton_Click, but through the library's NV setter.
            this.ErrMsg(Module1.rcSetRegNVFromString2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, this.ValueSTextBox.Text));
        }

        /// <summary>
        /// Reads ValueDTextBox as a number; text that is not one is told in a message box.
        /// </summary>
        private bool GetValueD(out double value)
        {
            // Parsing uses the current culture, so the decimal separator follows the system
            // settings.
            if (double.TryParse(this.ValueDTextBox.Text, out value)) return true;
            System.Windows.Forms.MessageBox.Show("\"" + this.ValueDTextBox.Text + "\" is not a number", this.Text);
            return false;
        }

        private void SetDButton_Click(object sender, System.EventArgs e)
        {
            double value;
            if (this.GetValueD(out value))
                this.ErrMsg(Module1.rcSetRegFromDouble2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, value));
        }

        private void SetNVDButton_Click(object sender, System.EventArgs e)
        {
            double value;
            if (this.GetValueD(out value))
                this.ErrMsg(Module1.rcSetRegNVFromDouble2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, value));
        }

        private void LogStartButton_Click(object sender, System.EventArgs e)
        {
            int size;
            // The size must parse as an int and is passed to the library unchanged, for example
            // the default 1000.
            if (!int.TryParse(this.LogSizeTextBox.Text, out size))
            {
                System.Windows.Forms.MessageBox.Show("\"" + this.LogSizeTextBox.Text + "\" is not a number", this.Text);
                return;
            }
            this.ErrMsg(Module1.rcLogRegStart2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, size));
        }

        private void LogStopButton_Click(object sender, System.EventArgs e)
        {
            this.ErrMsg(Module1.rcLogRegStop2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text));
        }

        private void GetLogSButton_Click(object sender, System.EventArgs e)
        {
            System.Text.StringBuilder value = new System.Text.StringBuilder(500);
            int timestamp;

            // The box shows the log now, so a click on it no longer picks a register.
            this.RegsDevsOnClickEnable = 0;
            this.RegsDevsTextBox.Clear();
            // Each call gives the next waiting entry with its timestamp, shown as for example "120
            // ms: 3.5"; the loop keeps reading until a result is non-zero.
            int result = Module1.rcGetRegFromLogAsString2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, value, value.Capacity, out timestamp);
            while (result == 0)
            {
                this.RegsDevsTextBox.AppendText(timestamp + " ms: " + value + "\n");
                result = Module1.rcGetRegFromLogAsString2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, value, value.Capacity, out timestamp);
            }
            // Result 16 (RMTCTRLERR_LOGISEMPTY): every waiting entry has been read.
            if (result != 16) this.ErrMsg(result);
        }

        private void GetLogDButton_Click(object sender, System.EventArgs e)
        {
            double value;
            int timestamp;

            this.RegsDevsOnClickEnable = 0;
            this.RegsDevsTextBox.Clear();
            // Same loop as GetLogSButton_Click, with the value read as a double.
            int result = Module1.rcGetRegFromLogAsDouble2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, out value, out timestamp);
            while (result == 0)
            {
                this.RegsDevsTextBox.AppendText(timestamp + " ms: " + value + "\n");
                result = Module1.rcGetRegFromLogAsDouble2(Module1.rcHandle, this.DevnameBox.Text, this.RegnameBox.Text, out value, out timestamp);
            }
            if (result != 16) this.ErrMsg(result);
        }

        private void ChecksumButton_Click(object sender, System.EventArgs e)
        {
            // Takes only the CSV path from the label and no Module1.rcHandle, so it does not
            // depend on Connect.
            this.ErrMsg(Module1.rcUpdateCSVChecksum(this.CSVLabel.Text));
        }

        /// <summary>
        /// Reports a result code of the library and what it means; 0 (OK) is not reported.
        /// </summary>
        private void ErrMsg(int result)
        {
            // The index is the result code, so meanings[16] is "the log is empty", the code that
            // ends both log loops.
            string[] meanings = { "OK", "no more data", "the CSV file is not found", "wrong CSV file",
                "the buffer is too short", "no such device", "no such register", "can't connect",
                "timeout waiting for the device", "the register is read-only",
                "the register is not non-volatile", "the value is too high", "the value is too low",
                "the value is not among the allowed values", "the register is not logged",
                "not enough memory for the log", "the log is empty", "already connected", "not yet connected" };
            if (result == 0) return;
            string meaning = "unknown result";
            // Int32.MinValue is handled apart from the table. Other negative codes, and codes of
            // 19 or more, give "unknown result". For example, 5 shows "Result 5: no such device".
            if (result == Int32.MinValue) meaning = "log overflow, values were lost";
            else if (result > 0 && result < meanings.Length) meaning = meanings[result];
            System.Windows.Forms.MessageBox.Show("Result " + result + ": " + meaning, this.Text,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
