/*
 * Integer wait-mode codes; NOP is the zero value.
 */
namespace AutoPrinterChangerConst
{
    public class WAITMODE
    {
        public const int NOP = 0;
        public const int NETWORK_CHANGE = 1;
        public const int WAKE_UP = 2;
    }
}
