/*
 * Integer codes that classify a USB device broadcast relative to the specified printer; any other
 * broadcast gets zero.
 */
namespace AutoPrinterChangerConst
{
    public class USB_PRINTER
    {
        // DevBroadcast状態
        public const int OTHERS = 0;
        public const int VALID = 1;       // 指定したプリンターが接続された
        public const int DISCONNECT = 2;  // 指定したプリンターが切断された
        public const int CHANGED = 3;     // ほかのUSBデバイスが変更された
        public const int ERROR = 4;
    }
}
