/*
 * Groups integer status codes into separate classes of constants; values repeat across classes, so
 * a code only has meaning alongside its class.
 */
namespace AutoPrinterChangerConst
{
    public class USB_PRINTER
    {
        public const int OTHERS = 0;
        public const int VALID = 1;
        public const int DISCONNECT = 2;
        public const int CHANGED = 3;
        public const int ERROR = 4;
    }

    public class PTRCHANGESTATUS
    {
        public const int OK = 0;
        public const int STAY = 1;
        /// <summary>
        /// The error code is negative, set apart from the non-negative OK and STAY values.
        /// </summary>
        public const int ERR = -1;
    }

    public class APPSTATUS
    {
        public const int INVALID = -1;
        public const int IDLE = 0;
        public const int VALID = 1;
        public const int VALID_STAY = 2;
    }
    public class NETWORKSTATS
    {
        public const int DISCONNECTED = 0;
        public const int CONNECTED = 1;
        public const int UNKNOWN = -1;
        /// <summary>
        /// Negative values sit outside the 0 and 1 used by DISCONNECTED and CONNECTED.
        /// </summary>
        public const int DISTINGISHING = -2;
    }
    public class WAITMODE
    {
        public const int NOP = 0;
        public const int NETWORK_CHANGE = 1;
        public const int WAKE_UP = 2;
    }
}
