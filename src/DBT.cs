#pragma warning disable SA1649
/// <summary>
/// These values are the Windows wParam codes sent with WM_DEVICECHANGE and must stay exact;
/// DBT_DEVNODES_CHANGED comes with a zero lParam and so carries no device structure.
/// </summary>
public enum DBT
{
    /// <summary>
    /// デバイスの接続が完了した
    /// </summary>
    DBT_DEVICEARRIVAL = 0x8000,

    /// <summary>
    /// デバイスの取り外し前確認
    /// </summary>
    DBT_DEVICEQUERYREMOVE = 0x8001,

    /// <summary>
    /// デバイスの取り外しがキャンセルされた
    /// </summary>
    DBT_DEVICEQUERYREMOVEFAILED = 0x8002,

    /// <summary>
    /// デバイスが削除中
    /// </summary>
    DBT_DEVICEREMOVEPENDING = 0x8003,

    /// <summary>
    /// デバイスが削除された
    /// </summary>
    DBT_DEVICEREMOVECOMPLETE = 0x8004,

    /// <summary>
    /// デバイス構成情報の変化
    /// </summary>
    DBT_DEVNODES_CHANGED = 7,
}
#pragma warning restore SA1649
