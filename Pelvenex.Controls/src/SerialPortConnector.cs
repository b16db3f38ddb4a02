/*
 * Lets the user pick a serial port and baud rate, then open or close Port. The Connect button's
 * caption stands for the connection state: "Connect" opens with the chosen settings, and any other
 * caption closes. The refresh button, or RefreshHardwareList, fills the port list from the system
 * and logs it.
 */
using System;
using System.Windows.Forms;

namespace Pelvenex.Controls
{
    public partial class SerialPortConnector : UserControl
    {
        public System.IO.Ports.SerialPort Port { get; set; } = new System.IO.Ports.SerialPort();

        public SerialPortConnector()
        {
            InitializeComponent();
        }

        private void SerialPortConnector_Load(object sender, EventArgs e)
        {
            // Index 2 of the designer's baud list is 9600.
            cbbBauds.SelectedIndex = 2;
        }

        private void cbbPortNames_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Baud text that is not a number, or a port that cannot open, throws. The exception is
        /// caught, its message is logged, and the caption stays as it was.
        /// </summary>
        private void btConnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (btConnect.Text == "Connect")
                {
                    Port.PortName = cbbPortNames.Text;
                    Port.BaudRate = int.Parse(cbbBauds.Text);
                    Port.Open();
                    if (Port.IsOpen)
                    {
                        btConnect.Text = "Disconnect";
                    }
                }
                else
                {
                    Port.Close();
                    btConnect.Text = "Connect";
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btRefresh_Click(object sender, EventArgs e)
        {
            cbbPortNames.Items.Clear();
            cbbPortNames.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            // if nothing selected
            if (cbbPortNames.Text == "" && cbbPortNames.Items.Count > 0) cbbPortNames.SelectedIndex = 0;

            // The list is logged numbered from 1.
            Logger.Debug("Found " + cbbPortNames.Items.Count + " ports:");
            for (int i = 0; i < cbbPortNames.Items.Count; i++)
            {
                Logger.Debug((i + 1) + ". " + cbbPortNames.Items[i].ToString());
            }
        }

        public void RefreshHardwareList()
        {
            // The handler ignores its arguments, so nulls are passed.
            btRefresh_Click(null, null);
        }
    }
}
