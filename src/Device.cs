/*
 * Drives a serial modem with text commands ending in CRLF, on a worker thread started by
 * ExecuteModemCmd or ExecuteModuleCmd. ExecuteCmds walks the ModemOps flags in a fixed order. It
 * sends each chosen command through SendAtCommand or SendCommAndCheckErr, then
 * SendCommandCheckTimeOut, down to SendCommandWithouTimeOut, which writes the command and collects
 * reply chars in a MaxAnsLen buffer until a result is known or the timeout passes. CommonCmdParcer
 * matches a reply line against the Answers prefixes and leaves only its value text at the start of
 * the buffer for the callers to convert. Failures go out through Main.ThrowErr, and static fields
 * (DelayFl, StopFl, LastReadNodeId, MaxNodesRequest, TotalNodesN) carry state between the calls.
 */
using System;
using System.Threading;
using DraraRia;

namespace ModemTools
{
    public class Device
    {
        public const Byte PackLenMax = 180;
        public const Byte PackLenSymbolsMax = 3;
        public const Byte AddrMaxSymbols = 12;
        public const Byte RoutingLevelMaxSymbols = 1;
        public const Byte DelayByteSize = 2;
        public const Byte ReadNodesElementSize = 14;

        public const String CmdReadSettings   = "RD";
        public const String CmdWriteSettings  = "WR";
        public const String CmdDelnet         = "DELNET";
        public const String CmdMtnet          = "MTNET";
        public const String CmdStopmt         = "STOPMT";
        public const String CmdRdFreq         = "RDFREQ";
        public const String CmdWrFreq         = "WRFREQ";
        public const String CmdRdStatus       = "STATUS";
        public const String CmdWrDataRate     = "MRATE";
        public const String CmdWrSerialRate   = "RATE";
        public const String CmdWrIOdelay      = "IODELAY";
        public const String CmdRdNetId        = "RDNETID";
        public const String CmdWrNetId        = "WRNETID";
        public const String CmdRdNode         = "RDNODE";
        public const String CmdTest           = "TST";
        public const String CmdData           = "CMD";
        public const String ReadNodesEnd      = "F FFFFFFFFFFFF";
        public const String CmdEnd            = "\r\n";

        /// <summary>
        /// Set by SendCommandCheckTimeOut after every command and cleared at the start of
        /// ExecuteCmds, so within a batch the first command is written at once and each later one
        /// first waits DelayBetweenCmd milliseconds.
        /// </summary>
        private static bool DelayFl = false;
        
        /// <summary>
        /// Number of space separators the PARA reply must exceed in ReadModulePars.
        /// </summary>
        private const UInt16 ModuleParsN = 3;
        /// <summary>
        /// Size in chars of every reply buffer; the serial read never asks for more than the room
        /// left in it, and ModemDataParcer's output array has the same length.
        /// </summary>
        private const UInt16 MaxAnsLen = 600;
        /// <summary>
        /// Milliseconds, compared with Environment.TickCount differences; the starting reply
        /// timeout of every command.
        /// </summary>
        private const UInt32 AtCmdTimeout = 30000;
        /// <summary>
        /// Replaces AtCmdTimeout once the first OK line of a TST or CMD command has been parsed,
        /// while the far device's ANS line is awaited.
        /// </summary>
        private const UInt32 TstAnsTimeout = 20000;

        /// <summary>
        /// Milliseconds slept before writing a command when DelayFl is set.
        /// </summary>
        private const Int32 DelayBetweenCmd = 50;
        
        private const Char CstrParsSeparator = ' ';

        public static ExecuteModulePars ModulePars = new ExecuteModulePars();

        private static Thread ThreadModemCmd = null;

        public const Byte DataRatesN = 7;
        public const Byte SerialRatesN = 5;
        public const Byte IOdelaysN = 8;

        /// <summary>
        /// Node total from the last bare RDNODE reply; -1 while ReadNetNodes has not read it yet, 0
        /// for an empty network.
        /// </summary>
        public static Int32 TotalNodesN = -1;
        /// <summary>
        /// Most nodes asked for in one RDNODE page request; ReadNetNodes overwrites it from the
        /// READ_NET value, and the node parser uses it to tell a full page from the last one.
        /// </summary>
        public static UInt32 MaxNodesRequest = 10;
        /// <summary>
        /// Id of the last node of the previous page; it is sent as the start of the next request,
        /// and a node equal to it is not passed on a second time.
        /// </summary>
        private static String LastReadNodeId;

        /// <summary>
        /// Indexed by ModemNetStatus; FindModemAns returns the index of the entry found in the
        /// STATUS reply.
        /// </summary>
        public static String[] ModemNetStatusAns = new String[(Byte)ModemNetStatus.N]
        { "NOMIC", "STOP" };

        /// <summary>
        /// Indexed by DeviceAns up to MODEM_ANS_N; CommonCmdParcer tries the entries in this order
        /// and takes the first one found anywhere in the buffer, so a bare "OK\r\n" line yields OK
        /// and an OK followed by a value yields OK_PAR.
        /// </summary>
        public static String[] Answers = new String[(Byte)DeviceAns.MODEM_ANS_N]
        { "OK\r\n", "OK ", "ERR ", "PARA ", "TOTAL ", "NO ANS", "ANS " };

