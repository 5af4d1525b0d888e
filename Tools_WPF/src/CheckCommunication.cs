using System.IO.Ports;
using ModBusDriver;
using Logger;

namespace Tools_WPF
{
    /// <summary>
    /// Check si l'utilisateur passe bien par Dashboard..., ou pas.
    /// </summary>
    public static class CheckCommunication
    {
        private const ushort DOWNLOAD_MODE = 2649;

        /// <summary>
        /// Contains clear text message error description when an error trapped.<br/>
        /// Empty if no error was trapped or have.<br/>
        /// </summary>
        public static string ErrorMessage { get; private set; }

        /// <summary>
        /// Do the check between dashboard and core boot or own application and core boot..
        /// </summary>
        /// <param name="modbus">'com' and 'modbusparameter' are fiiled</param>
        /// <param name="loggerMessage">Filter name</param>
        /// <returns>true if Ok</returns>
        public static bool DoCheck(ModBus modbus, string loggerMessage)
        {
            Logger.Logger.Info("Checking communication...", loggerMessage);

            // The port is closed first so that checkCurrentCommunication can open it again with
            // the current settings. This avoids reopening an already open handle.
            modbus.closeModBusCommunication();

            // The current settings are tried first. The slower autodetect sweep only runs when
            // they fail.
            if (!checkCurrentCommunication(modbus, loggerMessage))
            {
                if (!autodetect(modbus, loggerMessage))
                {
                    // Autodetect can leave the port open on failure, so it is closed before
                    // returning false. ErrorMessage then still holds the last error from
                    // checkCurrentCommunication.
                    modbus.closeModBusCommunication();
                    return false;
                }
            }

            Logger.Logger.Info("Communication OK: ", loggerMessage);
            return true;
        }

