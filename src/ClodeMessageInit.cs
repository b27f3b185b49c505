/*
 * On Awake, loads the cloud-config settings from the WaterParkMessage text resource and publishes
 * itself through a static Instance.
 */
using UnityEngine;

/// <summary>
/// 云控配置;云控服务器连不上,从 Resources/WaterParkMessage 读取
/// </summary>
public class ClodeMessageInit : MonoBehaviour
{
    public static ClodeMessageInit Instance;
    public WaterParkMessage waterParkMessage;
    private void Awake()
    {
        Instance = this;
        waterParkMessage = JsonUtility.FromJson<WaterParkMessage>(Resources.Load<TextAsset>("WaterParkMessage").text);
    }
}
