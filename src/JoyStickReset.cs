/*
 * Sends a zero joystick vector to InputManager when this component is disabled.
 */
using UnityEngine;

public class JoyStickReset : MonoBehaviour
{
	
	private void OnDisable (){
		InputManager.updateJoyStick (new Vector2 (0f, 0f));
	}
	
}
