/*
 * In Start, builds a DOTween sequence holding at most one local rotation toward FirstRotateVector,
 * with its own delay, ease and duration from Inspector fields; no loop count is set, so it plays
 * through once.
 */
using UnityEngine;
using DG.Tweening;
public class TweenRewindLoop : MonoBehaviour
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

    void Start()
    {
        mySequence = DOTween.Sequence();

        #region 第1段斜线

        if (CanUseFirst)//启动向上移动
        {
            // Angles are local Euler angles, relative to the parent.
            mySequence.Append(transform.DOLocalRotate(FirstRotateVector, FirstRotateReachTime).SetDelay(FirstRotateDelayRunTime).SetEase(FirstTweenEase).OnComplete(() =>
            {
            }));
        }

        #endregion
    }

    void Update()
    {

    }
}
