/// <summary>
/// Told of a connection's events, e.g. AuthSuccess once the chat server accepted the login.
/// </summary>
public interface NetworkEventListener {
	void OnConnectionEvent(NetworkEventType type, TcpConnection conn);
}
