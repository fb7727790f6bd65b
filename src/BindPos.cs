/*
 * Each frame copies a target's world position and Euler rotation, plus an offset, onto this
 * transform, axis by axis. Start caches the transform and Update applies position before rotation.
 * With no target set, the offset alone becomes the absolute value on the bound axes.
 */
using UnityEngine;


/// <summary>
/// 绑定某目标的位置跟随(主要是用于3dUI中的中心脚本的悬浮框等)
/// </summary>
public class BindPos : MonoBehaviour {

    Transform _tf;
    Vector3 _pos;

	public bool bindX =false;
	public bool bindY =false;
	public bool bindZ =false;

	public Transform bindTarget =null;

	public Vector3 bindPosOffset = Vector3.zero;

    Vector3 _targetPos = Vector3.zero;

    public bool bindRotateX = false;
    public bool bindRotateY = false;
    public bool bindRotateZ = false;
    public Vector3 bindRotateOffset = Vector3.zero;
    public Transform bindRotateTarget = null;

    Vector3 _Rotate;
    Vector3 _targetRotate = Vector3.zero;

	// Use this for initialization
	void Start () {
        _tf = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
        updatePos();
        updateRotate();
	}

    void updateRotate()
    {
        if (!bindRotateX && !bindRotateY && !bindRotateZ)
            return;

        // Example: offset (0,90,0), target angles (10,20,0), only Y bound gives y = 110 while x
        // and z keep their current values.
        _targetRotate = bindRotateOffset;
        if (bindRotateTarget != null)
        {
            _targetRotate += bindRotateTarget.eulerAngles;
        }

        if (bindRotateX && bindRotateY && bindRotateZ)
        {
            _tf.eulerAngles = _targetRotate;
            return;
        }

        //分开x y z更新
        _Rotate = _tf.eulerAngles;
        if (bindRotateX)
            _Rotate.x = _targetRotate.x;
        if (bindRotateY)
            _Rotate.y = _targetRotate.y;
        if (bindRotateZ)
            _Rotate.z = _targetRotate.z;

        _tf.eulerAngles = _Rotate;
    }

    void updatePos()
    {
        if (!bindX && !bindY && !bindZ)
            return;

        _targetPos = bindPosOffset;
        if (bindTarget != null)
        {
            _targetPos += bindTarget.position;
        }

        // When all three axes are bound, the target is assigned whole without a per-axis merge.
        if (bindX && bindY && bindZ)
        {
            _tf.position = _targetPos;
            return;
        }

        //分开x y z更新
        _pos = _tf.position;
        if (bindX)
            _pos.x = _targetPos.x;
        if (bindY)
            _pos.y = _targetPos.y;
        if (bindZ)
            _pos.z = _targetPos.z;

        _tf.position = _pos;
    }
}
