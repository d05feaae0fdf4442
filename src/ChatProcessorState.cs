/// <summary>
/// A state of ChatProcessor's state machine: Enter on change, Message for the processor's events
/// (OnConnectionReady, OnIncomingMsg with the NTProtocol) and Update once a frame.
/// </summary>
public abstract class ChatProcessorState {
	public enum ChatProcessorStateName {
		NONE,
		INITIALIZE,
		CONNECTED,
	}

	public ChatProcessorStateName name;

	public virtual void Enter(ChatProcessor owner) {}
	public virtual void Message(ChatProcessor owner, string msg, object arg) {}
	public virtual void Update(ChatProcessor owner) {}
}
