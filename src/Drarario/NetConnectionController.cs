namespace Drarario
{
	/// <summary>
	/// The object the connections' coroutines (connect, reader and state machine) run on.
	/// </summary>
	public class NetConnectionController : PersistentSingleton<NetConnectionController>
	{
	}
}
