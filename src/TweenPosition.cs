/*
 * In Start, builds a DOTween sequence from up to two local-position moves, each enabled, delayed,
 * eased and timed by its Inspector fields, and repeats it endlessly with SetLoops(-1).
 */
using UnityEngine;
using DG.Tweening;

public class TweenPosition : MonoBehaviour
{
    private Sequence mySequence;


    #region 第1段线段
    [Header("是否启用第1段曲线运动")]
    public bool CanUseFirst;
    [Header("第1段运动曲线目标角度运动前等待时间,不需要等待填0")]
    public float FirstMovePosiotionDelayRunTime;
    [Header("第1段运动曲线")]
    public Ease FirstTweenEase;
    [Header("第1段运动曲线目标位置")]
    public Vector3 FirstPosiotionVector;
    [Header("第1段运动曲线目标角度需要的时间")]
    public float FirstPosiotionReachTime;
    #endregion
    [Header("-------------分割线1------------------")]
    #region 第2段线段
    [Header("是否启用第2段曲线运动")]
    public bool CanUseSecond;
    [Header("第2段运动曲线目标角度运动前等待时间,不需要等待填0")]
    public float SecondMovePosiotionDelayRunTime;
    [Header("第2段运动曲线")]
    public Ease SecondTweenEase;
    [Header("第2段运动曲线目标位置")]
    public Vector3 SecondPosiotionVector;
    [Header("第2段运动曲线目标角度需要的时间")]
    public float SecondPosiotionReachTime;
    #endregion

    void Start()
    {
        mySequence = DOTween.Sequence();

        #region 第1段斜线

        if (CanUseFirst)//启动向上移动
        {
            // Positions are local, relative to the parent; the false argument turns off snapping
            // to whole-number values.
            mySequence.Append(transform.DOLocalMove(FirstPosiotionVector, FirstPosiotionReachTime, false).SetDelay(FirstMovePosiotionDelayRunTime).SetEase(FirstTweenEase));
        }

        #endregion

        #region 第就段斜线
        //启动向下移动
        if (CanUseSecond)
        {
            // Appended steps run one after another, so this move starts from where the first one
            // ended; with the default restart loop each pass jumps back to the sequence's starting
            // state.
            mySequence.Append(transform.DOLocalMove(SecondPosiotionVector, SecondPosiotionReachTime, false).SetDelay(SecondMovePosiotionDelayRunTime).SetEase(SecondTweenEase));
        }

        #endregion

        //开启循环
        mySequence.SetLoops(-1);

    }

    void Update()
    {

    }

}
