/*
 * Integer application status codes: INVALID is negative and IDLE is zero.
 */
namespace AutoPrinterChangerConst
{
    public class APPSTATUS
    {
        public const int INVALID = -1;
        public const int IDLE = 0;
        public const int VALID = 1;
        public const int VALID_STAY = 2;
    }
}
