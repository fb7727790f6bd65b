/*
 * Scrolls a texture by setting its offset each frame to elapsed time times a per-axis speed. The
 * offset goes to this object's renderer material and to moveMaterial, which Start takes from the
 * particle system's renderer when it is left unassigned.
 */
using UnityEngine;

public class MoveUV : MonoBehaviour
{
    public float m_SpeedU = 0.1f; //U方向滚动速度
    public float m_SpeedV;  //V方向滚动速度

    Renderer _renderer;

    public Material moveMaterial;

    float _nOffsetU;
    float _nOffsetV;

    // Update is called once per frame
    void Update()
    {

        if (m_SpeedU != 0)
        {
            // The offset is absolute, not accumulated: at Time.time 5 with speed 0.1 it is 0.5. A
            // zero speed leaves that axis at its last value, which starts at 0.
            _nOffsetU = Time.time * m_SpeedU;
        }

        if (m_SpeedV != 0)
        {
            _nOffsetV = Time.time * m_SpeedV;
        }

        if (_renderer)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(_nOffsetU, _nOffsetV);
        }
        if (moveMaterial)
        {
            moveMaterial.mainTextureOffset = new Vector2(_nOffsetU, _nOffsetV);
        }
    }

    void Start()
    {
        _renderer = GetComponent<Renderer>();
        if (moveMaterial == null) 
        {
            ParticleSystem pt = GetComponent<ParticleSystem>();
            if(pt) 
            {
                Renderer ptrd = pt.GetComponent<Renderer>();
                if(ptrd) 
                {
                    moveMaterial = ptrd.material;
                }
            }
        }
    }
}
