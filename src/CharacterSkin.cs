/*
 * Swaps the model's renderer material for the skin material in a CharacterInfo.
 */
using UnityEngine;

/// <summary>
/// 给模型换皮肤
/// </summary>
public class CharacterSkin : MonoBehaviour
{
    public void SetUp(CharacterInfo info)
    {
        GetComponent<Renderer>().sharedMaterial = info.skinMaterial;
    }
}
