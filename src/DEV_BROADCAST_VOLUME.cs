using System.Runtime.InteropServices;

/// <summary>
/// デバイスボリューム
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
public struct DEV_BROADCAST_VOLUME
{
    /// <summary>
    /// 構造体のサイズ
    /// </summary>
    public uint dbcv_size;

    /// <summary>
    /// デバイスタイプ
    /// </summary>
    public uint dbcv_devicetype;

    /// <summary>
    /// シリアル？
    /// </summary>
    public uint dbcv_reserved;

    /// <summary>
    /// ドライブ情報
    /// </summary>
    public uint dbcv_unitmask;
}
