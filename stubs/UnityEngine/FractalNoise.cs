// Stand-in for the FractalNoise class of Unity's standard assets: not that code; gradient (Perlin)
// noise summed over octaves as a hybrid multifractal, written from its caller SmoothRandom.
using System;

public class FractalNoise
{
    float[] _exponents;
    float _lacunarity;
    float _octaves;
    int[] _perm = new int[512];

    /// <summary>
    /// h: how fast the higher octaves fade; lacunarity: the frequency step between octaves; octaves:
    /// how many, the fraction adding part of one more.
    /// </summary>
    public FractalNoise(float h, float lacunarity, float octaves)
    {
        _lacunarity = lacunarity;
        _octaves = octaves;
        _exponents = new float[(int)octaves + 1];
        float frequency = 1;
        for (int i = 0; i < _exponents.Length; ++i)
        {
            _exponents[i] = MathF.Pow(frequency, -h);
            frequency *= lacunarity;
        }
        Random random = new Random(0);
        for (int i = 0; i < 256; ++i)
        {
            _perm[i] = i;
        }
        for (int i = 255; i > 0; --i)
        {
            int j = random.Next(i + 1);
            int tmp = _perm[i];
            _perm[i] = _perm[j];
            _perm[j] = tmp;
        }
        for (int i = 0; i < 256; ++i)
        {
            _perm[256 + i] = _perm[i];
        }
    }

    /// <summary>
    /// Each octave adds its noise weighted by the octaves below it, so smooth stretches stay smooth and
    /// rough ones get rougher.
    /// </summary>
    public float HybridMultifractal(float x, float y, float offset)
    {
        float result = (noise(x, y) + offset) * _exponents[0];
        float weight = result;
        x *= _lacunarity;
        y *= _lacunarity;
        int i = 1;
        for (; i < (int)_octaves; ++i)
        {
            if (weight > 1)
            {
                weight = 1;
            }
            float signal = (noise(x, y) + offset) * _exponents[i];
            result += weight * signal;
            weight *= signal;
            x *= _lacunarity;
            y *= _lacunarity;
        }
        float remainder = _octaves - (int)_octaves;
        if (remainder > 0)
        {
            result += remainder * noise(x, y) * _exponents[i];
        }
        return result;
    }

    /// <summary>
    /// 2D gradient noise in -1..1: 0 on the integer grid, smooth between.
    /// </summary>
    float noise(float x, float y)
    {
        int xi = (int)MathF.Floor(x);
        int yi = (int)MathF.Floor(y);
        float fx = x - xi;
        float fy = y - yi;
        int X = xi & 255;
        int Y = yi & 255;
        float u = fade(fx);
        float v = fade(fy);
        float n00 = grad(_perm[_perm[X] + Y], fx, fy);
        float n10 = grad(_perm[_perm[X + 1] + Y], fx - 1, fy);
        float n01 = grad(_perm[_perm[X] + Y + 1], fx, fy - 1);
        float n11 = grad(_perm[_perm[X + 1] + Y + 1], fx - 1, fy - 1);
        return lerp(v, lerp(u, n00, n10), lerp(u, n01, n11));
    }

    static float fade(float t)
    {
        return t * t * t * (t * (t * 6 - 15) + 10);
    }

    static float lerp(float t, float a, float b)
    {
        return a + t * (b - a);
    }

    static float grad(int hash, float x, float y)
    {
        switch (hash & 3)
        {
            case 0: return x + y;
            case 1: return -x + y;
            case 2: return x - y;
            default: return -x - y;
        }
    }
}
