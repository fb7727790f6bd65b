/// <summary>
/// One asset bundle of the resource manifest. The bundle is the folder or file
/// [bNameHead/]name.assetbundle under the streaming or data path. Bundles of level 1 are loaded at
/// preloading and those of level 2 on entering a dungeon; assets of a bundle whose unload is 11
/// are dropped from the cache on entering the main map.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class BundleInfo
{
	public string name;
	public int level;
	public int version;
	public string bNameHead;
	public int unload;
}
