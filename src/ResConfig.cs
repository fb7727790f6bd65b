/// <summary>
/// One asset of the resource manifest: rInfo names it, bInfo is the bundle holding it, or null
/// for an asset loaded on its own from rInfo.path.
/// </summary>
public class ResConfig
{
	public class ResInfo
	{
		public string name;
		public string type;
		public string path;
	}

	public ResInfo rInfo;
	public BundleInfo bInfo;

	public ResConfig(ResConfigData data)
	{
		rInfo = new ResInfo();
		rInfo.name = data.resName;
		rInfo.type = data.type;
		rInfo.path = data.path;
		bInfo = data.bundleInfo;
	}
}
