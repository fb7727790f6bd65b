using System.Collections.Generic;

/// <summary>
/// Loads a queue of assets through ResManager and reports once when every one of them has
/// finished. Names added with addRes wait until startLoad, which takes all of them as one queue,
/// so a later queue can be started while an earlier one is still loading.
/// </summary>
public class ResQueueLoader2
{
	public delegate void QueueLoadFinish(Dictionary<string, object> res, object info);
	public delegate void QueueLoadProcess(float p, object info);

	private class QueueInfo
	{
		public List<string> resNames;
		public Dictionary<string, object> res = new Dictionary<string, object>();
		public Dictionary<string, float> process = new Dictionary<string, float>();
		public int doneCount;
		public QueueLoadFinish finish;
		public QueueLoadProcess processHandler;
		public object info;
	}

	private class ResParam
	{
		public QueueInfo queue;
		public string resName;
	}

	private ResManager _resMan;
	private List<string> _resNames = new List<string>();

	public ResQueueLoader2(ResManager resMan)
	{
		_resMan = resMan;
	}

	public void addRes(string resName)
	{
		if (!_resNames.Contains(resName)) {
			_resNames.Add(resName);
		}
	}

	/// <summary>
	/// An asset that fails to load still counts as done, so the queue always finishes; it is
	/// left out of the result. An empty queue finishes at once.
	/// </summary>
	public void startLoad(QueueLoadFinish finish, object info = null, QueueLoadProcess process = null)
	{
		QueueInfo q = new QueueInfo();
		q.resNames = _resNames;
		q.finish = finish;
		q.processHandler = process;
		q.info = info;
		_resNames = new List<string>();
		if (q.resNames.Count == 0) {
			callFinish(q);
			return;
		}
		for (int i = 0; i < q.resNames.Count; i++) {
			ResParam rp = new ResParam();
			rp.queue = q;
			rp.resName = q.resNames[i];
			_resMan.load(rp.resName, resLoaded, rp, resError, resProcess, false);
		}
	}

	private void resLoaded(object asset, object param)
	{
		ResParam rp = param as ResParam;
		rp.queue.res[rp.resName] = asset;
		resDone(rp);
	}

	private void resError(string error, object param)
	{
		ResParam rp = param as ResParam;
		MyLog.LogWarning("queue load error:" + error);
		resDone(rp);
	}

	private void resProcess(float p, object param)
	{
		ResParam rp = param as ResParam;
		rp.queue.process[rp.resName] = p;
		callProcess(rp.queue);
	}

	private void resDone(ResParam rp)
	{
		QueueInfo q = rp.queue;
		q.process[rp.resName] = 1;
		q.doneCount++;
		if (q.doneCount >= q.resNames.Count) {
			callFinish(q);
		} else {
			callProcess(q);
		}
	}

	private void callProcess(QueueInfo q)
	{
		if (q.processHandler == null) {
			return;
		}
		float total = 0;
		foreach (float p in q.process.Values) {
			total += p;
		}
		q.processHandler(total / q.resNames.Count, q.info);
	}

	private void callFinish(QueueInfo q)
	{
		if (q.processHandler != null) {
			q.processHandler(1, q.info);
		}
		if (q.finish != null) {
			q.finish(q.res, q.info);
		}
	}
}
