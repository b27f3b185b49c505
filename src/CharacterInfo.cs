/*
 * Asset data for one skin: its material, its gold price, and whether watching an ad video can
 * unlock it.
 */
using UnityEngine;

/// <summary>
/// 一个皮肤的配置,放在 Resources/Skins 下
/// </summary>
public class CharacterInfo : ScriptableObject
{
    [Header("皮肤材质")]
    public Material skinMaterial;
    [Header("金币价格")]
    public int cost;
    [Header("是否可以视频解锁")]
    public bool CanADUnLock;
}
