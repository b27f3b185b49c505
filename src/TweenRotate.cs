/*
 * In Awake, builds a DOTween sequence of up to two local rotations, each enabled, delayed, eased
 * and timed by its Inspector fields, played back to back and repeated endlessly with SetLoops(-1).
 */
using UnityEngine;
using DG.Tweening;
public class TweenRotate : MonoBehaviour
{
    private Sequence mySequence;
    #region 第1段线段
    [Header("是否启用第1段曲线运动")]
    public bool CanUseFirst;
    [Header("第1段运动曲线目标角度运动前等待时间,不需要等待填0")]
    public float FirstRotateDelayRunTime;
    [Header("第1段运动曲线")]
    public Ease FirstTweenEase;
    [Header("第1段运动曲线目标角度")]
    public Vector3 FirstRotateVector;
    [Header("第1段运动曲线目标角度需要的时间")]
    public float FirstRotateReachTime;
    #endregion

    #region 第2段线段
    [Header("-------------分割线1------------------")]
    [Header("是否启用第2段曲线运动")]
    public bool CanUseSecond;
    [Header("第2段运动曲线目标角度运动前等待时间,不需要等待填0")]
    public float SecondRotateDelayRunTime;
    [Header("第2段运动曲线")]
    public Ease SecondTweenEase;
    [Header("第2段运动曲线目标角度")]
    public Vector3 SecondRotateVector;
    [Header("第2段运动曲线目标角度需要的时间")]
    public float SecondRotateReachTime;
    #endregion

    /// <summary>
    /// Built in Awake, so it reads the Inspector values the object wakes with; later changes to
    /// them aren't seen.
    /// </summary>
    void Awake()
    {
        mySequence = DOTween.Sequence();

        #region 第1段斜线

        if(CanUseFirst)//启动向上移动
        {
            // The default rotate mode takes the shortest way, so a target 360 degrees from the
            // start angle shows no turn.
            mySequence.Append(transform.DOLocalRotate(FirstRotateVector, FirstRotateReachTime).SetDelay(FirstRotateDelayRunTime).SetEase(FirstTweenEase));
        }

        #endregion

        #region 第就段斜线
        //启动向下移动
        if(CanUseSecond)
        {
            // Starts from wherever the first step left the rotation.
            mySequence.Append(transform.DOLocalRotate(SecondRotateVector, SecondRotateReachTime).SetDelay(SecondRotateDelayRunTime).SetEase(SecondTweenEase));
        }
        //开启循环
        mySequence.SetLoops(-1);
        #endregion

    }

    void Start()
    {

    }

    void Update()
    {

    }
  
}
