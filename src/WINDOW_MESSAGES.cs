/*
 * Windows message IDs as a uint enum; WM_DEVICECHANGE reports device configuration changes.
 */
#pragma warning disable SA1649

public enum WINDOW_MESSAGES : uint
{
    /// <summary>
    /// デバイスの変更
    /// </summary>
    WM_DEVICECHANGE = 0x0219,
}
#pragma warning restore SA1649
