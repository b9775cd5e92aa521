/*
 * Declares the parameter record carried for modem operations, together with enums naming the
 * operations, operation kinds, serial parity, stop-bit settings and route deletion modes.
 */
namespace ModemTools
{
    public struct ModemPar
    {
        /// <summary>
        /// Флаг, указывает было ли вызвано?
        /// </summary>
        public bool ExecuteFl;
        public OPER_TYPE OperType;
        public uint Val;
        public string StrVal;
        public string StrVal1;
    }

    public enum ModemOpsIndex
    {
        START_NET,
        STOP_NET,
        DEL_NET,
        READ_NET,
        NET_STATUS,
        DATA_RATE,
        SERIAL_RATE,
        IO_DELAY,
        FREQ,
        NET_ID,
        TEST,
        /// <summary>
        /// N comes last and counts from zero, so its value 11 equals the number of operations
        /// before it.
        /// </summary>
        N
    }

    public enum OPER_TYPE
    {
        READ,
        WRITE,
        EXECUTE
    }
    public enum PARITY
    {
        NOPARITY,
        ODDPARITY,
        EVENPARITY
    }
    public enum STOP_BITS
    {
        ONESTOPBIT,
        ONE5STOPBITS,
        TWOSTOPBITS
    }
    public enum ROUT_DEL_TYPE
    {
        NONE,
        AFTER_DETECTION,
        FULL
    }
}
