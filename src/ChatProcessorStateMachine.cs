/// <summary>
/// Holds ChatProcessor's current state, hands it the processor's messages and steps it once a
/// frame; a completed state is followed by the next one.
/// </summary>
public class ChatProcessorStateMachine {
	private ChatProcessor owner;
	private ChatProcessorState current;

	public void Awake()
	{
		owner = null;
		current = null;
	}

	public void Configure(ChatProcessor processor, ChatProcessorState initial)
	{
		owner = processor;
		owner.ChangeState(initial);
	}

	public void Message(string name, object arg)
	{
		if (current != null)
			current.Message(owner, name, arg);
	}

	public void ChangeState(ChatProcessorState state)
	{
		current = state;
		current.Enter(owner);
	}

	public void OnStateComplete(ChatProcessor processor, ChatProcessorState state)
	{
		// Logged in: from now on the link is kept alive.
		if (state.name == ChatProcessorState.ChatProcessorStateName.INITIALIZE)
			processor.ChangeState(new ChatProcessorState_Connected());
	}

	public void Update()
	{
		if (current != null)
			current.Update(owner);
	}
}
