/// <summary>
/// Whether the read side story's reward was got.
/// </summary>
public partial class ReadSubStoryInfo
{
	public bool is_reward;
}
