/*
 * Each frame, once a current hero exists, checks its distance to this object. Within radiu it
 * dispatches a "player in" event once and destroys this object after destroyDelay seconds.
 */
using UnityEngine;

public class PlayerMoveInByRange : MonoBehaviour
{
    public float radiu = 3;
    public float destroyDelay = 0.5f;

    private bool finish;

    private Transform _tf;
    void Update()
    {
        if (finish) return;

        if (DungeonSceneMan.instance.curHeroAction == null)
        {
            return;
        }

        if (_tf == null)
        { _tf = this.transform; }

        float dis = Vector3.Distance(DungeonSceneMan.instance.curHeroAction.transform.position, _tf.position);
        if (dis <= radiu)
        {
            // Set first so the event is not sent again during the destroy delay.
            finish = true;
            MvcEventDispatcher.instance.dispatch(new EventBase("player in"));
            Destroy(this.gameObject, destroyDelay);
        }
    }
}
