/*
 * Fires an Animator trigger, or plays an Animation clip of the same name, over and over, waiting a
 * random time between delay and delay2 before each firing.
 */
using UnityEngine;

public class AnimateTriggerDelay : MonoBehaviour {

    public Animator _animator;

    public Animation _animation;

    public float delay = 3f;

    public float delay2 = 6f;

    public string triggerName = "show";

    public bool playWhenStar;
    private float _endTime;

	// Use this for initialization
	void Start () 
    {
        _endTime = Time.time + Random.Range(delay, delay2);
        if (playWhenStar)
            _endTime = -1;
        if (_animator == null)
            _animator = GetComponent<Animator>();
        // An Animation is looked up only when no Animator was assigned or found.
        if (_animator == null && _animation == null)
            _animation = GetComponent<Animation>();
	}
	
	// Update is called once per frame
    void Update()
    {
        if (_animator == null && _animation == null)
        {
            return;
        }
        
        if (Time.time > _endTime)
        {
            //Animator
            if (_animator != null)
                _animator.SetTrigger(triggerName);
            //Animation
            if (_animation != null)
                _animation.Play(triggerName);

            _endTime = Time.time + Random.Range(delay, delay2);
        }
    }
}
