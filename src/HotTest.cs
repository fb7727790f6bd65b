using UnityEngine;

public class HotTest : MonoBehaviour {
	public static int tt = 0;

	// Update is called once per frame
	void Update()
	{
		// Static, so it counts Update calls across every instance.
		tt++;
		HotScriptMono.tt = 1;
		ParamMono.getParamMono(gameObject, "hot1", true);
    }
}
