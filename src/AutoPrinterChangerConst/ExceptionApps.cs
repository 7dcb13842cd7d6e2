/*
 * A fixed list of process names held in one shared static List; readonly fixes the reference, but
 * the list's contents can still change.
 */
using System.Collections.Generic;

namespace AutoPrinterChangerConst
{
    public class ExceptionApps
    {
        public static readonly List<string> ProcessName =
            new List<string>()
            {
                "AutoPrinterChanger2",// 自分自身
                "explorer",
                "SearchUI",
                "ShellExperienceHost",
                "StartMenuExperienceHost",
                "Idle"
            };
    }
}
