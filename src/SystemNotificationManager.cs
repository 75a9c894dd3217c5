/*
 * Collects achievements in a queue until Notify drains it into one text, one line per achievement,
 * each tagged by its type's string. The text goes to the toast window, or to the debug log when
 * there is no message box manager. Either way the queue is empty afterwards.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Achievements done during a request, queued and then shown to the player together, one line each
/// ("[Dungeon] name"), in the toast.
/// </summary>
public class SystemNotificationManager
{
	private static SystemNotificationManager _instance;

	public static SystemNotificationManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SystemNotificationManager();
			}
			return _instance;
		}
	}

	private readonly Queue<Achievement> _queue = new Queue<Achievement>();

	public void Enqueue(Achievement achievement)
	{
		// Dropping entries without desc lets Notify read achieveName without a null check.
		if (achievement == null || achievement.desc == null)
		{
			return;
		}
		_queue.Enqueue(achievement);
	}

	public void Clear()
	{
		_queue.Clear();
	}

	public void Notify()
	{
		if (_queue.Count == 0)
		{
			return;
		}

		StringBuilder text = new StringBuilder();
		while (_queue.Count > 0)
		{
			Achievement achievement = _queue.Dequeue();
			// The newline goes only between entries, so two achievements give "[tag] a\n[tag] b"
			// with no trailing newline.
			if (text.Length > 0)
			{
				text.Append('\n');
			}
			text.AppendFormat("[{0}] {1}", StringTableManager.GetString(GetTag(achievement.achievementType)), achievement.desc.achieveName);
		}

		MessageBoxManager manager = MessageBoxManager.instance;
		if (manager == null)
		{
			UnityEngine.Debug.Log(text.ToString());
			return;
		}
		manager.toastMessageBox.OpenWindow(text.ToString());
	}

	private static UIText GetTag(AchievementType type)
	{
		switch (type)
		{
			case AchievementType.Daily: return UIText.AchievementNotifyTagDaily;
			case AchievementType.Dungeon: return UIText.AchievementNotifyTagDungeon;
			case AchievementType.Battle: return UIText.AchievementNotifyTagBattle;
			case AchievementType.Hero: return UIText.AchievementNotifyTagHero;
			case AchievementType.Enchant: return UIText.AchievementNotifyTagEnchant;
			// Every type not listed above, including any added later, falls back to the misc tag.
			default: return UIText.AchievementNotifyTagMisc;
		}
	}
}
