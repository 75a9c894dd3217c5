public partial class ReadSubStoryInfo
{
	/// <summary>
	/// This is the only field this part of the partial class declares; it stays false until
	/// something assigns it.
	/// </summary>
	public bool is_reward;
}
