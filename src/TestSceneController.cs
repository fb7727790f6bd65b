/*
 * When isTesting is set, enters a test dungeon three seconds after the first Update by dispatching
 * an enter_dungeon event. Meanwhile it keeps looking up the scene's GameCamera and forces its
 * distance to cameraHeight, with a far clip plane of 50.
 */
using UnityEngine;

public class TestSceneController : MonoBehaviour
{

    public bool isTesting = false;
    public float cameraHeight = 6;

    void Update()
    {
        if (!isTesting)
        {
            return;
        }

        if (!_isTriggered)
        {
            _isTriggered = true;

            // Invoke runs testScene by name once, three seconds later; _isTriggered prevents
            // scheduling it again.
            this.Invoke("testScene", 3);
        }

        if (_gameCameraObject == null || _gca == null)
        {
            _gameCameraObject = GameObject.Find("GameCamera");
            if (_gameCameraObject != null)
            {
                _gca = _gameCameraObject.GetComponent<GameCameraAction>();
            }
        }
        else
        {
            // Applies only when the distance differs, so any change made elsewhere is overwritten
            // on the next frame.
            if (_gca.Distance != this.cameraHeight)
            {
                _gca.Distance = this.cameraHeight;

                _gameCameraObject.GetComponent<Camera>().farClipPlane = 50;
            }
        }
        
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    void testScene()
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("enter_dungeon", new string[] { "dungeonID", "type" }, new object[] { 9999, 99 }));
    }
    private bool _isTriggered;
    GameObject _gameCameraObject;
    GameCameraAction _gca;

}
