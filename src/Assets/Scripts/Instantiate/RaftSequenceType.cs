/// <summary>
/// Sequence kinds; each has its own pool list, and Tutorial alone cannot be mirrored.
/// </summary>
public enum RaftSequenceType
{
	Normal, Bonus, Hardcore, Tutorial, Transition
}
