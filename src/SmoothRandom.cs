/*
 * Samples one shared, lazily created FractalNoise at a position that grows with Time.time times
 * speed. GetVector3 uses a different second argument for each axis, and Get(float) scales the
 * position by a further 0.01.
 */
using UnityEngine;

///<summary>
///   返回一个平滑的随机值
///</summary>
public class SmoothRandom
{
    static FractalNoise s_Noise;

    public static Vector3 GetVector3(float speed)
    {
        float val = Time.time * 0.01f * speed;
        return new Vector3(
            Get().HybridMultifractal(val, 15.73f, 0.58f),
            Get().HybridMultifractal(val, 63.94f, 0.58f),
            Get().HybridMultifractal(val, 0.2f, 0.58f));
    }

    public static float Get(float speed)
    {
        float val = Time.time * 0.01f * speed;
        return Get().HybridMultifractal(val * 0.01f, 15.7f, 0.65f);
    }

    static FractalNoise Get()
    {
        //初始化
        if (s_Noise == null) s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
        return s_Noise;
    }
}