        /// <summary>
        /// The index into each of these tables is the Val that the operation holds; the chosen text
        /// is sent as the command parameter.
        /// </summary>
        public static String[] DataRates = new String[DataRatesN]
        { "1200", "2400", "4800", "9600", "19200", "38400", "57600" };

        public static String[] SerialRates = new String[SerialRatesN]
        { "9600", "19200", "38400", "57600", "115200" };

        public static String[] IOdelays = new String[IOdelaysN]
        { "05", "10", "15", "20", "25", "30", "35", "40" };

        /// <summary>
        /// Set from another thread by SetStopFl; volatile so the reading loop sees the change, and
        /// Stop() clears it when it reports it.
        /// </summary>
        private static volatile bool StopFl = false;

        /// <summary>
        /// Digit codes the modem sends after "ERR "; ErrAnalizing maps each one to its own Main
        /// error.
        /// </summary>
        private enum ModemErr
        {
            UNKNOWN_CMD = 1,
            NETWORK_BUSY = 2,
            ID_NOT_EXIST = 3
        }

        public enum ModemNetStatus
        {
            NOMIC = 0,
            STOP,
            N
        }

        /// <summary>
        /// Values below MODEM_ANS_N index Answers and come from the modem's text; the later values
        /// are produced in this class by the parsers (UNKNOWN, NOT_FIND, DONE_ALL, DONE_PART) or by
        /// a timeout (DEFAULT).
        /// </summary>
        public enum DeviceAns
        {
            OK = 0,
            OK_PAR,
            ERR,
            MODULE_PARA,
            TOTAL_NODES,
            NO_ANS,
            ANS,
            MODEM_ANS_N,
            UNKNOWN,
            NOT_FIND,
            DONE_ALL,
            DONE_PART,
            DEFAULT
        }

        public static void SetStopFl()
        {
            StopFl = true;
        }
        /// <summary>
        /// Reports a pending stop request once: it returns true and clears the flag, so one
        /// SetStopFl ends one read loop.
        /// </summary>
        private static Boolean Stop()
        {
            if (StopFl == false)
                return false;

            StopFl = false;
            return true;
        }

        /// <summary>
        /// Drops the first moveIndex chars of the first len chars. data[moveIndex..len) moves to
        /// the front and the freed tail up to len is zero-filled, while chars from len on are left
        /// as they are. Example: "OK 42" with moveIndex 3 and len 5 leaves "42" followed by three
        /// zero chars. Does nothing when either argument is not positive, and callers keep
        /// moveIndex no larger than len.
        /// </summary>
        public static void Memmove(ref Char[] data, Int32 moveIndex, Int32 len) //move из индекса moveIndex вправо (до конца строки) на len
        {
            if ((moveIndex <= 0) || (len <= 0))
                return;

            for (UInt32 i = 0; i < len - moveIndex; i++)
            {
                data[i] = data[i + moveIndex];
            }
            for (Int32 i = len - moveIndex; i < len; i++)
                data[i] = (Char)0;
        }
        public static void Memmove(ref Char[] data, Int32 moveIndex, ref Int32 len) //move из индекса moveIndex вправо (до конца строки), обновить len
        {
            Memmove(ref data, moveIndex, len); //байтами на место
            len -= moveIndex;                  //Вычитаем сдвиг из длины
        }

        /// <summary>
        /// Index of subString within the first len chars of data, or -1; chars past len, such as
        /// the zero-filled tail, are not searched.
        /// </summary>
        public static Int32 Substring(Char[] data, Int32 len, String subString)
        {
            String IndString = new String(data, 0, len);
            Int32 BeginInd = IndString.IndexOf(subString);

            return BeginInd;
        }

