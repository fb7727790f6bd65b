/*
 * When it starts, this Unity component looks up a child sprite "bg" and a child label "mes" under
 * its own transform.
 */
using UnityEngine;
using static SimpleDelegate;

public class MesLoadingUI : MonoBehaviour 
{
    private UISprite _bg;
    private UILabel _mes;

    public MesLoadingUI()
    {
        
    }
	// Use this for initialization
	void Start () 
    {
        _bg = TransformUtil.tryGetCompoent<UISprite>(transform, "bg");
        _mes = TransformUtil.tryGetCompoent<UILabel>(transform, "mes");
	}

    private float _endTime;
    private int _curIdx;

}
