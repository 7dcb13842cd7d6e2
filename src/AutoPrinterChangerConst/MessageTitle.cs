/*
 * String constants for message titles; Error and Confirm are joined to AppTitle at compile time,
 * while PrinterChanged stands alone.
 */
namespace AutoPrinterChangerConst
{
    public class MessageTitle
    {
        public const string AppTitle = "Auto Printer Changer 2";
        public const string Error = AppTitle + " エラー";
        public const string Confirm = AppTitle + " 確認";
        public const string PrinterChanged = "プリンター切り替え";
    }
}
