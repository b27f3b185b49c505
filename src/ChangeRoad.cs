/*
 * Holds Inspector settings for road pieces: straight, right-turn and left-turn prefabs, a parent
 * object, a hidden count starting at 1, and a direction taken from RoadDirctor.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeRoad : MonoBehaviour
{
    [Header("生成的基本直线路段")]
    public GameObject PrefabeRoad;
    [Header("生成向右的基本路段")]
    public GameObject PrefabeTurnRightRoad;
    [Header("生成向左的基本路段")]
    public GameObject PrefabeTurnLeftRoad;

    [Header("生成路段的父物体")]
    public GameObject ParentGameObject;

    [HideInInspector]
    public int RoadCount = 1;


    public enum RoadDirctor
    {
        Up,
        Down,
        Left,
        Right
    }

    public RoadDirctor RoadDirctorEnum;

}
