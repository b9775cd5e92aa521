using System;
using System.IO.Ports;
using System.Threading;

namespace ModemTools
{
    /// <summary>   
    /// Com is a class containing basic commands to work with
    /// </summary> 
    public class Com
    {
        /// <summary>
        /// These are the only rates CheckPortSettings accepts; the byte loop counter in
        /// CheckBaudRate limits this table to 255 entries.
        /// </summary>
        public static uint[] BaudRates = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// Sets default com settings
        /// </summary>
        /// <param name="set">a com settings parameter</param>
        public static void SetPortDefSettings(ref COM_Settings set)
        {
            set.m_COMNumber = 1;
            set.m_BaudRate = 115200;
            set.m_ByteSize = Convert.ToByte(DATA_BITS.EIGHT);
            set.m_Parity = 0; //parity type
            set.m_StopBits = Convert.ToByte(STOP_BITS.ONESTOPBIT);
            set.m_FlowControl = 0;
        }


        /// <summary>
        /// Check com settings
        /// </summary>
        /// <param name="set">com settings</param>
        /// <returns>True if settings correct</returns>
        public static bool CheckPortSettings(ref COM_Settings set)
        {
            // Requires port number 1 to 255, a listed baud rate, parity 0 to 2 and seven or eight
            // data bits; stop bits and flow control are checked below.
            if ((set.m_COMNumber >= 1) && (set.m_COMNumber <= Byte.MaxValue) &&
                CheckBaudRate(set.m_BaudRate)
                && CheckParity(set.m_Parity) && (set.m_ByteSize >= Convert.ToByte(DATA_BITS.SEVEN)) &&
               (set.m_ByteSize <= Convert.ToByte(DATA_BITS.EIGHT)))
            {
                // Flow control may only be 0 (none) or 1 (RTS/CTS), matching the cases in
                // SetPortSettings.
                if (((set.m_StopBits == Convert.ToByte(STOP_BITS.ONESTOPBIT)) ||
                     (set.m_StopBits == Convert.ToByte(STOP_BITS.TWOSTOPBITS))) &&
                    (set.m_FlowControl >= 0) && (set.m_FlowControl <= 1))
                {
                    return true;
                }
            }
            return false;
        }


        private static bool CheckBaudRate(uint Rate)
        {
            for (byte i = 0; i < BaudRates.Length; i++)
            {
                if (Rate == BaudRates[i])
                    return true;
            }


            return false;
        }