        /// <summary>
        /// Writes cmd plus CRLF and reads until the reply can be classified, returning DEFAULT only
        /// when the timeout runs out. The command text picks the parser. TST or CMD commands expect
        /// an OK line and then the far device's ANS line. RDNODE followed by a space (a page
        /// request) expects an OK line and then node lines. Anything else, bare RDNODE included, is
        /// judged from one line by CommonCmdParcer. AnsStage survives across reads, so each new
        /// chunk resumes parsing at the stage already reached.
        /// </summary>
        private static DeviceAns SendCommandWithouTimeOut(String cmd, ref Char[] ansData, ref Int32 ansLen)
        {
            Int32 ansStartIndex = 0, ansEndIndex = 0;

            UInt32 TimerTimeOut = AtCmdTimeout;

            Int32 ReadNodesN = 0;
            Int32 AnsStage = 0;
            String NodeId = "";
           
            // Clears the whole buffer so that chars left from an earlier reply cannot be matched
            // by the string searches.
            NullArrayData(ref ansData, MaxAnsLen);
            cmd += CmdEnd;

            if (DelayFl)
                System.Threading.Thread.Sleep(DelayBetweenCmd);

            PortModem.WriteData(cmd);
            // Start of the timeout. The test and RDNODE branches move it forward whenever a read
            // leaves an incomplete line, so their wait runs from the latest data, while other
            // commands get one wait counted from the write. The loop test casts the elapsed time
            // to Int32, which keeps it right when TickCount wraps.
            Int64 Cur_tcount = Environment.TickCount;

            do
            {
                // Checked once per read, so a stop request takes effect within one read timeout.
                if (Stop())
                    Main.ThrowStop();

                try
                {
                    // Appends to whatever is already buffered and never asks for more than the
                    // room left in the MaxAnsLen array. Mono's Read(char[]) returns only once all
                    // the chars asked for have come, so it asks for those already waiting, or for
                    // one to wait the read timeout for.
                    ansLen += fMain.rfMain.SerialPortModem.Read(ansData, ansLen, Math.Min(MaxAnsLen - ansLen, Math.Max(1, fMain.rfMain.SerialPortModem.BytesToRead)));
                }
                catch (TimeoutException)
                {
                    // In a do-while, continue jumps to the timeout test, so a read timeout ends
                    // the loop only once TimerTimeOut has passed.
                    continue;
                }

                // Nothing received yet, so there is nothing to parse.
                if (ansLen == 0)
                    continue;
                if (ansLen > MaxAnsLen)
                    Main.ThrowErr(Main.ErModemWrongAns);

                // Plain substring test, so any command text containing TST or CMD takes this
                // two-line path.
                if ((cmd.IndexOf(CmdTest) != -1) || (cmd.IndexOf(CmdData) != -1)) //тестирование
                {
                    Boolean WaitAns = false;

                    while (AnsStage <= 3)
                    {
                        switch (AnsStage)
                        {
                            case 0:
                                {
                                    // Parses on a copy of the length. CommonCmdParcer shifts only
                                    // the chars before the CRLF, so the rest of the buffer stays
                                    // in place and ansLen must still count it for the Memmove
                                    // below.
                                    Int32 ansLenBuf = ansLen;
                                    DeviceAns parBuf = CommonCmdParcer(ref ansStartIndex, ref ansEndIndex, ref ansData, ref ansLenBuf);// Начало ответа
                                    if (parBuf == DeviceAns.NOT_FIND)
                                    {
                                        WaitAns = true;
                                        break;
                                    }
                                    else if (parBuf != DeviceAns.OK_PAR)
                                    {
                                        ansLen = ansLenBuf;
                                        return parBuf;
                                    }

                                    // Drops the whole first line with its CRLF, shifted value
                                    // included, so whatever followed it starts at index 0.
                                    // Example: "OK 5\r\nANS 1\r\n" has ansEndIndex 4, so 6 chars
                                    // go and "ANS 1\r\n" is left with ansLen 7.
                                    Memmove(ref ansData, ansEndIndex + 2, ref ansLen); //перезаписываем массив без префикса с argEndIndex

                                    // From here the wait is for the far device, with its own
                                    // timeout.
                                    TimerTimeOut = TstAnsTimeout;
                                    AnsStage++;

                                    // The OK line came alone: wait for more data, then resume at
                                    // stage 1.
                                    if (ansLen == 0)
                                    {
                                        WaitAns = true;
                                        break;
                                    }
                                    goto case 1;
                                }

                            case 1:
                                {
                                    DeviceAns parBuf = CommonCmdParcer(ref ansStartIndex, ref ansEndIndex, ref ansData, ref ansLen);

                                    if (parBuf == DeviceAns.NOT_FIND)
                                    {
                                        WaitAns = true;
                                        break;
                                    }
                                    else if (parBuf != DeviceAns.ANS)
                                    {
                                        return parBuf;
                                    }

                                    // The ANS value is left at the start of ansData with ansLen
                                    // set to its length, where ExecuteTest passes it to
                                    // ModemDataParcer.
                                    return DeviceAns.DONE_ALL;
                                }
                        }
                        if (WaitAns)
                            break;
                    }

                    if (WaitAns) //Ожидаем ответ конечного устройства
                        Cur_tcount = Environment.TickCount;
                }
                else if (cmd.IndexOf(CmdRdNode + " ") != -1) //RDNODE
                {
                    Boolean WaitAns = false;
                    while (AnsStage <= 1)
                    {
                        switch (AnsStage)
                        {
                            case 0:
                                {
                                    DeviceAns parBuf = CommonCmdParcer(ref ansStartIndex, ref ansEndIndex, ref ansData, ref ansLen);
                                    if (parBuf == DeviceAns.NOT_FIND)
                                    {
                                        WaitAns = true;
                                        break;
                                    }
                                    else if (parBuf != DeviceAns.OK)
                                    {
                                        return parBuf;
                                    }

                                    Memmove(ref ansData, ansEndIndex + 2, ref ansLen);  //удаляем от ansStartIndex до ansEndIndex
                                    if (ansLen == 0)
                                    {
                                        WaitAns = true;
                                        break;
                                    }
                                    AnsStage++;
                                    goto case 1;
                                }

                            case 1:
                                {
                                    Int32 parBuf;
                                    // Each pass handles one complete line; an incomplete line
                                    // waits for more data, and ReadNodesN keeps the count between
                                    // reads.
                                    while (ReadNodesN <= MaxNodesRequest)
                                    {
                                        parBuf = Substring(ansData, ansLen, CmdEnd);
                                        if (parBuf == -1)
                                        {
                                            WaitAns = true;
                                            break;
                                        }
                                        if (parBuf < ReadNodesElementSize) //Меньница минимального ответа
                                            Main.ThrowErr(Main.ErModemWrongAns);

                                        // Looks for the end marker in the current line only.
                                        if (Substring(ansData, parBuf, ReadNodesEnd) != -1) //Конец ответа
                                        {
                                            // The page is the last one if it held fewer nodes than
                                            // asked for, or only the node it started from. Example
                                            // with MaxNodesRequest 10: four nodes and then the
                                            // marker give DONE_ALL, while ten nodes give DONE_PART
                                            // and the tenth id becomes the start of the next
                                            // request.
                                            if ((ReadNodesN < MaxNodesRequest) || ((ReadNodesN == 1) && (LastReadNodeId == NodeId))) //Считано узлов по запросу
                                                return DeviceAns.DONE_ALL;
                                            LastReadNodeId = NodeId;
                                            return DeviceAns.DONE_PART; //Если не считаны все, будет повторный запрос
                                        }

                                        if (ReadNodesN == MaxNodesRequest) //Превышено число узлов в запросе
                                            Main.ThrowErr(Main.ErModemWrongAns);

                                        // The id is the AddrMaxSymbols chars after the first two
                                        // chars of the line; a line is 14 chars plus CRLF, hence
                                        // the 16-char Memmove below.
                                        NodeId = new String(ansData, 2, AddrMaxSymbols);
                                        if (NodeId != LastReadNodeId) //Исключаем повторение последнего узла предыдущего ответа
                                            ucModemNet.SetNewNodeData(ansData);
                                        Memmove(ref ansData, 16, ref ansLen);
                                        ReadNodesN++;
                                    }
                                    if (ReadNodesN > MaxNodesRequest)
                                        Main.ThrowErr(Main.ErModemWrongAns);
                                    break;
                                }
                        }
                        if (WaitAns)
                            break;
                    }
                    if (WaitAns) //Ожидаем ответ конечного устройства
                        Cur_tcount = Environment.TickCount;
                }
                else
                {
                    // Single-line replies: any recognised answer, or UNKNOWN for a complete line
                    // with no known prefix, ends the wait.
                    DeviceAns parBuf = CommonCmdParcer(ref ansStartIndex, ref ansEndIndex, ref ansData, ref ansLen);
                    if (parBuf != DeviceAns.NOT_FIND)
                        return parBuf;
                }
            }
            while ((Int32)(Environment.TickCount - Cur_tcount) < TimerTimeOut);

            // Reached only when the timeout ran out; SendCommandCheckTimeOut turns this into a
            // no-response error.
            return DeviceAns.DEFAULT;
        }

