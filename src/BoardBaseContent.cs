/*
 * Wraps a raw BoardContents record as a read-only board post: the constructor fixes the post id
 * once, and Update copies the other fields from a later record without changing that id.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class BoardBaseContent
{
	public BoardBaseContent(BoardContents rawBoardContent, bool isBestContent)
	{
		// A null record leaves every field at its default, so contentId is 0 and the strings stay
		// null.
		if (rawBoardContent == null)
		{
			return;
		}
		this._contentId = rawBoardContent.idx;
		this.Update(rawBoardContent, isBestContent);
	}

	public long contentId
	{
		get
		{
			return this._contentId;
		}
	}

	public long writerId
	{
		get
		{
			return this._writerId;
		}
	}

	public string writerNickName
	{
		get
		{
			return this._writerNickName;
		}
	}

	public string content
	{
		get
		{
			return this._content;
		}
	}

	public int likeCount
	{
		get
		{
			return this._likeCount;
		}
	}

	public BoardState state
	{
		get
		{
			return this._state;
		}
	}

	public bool isBestContent
	{
		get
		{
			return this._isBestContent;
		}
	}

	public void Update(BoardContents rawBoardContent, bool isBestContent)
	{
		this._writerId = rawBoardContent.lord_idx;
		this._writerNickName = rawBoardContent.nick_name;
		this._content = rawBoardContent.content;
		// Abs turns a negative raw like value into a positive count, e.g. -3 becomes 3.
		this._likeCount = Mathf.Abs(rawBoardContent.like);
		this._state = rawBoardContent.state;
		this._isBestContent = isBestContent;
	}

	private long _contentId;

	private long _writerId;

	private string _writerNickName;

	private string _content;

	private int _likeCount;

	private BoardState _state;

	private bool _isBestContent;
}
