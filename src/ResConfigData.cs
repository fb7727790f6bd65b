/*
 * Describes one loadable resource, with its name, path and type read from a JSON node and its
 * version and level taken from its BundleInfo. The values are read-only after construction.
 */
using UnityEngine;
using LitJson;

public class ResConfigData
{
	string _resName = null;
	string _path = null;
	string _bounlderPath = null;
	string _type = null;
	string _filePath = null;
	int _version = 0;
	int _level = 0;
	BundleInfo _bundleInfo = null;
	
	public ResConfigData(JsonData node, BundleInfo bundleInfo)
	{
		_resName = node["name"].ToString();
		_path = node["path"].ToString();
		// By default the bundle path is the resource name.
		_bounlderPath = _resName;
		_type = node["type"].ToString();
		_level = bundleInfo.level;
		_version= bundleInfo.version;
		_bundleInfo = bundleInfo;
		
		// In the Windows editor with bundle loading off, the entry points at a loose file taken
		// from the node's "file" value, and the bundle path is cleared.
		if(GameSetting.instance.loadResFromBundle == false && Application.platform == RuntimePlatform.WindowsEditor)
		{
			_filePath  = node["file"].ToString();
			_bounlderPath  = null;
		}
	}

	/// <summary>
	/// With this constructor, level stays 0 and bundleInfo stays null.
	/// </summary>
	public ResConfigData(string resName, string path , string bp, string type , int version , string filePath)
	{
		_resName = resName;
		_path = path;
		_bounlderPath = bp;
		_type = type;
		_version = version;
		_filePath = filePath;
	}

	public string resName { get { return _resName; } }

	public string path { get { return _path; } }

	public string type { get { return _type; } }

	public int version { get { return _version; } }
	
	public int level { get { return _level; } }

	public string bounlderPath { get { return _bounlderPath; } }
	
	public BundleInfo bundleInfo { get { return _bundleInfo; } }

	public string filePath { get { return _filePath; } }
}
