using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// 相机需要跟随的物体
    /// </summary>
    public GameObject Target;
    /// <summary>
    /// 相机需要跟随的偏离值
    /// </summary>
    public Vector3 offset;
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Target == null)
        {
            //不断寻找玩家
            Target= GameObject.FindGameObjectWithTag("Player");
        }
       
        //如果找到玩家 就会进行跟随
        if(Target != null)
        {
            // Height stays at offset.y instead of following the target; for example, target (3, 5,
            // 10) with offset (0, 8, -6) gives (3, 8, 4).
            transform.position = new Vector3(Target.transform.position.x + offset.x, offset.y, Target.transform.position.z + offset.z);
        }
    }
}
