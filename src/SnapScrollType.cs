/// <summary>How SnapScroll moves: Common only tweens the normalized position, Snap pages cell by cell.</summary>
public enum SnapScrollType
{
    Common,
    Snap
}
