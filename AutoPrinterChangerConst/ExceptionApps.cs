/*
 * Keeps one shared static list of process name strings; readonly fixes the reference, while
 * entries stay changeable.
 */
using System.Collections.Generic;

namespace AutoPrinterChangerConst
{
    public class ExceptionApps
    {
        public static readonly List<string> ProcessName = new List<string>() {
            "AutoPrinterChanger2",
            "explorer",
            "SearchUI",
            "ShellExperienceHost",
            "StartMenuExperienceHost",
            "Idle"
        };
    }
}