        /// <summary>
        /// Classifies the buffer once a CRLF is present; before that it returns NOT_FIND. The
        /// result is the first Answers entry, in table order, found in the first ansLen chars, or
        /// UNKNOWN. When text follows the prefix before the CRLF, it moves to index 0 and ansLen
        /// becomes its length; e.g. "TOTAL 25\r\n" gives TOTAL_NODES with "25" and ansLen 2. For a
        /// bare "OK\r\n" the prefix ends past the CRLF, so nothing moves.
        /// </summary>
        private static DeviceAns CommonCmdParcer(ref Int32 startIndex, ref Int32 endIndex, ref Char[] ansData, ref Int32 ansLen)
        {
            endIndex = Substring(ansData, ansLen, CmdEnd);
            if (endIndex == -1)
                return DeviceAns.NOT_FIND;

            for (DeviceAns ans = DeviceAns.OK; ans < DeviceAns.MODEM_ANS_N; ans++)
            {
                startIndex = Substring(ansData, ansLen, Answers[(Byte)ans]);

                if (startIndex != -1)
                {
                    startIndex = startIndex + Answers[(Byte)ans].Length;
                    if (endIndex > startIndex)
                    {
                        ansLen = endIndex;                                       
                        Memmove(ref ansData, startIndex, ref ansLen);          //перезаписываем массив без префикса с argEndIndex
                    }
                    return ans;
                }
            }

            return DeviceAns.UNKNOWN;
        }

        /// <summary>
        /// Marks that later commands need the pause, advances the progress display, and turns a
        /// timeout (DEFAULT) into ErModemNotResp.
        /// </summary>
        private static DeviceAns SendCommandCheckTimeOut(String cmd, ref Char[] ansData, ref Int32 ansLen)
        {
            DeviceAns ans;
            ans = SendCommandWithouTimeOut(cmd, ref ansData, ref ansLen);

            DelayFl = true;
            fMain.SetExecutionProgress();

            if (ans != DeviceAns.DEFAULT)
                return ans;

            Main.ThrowErr(Main.ErModemNotResp);
            return DeviceAns.DEFAULT;
        }
        
        /// <summary>
        /// Any answer other than corrAns is passed to ErrAnalizing to be reported.
        /// </summary>
        private static void SendAtCommand(String cmd, DeviceAns corrAns, ref Char[] ansData, ref Int32 ansLen)
        {
            DeviceAns ans = SendCommandCheckTimeOut(cmd, ref ansData, ref ansLen);

            if (ans == corrAns)
                return;
            else
                ErrAnalizing(ans, ref ansData, ref ansLen);
        }
        /// <summary>
        /// Only ERR is reported here; every other answer, such as DONE_PART or NO_ANS, goes back
        /// through ans for the caller to judge.
        /// </summary>
        private static void SendCommAndCheckErr(String cmd, ref DeviceAns ans, ref Char[] ansData, ref Int32 ansLen)
        {
            ans = SendCommandCheckTimeOut(cmd, ref ansData, ref ansLen);

            if (ans != DeviceAns.ERR)
                return;
            else
                ErrAnalizing(ans, ref ansData, ref ansLen);
        }

