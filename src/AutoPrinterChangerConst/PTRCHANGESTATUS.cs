/*
 * Integer result codes for a printer switch attempt; only the error code is negative.
 */
namespace AutoPrinterChangerConst
{
    // 状態
    public class PTRCHANGESTATUS
    {
        public const int OK = 0; // プリンター切替に成功
        public const int STAY = 1; // プリンターは変更されていない
        public const int ERR = -1; // エラーが発生した
    }
}
