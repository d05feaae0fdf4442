/*
 * Downloads one file at a time over HTTP with streaming, and resumes from a partial
 * "<fileName>.tmp" file left by an earlier attempt. StartTask deletes any finished file.
 * DownloadStart then opens the temp file for appending, sends a Range request starting at its
 * current length, and the request callback writes each streamed fragment into it. A finished 200
 * or 206 response whose streaming is complete renames the temp file to the real name. The error,
 * timeout, abort and finished states each go through DownloadEnd, which reports to the task's
 * endFunc, clears state and asks DownloadManager for the next queued task.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BestHTTP;
using System.IO;

namespace Drarario
{
	public class HttpDownloader
	{
		/// <summary>
		/// Set true in DownloadStart and false only in ResetData; StartTask asserts it is false
		/// before taking a task.
		/// </summary>
		public bool IsDownloading = false;
		/// <summary>
		/// Suffix for the partial file kept beside the target; its length on disk becomes the
		/// resume offset.
		/// </summary>
		private string _tempExt = ".tmp";
		
		public HttpDownloader()
		{
			
		}

		private HTTPRequest _httpRequest;
		private DownloadTask _task;
		private FileStream _tempFS;
		/// <summary>
		/// Bytes already on disk when the request was sent, added to the progress numbers so they
		/// cover the whole file. For example, with 4000 bytes on disk and 1000 of 6000 received,
		/// progressFunc gets 5000 of 10000.
		/// </summary>
		private long _fileBreakpoint;
		
		
		public void StartTask(DownloadTask task)
		{
			Assert.Be(!IsDownloading,"RADownloader StartTask Error: it is Downloading a task, can't start another task !");

			// A null task returns here after the assert, without touching any state.
			if(task == null) return;
			_task = task;

			string savePath = Path.Combine(_task.savePath, _task.fileName); 

			// Only the finished file is deleted; the temp file stays so the download can resume
			// from it.
			if (File.Exists(savePath))
			{
				File.Delete(savePath);
			}
			
			DownloadStart();
		}
		
		private void DownloadStart()
		{
			IsDownloading = true;

			// The callback handles Processing for streamed fragments as well as the final states.
			_httpRequest = new HTTPRequest (new Uri (_task.url),
				delegate(HTTPRequest request, HTTPResponse response) {
					switch( request.State )
					{
						case HTTPRequestStates.Error:
							string reason   = (request.Exception == null ? string.Empty : request.Exception.Message);
							DownloadEnd(DownLoadErrCode.Error,"errMsg:" + reason);
							break;
						case HTTPRequestStates.ConnectionTimedOut:
							DownloadEnd(DownLoadErrCode.ConnectTimeOut,"ConnectTimeOut");
							break;
						case HTTPRequestStates.TimedOut:
							Debug.Log("Downloader Is TimeOut");
							DownloadEnd(DownLoadErrCode.TimeOut,"TimeOut");
							break;
						case HTTPRequestStates.Aborted:
							Debug.Log("Downloader Is Aborted");
							DownloadEnd(DownLoadErrCode.Abort,"Aborted");
							break;
						case HTTPRequestStates.Processing:
							if (response != null) {
								List<byte[]>  fragments = response.GetStreamedFragments ();
								// Write out the downloaded data to a file: 
								if (fragments != null) {
									SaveDataToTempFile (fragments);
								}
							}
							break;
						case HTTPRequestStates.Finished:
                            // 206 answers the Range request and 200 carries the full body; both
                            // append to the temp file.
                            int statusCode = response.StatusCode;
                            switch (statusCode)
                            {
                                case 200: // 全部更新
                                case 206: // 下载更新
                                    List<byte[]> fragments = response.GetStreamedFragments();
                                    // Write out the downloaded data to a file: 
                                    if (fragments != null)
                                    {
                                        SaveDataToTempFile(fragments);
                                    }

									if (response.IsStreamingFinished) 
									{
										MoveTempFileToRealPath();
										DownloadEnd(DownLoadErrCode.Success,statusCode + ":" + response.Message); 
										
									} else {
										// An incomplete stream discards the temp file, so the next
										// attempt starts from byte 0.
										RemoveTempFile();
										DownloadEnd(DownLoadErrCode.Unknow,statusCode + ":" + response.Message); 
									} 
									break;
                                default:
                                    // Any other status also discards the partial data.
                                    RemoveTempFile();
									DownloadEnd(DownLoadErrCode.Error ,statusCode + ":" + response.Message);
									break;
                            }
							
							break;
						default:
							Debug.Log("Download ===>HTTPRequestStates:"+ request.State);
							break;
					}
				});
				
			_httpRequest.IsKeepAlive = false;
			// Makes Timeout apply to streamed requests too.
			_httpRequest.EnableTimoutForStreaming = true;
			_httpRequest.ConnectTimeout = System.TimeSpan.FromSeconds (DownloadManager.connectTimeOut);
			_httpRequest.Timeout = System.TimeSpan.FromSeconds (DownloadManager.timeOut);
			_httpRequest.UseStreaming = true;
			// Fragments are handed to the callback in chunks of DownloadManager.minSizeToSave
			// bytes.
			_httpRequest.StreamFragmentSize = DownloadManager.minSizeToSave;
			_httpRequest.DisableCache = true;
			
			_httpRequest.OnProgress = (HTTPRequest HttpRequest, int downloaded, int totalLength) => {
				if(_task != null && _task.progressFunc != null)
				{
					_task.progressFunc(_task,downloaded + (int)_fileBreakpoint,totalLength + (int)_fileBreakpoint);
				}
			};

			// The temp file must be opened before SetRangeHeader, because its length is the range
			// start; the cast limits that offset to the int range.
			_fileBreakpoint = CheckAndGetTempFileDownloaded ();
			_httpRequest.SetRangeHeader ((int)_fileBreakpoint); // Start Range from CurrentLength
			_httpRequest.Send ();
		}
		
		public void StopTask()
		{
			// The callback's Aborted case then ends the task through DownloadEnd.
			_httpRequest.Abort();
		}
		
		public int GetCurTaskID()
		{
			// Returns 0 when no task is held.
			int nID = 0;
			if(_task != null)
			{
				nID = _task.taskID;
			}
			return nID;
		}
		
		void ResetData()
		{
			_task = null;
			_httpRequest = null;
			IsDownloading = false;
			_fileBreakpoint = 0;
			CloseFileStream ();
		}
		
		void TimeOut()
		{
		    DownloadEnd(DownLoadErrCode.TimeOut,"TimeOut");
		}
		
		void DownloadEnd(DownLoadErrCode errCode,string info)
		{
			// The stream is closed before endFunc runs, so the callback sees all written bytes;
			// ResetData precedes DealQueueTask so IsDownloading is false when the next task
			// starts.
			CloseFileStream ();

			if(_task != null && _task.endFunc != null)
			{
				DownloadResponse response = new DownloadResponse ();
				response.errCode = errCode;
				response.info = info;
				_task.endFunc(_task,response);
			}
			
			ResetData();
			DownloadManager.Instance.DealQueueTask();
		}
			
		//获取文件原长度，并做临时下载文件的初始化
		long CheckAndGetTempFileDownloaded()
		{
			CloseFileStream ();
			string dir = _task.savePath;
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			
			string savePath = Path.Combine(dir, _task.fileName + _tempExt );   
			// Append creates the file if it is missing and positions writes at its end, so Length
			// is the byte count from earlier attempts.
			_tempFS = new FileStream(savePath, FileMode.Append);
			return  _tempFS.Length;
		}

		private void SaveDataToTempFile(List<byte[]> fragments)
		{
			// Reopens the temp file if a fragment arrives after the stream was closed.
			if (_tempFS == null) {
				CheckAndGetTempFileDownloaded();
			}

			foreach (byte[] frag in fragments)
			{
				_tempFS.Write (frag, 0, frag.Length);
			}
		}
		
		void MoveTempFileToRealPath()
		{
			// The open handle is closed first so the file can be moved.
			CloseFileStream ();
			string tmpSavePath = Path.Combine(_task.savePath, _task.fileName + _tempExt);    
			string savePath = Path.Combine(_task.savePath, _task.fileName);   
			
			if (!Directory.Exists(_task.savePath))
			{
				Directory.CreateDirectory(_task.savePath);
			}
			File.Move(tmpSavePath, savePath);
		}
		
		void CloseFileStream()
		{
			if (_tempFS != null)
			{
				// Flush pushes buffered bytes to disk before Close.
				_tempFS.Flush();
				_tempFS.Close();
			}
			_tempFS = null;
		}
		
		void RemoveTempFile()
		{
			CloseFileStream ();
			string tmpSavePath = Path.Combine(_task.savePath, _task.fileName + _tempExt);
			if (File.Exists(tmpSavePath))
			{
				File.Delete(tmpSavePath);
			}
		}
	}
}