        /// <summary>
        /// An ERR value must be one digit that matches ModemErr; e.g. "ERR 2" gives ErNetworkBusy.
        /// Other lengths or digits give ErModemUnknownErr, and any answer other than ERR gives
        /// ErModemWrongAns.
        /// </summary>
        private static void ErrAnalizing(DeviceAns ans, ref Char[] ansData, ref Int32 ansLen)
        {
            if (ans != DeviceAns.ERR)
                Main.ThrowErr(Main.ErModemWrongAns);

            if (ansLen != 1)
                Main.ThrowErr(Main.ErModemUnknownErr);
            try
            {
                String sBuf = new String(ansData, 0, ansLen);
                Byte bErr = System.Convert.ToByte(sBuf);

                switch (bErr)
                {
                    case (Byte)ModemErr.UNKNOWN_CMD:
                        Main.ThrowErr(Main.ErUnknownCmd);
                        break;
                    case (Byte)ModemErr.NETWORK_BUSY:
                        Main.ThrowErr(Main.ErNetworkBusy);
                        break;
                    case (Byte)ModemErr.ID_NOT_EXIST:
                        Main.ThrowErr(Main.ErIdNotExist);
                        break;
                    default:
                        Main.ThrowErr(Main.ErModemUnknownErr);
                        break;
                }
            }
            catch (Exception BufExc)
            {
                if (BufExc.Source == Main.ErException) //прерывание без изменения ситуации
                    throw BufExc;

                // Reached when Convert.ToByte fails on a char that is not a digit.
                Main.ThrowErr(Main.ErModemUnknownErr);
            }
        }
        /// <summary>
        /// Builds "cmd par", e.g. "MRATE 9600".
        /// </summary>
        private static void SendAtParCommand(String cmd, DeviceAns corrAns, String cmdPar, ref Char[] ansData, ref Int32 ansLen)
        {
            cmd += " ";
            cmd += cmdPar;

            SendAtCommand(cmd, corrAns, ref ansData, ref ansLen);
        }

        /// <summary>
        /// Runs on the calling UI thread: it disables the controls, sizes the progress bar by the
        /// number of flagged operations, and starts the worker. The thread is kept in
        /// ThreadModemCmd so that CheckThreads can abort it.
        /// </summary>
        public static void ExecuteModemCmd()
        {
            fMain.rfMain.DisableVisual();        //Запрет визуализации
            fMain.rfMain.PrBar_MakeInterval( GetOpsToExecute(fMain.ModemOps) );
            ThreadModemCmd = new Thread(ExecuteCmds_Proc);
            ThreadModemCmd.Start();
        }

        /// <summary>
        /// Keeps the port open for the whole batch. An abort from CheckThreads only closes the
        /// port; any other exception closes it and is reported; ThreadModemCmd is cleared in every
        /// case.
        /// </summary>
        public static void ExecuteCmds_Proc(Object ops)
        {
            try {
                PortModem.OpenPort();
                ExecuteCmds(ref fMain.ModemOps);
                PortModem.ClosePort();

                // Reached only when the whole batch succeeded.
                Main.ApplCallBack();
            }
            catch (ThreadAbortException)
            {
                PortModem.ClosePortTry();
            }
            catch (Exception AppExceptionObject)
            {
                PortModem.ClosePortTry();
                Main.ApplExceptionProc(AppExceptionObject);

            }
            finally
            {
                ThreadModemCmd = null;
            }
        }

        /// <summary>
        /// Runs the flagged operations in this fixed order on one shared reply buffer, and the
        /// first failure throws and skips the rest; READ_NET and TEST use their own buffers.
        /// </summary>
        private static void ExecuteCmds(ref ModemOperations ops)
        {
            Char[] ansData = new Char[MaxAnsLen];
            Int32 ansLen = 0;
            DelayFl = false; //Задержку до ответа не нужно
            if (ops.Operations[(Byte)ModemOpsIndex.DEL_NET].ExecuteFl)
                SendAtCommand(CmdDelnet, DeviceAns.OK, ref ansData, ref ansLen);

            if (ops.Operations[(Byte)ModemOpsIndex.START_NET].ExecuteFl)
                SendAtCommand(CmdMtnet, DeviceAns.OK, ref ansData, ref ansLen);

            if (ops.Operations[(Byte)ModemOpsIndex.STOP_NET].ExecuteFl)
                SendAtCommand(CmdStopmt, DeviceAns.OK, ref ansData, ref ansLen);

            if (ops.Operations[(Byte)ModemOpsIndex.NET_STATUS].ExecuteFl)
            {
                SendAtCommand(CmdRdStatus, DeviceAns.OK_PAR, ref ansData, ref ansLen);
                // The status text is the value of the OK reply; an unknown status is an error,
                // otherwise its ModemNetStatus index is stored in Val.
                Byte ansInd = FindModemAns(ansData, ModemNetStatusAns, (Byte)ModemNetStatus.N);
                if (ansInd == (Byte)ModemNetStatus.N)
                    Main.ThrowErr(Main.ErModemWrongAns);

                ops.Operations[(Byte)ModemOpsIndex.NET_STATUS].Val = ansInd;
            }

            if (ops.Operations[(Byte)ModemOpsIndex.DATA_RATE].ExecuteFl)
            {
                // Val indexes the rate table, so it must be below the table size before the
                // lookup.
                VisLib.Assert(ops.Operations[(Byte)ModemOpsIndex.DATA_RATE].Val < DataRatesN);
                SendAtParCommand(CmdWrDataRate, DeviceAns.OK, DataRates[ops.Operations[(Byte)ModemOpsIndex.DATA_RATE].Val], ref ansData, ref ansLen);
            }

            if (ops.Operations[(Byte)ModemOpsIndex.SERIAL_RATE].ExecuteFl)
            {
                VisLib.Assert(ops.Operations[(Byte)ModemOpsIndex.SERIAL_RATE].Val < SerialRatesN);
                SendAtParCommand(CmdWrSerialRate, DeviceAns.OK, SerialRates[ops.Operations[(Byte)ModemOpsIndex.SERIAL_RATE].Val], ref ansData, ref ansLen);
            }

            if (ops.Operations[(Byte)ModemOpsIndex.IO_DELAY].ExecuteFl)
            {
                VisLib.Assert(ops.Operations[(Byte)ModemOpsIndex.IO_DELAY].Val < IOdelaysN);
                SendAtParCommand(CmdWrIOdelay, DeviceAns.OK, IOdelays[ops.Operations[(Byte)ModemOpsIndex.IO_DELAY].Val], ref ansData, ref ansLen);
            }

            // Frequency and network id share the read/write path, and each is skipped unless
            // flagged.
            ExecuteReadWriteOp(ref ops, ModemOpsIndex.FREQ, CmdRdFreq, CmdWrFreq, ref ansData, ref ansLen);
            ExecuteReadWriteOp(ref ops, ModemOpsIndex.NET_ID, CmdRdNetId, CmdWrNetId, ref ansData, ref ansLen);

            if (ops.Operations[(Byte)ModemOpsIndex.READ_NET].ExecuteFl)
                ReadNetNodes(ref ops);

            if (ops.Operations[(Byte)ModemOpsIndex.TEST].ExecuteFl)
                ExecuteTest(ref ops);
        }

