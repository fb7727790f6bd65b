using UnityEngine;

///<summary>    old SHT game's skill effct's  play method
///             may used in whole project
///</summary>
public class ParticleAndAnimation : MonoBehaviour
{
	void Start()
	{
		PlayOnce();
	}

    //启动粒子系统和关键动画
	[ContextMenu("Play Once")]
	public void PlayOnce()
	{
		// Restart particle systems
		ParticleSystem[] pss = gameObject.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0, count = pss.Length; i < count; ++i) pss[i].Play();

		// Restart animations
		Animation[] anims = gameObject.GetComponentsInChildren<Animation>(true);
		foreach (Animation anim in anims)
		{
			anim.wrapMode = WrapMode.Once;
			anim.Play();
		}
		
		// Restart Animators
		Animator[] animas = gameObject.GetComponentsInChildren<Animator>(true);
		foreach (Animator ani in animas)
		{
			// Toggling active restarts each Animator from its default state. It also disables and
			// re-enables everything else on that object and its children.
			ani.gameObject.SetActive(false);
			ani.gameObject.SetActive(true);
		}
	}
}