        /// <summary>
        /// Check COM-settings parity
        /// </summary>
        /// <param name="parity">parity</param>
        /// <returns>True - if valid value</returns>
        private static bool CheckParity(byte parity)
        {
            if ((parity == 0) || (parity == 1) || (parity == 2))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Sets our com settings for com port
        /// </summary>
        /// <param name="sp">com port</param>
        /// <param name="set">com settings</param>
        public static void SetPortSettings(SerialPort sp, COM_Settings set)
        {
            // Example: port number 3 gives "COM3".
            sp.PortName = "COM";
            sp.PortName += set.m_COMNumber.ToString();
            sp.BaudRate = (int)set.m_BaudRate;
            sp.DataBits = set.m_ByteSize;
            // DiscardNull stays at its default, false: Mono does not implement its setter.
            sp.DtrEnable = true;

            //parity check
            switch (set.m_Parity)
            {
                // Parity codes are 0 none, 1 odd, 2 even; any other value leaves the port's parity
                // unchanged.
                case 0:
                    sp.Parity = Parity.None;
                    break;
                case 2:
                    sp.Parity = Parity.Even;
                    break;
                case 1:
                    sp.Parity = Parity.Odd;
                    break;
            }
            
            //stop bits
            switch (set.m_StopBits)
            {
                // Stop-bit codes 0, 1 and 2 map to one, one and a half and two; other values leave
                // StopBits unchanged.
                case 0:
                    sp.StopBits = StopBits.One;
                    break;
                case 1:
                    sp.StopBits = StopBits.OnePointFive;
                    break;
                case 2:
                    sp.StopBits = StopBits.Two;
                    break;
            }
            
            //flow control
            // Handshaking is cleared first, because SerialPort refuses any change to RtsEnable
            // while RequestToSend handshaking is selected from an earlier call.
            sp.Handshake = Handshake.None;
            switch (set.m_FlowControl)
            {
                case 0:
                    sp.RtsEnable = true;
                    sp.Handshake = Handshake.None;
                    break;
                case 1:
                    // RtsEnable is set before Handshake, because SerialPort refuses a change to
                    // RtsEnable while RequestToSend handshaking is selected.
                    sp.RtsEnable = false;
                    sp.Handshake = Handshake.RequestToSend;
                    break;
                // An unknown code shows an error and returns before the timeouts and buffer sizes
                // below are applied.
                default:
                    DraraRia.VisLib.ShowErr("Incorrect set.m_FlowControl!");
                    return;
            }

            // Reads and writes throw TimeoutException after 50 ms without progress.
            sp.ReadTimeout = 50;
            sp.WriteTimeout = 50;
            // Buffer sizes can only be changed while the port is closed, so this method must run
            // before OpenPort.
            sp.ReadBufferSize = 2048;
            sp.WriteBufferSize = 2048;
        }

        /// <summary>
        /// Opens com port
        /// </summary>
        /// <param name="sp">com port</param>
        public static void OpenPort(SerialPort sp)
        {
            // Opening an open port does nothing; Open itself throws if the port is missing or held
            // by another program.
            if (sp.IsOpen)
            {
                return;
            }
            sp.Open();
            return;
        }

        /// <summary>
        /// Closes com port
        /// </summary>
        /// <param name="sp">com port</param>
        public static void ClosePort(SerialPort sp)
        {
            if (!sp.IsOpen)
            {
                return;
            }
            sp.Close();
            return;
        }

        public static void ClosePortTry(SerialPort sp)
        {
            // Any exception while closing is swallowed, so this method never throws.
            try
            {
                if (!sp.IsOpen)
                {
                    return;
                }

                sp.Close();

            }
            catch { }
        }

        /// <summary>
        /// Sends data via com port
        /// </summary>
        /// <param name="sp">com port</param>
        /// <param name="data">data for transmittion</param>
        public static void WriteData(SerialPort sp, String data, COM_Settings set)
        {
            // With RTS/CTS flow control the module gets one 2-second chance to raise CTS before
            // the write is abandoned with ErModemNotResp.
            if (set.m_FlowControl == 1)
            {
                if (!sp.CtsHolding)
                {
                   System.Threading.Thread.Sleep(2000);

                    if (!sp.CtsHolding)
                        Main.ThrowErr(Main.ErModemNotResp);
                }
            }
            // This can block up to WriteTimeout, 50 ms, and then throws TimeoutException.
            sp.Write(data);
        }
    }

    /// <summary>
    /// Wrappers that apply the Com helpers to the main form's serial port and its stored settings.
    /// </summary>
    public class PortModem
    {
        /// <summary>
        /// Set our com settings
        /// </summary>
        public static void SetPortSettings()
        {
            Com.SetPortSettings(fMain.rfMain.SerialPortModem, fMain.Settings.ComSettings);
        }

        /// <summary>
        /// Open com port
        /// </summary>
        public static void OpenPort()
        {
            Com.OpenPort(fMain.rfMain.SerialPortModem);
        }

        /// <summary>
        /// Close com port
        /// </summary>
        public static void ClosePort()
        {
            Com.ClosePort(fMain.rfMain.SerialPortModem);
        }

        public static void ClosePortTry()
        {
            Com.ClosePortTry(fMain.rfMain.SerialPortModem);
        }

        /// <summary>
        /// Write data via com port
        /// </summary>
        /// <param name="data">data</param>
        public static void WriteData(String data)
        {
            Com.WriteData(fMain.rfMain.SerialPortModem, data, fMain.Settings.ComSettings);
        }

    }
}
