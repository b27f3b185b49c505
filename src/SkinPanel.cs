/*
 * Holds the five skin sprites and the preview model, and on Awake publishes itself as the static
 * Instance.
 */
using UnityEngine;

public class SkinPanel : MonoBehaviour
{
    public static SkinPanel Instance;
    [Header("皮肤图片")]
    public Sprite Blue;
    public Sprite Green;
    public Sprite Purple;
    public Sprite Red;
    public Sprite Yellow;
    [Header("皮肤预览模型")]
    public GameObject SkinPlayerModel;
    private void Awake()
    {
        Instance = this;
    }
}
