using System;
using System.Collections.Generic;
using UnityEngine;

namespace Drarario
{
	[SLua.CustomLuaClass]
	public enum DownLoadErrCode
	{
		Success = 0,
		Error = 1,
		ConnectTimeOut = 2,
		TimeOut = 3,
		Abort = 4,
		Unknow = -1,
	}

	public class DownloadTask
	{
		public int taskID;
		public string url;
		public string savePath;
		public string fileName;
		public Action<DownloadTask, int, int> progressFunc;
		public Action<DownloadTask, DownloadResponse> endFunc;
	}

	public class DownloadResponse
	{
		public DownLoadErrCode errCode;
		public string info;
	}

	/// <summary>
	/// Downloads files for Lua: at most maxDownloader tasks run at once, the rest wait in order.
	/// </summary>
	[SLua.CustomLuaClass]
	public class DownloadManager : MonoBehaviour
	{
		public static int maxDownloader = 3;
		public static float connectTimeOut = 10f;
		public static float timeOut = 60f;
		public static int minSizeToSave = 64 * 1024;

		public static DownloadManager Instance { get; private set; }

		List<DownloadTask> _waitQueue = new List<DownloadTask>();
		List<HttpDownloader> _downloaders = new List<HttpDownloader>();
		int _lastTaskID;

		void Awake()
		{
			Instance = this;
		}

		/// <summary>Makes the maxDownloader downloaders that the tasks share.</summary>
		public void Init()
		{
			while (_downloaders.Count < maxDownloader)
			{
				_downloaders.Add(new HttpDownloader());
			}
		}

		public int AddDownloadTask(string url, string savePath, string fileName, Action<DownloadTask, int, int> progressFunc, Action<DownloadTask, DownloadResponse> endFunc)
		{
			var task = new DownloadTask { taskID = ++_lastTaskID, url = url, savePath = savePath, fileName = fileName, progressFunc = progressFunc, endFunc = endFunc };
			_waitQueue.Add(task);
			DealQueueTask();
			return task.taskID;
		}

		/// <summary>A waiting task is dropped; a running one is aborted, and its endFunc gets Abort.</summary>
		public void RemoveDownloadTask(int taskID)
		{
			if (_waitQueue.RemoveAll(t => t.taskID == taskID) > 0)
			{
				return;
			}
			var downloader = _downloaders.Find(d => d.IsDownloading && d.GetCurTaskID() == taskID);
			if (downloader != null)
			{
				downloader.StopTask();
			}
		}

		/// <summary>Starts waiting tasks in order on the downloaders that are free.</summary>
		public void DealQueueTask()
		{
			HttpDownloader downloader;
			while (_waitQueue.Count > 0 && (downloader = _downloaders.Find(d => !d.IsDownloading)) != null)
			{
				var task = _waitQueue[0];
				_waitQueue.RemoveAt(0);
				downloader.StartTask(task);
			}
		}
	}
}
