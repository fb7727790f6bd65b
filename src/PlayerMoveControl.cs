/*
 * Moves a CharacterController in four directions from axis input, with gravity and jumping. It
 * turns animiObj to face the move and switches it between idle and run clips. Update reads input,
 * gets the heading's velocity from setRotation, snaps animiObj's yaw, then converts to world space
 * and moves. Vertical speed carries over between frames in moveDirection.y.
 */
using UnityEngine;

public class PlayerMoveControl : MonoBehaviour
{
    private Vector3 moveDirection = new Vector3(0, 0, 0);

    public float speed = 10;
    public float jumpSpeed = 15;
    public float rotationTime=2;
    
    public GameObject animiObj;

    private float _targetRotation;      //目标方向
    private float _minRotationSpeed;
    private float _curRotionSpeed;
    private float _vx;
    private float _vz;

    private bool _isNoInput;    //是否有输入

    private CharacterController _charControl;

    private float _animiObjRY;
    // Use this for initialization
    void Awake()
	{
        _minRotationSpeed = 180;
        // -1 matches no heading, so the first input always runs setRotation.
        _targetRotation = -1;

        _animiObjRY = animiObj.transform.eulerAngles.y;
	}

    void Start()
    {
        _charControl = GetComponent<CharacterController>();
    }

	
	// Update is called once per frame
	void Update () 
	{
        int direction = 0;
        _isNoInput = false;
        // Casting truncates, so only a full axis value of 1 or -1 counts as input; horizontal wins
        // over vertical.
        int h = (int)Input.GetAxis("Horizontal");
        int v = (int)Input.GetAxis("Vertical");
        if (h != 0)
        {
            if (h > 0)
            {
                direction = 0;
            }
            else
            {
                direction = 180;
            }
        }
        else if (v != 0)
        {
            if (v > 0)
            {
                direction = 270;
            }
            else
            {
                direction = 90;
            }
        }
        else
        {
            _isNoInput = true;
        }

        if (_isNoInput)
        {
            moveDirection = new Vector3(0, moveDirection.y, 0);
            setAnim("eva_idle");
        }
        else
        {
            moveDirection = new Vector3(_vx, moveDirection.y, _vz);
            setAnim("eva_run");

            setRotation(direction);

            float etRotatein = _targetRotation - animiObj.transform.eulerAngles.y;

            // The target is wrapped into 0..359 to compare with the yaw Unity reports; on a
            // mismatch the yaw is set outright rather than eased.
            if (((int)(_targetRotation + _animiObjRY)) % 360 != (int)animiObj.transform.eulerAngles.y)
            {
                animiObj.transform.eulerAngles = new Vector3(transform.eulerAngles.x, (int)(_targetRotation + _animiObjRY), transform.eulerAngles.z);
            }
        }

        moveDirection = transform.TransformDirection(moveDirection);
        // Landing clears downward speed, so gravity does not accumulate while grounded.
        if (_charControl.isGrounded && moveDirection.y < 0)
        {
            moveDirection.y = 0;
        }
        if (_charControl.isGrounded && Input.GetButton("Jump"))
        {
            moveDirection.y = jumpSpeed;
        }

        // Fixed gravity of 20 units per second squared, applied after the jump check, so a jump
        // frame starts at jumpSpeed minus one frame's pull.
        moveDirection.y -= 20f * Time.deltaTime;

        _charControl.Move(moveDirection * Time.deltaTime);
    }

    private void setRotation(int rotation)
    {
        if (_targetRotation == rotation)
            return;

        float etRotate = rotation - animiObj.transform.eulerAngles.y;

        if (etRotate > 180)
        {
            etRotate = -(360 - etRotate);
        }

        _curRotionSpeed = etRotate / rotationTime;
        _targetRotation = rotation;

        if (Mathf.Abs(_curRotionSpeed) <= _minRotationSpeed)
        {
            _curRotionSpeed = _minRotationSpeed;

            if (etRotate < 0)
            {
                _curRotionSpeed = -_minRotationSpeed;
            }
        }

        float rad = Mathf.PI / 180f * rotation;
        // Heading 0 gives +x, 180 gives -x, 270 gives +z and 90 gives -z, each scaled by speed;
        // these values are recomputed only when the heading changes.
        _vx = Mathf.Cos(rad) * speed;
        _vz = -Mathf.Sin(rad) * speed;
    }

    private void setAnim(string aniName)
    {
        if (animiObj.GetComponent<Animation>() != null)
        {
            animiObj.GetComponent<Animation>().Play(aniName);
        }
    }
}
