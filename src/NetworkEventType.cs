/// <summary>
/// Kinds of connection event given to listeners; AuthSuccess is the only one.
/// </summary>
public enum NetworkEventType {
	AuthSuccess,
}
