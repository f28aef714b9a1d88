using System;

namespace rctest
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts at 0 in the constructor.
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
                this.CSVLabel.Text = this.openFileDialog.FileName;
            }
        }

        private void FTDISNTextBox_Click(object sender, System.EventArgs e)
        {
            // Clicking a connection field selects its matching connection type.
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

        private void DisconnectButton_Click(object sender, System.EventArgs e)
        {
            this.ConnectButton.Enabled = true;
            this.DisconnectButton.Enabled = false;
            // The buttons are swapped before the library call, so Connect is re-enabled even when
            // rcDisconnect2 fails; ErrMsg then reports the result code.
            int result = Module1.rcDisconnect2(Module1.rcHandle);
            this.ErrMsg(result);
        }

        private void MainForm_Shown(object sender, System.EventArgs e)
        {
            // Replaces the designer title at first display, so this build names the 64-bit
            // library.
            this.Text = "REMOTECONTROL64.DLL test";
            // The checksum button is hidden in the designer and only becomes visible here.
            this.ChecksumButton.Visible = true;
        }
    }
}
