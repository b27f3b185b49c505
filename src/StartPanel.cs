/*
 * On Awake, publishes itself statically so other scripts can reach its red-dot Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : MonoBehaviour
{
    public static StartPanel Instance;
    [Header("皮肤红点")]
    public Image RedPoint;
    private void Awake()
    {
        Instance = this;
    }
}
