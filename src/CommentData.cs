using System;

/// <summary>
/// One line of the comment table: what a creature says (creatureComment) with which face
/// (creatureFace, a CreatureFaceType), by creature numbering and the kind of comment.
/// </summary>
[Serializable]
public class CommentData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureNumbering;
	[UnityEngine.SerializeField]
	private int _commentType;
	[UnityEngine.SerializeField]
	private int _creatureFace;
	[UnityEngine.SerializeField]
	private string _creatureComment;
	#endregion // Members

	#region Properties

	public int creatureNumbering
	{
		get
		{
			return _creatureNumbering;
		}
		set
		{
			_creatureNumbering = value;
		}
	}

	public int commentType
	{
		get
		{
			return _commentType;
		}
		set
		{
			_commentType = value;
		}
	}

	public int creatureFace
	{
		get
		{
			return _creatureFace;
		}
		set
		{
			_creatureFace = value;
		}
	}

	public string creatureComment
	{
		get
		{
			return _creatureComment;
		}
		set
		{
			_creatureComment = value;
		}
	}

	#endregion // Properties
}
