/// <summary>
/// 云控配置的内容
/// </summary>
[System.Serializable]
public class WaterParkMessage
{
    //金币解锁皮肤后是否展示插屏广告,"1"展示
    public string GoldUnlockSkinShowInsertAd;
}