        /// <summary>
        /// Reads the node list in pages. "RDNODE" gives the total; when it is not zero, "RDNODE
        /// &lt;lastId&gt; &lt;count&gt;" is repeated until a reply is parsed as DONE_ALL, and nodes
        /// are handed to ucModemNet while replies are parsed.
        /// </summary>
        private static void ReadNetNodes(ref ModemOperations ops) 
        {
            Char[] ansData = new Char[MaxAnsLen];
            Int32 ansLen = 0;
            DeviceAns ans = DeviceAns.UNKNOWN;
            
            TotalNodesN = -1;
            SendAtCommand(CmdRdNode, DeviceAns.TOTAL_NODES, ref ansData, ref ansLen);

            // The total must be all digits before conversion.
            if (ArrayChekOnlyNum(ansData, ansLen) == false)
                Main.ThrowErr(Main.ErModemWrongAns);

            String strBuf = new string(ansData, 0, ansLen);
            uint maxNodes = Convert.ToUInt32(strBuf);

            TotalNodesN = (Int32)maxNodes;      
            if (maxNodes == 0)
                return;

            // The first page starts from "0", which no 12-char id equals, so none of its nodes is
            // skipped.
            LastReadNodeId = "0";                  
            // The page size comes from the READ_NET value and also sets the limit that the node
            // parser checks.
            MaxNodesRequest = ops.Operations[(Byte)ModemOpsIndex.READ_NET].Val;
            
            while (true) //Будем делать отдельные запросы, пока не получим Done_All
            {
                String BuffCmd = CmdRdNode;
                BuffCmd += " ";
                BuffCmd += LastReadNodeId;
                BuffCmd += " ";
                BuffCmd += MaxNodesRequest.ToString(); 

                SendCommAndCheckErr(BuffCmd, ref ans, ref ansData, ref ansLen);

                if (ans == DeviceAns.DONE_ALL)
                {
                    break; //Всё считано
                }
                else if (ans != DeviceAns.DONE_PART)
                {
                    Main.ThrowErr(Main.ErModemWrongAns);
                }
            }   
        }

        /// <summary>
        /// Sends "TST &lt;StrVal&gt; &lt;StrVal1&gt;" and checks the far device's reply: it must
        /// decode from hex pairs into exactly StrVal1 bytes holding 0, 1, 2 and so on.
        /// </summary>
        private static void ExecuteTest(ref ModemOperations ops)
        {
            if(!ops.Operations[(Byte)ModemOpsIndex.TEST].ExecuteFl)
                return;

            Char[] ansData = new Char[MaxAnsLen];
            Int32 ansLen = 0;
            DeviceAns ans = DeviceAns.UNKNOWN;

            String BuffCmd = CmdTest;
            BuffCmd += " ";
            BuffCmd += ops.Operations[(Byte)ModemOpsIndex.TEST].StrVal;
            BuffCmd += " ";
            BuffCmd += ops.Operations[(Byte)ModemOpsIndex.TEST].StrVal1;

            SendCommAndCheckErr(BuffCmd, ref ans, ref ansData, ref ansLen);

            // A NO ANS reply is reported as its own error before the general check.
            if (ans == DeviceAns.NO_ANS)
                Main.ThrowErr(Main.ErFarModuleNotAns);

            if (ans != DeviceAns.DONE_ALL)
                Main.ThrowErr(Main.ErModemWrongAns);

            Byte[] outputData = new Byte[MaxAnsLen];
            Int32 outputDataLen = 0;
            if (ModemDataParcer(ansData, ansLen, ref outputData, ref outputDataLen) == false)
                Main.ThrowErr(Main.ErTest);
            // StrVal1 also serves as the expected byte count, so it must be a number from 0 to
            // 255.
            if(TestDataCheck(outputData, outputDataLen, Convert.ToByte( ops.Operations[(Byte)ModemOpsIndex.TEST].StrVal1) )==false)
                Main.ThrowErr(Main.ErTest);
        }

