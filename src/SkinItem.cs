using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One shop cell; SkinItemManage sets ID to its child index, and GameDate skin state is keyed by
/// that index.
/// </summary>
public class SkinItem : MonoBehaviour
{
    public GameObject Locked;
    public GameObject Unlock;
    public Image SkinImage;
    /// <summary>
    /// 选中图
    /// </summary>
    [Header("选中状态")]
    public GameObject SelectImage;
    /// <summary>
    /// 没有解锁的展示皮肤
    /// </summary>
    [Header("没有解锁展示皮肤")]
    public Image UnlockSkinImage;
    /// <summary>
    /// 已经解锁的展示皮肤
    /// </summary>
    [Header("解锁展示皮肤")]
    public Image LockSkinImage;
    /// <summary>
    /// 有新皮肤解锁的红点
    /// </summary>
    [Header("红点图片")]
    public Image RedPointImage;

    public int ID;
    public Button BtnGetSkin;
    public Button BtnChooseSkin;
    public Text TextPriceGold;
    public Text SkinStateText;
    [Header("金币图片")]
    public Image GoldImage;
    /// <summary>
    /// 设置皮肤解锁的状态
    /// </summary>
    /// <param name="isLocked"></param>
    public void SetSkinItemState(bool isLocked)
    {
        // Locked and Unlock are always shown one at a time; true means the skin is still locked.
        Locked.SetActive(isLocked);
        Unlock.SetActive(!isLocked);
    }

    public void SetSkinColor(Color skinColor)
    {
        SkinImage.color = skinColor;
    }


    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {

    }
}
