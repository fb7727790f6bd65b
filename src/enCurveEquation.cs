/// <summary>
/// Curves of CurveTween: wenxiang Archimedean spiral, jiaoju parabola, zhenfu sine, xinxing
/// cardioid, zuni damped oscillation.
/// </summary>
public enum enCurveEquation
{
    wenxiang,
    jiaoju,
    zhenfu,
    xinxing,
    zuni,
}
