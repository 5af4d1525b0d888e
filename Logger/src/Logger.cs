/*
 * Writes timestamped log lines through System.Diagnostics.Trace to a file chosen at startup.
 * setLogger must run first: it fixes both paths and attaches the file listener that every later
 * Trace.WriteLine reaches. Error, Warning, Info and connectedToFc all funnel into WriteEntry,
 * which gives each line the same layout. setEnvironment writes a version banner, plus machine
 * details when the log is new or empty. rotateLogFile moves an oversized log aside, and closeLog
 * releases the listeners.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Windows;
using ModBusDriver;

namespace Logger
{
    public static class Logger
    {
        /// <summary>
        /// Stays "unknown.log" until setLogger runs, and rotateLogFile and setEnvironment read
        /// whichever value is current.
        /// </summary>
        public static string filePath = "unknown.log";
        public static string filePathTmp = "unknown.tmp";

        /// <summary>
        /// Set destination path for log file
        /// </summary>
        public static void setLogger(string path, string fileName)
        {
            filePath = path + @"\" + fileName;
            // For "C:\logs\app.log" this gives "C:\logs\appTmp.log", because Replace inserts "Tmp"
            // before every dot in the full path.
            filePathTmp = filePath.Replace(".", "Tmp.");

            // AutoFlush pushes each line to disk as it is written, so a file size read in
            // rotateLogFile or setEnvironment includes every entry so far.
            Trace.AutoFlush = true;
            Trace.IndentSize = 4;
            TextWriterTraceListener myListener = new TextWriterTraceListener(filePath);
            // Each call adds a further listener without removing earlier ones, so calling this
            // twice writes every later line to both files.
            Trace.Listeners.Add(myListener);
        }

        /// <summary>
        /// Write error entry in log with message
        /// </summary>
        public static void Error(string message, string module)
        {
            WriteEntry(message, "error", module);
        }

        /// <summary>
        /// Write error entry in log with ex.Message
        /// </summary>
        public static void Error(Exception ex, string module)
        {
            WriteEntry(ex.Message, "error", module);
        }

        /// <summary>
        /// Write warning entry in log
        /// </summary>
        public static void Warning(string message, string module)
        {
            WriteEntry(message, "warning", module);
        }

        /// <summary>
        /// Write info entry in log
        /// </summary>
        public static void Info(string message, string module)
        {
            WriteEntry(message, "info", module);
        }

        /// <summary>
        /// Normalize log entries and write them in to log file
        /// </summary>
        private static void WriteEntry(string message, string type, string module)
        {
            string entry = "{0}: {1}: {2}: {3}";
            // The line layout is timestamp, type, module, message, with a month-day-year date and
            // a 24-hour time.
            Trace.WriteLine(string.Format(entry, DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss"), type, module, message));
        }

        /// <summary>
        /// Write entry with paremeters for connected FC in log file
        /// </summary>
        public static void connectedToFc(ModBusParameter parameters, string module)
        {
            string toWrite = "Connected with parameters: [ ";
            toWrite += parameters.protocol.ToString() + "; ";

            // Serial protocols log port settings, and any other protocol logs the IP address and
            // port instead.
            if (parameters.protocol == Protocol.SerialRTU || parameters.protocol == Protocol.SerialASCII)
            {
                toWrite += parameters.comPortName + "; ";
                toWrite += parameters.baudRate + "; ";
                toWrite += parameters.parity.ToString() + "; ";
                toWrite += parameters.stopBits + "; ";
                toWrite += parameters.dataBits + "; ";
            }
            else
            {
                toWrite += parameters.ipAddress + "; ";
                toWrite += parameters.ipPort + "; ";
            }

            // The second bracket holds the settings common to both kinds of connection.
            toWrite += "] [ ";

            toWrite += parameters.unitID + "; ";
            toWrite += parameters.numberOfRetry + "; ";
            toWrite += parameters.timeout + "; ";

            toWrite += "]";

            WriteEntry(toWrite, "info", module);
        }

        /// <summary>
        /// Write environement when opening log file
        /// </summary>
        public static void setEnvironment(string version)
        {
            long fileSize = 0;
            string toWrite = string.Empty;

            toWrite += "\r\n" + "----------------------------------------------------------------------------------------------" + "\r\n";
            toWrite += "Dynacom ver: " + version;
            toWrite += "\r\n" + "----------------------------------------------------------------------------------------------" + "\r\n";

            try
            {
                FileInfo fi = new FileInfo(filePath);
                // FileInfo.Length throws when the file does not exist, and the catch then treats
                // it like an empty file.
                fileSize = fi.Length;
            }
            catch (Exception)
            {
                fileSize = 0;
            }

            // Machine details are written only at the top of a new or empty log, so appended
            // sessions get just the version banner.
            if (fileSize == 0)
            {
                toWrite += "OS information: " + Environment.OSVersion.ToString() + "   ";

                if (Environment.Is64BitOperatingSystem) toWrite += "x64"; else toWrite += "x32";

                toWrite += "   " + Environment.ProcessorCount;

                // SystemParameters comes from WPF, so this line needs a WPF-capable process.
                toWrite += "\r\n" + "Screen resolution: " + SystemParameters.PrimaryScreenWidth + " X " + SystemParameters.PrimaryScreenHeight;

                toWrite += "\r\n" + "Serial port information: " + getSerialPortInfo();

                toWrite += "\r\n" + "----------------------------------------------------------------------------------------------" + "\r\n";
            }

            Trace.WriteLine(toWrite);
        }

        /// <summary>
        /// Return string with information about current instaled serial sports
        /// </summary>
        private static string getSerialPortInfo()
        {
            string serialPortInfo = string.Empty;

            try
            {
                // With no ports installed the loop adds nothing and the result is an empty string.
                String[] names = SerialPort.GetPortNames();

                foreach (string name in names)
                {
                    serialPortInfo += "[" + name + "] ";
                }
            }
            catch (Exception ex)
            {
                // The error text takes the place of the port list in the banner.
                return ex.Message + "\r\n";
            }

            return serialPortInfo;
        }

        /// <summary>
        /// Close current opened log file
        /// </summary>
        public static void closeLog()
        {
            // Trace.Close flushes and closes every registered listener, so later writes may not
            // reach the file.
            Trace.Close();
        }

        /// <summary>
        /// Move log file to temporary file if file size is > 1 MB
        /// </summary>
        public static void rotateLogFile()
        {
            try
            {
                FileInfo fi = new FileInfo(filePath);

                // 1048576 bytes is 1024 × 1024, one mebibyte.
                if (fi.Length > 1048576)
                {
                    // Overwriting keeps only one rotated copy, replacing any older one.
                    File.Copy(filePath, filePathTmp, true);
                    File.Delete(filePath);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
