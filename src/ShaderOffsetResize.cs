/*
 * Points a renderer at one sprite of an NGUI atlas by giving it the atlas material, with a texture
 * scale and offset that match that sprite's rectangle. With includ set, every descendant is
 * processed first. Children get no sprite name, so each child uses the name of its current main
 * texture unless it already uses the atlas material. The method returns without changes when the
 * atlas, its material or textures, the renderer or the named sprite is missing.
 */
using UnityEngine;

public class ShaderOffsetResize : MonoBehaviour {

	public UIAtlas atlas;
	public string pngName;
	public bool incluChildren = true;

	[ContextMenu("resize")]
	public void resize()
	{
		shaderOffsetResize (gameObject, atlas, pngName, incluChildren);
	}

	public static void shaderOffsetResize (GameObject go, UIAtlas atlas, string pngName, bool includ)
	{
		if (includ) {
			for (int i = 0; i < go.transform.childCount; i ++) {
				shaderOffsetResize(go.transform.GetChild(i).gameObject, atlas, null, includ);
			}
		}
		if (atlas == null) {
			return;
		}
		if (atlas.spriteMaterial == null) {
			return;
		}
		if (atlas.spriteMaterial.mainTexture == null) {
			return;
		}
		if (atlas.texture == null) {
			return;
		}
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer == null) {
			return;
		}
		bool containMatOk = renderer.sharedMaterial != null && atlas.spriteMaterial == renderer.sharedMaterial;
		if (!containMatOk && string.IsNullOrEmpty(pngName) && renderer.sharedMaterial != null && renderer.sharedMaterial.mainTexture != null) {
			pngName = renderer.sharedMaterial.mainTexture.name;
		}
		if (string.IsNullOrEmpty(pngName)) {
			return;
		}
		UISpriteData sprite = null;
		for (int i = 0; i < atlas.spriteList.Count; i++)
		{
			MyLog.LogNormal(atlas.spriteList[i].name);
		}
		if (atlas.GetSprite(pngName) == null) {
			return;
		}

		Vector2 baseTexSize = new Vector2(atlas.texture.width, atlas.texture.height);
        sprite = atlas.GetSprite(pngName);
		// Sprite y is measured from the top while the offset is not, hence 1 minus. In a 512 by
		// 512 atlas, a 64 by 64 sprite at (128, 0) gives offset (0.25, 0.875) and scale (0.125,
		// 0.125).
		Vector2 offset = new Vector2(sprite.x / baseTexSize.x, 1 - (sprite.y + sprite.height) / baseTexSize.y);
		Vector2 scale = new Vector2(sprite.width / baseTexSize.x, sprite.height / baseTexSize.y);
		renderer.material = atlas.spriteMaterial;
		renderer.material.mainTextureScale = scale;
		renderer.material.mainTextureOffset = offset;
		return;
        
    }
}