        /// <summary>
        /// Check si l'utilisateur passe bien par Dashboard..., ou pas.
        /// </summary>
        /// <param name="loggerMessage">Filter name</param>
        /// <returns>true if Ok</returns>
        private static bool checkCurrentCommunication(ModBus modbus, string loggerMessage)
        {
            short value = 0;
            Logger.Logger.Info("Checking current comminucation...", loggerMessage);

            if (!modbus.openModBusCommunication())
            {
                Logger.Logger.Error("Communication (current) FAILD: " + modbus.errorMessage, loggerMessage);
                ErrorMessage = modbus.errorMessage;
                return false;
            }

            // Si on est en download mode alors on a l'assurance de communiquer juste
            // au product, si c'est le cas pas besoin de faire d'autres tests.
            if (!modbus.readRegInt16(DOWNLOAD_MODE, ref value))
            {
                Logger.Logger.Error("Communication (current) FAILD: " + modbus.errorMessage, loggerMessage);
                ErrorMessage = modbus.errorMessage;
                modbus.closeModBusCommunication();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check si l'utilisateur passe bien par Dashboard..., ou pas.
        /// </summary>
        /// <param name="loggerMessage">Filter name</param>
        /// <returns>true if Ok</returns>
        private static bool autodetect(ModBus modbus, string loggerMessage)
        {
            Logger.Logger.Info("Autodetect comminucation...", loggerMessage);

            // Do autodetection.
            ModBusParameter tempModbusParameter = new ModBusParameter();
            // Each probe is kept short, at 400 ms and one retry, because the sweep can make up to
            // 2 × baud rates × 3 parities attempts.
            tempModbusParameter.autoDetectTimeOut = 400;
            tempModbusParameter.timeout = 400;

            // On va tester le port en cours
            tempModbusParameter.comPortName = modbus.modbusParameter.comPortName;

            tempModbusParameter.numberOfRetry = 1;
            // unitID 0 is the starting value. It is overwritten with whatever readUnitID returns,
            // so 0 again means no answer.
            tempModbusParameter.unitID = 0;

            // Do a loop until we didn't find the good one.
            for (int protocolIndex = 0; protocolIndex < 2; protocolIndex++)
            {
                for (int baudRateIndex = 0; baudRateIndex < ModBusParameter.baudRates.Length; baudRateIndex++)
                {
                    // Walk trough "Parity" array.
                    for (int parityIndex = 0; parityIndex < parity.Length; parityIndex++)
                    {
                        // Parameters for RTU.
                        if (protocolIndex == 0)
                        {
                            tempModbusParameter.protocol = Protocol.SerialRTU;
                            tempModbusParameter.dataBits = 8;
                        }
                        // Parameters for ASCII.
                        else
                        {
                            tempModbusParameter.protocol = Protocol.SerialASCII;
                            tempModbusParameter.dataBits = 7;
                        }
                        tempModbusParameter.baudRate = (BaudRate)System.Convert.ToInt32(ModBusParameter.baudRates[baudRateIndex]);

                        // Even
                        if (parity[parityIndex] == Parity.Even)
                        {
                            tempModbusParameter.parity = Parity.Even;
                            tempModbusParameter.stopBits = StopBits.One;
                        }

                        // None.
                        if (parity[parityIndex] == Parity.None)
                        {
                            tempModbusParameter.parity = Parity.None;
                            // With no parity, RTU uses one stop bit and ASCII uses two. This keeps
                            // the character frame the same length as with a parity bit.
                            if (protocolIndex == 0)
                                tempModbusParameter.stopBits = StopBits.One;
                            else
                                tempModbusParameter.stopBits = StopBits.Two;
                        }

                        // Odd
                        if (parity[parityIndex] == Parity.Odd)
                        {
                            tempModbusParameter.parity = Parity.Odd;
                            tempModbusParameter.stopBits = StopBits.One;
                        }

                        // ASCII: C'est aue le mode Rtu que l'on tombe sur None, en mode Ascii , c'est qu'accepte que <b>Even / Odd</b>.<br />
                        //        Ce test evite de tomber des fois sur des valeurs fausses
                        if (tempModbusParameter.protocol == Protocol.SerialRTU && tempModbusParameter.parity == Parity.None ||
                            (tempModbusParameter.protocol == Protocol.SerialASCII && tempModbusParameter.parity == Parity.Even ||
                            tempModbusParameter.protocol == Protocol.SerialASCII && tempModbusParameter.parity == Parity.Odd))
                        {
                            // Si la communication repond..., je sauvegare les parametres
                            if ((tempModbusParameter.unitID = readUnitID(tempModbusParameter)) > 0)
                            {
                                // The settings are copied onto the caller's parameters only after
                                // closing the port. The final checkCurrentCommunication then
                                // reopens it and confirms the link with these settings.
                                modbus.closeModBusCommunication();
                                modbus.modbusParameter.baudRate = tempModbusParameter.baudRate;
                                modbus.modbusParameter.dataBits = tempModbusParameter.dataBits;
                                modbus.modbusParameter.parity = tempModbusParameter.parity;
                                modbus.modbusParameter.protocol = tempModbusParameter.protocol;
                                modbus.modbusParameter.stopBits = tempModbusParameter.stopBits;
                                modbus.modbusParameter.unitID = tempModbusParameter.unitID;
                                return checkCurrentCommunication(modbus, loggerMessage);
                            }
                        }
                    }
                }
            }
            // No combination answered. ErrorMessage is left as it was, and the caller's parameters
            // are not changed.
            return false;
        }

        /// <summary>
        /// Read UnitId.
        /// </summary>
        /// <param name="_tempModbusParameter">Modbus parameter.</param>
        /// <returns>> 0: UnitId, sinon no response</returns>
        private static int readUnitID(ModBusParameter _tempModbusParameter)
        {
            int unitId = 0;

            // Readp roduct identification.
            ModBus tempmodbus = new ModBus(_tempModbusParameter);

            // A separate ModBus instance with the autodetect flag set is used for probing. The
            // caller's connection object is not touched.
            tempmodbus.autodetect = true;

            if (tempmodbus.openModBusCommunication())
            {
                if ((unitId = tempmodbus.diagnosticsSerialLine()) > 0)
                {
                    // The port is closed on every path after a successful open, so the next probe
                    // can reuse the same COM port.
                    tempmodbus.closeModBusCommunication();
                    return unitId;
                }
                tempmodbus.closeModBusCommunication();
                return 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Parità pour le autodectect.
        /// </summary>
        private static Parity[] parity = new Parity[] { Parity.Even, Parity.None, Parity.Odd };
    }
}