        /// <summary>
        /// READ expects an OK reply whose value is all digits and stores it in StrVal. WRITE sends
        /// StrVal as the parameter and expects a bare OK. Other OperType values send nothing.
        /// </summary>
        private static void ExecuteReadWriteOp(ref ModemOperations ops, ModemOpsIndex opsIndex, String readCommand, String writeCommand, ref Char[] ansData, ref Int32 ansLen)
        {
            if (ops.Operations[(Byte)opsIndex].ExecuteFl == false)
                return;

            if (ops.Operations[(Byte)opsIndex].OperType == OPER_TYPE.READ)
            {
                SendAtCommand(readCommand, DeviceAns.OK_PAR, ref ansData, ref ansLen);
                if (ArrayChekOnlyNum(ansData, ansLen) == false)
                    Main.ThrowErr(Main.ErModemWrongAns);
                ops.Operations[(Byte)opsIndex].StrVal = new String(ansData, 0, ansLen); //Возвращаем string
            }
            else if (ops.Operations[(Byte)opsIndex].OperType == OPER_TYPE.WRITE)
            {
                SendAtParCommand(writeCommand, DeviceAns.OK, ops.Operations[(Byte)opsIndex].StrVal, ref ansData, ref ansLen);
            }
        }

        /// <summary>
        /// Starts the module worker with op; this thread is not stored, so CheckThreads does not
        /// abort it.
        /// </summary>
        public static void ExecuteModuleCmd(OPER_TYPE op)
        {
            fMain.rfMain.DisableVisual();
            Thread ThreadModuleCmd = new Thread(ExecuteModuleCmd_Proc);

            ThreadModuleCmd.Start(op);

        }

        /// <summary>
        /// Only READ is handled; any other op raises ErUnknownModuleOperation after the port has
        /// been opened, and the catch closes it again.
        /// </summary>
        public static void ExecuteModuleCmd_Proc(Object op)
        {
            try
            {
                PortModem.OpenPort();

                OPER_TYPE Curop = (OPER_TYPE)op;

                if (Curop == OPER_TYPE.READ)
                {
                    ReadModulePars(ref ModulePars);
                }
                else
                {
                    Main.ThrowErr(Main.ErUnknownModuleOperation);
                }

                PortModem.ClosePort();

                Main.ApplCallBack();
            }
            catch (Exception AppExceptionObject)
            {
                PortModem.ClosePortTry();
                Main.ApplExceptionProc(AppExceptionObject);
            }
        }

        /// <summary>
        /// Sends RD, expecting a PARA reply, and splits its value on spaces: field 0 is Freq, 1 is
        /// NetId and 3 is Addr, while field 2 and any after 3 are ignored. A field is stored only
        /// when the space after it is seen. Example: "433 12 x 0A1B 9" stores 433, 12 and 0A1B.
        /// </summary>
        private static void ReadModulePars(ref ExecuteModulePars pars)
        {
            Char[] ansData = new Char[MaxAnsLen];
            Int32 ansLen = 0;

            SendAtCommand(CmdReadSettings, DeviceAns.MODULE_PARA, ref ansData, ref ansLen);

            if (ansLen == 0)
                Main.ThrowErr(Main.ErModemWrongAns); 

            Byte argStartIndex = 0, argParsN = 0;
             
            //Ищем пробелы (в первых строках)
            for (Byte i = 0; i < ansLen; i++)
            {
                if(ansData[i] != CstrParsSeparator)
                    continue; 
                
                switch (argParsN)
                {
                    case 0: //Чатота
                        
                        pars.Freq = new String(ansData, argStartIndex, i - argStartIndex);
                        break;
                    case 1: //Net_Id
                        pars.NetId = new String(ansData, argStartIndex, i - argStartIndex);        
                        break;
                    case 3: //Адрес
                        pars.Addr = new String(ansData, argStartIndex, i - argStartIndex);
                        break;
                }
                argStartIndex = (Byte)(i + 1);  //после пробела
                argParsN++;
            }

            // More than ModuleParsN separators are needed, since the address field is read only at
            // the separator after it.
            if (argParsN <= ModuleParsN)
                Main.ThrowErr(Main.ErModemWrongAns); 

            ucModule.FillModuleData();
        }

        /// <summary>
        /// Returns the index of the first ansList entry found anywhere in the whole buffer,
        /// zero-filled tail included, or ansN when none is found.
        /// </summary>
        private static Byte FindModemAns(Char[] ansData, String[] ansList, Byte ansN)
        {
            String Buff = new String(ansData);

            for (Byte ind = 0; ind < ansN; ind++)
            {
                if (Buff.IndexOf(ansList[ind]) != -1)
                    return ind;
            }
            
            return ansN;
        }

        /// <summary>
        /// Zeroes the first dataLen chars; dataLen must not exceed data.Length.
        /// </summary>
        public static void NullArrayData(ref Char[] data, Int32 dataLen)
        {
            for (Int32 i = 0; i < dataLen; i++)
            {
                data[i] = '\0';
            }
        }

