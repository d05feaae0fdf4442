/*
 * Queues HTTP requests so that at most maxRequest run at once, and lets Lua send requests with
 * optional AES encryption. Send wraps its arguments in an HttpRequest and starts it if a slot is
 * free; otherwise it appends the request to a wait list. Each request's finishCallback removes it
 * from the running list and starts the oldest waiting request. LuaSend form-encodes a Lua table,
 * encrypts it with the master or the session key, sends it as a single field and decrypts the
 * reply before calling back. The session key lives in a static field, is saved to PlayerPrefs on
 * set, and is replaced whenever a reply carries a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using BestHTTP;
using SLua;

namespace Drarario
{
	public class HttpManager : MonoBehaviour
	{
		/// <summary>
		/// Used instead of the session key when ism is true.
		/// </summary>
		private static string str_m_key = "<MASTER_KEY>";

		/// <summary>
		/// Requests beyond this many running ones wait in _waitQueue.
		/// </summary>
		public int maxRequest = 3;
		
		public static float timeOut = 10f;

		/// <summary>
		/// Session key, loaded by Init and replaced by keys that arrive in encrypted replies.
		/// </summary>
		private static string str_s_key;

		List<HttpRequest> _onRequestQueue = new List<HttpRequest>();
		/// <summary>
		/// Served first-in first-out by SendFromWaitQueue.
		/// </summary>
		List<HttpRequest> _waitQueue = new List<HttpRequest>();

		static void log(string fmt, params object[] ops)
		{
		}

		public static string Str_s_key
		{
			get { 
				return str_s_key;
			}
			set {
				str_s_key = value;
				log("[HTTP] [KeyChanged] s_key={0}", str_s_key);
				// Persisting the key lets Init restore it after a restart.
				PlayerPrefs.SetString("DRARARIO_MASTER_KEY", str_s_key);
			}
		}

		public static int clientServerTime = 0;

		[DoNotToLua]
		public void Init() {
			str_s_key = PlayerPrefs.GetString("DRARARIO_MASTER_KEY");
		}

		[DoNotToLua]
		public void Send(string url, string method, Dictionary<string, string> requestParameters, Action<string> callback, Action<int, string> errorCallback) {
			var request = new HttpRequest(url, method, requestParameters, callback, errorCallback);
            // This callback drives the queue, so every request must reach it to free its slot.
            request.finishCallback = new Action<HttpRequest>(RequestFinishCallback);
            request.timeOut = timeOut;
			if(_onRequestQueue.Count < maxRequest)
			{
				_onRequestQueue.Add(request);
				request.Send();
			}
			else
			{
				_waitQueue.Add(request);
			}
		}
		public void LuaSend(string url, string method, bool ism, bool enc, LuaTable form, Action<string> callback, Action<int, string> errorCallback) {
			StringBuilder sb = new StringBuilder();
			foreach (var kvp in form)
			{
				// Each pair becomes "key=escapedValue&", with the key unescaped and a trailing "&"
				// kept; for example {a=1, b="x y"} gives "a=1&b=x+y&", in the table's iteration
				// order.
				sb.Append(kvp.key.ToString()).Append("=").Append(WWW.EscapeURL(kvp.value.ToString())).Append("&");
			}

			var requestParameters = new Dictionary<string, string>();
            try
            {
                // For GET the result is URL-escaped, because HttpRequest.Send appends values to
                // the query string as given; for POST it is added as a form field.
                string enc_post = method.ToLower().Equals("post") ? E(url, sb, ism, enc) : WWW.EscapeURL(E(url, sb, ism, enc));
                // The field is named "__d" when encrypted and "d" otherwise.
                requestParameters.Add(enc ? "__d" : "d", enc_post);
			}
			catch(Exception ex)
			{
				// -403 and -1403 stay apart from HTTP status codes and from HttpRequest's -1 to
				// -3.
				errorCallback(-403, "Encrypt Failed:" + ex.StackTrace + ex.ToString());
				return;
			}

            Send(url, method, requestParameters, resp => {
				string plain_text = string.Empty;
                try
                {
					// A decryption exception reports -1403 and skips the success callback.
					plain_text = D(url, resp, ism, enc);
				}catch(Exception){
					errorCallback(-1403, "Decrypt Failed");
					return;
				}
				callback(plain_text);
			}, errorCallback);
		}

		/// <summary>
		/// Turns each pair of hex digits into one byte, for example "0aff" to {0x0A, 0xFF}.
		/// </summary>
		static byte[] ToByteArray(string hexString)
		{
			byte[] retval = new byte[hexString.Length / 2];
			for(int i = 0; i < hexString.Length; i += 2)
			    retval[i / 2] = System.Convert.ToByte(hexString.Substring(i, 2), 16);
			return retval;
		}

		string D(string url, string resp, bool ism, bool enc) {
			if(!enc) {
				return resp;
			}

			// An encrypted reply is "<base64 cipher>" or "<base64 cipher>;<new session key>"; in
			// the second form the new key is stored and used for this reply.
			var buff = resp.Split(';');
			string key = null;
			if(buff.Length > 1) {
				Str_s_key = buff[1];
				key = Str_s_key;
			} else {
				// With no key in the reply, ism picks the master key over the stored session key.
				key = ism ? str_m_key : Str_s_key;
			}

			string real_key = KeyObfuscation.try_restore_master_key_test(key);
			log("[HTTP] [Decrypt] url={0} key={1} crypto={2}", url, real_key, buff[0]);

			// The AES key is the UTF-8 bytes of the restored key and the IV is its first 16
			// characters, so a key shorter than 16 characters makes Substring throw, which LuaSend
			// reports as a failure.
			String plain_text = KeyObfuscation.DecryptStringFromBytes_Aes(Convert.FromBase64String(buff[0]), Encoding.UTF8.GetBytes(real_key), Encoding.UTF8.GetBytes(real_key.Substring(0, 16)));
			log("[HTTP] [Decrypt] plain={0}", plain_text);
			
			return plain_text;
		}

		string E(string url, StringBuilder sb, bool ism, bool enc) {
			if(!enc) {
				return sb.ToString();
			}
			// An empty form is sent as an empty string rather than encrypted.
			if (sb.ToString().Equals(string.Empty)) {
				return string.Empty;
			}
			string encode = ism ? str_m_key : Str_s_key;
			encode = KeyObfuscation.try_restore_master_key_test(encode);
			log("[HTTP] [Encrypt] url={0} key={1} plain={2}", url, encode, sb.ToString());
			
			string crypto = System.Convert.ToBase64String(KeyObfuscation.EncryptStringToBytes_Aes(sb.ToString(), Encoding.UTF8.GetBytes(encode), Encoding.UTF8.GetBytes(encode.Substring(0, 16))));
			log("[HTTP] [Encrypt] crypto={0}", crypto);
			return crypto;
		}

		void RequestFinishCallback(HttpRequest request)
		{
			if(_onRequestQueue.Contains(request))
			{
				_onRequestQueue.Remove(request);
			}
			
			// One slot was freed, so at most one waiting request is started.
			SendFromWaitQueue();
		}
		
		void SendFromWaitQueue()
		{
			if(_onRequestQueue.Count >= maxRequest)
				return;

			if(_waitQueue.Count == 0)
				return;

			var request = _waitQueue[0];
			_waitQueue.RemoveAt(0);
			_onRequestQueue.Add(request);
			request.Send();
		}

		public void AbortAll()
		{
			// The wait list is cleared first so that finishing aborted requests has nothing left
			// to start.
			_waitQueue.Clear();
			foreach(var request in _onRequestQueue)
			{
				request.Abort();
			}
		}

		public static HttpManager Instance
		{
			// Resolved through GameRoot on every access rather than stored here.
			get { return GameRoot.Instance.httpManager; }
		}
	}
}

/// <summary>
/// Wraps one BestHTTP request: builds it in Send, maps its final state to the success or error
/// callback, and then always calls finishCallback.
/// </summary>
public class HttpRequest
{
	public Action<HttpRequest> finishCallback;
	private string _url;
	private string _method;
	private Dictionary<string, string> _requestParameters;
	private Action<string> _successCallback;
	private Action<int, string> _failedCallback;
	private BestHTTP.HTTPRequest _request;

	public static bool loginWithToken = false;
	public static string playerToken = null;

	public HttpRequest(string url, string method, Dictionary<string, string> requestParameters, Action<string> callback, Action<int, string> errorCallback)
	{
		_url = url;
		// Lowercased so the "post" and "get" checks in Send ignore case.
		_method = method.ToLower();
		_requestParameters = requestParameters;
		_successCallback = callback;
		_failedCallback = errorCallback;
	}

	public float timeOut{get;set;}

	public void Send()
	{
		if(_method.Equals("post"))
		{
			_request = new BestHTTP.HTTPRequest(new System.Uri(_url), HTTPMethods.Post);
			if(_requestParameters != null)
			{
				foreach(var key in _requestParameters.Keys) {
					string val;
					_requestParameters.TryGetValue(key, out val);
					_request.AddField(key, val);
				}
			}
		}
		else if(_method.Equals("get"))
		{
			var url = _url;
			if(_requestParameters != null)
			{
				foreach(var key in _requestParameters.Keys) {
					url += url.IndexOf("?") > 0 ? "&" : "?";
					string val;
					_requestParameters.TryGetValue(key, out val);
					url += key + "=" + val;
				}
			}
			_request = new BestHTTP.HTTPRequest(new System.Uri(url));
		}
		// set lang
		_request.SetHeader("Lang", Drarario.Constant.Locale);
        _request.SetHeader("Os", PlatformUtil.GetPlatformName());
        _request.SetHeader("Gapver", PlatformUtil.getShortVersion());
		_request.Callback = new OnRequestFinishedDelegate(delegate(BestHTTP.HTTPRequest request,BestHTTP.HTTPResponse response)
		{
			switch( request.State )
			{
				// The request finished without any problem.
				case BestHTTP.HTTPRequestStates.Finished:
					int statusCode = response.StatusCode;
					// A non-success status reaches the error callback as that status code with an
					// empty message.
					if(response.IsSuccess)
					{
						if(_successCallback != null)
						{
							_successCallback(response.DataAsText);
						}
					}
					else
					{
						if(_failedCallback != null)
						{
							_failedCallback(statusCode, string.Empty);
						}
					}
					break;
				// The request finished with an unexpected error. The request's Exception property may contain more info about the error.
				case BestHTTP.HTTPRequestStates.Error:
					string reason   = (request.Exception == null ? "NoException" : request.Exception.Message + "\n" + request.Exception.StackTrace);
					
					if(_failedCallback != null)
					{
						_failedCallback(-1, reason);
					}
					break;
				case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
					if(_failedCallback != null)
					{
						_failedCallback(-2, "Http Connect Timeout");
					}
					break;
				case BestHTTP.HTTPRequestStates.TimedOut:
					if(_failedCallback != null)
					{
						_failedCallback(-3, "Http Request Timeout");
					}
					break;
					// The request aborted, initiated by the user.
				case BestHTTP.HTTPRequestStates.Aborted:
					// Aborts call neither user callback, only finishCallback below.
					UnityEngine.Debug.LogWarning("http request aborted!");
					break;
			}
            
            // Runs after every state the switch sees, including aborts, so HttpManager always
            // frees the slot.
            if(finishCallback != null)
            {
                finishCallback(this);
            }
		});
		
		_request.DisableCache = true;
		// timeOut is set by HttpManager.Send before this runs.
		_request.Timeout = System.TimeSpan.FromSeconds(timeOut);
		_request.Send();
	}

	public void Abort()
	{
		if(_request != null)
		{
			_request.Abort();
		}
	}
}
