/*
 * Animates a floating number and returns it to the object pool when done. Awake fills any
 * unassigned label, background and position tween from the object itself. It then finds the
 * UITweener that finishes last and hooks that tween's onFinished, so the object is recycled only
 * after every tween has ended, provided destroyAfterEnd is set. playNum restarts all tweens.
 */
using UnityEngine;

public class FightFloaNum : MonoBehaviour 
{
    public UILabel mes;
    public UISprite mesBg;
    public TweenPosition posTween;
    private UITweener[] _tween;
    private UITweener _endTween;
    public bool destroyAfterEnd=true;
	// Use this for initialization
    
	void Awake () 
    {
        if(mes == null){
            // Falls back from the object's own label to the first label in its children.
            mes = this.GetComponent<UILabel>();
            if(mes ==null){
                mes = this.GetComponentInChildren<UILabel>();
            }
        }
        if(mesBg == null){
            Transform bgTransform = this.transform.Find("mesBg");
            if(bgTransform!=null){
                mesBg = bgTransform.gameObject.GetComponent<UISprite>();
            }
        }
        if(posTween ==null){
            posTween = this.GetComponent<TweenPosition>();
        }
        initEndHandler();
    }

    private void initEndHandler(){
        _tween = this.gameObject.GetComponents<UITweener>();
        for (int i = 0; i < _tween.Length; i++)
        {
            UITweener tn = _tween[i];
            if(_endTween ==null){
                _endTween = tn;
            }else{
                //谁delay + duration 值大 谁就是最后完成的Tween
                if((tn.delay + tn.duration) > (_endTween.delay + _endTween.duration)){
                    _endTween = tn;
                }
            }
        }
        if(_endTween!=null){
            EventDelegate.Add(_endTween.onFinished,new EventDelegate(endTweenHandler));
        }
    }

    private void endTweenHandler(){
        if(destroyAfterEnd ){
            PoolObjManager.recycleGameObj(this.gameObject);
        }
    }

    public void playNum(){
        // _tween is set in Awake, so calling this before Awake does nothing.
        if(_tween == null){return;}
        for (int i = 0; i < _tween.Length; i++)
        {
            _tween[i].resetToPlay();
        }
    }
}
