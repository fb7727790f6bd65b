/*
 * Position tween that reads its endpoints from optional target transforms on every update, so it
 * follows targets that move while it plays. worldSpaceT chooses world or local coordinates for the
 * targets, the start position and the locked axes alike. isOffsetChange adds the position captured
 * at Start, and each cleared update flag keeps that axis at the transform's current value.
 */
using UnityEngine;

public class CustomTweenPosTarget : TweenPosition, IScriptName
{
    public string scriptName
    {
        get
        {
            return this._scriptName;
        }
        set
        {
            this._scriptName = value;
        }
    }


    public bool worldSpaceT;
    // 这个自己控制
    [SerializeField]
    protected string _scriptName = string.Empty;

    public bool updateX = true;

    public bool updateY = true;

    public bool updateZ = true;

    public bool isOffsetChange;

    public Transform fromTarget;
    public Transform toTarget;
    public Vector3 beginPos = Vector3.zero;

    protected override void Start()
    {
        // Captured once, when Start runs, in the same space the tween uses.
        beginPos = worldSpaceT ? this.cachedTransform.position : this.cachedTransform.localPosition;
      
    }
    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (fromTarget != null)
        {
           from = worldSpaceT ? fromTarget.position : fromTarget.localPosition;
        }
        if (toTarget != null)
        {
            to = worldSpaceT ? toTarget.position : toTarget.localPosition;
        }

        // Linear blend: factor 0.25 between (0,0,0) and (4,0,0) gives (1,0,0), which becomes
        // (1,2,0) with isOffsetChange and beginPos (0,2,0).
        Vector3 v = from * (1f - factor) + to * factor;
        if (isOffsetChange)
        {
            v += beginPos;
        }
        if (!updateX)
        {
            v.x = worldSpaceT ? this.cachedTransform.position.x : this.cachedTransform.localPosition.x;
        }
        if (!updateY)
        {
            v.y = worldSpaceT ? this.cachedTransform.position.y : this.cachedTransform.localPosition.y;
        }
        if (!updateZ)
        {
            v.z = worldSpaceT ? this.cachedTransform.position.z : this.cachedTransform.localPosition.z;
        }
        value = v;
    }
}