        /// <summary>
        /// Counts the flagged operations to set the progress bar range.
        /// </summary>
        public static Byte GetOpsToExecute(ModemOperations ops)
        {
            Byte OpsToExecuteN = 0;

            for (Byte OperationInd = 0; OperationInd < (Byte)ModemOpsIndex.N; OperationInd++)
            {
                if (ops.Operations[OperationInd].ExecuteFl == true)
                    OpsToExecuteN++;
            }
            return OpsToExecuteN;
        }

        /// <summary>
        /// True when every one of the first dataLen chars is a decimal digit; an empty range also
        /// gives true.
        /// </summary>
        public static Boolean ArrayChekOnlyNum(Char[] data, Int32 dataLen)
        {
            for (Int32 i = 0; i < dataLen; i++)
            {
                if ((data[i] < '0') || (data[i] > '9'))
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Decodes space-separated two-char hex groups into bytes. Every group must be exactly two
        /// chars, a space must close a group, and the last group may end the data without one;
        /// anything else gives false. Example: "00 01 0A" gives 0, 1 and 10 with outputDataLen 3,
        /// while "0 01" fails at the first space.
        /// </summary>
        private static Boolean ModemDataParcer(Char[] data, Int32 dataLen, ref Byte[] outputData, ref Int32 outputDataLen) //конекст '0'-'9','A'-'F'
        {
            if (dataLen == 0)
                return false;
            
            String CurStr = "";
            Byte Stage = 0;
            outputDataLen = 0;

            for (Int32 i = 0; i < dataLen; i++)
            {
                switch (Stage)
                {
                    case 0: //"0"-"9" , "A"-"F",  ' ',
                        if (data[i] == ' ')
                        {
                            if (CurStr.Length < 2) //Меньше двух символов символов 
                                return false;
                            
                            Stage = 1;          //Переходим к перезаписи байта
                        }
                        else
                        {
                            CurStr += data[i];

                            if (CurStr.Length > 2)  //Удлинняется последовательность
                                return false;

                            if (i != dataLen - 1)//Проверка последнего елемента
                                break;
                            if (CurStr.Length < 2) //Меньше двух символов в последней группе
                                return false;
                        }

                        goto case 1; 

                    case 1: //перезаписываем байт
                        try
                        {
                            // HexToDec counts chars that are not hex digits as zero, so such chars
                            // do not make the conversion fail here.
                            outputData[outputDataLen++] = (Byte)HexToDec(CurStr.ToCharArray());

                        }
                        catch
                        {
                            return false; //Не удалось преобразовать
                        }
                        CurStr = "";
                        Stage = 0;
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes only when exactly requestLen bytes arrived and each byte equals its index, e.g.
        /// 0, 1, 2 for a request of 3.
        /// </summary>
        private static Boolean TestDataCheck(Byte[] outputData, Int32 outputDataLen, Int32 requestLen)
        {
            if (outputDataLen != requestLen)
                return false; //Не пришли все байты

            for (Int32 i = 0; i < outputDataLen; i++)
            {
                if (outputData[i] != i)
                    return false; //Ошибка в поступивших данных
            }
            return true;
        }
        
        /// <summary>
        /// Converts from the last char to the first, multiplying the place value by 16 before every
        /// char but the last. Example "1A": 'A' adds 10×1, then '1' adds 1×16, giving 26. Any char
        /// that is not a hex digit adds 0.
        /// </summary>
        private static UInt32 HexToDec(Char[] source)
        {
            const Byte HEX = 16;
            UInt32 hexvalue = 0;
            UInt32 multiple = 1;

            Byte lengthOfhexvalue = (Byte)(source.Length - 1);

            Int32[] integervalues = new Int32[source.Length];

            for (Int32 i = lengthOfhexvalue; i >= 0; i--)
            {
                switch (source[i])
                {
                    case '0':
                        integervalues[i] = 0;
                        break;
                    case '1':
                        integervalues[i] = 1;
                        break;
                    case '2':
                        integervalues[i] = 2;
                        break;
                    case '3':
                        integervalues[i] = 3;
                        break;
                    case '4':
                        integervalues[i] = 4;
                        break;
                    case '5':
                        integervalues[i] = 5;
                        break;
                    case '6':
                        integervalues[i] = 6;
                        break;
                    case '7':
                        integervalues[i] = 7;
                        break;
                    case '8':
                        integervalues[i] = 8;
                        break;
                    case '9':
                        integervalues[i] = 9;
                        break;
                    case 'A':
                    case 'a':
                        integervalues[i] = 10;
                        break;
                    case 'B':
                    case 'b':
                        integervalues[i] = 11;
                        break;
                    case 'C':
                    case 'c':
                        integervalues[i] = 12;
                        break;
                    case 'D':
                    case 'd':
                        integervalues[i] = 13;
                        break;
                    case 'E':
                    case 'e':
                        integervalues[i] = 14;
                        break;
                    case 'F':
                    case 'f':
                        integervalues[i] = 15;
                        break;
                    case ':':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '?':
                    case '@':
                    default:
                        break;
                }

                if (i < lengthOfhexvalue)
                    multiple = multiple * HEX;
                
                hexvalue = hexvalue + (UInt32)(integervalues[i] * multiple);
            }
            return hexvalue;
        }

        /// <summary>
        /// Aborts the running batch worker, if any; the local copy keeps the null check and the
        /// Abort on the same reference while the worker clears the field.
        /// </summary>
        public static void CheckThreads()
        {
            Thread thread = ThreadModemCmd;
            if (thread != null)
                thread.Abort();
        }
    }
}
