/*
 * Integer network state codes; the two states other than connection status are negative.
 */
namespace AutoPrinterChangerConst
{
    public class NETWORKSTATS
    {
        public const int DISCONNECTED = 0;
        public const int CONNECTED = 1;
        public const int UNKNOWN = -1;
        public const int DISTINGISHING = -2;
    }
}
