/*
 * Creates TcpConnection objects for a host and port, each with an id taken from a static counter.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Net;
using Vallalor.Protocol;

public class ConnectionManager : PersistentSingleton<ConnectionManager> {
	static int seq = 1;

	// Use this for initialization
	protected virtual void Start () {

	}

	// Update is called once per frame
	protected virtual void Update () {
	
	}

	public TcpConnection CreateConnection(IPAddress ip, short port)
	{
		var conn = new TcpConnection();

		// Post-increment gives the first connection id 1 and the next id 2; the counter is shared
		// by all callers and never reset.
		conn.ConnectionId = seq ++;
		conn.Host = ip;
		conn.Port = port;

		return conn;
	}
}
