/*
 * Simulates a smart meter's P1 output on a serial port. The constructor lists the port names, and
 * the start button opens the chosen port at 115200 baud 8N1 and starts SendTelegramTimer. Each
 * tick adds the set power's energy to the active tariff's counters and shows them in kWh. While
 * the peer holds CTS, each tick also writes one telegram built by TelegramBE. The power buttons
 * and tariff radio buttons only change fields that the next tick reads.
 */
using System.IO.Ports;

namespace P1Simulator
{
    public partial class FrmP1PortSimulator : Form
    {
        SerialPort P1serialPort ;

        public FrmP1PortSimulator()
        {
            InitializeComponent();
            P1serialPort = new SerialPort();
            foreach (string sPortName in SerialPort.GetPortNames())
            {
                cmbComPort.Items.Add(sPortName);
            }
        }

        private void btnStartSimulation_Click(object sender, EventArgs e)
        {
            if (cmbComPort.SelectedItem == null)
            {
                MessageBox.Show("Please select a COM port");
                return;
            }
            // Settings are applied before Open, and this handler is the only place the port is
            // opened. The combo and button are disabled after success, so the open port is not
            // reconfigured.
            P1serialPort.PortName = cmbComPort.SelectedItem.ToString();
            P1serialPort.BaudRate = 115200;

            P1serialPort.Parity = Parity.None;
            P1serialPort.DataBits = 8;
            P1serialPort.StopBits = StopBits.One;
            P1serialPort.Handshake = Handshake.None;
            P1serialPort.ReadTimeout = 500;
            P1serialPort.WriteTimeout = 500;
            try
            {
                P1serialPort.Open();
            }
            catch (Exception ex)
            {
                // A port in use or removed since the list was read is reported; nothing starts.
                MessageBox.Show("Cannot open " + P1serialPort.PortName + ": " + ex.Message);
                return;
            }
            // The first tick comes after 2 s, and each tick then chooses the next interval itself.
            SendTelegramTimer.Interval = 2000;
            SendTelegramTimer.Enabled = true;
            cmbComPort.Enabled = false;
            btnStartSimulation.Enabled = false;
        }

        double Consumption = 0, Injection = 0; //power in W
        /// <summary>
        /// Starting counter values in Wh; for example, 12923 Wh shows as 12.923 kWh. The counters
        /// only grow, one tariff pair per tick.
        /// </summary>
        double CountC1 = 12923, CountC2 = 622;
        double CountI1 = 2467, CountI2 = 34;   // energy counters in Wh
        int Tariff = 1;
        private void SendTelegramTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the tick runs and restarted at its end, so Interval can
            // be changed here. The energy step below uses the interval that just elapsed, before
            // it is replaced.
            SendTelegramTimer.Enabled = false;
            // Watts divided by 3600 give the Wh of one second, e.g. 1800 W adds 0.5 Wh a second to
            // the counter of the active tariff, for the seconds of the Interval that just ran.
            double injectionToAdd = Injection / 3600 * SendTelegramTimer.Interval / 1000;
            double consumptionToAdd = Consumption / 3600 * SendTelegramTimer.Interval / 1000;
            if (Tariff == 1)
            {
                CountC1 += consumptionToAdd;
                CountI1 += injectionToAdd;
            }
            else
            {

                CountC2 += consumptionToAdd;
                CountI2 += injectionToAdd;
            }
            lblCountC1.Text = "Consumption Tariff 1: " + Math.Round(CountC1 / 1000, 3).ToString() + " kWh";
            lblCountC2.Text = "Consumption Tariff 2: " + Math.Round(CountC2 / 1000, 3).ToString() + " kWh";
            lblCountI1.Text = "Injection Tariff 1: " + Math.Round(CountI1 / 1000, 3).ToString() + " kWh";
            lblCountI2.Text = "Injection Tariff 2: " + Math.Round(CountI2 / 1000, 3).ToString() + " kWh";

            bool simClientConnected = false;
            // CTS from the connected reader gates sending. Without it the telegram is skipped but
            // energy still accrues, and the tick repeats every 100 ms until CTS appears.
            if (P1serialPort.CtsHolding | simClientConnected)
            {
                if (P1serialPort.IsOpen)
                {
                    // The W and Wh fields are divided by 1000 to pass kW and kWh.
                    P1serialPort.Write(TelegramBE.getTelegram(Consumption / 1000, Injection / 1000, CountC1 / 1000, CountC2 / 1000, CountI1 / 1000, CountI2 / 1000, Tariff));
                    // Tx stays checked for the 500 ms of tmrResetTx, whose tick clears it.
                    rdbTransmit.Checked = true;
                    tmrResetTx.Enabled = true;
                    SendTelegramTimer.Interval = 1000;
                }
            }
            else
            {
                SendTelegramTimer.Interval = 100;
                Console.WriteLine("No interface connected");
            }
            SendTelegramTimer.Enabled = true;
        }

        /// <summary>
        /// Only whole watts are accepted: text such as "1.5", empty text or a value outside int
        /// range throws and yields 0.
        /// </summary>
        int getPower()
        {
            try
            {
                return Convert.ToInt32(txtPower.Text);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Consumption and Injection are exclusive, because setting one zeros the other, so at most
        /// one counter of a tariff grows per tick.
        /// </summary>
        private void btnConsumption_Click(object sender, EventArgs e)
        {
            Consumption = getPower();
            Injection = 0;
            lblConsumption.Text = Consumption.ToString() + " W";
            lblInjection.Text = Injection.ToString() + " W";
        }

        private void btnInjection_Click(object sender, EventArgs e)
        {
            Consumption = 0;
            Injection = getPower();
            lblConsumption.Text = Consumption.ToString() + " W";
            lblInjection.Text = Injection.ToString() + " W";
        }

        /// <summary>
        /// Only rbTariff1 is wired. Selecting Tariff 2 unchecks it, which raises this handler too,
        /// so one handler covers both.
        /// </summary>
        private void rbTariff1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTariff1.Checked)
                Tariff = 1;
            else
                Tariff = 2;
        }

        private void tmrResetTx_Tick(object sender, EventArgs e)
        {
            rdbTransmit.Checked = false;
            tmrResetTx.Enabled = false;
        }
    }
}
