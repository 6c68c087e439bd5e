/*
 * Runs the simulator form in-process and drives its private controls through reflection, while an
 * external reader process listens on a serial path and a background task collects what it prints
 * into a shared buffer. The constructor starts the reader, waits for its path to exist and then
 * shows the form. Dispose tears this down in reverse order. PumpUntil keeps the window message
 * loop running so that timer ticks and click handlers run on the test thread while a test waits.
 * The tests check the port list, the power settings, opening the port, the error messages, the
 * counters and the telegram text.
 */
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace P1Simulator.Tests
{
    // Runs the real form against the serial-device stand-in in stubs/: the process needs
    // LD_PRELOAD=stubs/modemlines.so and an X display, as the README's test command gives it.
    public class FrmP1PortSimulatorTests : IDisposable
    {
        /// <summary>
        /// The reader gets this path as its argument. The constructor waits for a file with this
        /// name to appear, and Dispose deletes it.
        /// </summary>
        const string ReaderPort = "/dev/ttyUSB9";
        readonly Process reader;
        /// <summary>
        /// Filled by the background task and read by the telegram test, so every access locks on
        /// the builder itself.
        /// </summary>
        readonly StringBuilder received = new StringBuilder();
        readonly FrmP1PortSimulator form;

        public FrmP1PortSimulatorTests()
        {
            // Resolved relative to the test output folder, so moving the build output changes
            // where stubs is found.
            string stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs");
            reader = Process.Start(new ProcessStartInfo(Path.Combine(stubs, "p1-reader"), ReaderPort) { UseShellExecute = false, RedirectStandardOutput = true });
            // Draining stdout on a pool thread keeps the reader from blocking on a full pipe. The
            // loop ends when Read returns 0, which happens once the reader's output closes.
            Task.Run(() =>
            {
                var buffer = new byte[4096];
                int n;
                while ((n = reader.StandardOutput.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                    lock (received) received.Append(Encoding.ASCII.GetString(buffer, 0, n));
            });
            // SpinUntil gives up after 5000 ms without throwing and its result is ignored. A
            // reader that never creates the path therefore only shows up later, as the port
            // missing from the list.
            SpinWait.SpinUntil(() => File.Exists(ReaderPort), 5000);
            // Created after the wait so that the port list the form reads can include ReaderPort.
            form = new FrmP1PortSimulator();
            form.Show();
        }

        public void Dispose()
        {
            // Some tests kill the reader themselves, hence the HasExited check. WaitForExit makes
            // sure the reader is gone before its path is deleted.
            if (!reader.HasExited) reader.Kill();
            reader.WaitForExit();
            File.Delete(ReaderPort);
            Field<SerialPort>("P1serialPort").Close();
            form.Dispose();
        }

        /// <summary>
        /// A misspelled field name makes GetField return null, so the call throws
        /// NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        T Field<T>(string name) => (T)typeof(FrmP1PortSimulator).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// After 10 seconds it stops silently, leaving the next assertion to report the failure.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            var deadline = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        void SetPower(string text, string button)
        {
            Field<TextBox>("txtPower").Text = text;
            Field<Button>(button).PerformClick();
        }

        void StartSimulation()
        {
            Field<ComboBox>("cmbComPort").SelectedItem = ReaderPort;
            Field<Button>("btnStartSimulation").PerformClick();
        }

        [Fact]
        public void Start_OpensTheWindowWithThePortsTheSystemReports()
        {
            Assert.True(form.Visible);
            Assert.Equal("P1 Port Simulator", form.Text);
            var ports = Field<ComboBox>("cmbComPort").Items.Cast<string>().ToArray();
            Assert.Equal(SerialPort.GetPortNames(), ports);
            Assert.Contains(ReaderPort, ports);
        }

        [Fact]
        public void SetPower_SetsConsumptionOrInjection_ZeroesTheOther_AndTextThatIsNoWholeNumberGivesZero()
        {
            var consumption = Field<Label>("lblConsumption");
            var injection = Field<Label>("lblInjection");
            SetPower("1800", "btnConsumption");
            Assert.Equal(("1800 W", "0 W"), (consumption.Text, injection.Text));
            SetPower("750", "btnInjection");
            Assert.Equal(("0 W", "750 W"), (consumption.Text, injection.Text));
            // 1.5 is not a whole number, so injection drops from 750 to 0 W and consumption stays
            // 0 W.
            SetPower("1.5", "btnInjection");
            Assert.Equal(("0 W", "0 W"), (consumption.Text, injection.Text));
        }

        [Fact]
        public void StartSimulation_OpensThePortAt115200_8N1_AndLocksThePortListAndTheButton()
        {
            StartSimulation();
            var port = Field<SerialPort>("P1serialPort");
            Assert.True(port.IsOpen);
            Assert.Equal((ReaderPort, 115200, Parity.None, 8, StopBits.One, Handshake.None),
                (port.PortName, port.BaudRate, port.Parity, port.DataBits, port.StopBits, port.Handshake));
            Assert.False(Field<ComboBox>("cmbComPort").Enabled);
            Assert.False(Field<Button>("btnStartSimulation").Enabled);
        }

        // Clicks "Start P1 Simulation" and closes the message box it shows; returns the box's strings.
        List<string> ClickStartAndCloseTheMessage()
        {
            var shown = new List<string>();
            // This is a WinForms timer, so it ticks on the UI thread. PerformClick blocks inside
            // the modal box's own message loop, which still dispatches these ticks, so the box
            // gets closed and PerformClick can return.
            var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // ToArray copies the list first because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                {
                    shown.AddRange(dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Select(f => f.GetValue(dialog) as string).Where(v => v != null));
                    dialog.Close();
                }
            };
            closer.Start();
            Field<Button>("btnStartSimulation").PerformClick();
            closer.Stop();
            return shown;
        }

        [Fact]
        public void StartSimulation_WithNoPortChosenOrAPortThatIsGone_ShowsAMessageAndStartsNothing()
        {
            Assert.Contains("Please select a COM port", ClickStartAndCloseTheMessage());
            // The path stays in the combo box list even though the device is gone, so opening it
            // fails.
            reader.Kill();
            reader.WaitForExit();
            File.Delete(ReaderPort);
            Field<ComboBox>("cmbComPort").SelectedItem = ReaderPort;
            Assert.Contains(ClickStartAndCloseTheMessage(), m => m.StartsWith("Cannot open " + ReaderPort + ": "));
            Assert.False(Field<SerialPort>("P1serialPort").IsOpen);
            // On failure the form is expected to stay as it was before the click: no timer and
            // both controls usable.
            Assert.False(Field<System.Windows.Forms.Timer>("SendTelegramTimer").Enabled);
            Assert.True(Field<ComboBox>("cmbComPort").Enabled);
            Assert.True(Field<Button>("btnStartSimulation").Enabled);
        }

        [Fact]
        public void Tariff2_AdvancesOnlyTheTariff2Counters()
        {
            Field<RadioButton>("rbTariff2").PerformClick();
            SetPower("3600", "btnInjection");
            StartSimulation();
            var labels = new[] { "lblCountC1", "lblCountC2", "lblCountI1", "lblCountI2" }.Select(Field<Label>).ToArray();
            // Waits until the first tick has written the counter labels.
            PumpUntil(() => labels[0].Text.EndsWith("kWh"));
            Assert.Equal(new[] { "Consumption Tariff 1: 12.923 kWh", "Consumption Tariff 2: 0.622 kWh", "Injection Tariff 1: 2.467 kWh", "Injection Tariff 2: 0.036 kWh" },
                labels.Select(l => l.Text));
        }

        [Fact]
        public void Tick_WithTheReader_WritesATelegramWithItsCrc_AndSetsTheTxMark()
        {
            SetPower("3600", "btnConsumption");
            StartSimulation();
            // A checked rdbTransmit marks a tick that wrote a telegram.
            PumpUntil(() => Field<RadioButton>("rdbTransmit").Checked);
            Assert.True(Field<RadioButton>("rdbTransmit").Checked);
            Assert.Equal(1000, Field<System.Windows.Forms.Timer>("SendTelegramTimer").Interval);
            Assert.Equal("Consumption Tariff 1: 12.925 kWh", Field<Label>("lblCountC1").Text);

            string Received() { lock (received) return received.ToString(); }
            // Waits until the '!' and the line end after it have arrived.
            PumpUntil(() => Received().EndsWith("\r\n") && Received().Contains("!"));
            string telegram = Received();
            // end points just past '!', so the first part runs from the header through '!' and the
            // rest must be the CRC followed by CRLF.
            int end = telegram.IndexOf('!') + 1;
            var crc = typeof(FrmP1PortSimulator).Assembly.GetType("P1Simulator.TelegramBE").GetMethod("cal_crc_full_message", BindingFlags.NonPublic | BindingFlags.Static);
            // Checks the private CRC routine on a fixed input before it is used on the telegram.
            Assert.Equal("BB3D", crc.Invoke(null, new object[] { "123456789" }));
            Assert.Equal(crc.Invoke(null, new object[] { telegram.Substring(0, end) }) + "\r\n", telegram.Substring(end));
            Assert.StartsWith("/FLU5\\253770234_A\r\n", telegram);
            foreach (string line in new[] { "1-0:1.8.1(000012.925*kWh)", "1-0:1.8.2(000000.622*kWh)", "1-0:2.8.1(000002.467*kWh)", "1-0:2.8.2(000000.034*kWh)",
                "0-0:96.14.0(0001)", "1-0:1.7.0(03.600*kW)", "1-0:2.7.0(00.000*kW)", "1-0:31.7.0(015.65*A)" })
                Assert.Contains("\r\n" + line + "\r\n", telegram);
        }

        [Fact]
        public void Tick_WithNoReader_WritesNothing_AndAsksAgainAfter100ms()
        {
            var console = new StringWriter();
            Console.SetOut(console);
            StartSimulation();
            // With the reader gone after start, the next tick is expected to write nothing, clear
            // rdbTransmit, print the message and drop the interval to 100 ms.
            reader.Kill();
            var timer = Field<System.Windows.Forms.Timer>("SendTelegramTimer");
            PumpUntil(() => timer.Interval == 100);
            Assert.Equal(100, timer.Interval);
            Assert.False(Field<RadioButton>("rdbTransmit").Checked);
            Assert.Contains("No interface connected", console.ToString());
        }
    }
}
