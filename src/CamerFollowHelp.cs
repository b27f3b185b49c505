/*
 * Each frame, places this object at the point on the PathCreator path nearest the player, looking
 * the player up by the Player tag until one is found; Awake exposes the component as a static
 * Instance.
 */
using UnityEngine;
using PathCreation;
using DG.Tweening;
using VELMENEX;
public class CamerFollowHelp : MonoBehaviour
{
    public static CamerFollowHelp Instance;
    [Header("相机跟随路径")]
    public PathCreator pathCreator;

    public GameObject PlayerGameobjec;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerGameobjec == null)
        {
            //不断寻找玩家
            PlayerGameobjec = GameObject.FindGameObjectWithTag("Player");
        }

        //如果找到玩家 就会跟随路径移动
        if (PlayerGameobjec != null)
        {
            // The Stop instruction clamps the sampled point to the path's ends.
            var distanceTravel = pathCreator.path.GetClosestDistanceAlongPath(PlayerGameobjec.transform.position);
            transform.position = pathCreator.path.GetPointAtDistance(distanceTravel, EndOfPathInstruction.Stop);
        }  
    }

  
}
