namespace VELMENEX
{
    /// <summary>
    /// 原生SDK回调的事件类型
    /// </summary>
    public enum EventType
    {
        //激励视频播放成功
        IncentSuccess,
        //激励视频播放失败
        IncentFailed
    }
}
