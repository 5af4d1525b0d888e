/*
 * Lets the user edit the three serial delays and measure their effect on the Modbus object held by
 * the configuration. The constructor copies that object's current delays into the text boxes. The
 * test button checks all four inputs, writes the delays back to the same object, opens the link
 * and runs every read. It then always restores the cursor and closes the link, and shows the
 * counts, the mean time and the last error.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using ModBusDriver;

namespace Dynacom
{
    /// <summary>
    /// Sets the serial line delays of the program's Modbus link and tests them by reading the
    /// flow computer's register 3001 a number of times. The caller goes offline first; the link is
    /// opened for the test and closed again, and the delays stay set for the next connection.
    /// </summary>
    public partial class WindowCommParam : Window
    {
        /// <summary>
        /// Kept so the test writes to the same Modbus object the constructor read the delays from.
        /// </summary>
        private AppConfig _appConfig;

        public WindowCommParam(AppConfig appConfig, Window owner)
        {
            InitializeComponent();
            _appConfig = appConfig;
            Owner = owner;

            ModBus modbus = _appConfig.modbusTableFunctions.modbus;
            textBoxDelayBeforeSend.Text = modbus.DelayBeforeSend.ToString();
            textBoxDelayBetweenSendAndReceive.Text = modbus.DelayBetweenSendAndReceive.ToString();
            textBoxDelayAfterReceive.Text = modbus.DelayAfterReceive.ToString();
        }

        private void buttonTest_Click(object sender, RoutedEventArgs e)
        {
            int before, between, after, reads;
            // All four fields must parse before anything changes. A delay of 0 is allowed and
            // reads must be 1 or more, which also keeps the average below from dividing by zero;
            // on any bad field nothing is written.
            if (!int.TryParse(textBoxDelayBeforeSend.Text, out before) || before < 0 ||
                !int.TryParse(textBoxDelayBetweenSendAndReceive.Text, out between) || between < 0 ||
                !int.TryParse(textBoxDelayAfterReceive.Text, out after) || after < 0 ||
                !int.TryParse(textBoxNumberOfReads.Text, out reads) || reads < 1)
            {
                MessageBox.Show("Please enter whole numbers: delays of 0 or more and at least one read!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The delays are stored before the open, so they stay set even when the open below
            // fails.
            ModBus modbus = _appConfig.modbusTableFunctions.modbus;
            modbus.DelayBeforeSend = before;
            modbus.DelayBetweenSendAndReceive = between;
            modbus.DelayAfterReceive = after;

            // When the open fails, the driver's message is shown and no reads are made; there is
            // then no link to close.
            if (!modbus.openModBusCommunication())
            {
                textBlockResult.Text = modbus.errorMessage;
                return;
            }

            int succeeded = 0;
            string lastError = string.Empty;
            short value = 0;
            // Timing starts before the loop, so the average includes failed reads as well as good
            // ones.
            Stopwatch stopwatch = Stopwatch.StartNew();
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Every read is made even after failures; the value read is thrown away, and only
                // whether the read succeeded is counted.
                for (int i = 0; i < reads; i++)
                {
                    if (modbus.readRegInt16(3001, ref value))
                    {
                        succeeded++;
                    }
                    else
                    {
                        // Only the most recent failure message is kept for display.
                        lastError = modbus.errorMessage;
                    }
                }
            }
            finally
            {
                // In finally, so a read that throws still restores the cursor and closes the link.
                Mouse.OverrideCursor = null;
                modbus.closeModBusCommunication();
            }
            stopwatch.Stop();

            Logger.Logger.Info("Communication test: " + succeeded + " of " + reads + " reads succeeded", Title);
            // The average is whole milliseconds over all reads: 1050 ms for 10 reads shows 105 ms.
            textBlockResult.Text = "Reads: " + reads + "   Succeeded: " + succeeded + "   Failed: " + (reads - succeeded) +
                                   "\r\nAverage time per read: " + (stopwatch.ElapsedMilliseconds / reads) + " ms" +
                                   (lastError != string.Empty ? "\r\nLast error: " + lastError : string.Empty);
        }
    }
}
