/*
 * Sets up the main window, whose title comes from the shared constant, and declares structures and
 * constants whose names match Win32 types, device-change codes and the WM_DEVICECHANGE message.
 * Two RECT structs with identical fields are declared in separate namespaces.
 */
using System;
using System.Windows.Forms;
using AutoPrinterChangerConst;

namespace AutoPrinterChanger2
{
    //  メイン画面
    public class MainForm : Form
    {
        public MainForm()
        {
            // The title uses the same constant as the captions of the message boxes shown at
            // startup.
            Text = MessageTitle.AppTitle;
        }
    }

    public struct APPBARDATA
    {
        public int cbSize;
        public IntPtr hWnd;
        public int uCallbackMessage;
        public int uEdge;
        public RECT rc;
        public IntPtr lParam;
    }

    //  ブラウザの種類
    public enum BrowserType
    {
        /// <summary>
        /// Numbering starts at 1, so Edge is 2 and a default BrowserType value of 0 matches neither
        /// member.
        /// </summary>
        Chrome = 1,
        Edge,
    }

    public enum DBT
    {
        DBT_DEVICEARRIVAL = 0x8000,
        DBT_DEVICEQUERYREMOVE = 0x8001,
        DBT_DEVICEQUERYREMOVEFAILED = 0x8002,
        DBT_DEVICEREMOVEPENDING = 0x8003,
        DBT_DEVICEREMOVECOMPLETE = 0x8004,
        DBT_DEVNODES_CHANGED = 0x0007,
    }

    public struct DEV_BROADCAST_VOLUME
    {
        public uint dbcv_size;
        public uint dbcv_devicetype;
        public uint dbcv_reserved;
        /// <summary>
        /// Each set bit marks one drive letter, bit 0 being A:, so a mask of 0x4 means drive C:.
        /// </summary>
        public uint dbcv_unitmask;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public enum WINDOW_MESSAGES : uint
    {
        WM_DEVICECHANGE = 0x0219,
    }
}

namespace AutoPrinterChanger2Class
{
    /// <summary>
    /// Being in a different namespace, this is a separate type from AutoPrinterChanger2.RECT and
    /// cannot be assigned to it without copying the fields.
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
