using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene asynchronously and calls back once it is loaded. update must be called every
/// frame. A new loadScene replaces a load still running, whose callback is then dropped.
/// </summary>
public class SceneLoader
{
	private AsyncOperation _op;
	private SimpleDelegate.VoidDelegate _loaded;

	public void loadScene(string sceneName, SimpleDelegate.VoidDelegate loaded, LoadSceneMode mode = LoadSceneMode.Single)
	{
		_loaded = loaded;
		_op = SceneManager.LoadSceneAsync(sceneName, mode);
	}

	/// <summary>
	/// The load is cleared before the callback, so the callback can start the next one.
	/// </summary>
	public void update()
	{
		if (_op == null || !_op.isDone) {
			return;
		}
		SimpleDelegate.VoidDelegate loaded = _loaded;
		_op = null;
		_loaded = null;
		if (loaded != null) {
			loaded();
		}
	}
}
