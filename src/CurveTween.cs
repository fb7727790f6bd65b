/*
 * Moves the object each frame along the curve equation chosen by tweenType. It feeds CurveEquation
 * with the progress fraction from CurveTweenBase and that curve's inspector parameters. The world
 * position is set outright, so other movement of the transform is overwritten, and a tweenType
 * outside the listed cases leaves it alone. With debugLine on, each new position also goes to
 * DebugLine.Instance.
 */
using UnityEngine;

public class CurveTween : CurveTweenBase
{
    public enCurveEquation tweenType;
    public bool debugLine;

    [Header("阿基米德蚊香线")]
    public float wenxiang_banjing = 1;
    public bool shiyong_wenxiang_quxian;
    public AnimationCurve wenxiang_quxian = AnimationCurve.Linear(0, 0, 1, 1);

    [Header("抛物线")]
    public float jiaoju = 10;

    [Header("正弦曲线")]
    // 振幅
    public float zhenfu = 2;
    // 初相
    public float chuxiang = 1;
    public float pianju = 1;
    // 角速度
    public float jiaosudu = 20;

    [Header("心形线")]
    // 半径
    public float xinxing_banjing = 2;
    // 花瓣数
    public float huabanshu = 3;

    [Header("阻尼运动")]
    // 振幅
    public float zuni_zhenfu = 3;
    // 衰减系数
    public float zuni_shuaijian = 1.4f;
    // 频率
    public float zuni_pinlv = 3;

    void Update()
    {
        switch (tweenType)
        {
            case enCurveEquation.wenxiang:
                // When the flag is on, the radius is scaled by the curve evaluated at the progress
                // fraction, so it can grow or shrink over one cycle.
                transform.position = CurveEquation.ArchimedeanSpiral(nowTime * _time, shiyong_wenxiang_quxian ? wenxiang_quxian.Evaluate(nowTime) * wenxiang_banjing : wenxiang_banjing);
                break;
            case enCurveEquation.jiaoju:
                // Maps progress 0..1 to -_time.._time so the parabola runs symmetrically: with
                // _time 5, progress 0, 0.5 and 1 give -5, 0 and 5.
                transform.position = CurveEquation.Parabola(2 * nowTime * _time - _time, jiaoju);
                break;
            case enCurveEquation.zhenfu:
                // This case passes the raw fraction, not scaled by _time as in the other cases.
                transform.position = CurveEquation.Sinusoid(nowTime, zhenfu, pianju, jiaosudu, chuxiang);
                break;
            case enCurveEquation.xinxing:
                transform.position = CurveEquation.Cardioid(nowTime * _time, xinxing_banjing, huabanshu);
                break;
            case enCurveEquation.zuni:
                transform.position = CurveEquation.Damping(nowTime * _time, zuni_zhenfu, zuni_shuaijian, zuni_pinlv);
                break;
        }

        if (debugLine && DebugLine.Instance != null)
        {
            DebugLine.Instance.AddLine(transform.position);
        }
    }
}
