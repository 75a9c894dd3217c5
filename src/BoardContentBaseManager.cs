using System.Collections.Generic;

/// <summary>
/// The posts read from strategy boards, per board code: the best posts and the pages of the others
/// (a post can be held twice, once as best and once not), and the id to read the next page after.
/// </summary>
public abstract class BoardContentBaseManager
{
	private readonly Dictionary<string, List<BoardBaseContent>> _boards = new Dictionary<string, List<BoardBaseContent>>();
	private readonly Dictionary<string, long> _nextBoardContentIds = new Dictionary<string, long>();

	private List<BoardBaseContent> GetList(string boardCode)
	{
		List<BoardBaseContent> list;
		if (_boards.TryGetValue(boardCode, out list) == false)
		{
			list = new List<BoardBaseContent>();
			_boards.Add(boardCode, list);
		}
		return list;
	}

	/// <summary>
	/// The posts of a board in display order (after SortAndDistinct): best posts first.
	/// </summary>
	public List<BoardBaseContent> GetBoardContents(string boardCode)
	{
		return GetList(boardCode);
	}

	public BoardBaseContent GetBoardContent(string boardCode, long contentId, bool isBestContent)
	{
		return GetList(boardCode).Find(e => e.contentId == contentId && e.isBestContent == isBestContent);
	}

	public List<BoardBaseContent> FindBoardContents(string boardCode, long contentId)
	{
		return GetList(boardCode).FindAll(e => e.contentId == contentId);
	}

	public void AddBoardContent(string boardCode, BoardBaseContent boardContent)
	{
		if (boardContent == null)
		{
			return;
		}
		GetList(boardCode).Add(boardContent);
	}

	public void RemoveBoardContent(string boardCode, long contentId)
	{
		GetList(boardCode).RemoveAll(e => e.contentId == contentId);
	}

	/// <summary>
	/// The post to read the next page after; -1 when the last page was read.
	/// </summary>
	public void SetNextBoardContentId(string boardCode, long nextBoardContentId)
	{
		_nextBoardContentIds[boardCode] = nextBoardContentId;
	}


	/// <summary>
	/// Keeps one copy of each post per kind and orders the board: best posts by likes (most first),
	/// then the others newest (highest id) first.
	/// </summary>
	public void SortAndDistinct(string boardCode)
	{
		List<BoardBaseContent> list = GetList(boardCode);
		List<BoardBaseContent> distinct = new List<BoardBaseContent>();
		foreach (BoardBaseContent content in list)
		{
			if (distinct.Exists(e => e.contentId == content.contentId && e.isBestContent == content.isBestContent) == false)
			{
				distinct.Add(content);
			}
		}

		BoardBaseContent[] sorted = distinct.ToArray();
		System.Array.Sort(sorted, Compare);
		list.Clear();
		list.AddRange(sorted);
	}

	private static int Compare(BoardBaseContent a, BoardBaseContent b)
	{
		if (a.isBestContent != b.isBestContent)
		{
			return a.isBestContent ? -1 : 1;
		}
		if (a.isBestContent)
		{
			int byLikes = b.likeCount.CompareTo(a.likeCount);
			if (byLikes != 0)
			{
				return byLikes;
			}
		}
		return b.contentId.CompareTo(a.contentId);
	}
}

/// <summary>
/// The dungeons' strategy boards (board code: the dungeon's code).
/// </summary>
public class DungeonBoardContentManager : BoardContentBaseManager
{
	private static DungeonBoardContentManager _instance;

	public static DungeonBoardContentManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new DungeonBoardContentManager();
			}
			return _instance;
		}
	}
}

/// <summary>
/// The heroes' strategy boards (board code: the hero's code).
/// </summary>
public class HeroBoardContentManager : BoardContentBaseManager
{
	private static HeroBoardContentManager _instance;

	public static HeroBoardContentManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new HeroBoardContentManager();
			}
			return _instance;
		}
	}
}
