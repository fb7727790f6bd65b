using UnityEngine;

/// <summary>
/// Points of plane curves in the XY plane, for a parameter t.
/// </summary>
public class CurveEquation
{
    /// <summary>
    /// Archimedean spiral r = a * t at angle t (radians).
    /// </summary>
    public static Vector3 ArchimedeanSpiral(float t, float a)
    {
        float r = a * t;
        return new Vector3(r * Mathf.Cos(t), r * Mathf.Sin(t), 0);
    }

    /// <summary>
    /// Parabola with its focus at distance focal above the vertex: y = x * x / (4 * focal).
    /// </summary>
    public static Vector3 Parabola(float x, float focal)
    {
        return new Vector3(x, x * x / (4 * focal), 0);
    }

    /// <summary>
    /// y = amplitude * sin(angularSpeed * t + phase) + offset.
    /// </summary>
    public static Vector3 Sinusoid(float t, float amplitude, float offset, float angularSpeed, float phase)
    {
        return new Vector3(t, amplitude * Mathf.Sin(angularSpeed * t + phase) + offset, 0);
    }

    /// <summary>
    /// r = radius * (1 - cos(petals * t)) at angle t; petals 1 is the cardioid.
    /// </summary>
    public static Vector3 Cardioid(float t, float radius, float petals)
    {
        float r = radius * (1 - Mathf.Cos(petals * t));
        return new Vector3(r * Mathf.Cos(t), r * Mathf.Sin(t), 0);
    }

    /// <summary>
    /// y = amplitude * e^(-damping * t) * cos(2 * PI * frequency * t).
    /// </summary>
    public static Vector3 Damping(float t, float amplitude, float damping, float frequency)
    {
        return new Vector3(t, amplitude * (float)System.Math.Exp(-damping * t) * Mathf.Cos(2 * Mathf.PI * frequency * t), 0);
    }
}
