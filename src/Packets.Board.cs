using System.Collections.Generic;

// Strategy boards: the posts of a dungeon's (or a hero's) board, likes and reports, posting and
// deleting. lang is the device language (Application.systemLanguage), dg_code the board's code.

/// <summary>
/// A post's state; the deleted ones are skipped when a board is read.
/// </summary>
public enum BoardState : int
{
	Normal = 0,
	DeleteSelf = 1,
	DeleteAdmin = 2,
}

/// <summary>
/// What LIKEIT_DUNGEON_BOARD does to a post.
/// </summary>
public enum BoardLike : int
{
	Like = 1,
}

/// <summary>
/// A post: its id, its writer, its text, its like count (read as a magnitude) and its state.
/// </summary>
public partial class BoardContents
{
	public long idx;
	public long lord_idx;
	public string nick_name;
	public string content;
	public int like;
	public BoardState state;
}

/// <summary>
/// Reads the posts of a board after the post board_idx (the page before it).
/// </summary>
public partial class Packet_READ_DUNGEON_BOARD : PacketAuth
{
	public int lang;
	public string dg_code;
	public long board_idx;

	public Packet_READ_DUNGEON_BOARD()
	{
		CMD = PACKET_CMD.READ_DUNGEON_BOARD;
	}
}

/// <summary>
/// The best posts (top_list) and a page of the others (board_list, newest first).
/// </summary>
public partial class Result_READ_DUNGEON_BOARD : ResultPacket
{
	public List<BoardContents> top_list;
	public List<BoardContents> board_list;
}

public partial class Packet_LIKEIT_DUNGEON_BOARD : PacketAuth
{
	public int lang;
	public string dg_code;
	public long board_idx;
	public BoardLike like;

	public Packet_LIKEIT_DUNGEON_BOARD()
	{
		CMD = PACKET_CMD.LIKEIT_DUNGEON_BOARD;
	}
}

public partial class Result_LIKEIT_DUNGEON_BOARD : ResultPacket
{
	public List<BoardContents> board_list;
}

public partial class Packet_REGISTER_DUNGEON_BOARD : PacketAuth
{
	public int lang;
	public string dg_code;
	public string content;

	public Packet_REGISTER_DUNGEON_BOARD()
	{
		CMD = PACKET_CMD.REGISTER_DUNGEON_BOARD;
	}
}

public partial class Result_REGISTER_DUNGEON_BOARD : ResultPacket
{
	public List<BoardContents> board_list;
}

public partial class Packet_DEL_DUNGEON_BOARD : PacketAuth
{
	public int lang;
	public string dg_code;
	public long board_idx;

	public Packet_DEL_DUNGEON_BOARD()
	{
		CMD = PACKET_CMD.DEL_DUNGEON_BOARD;
	}
}

public partial class Result_DelDungeonBoard : ResultPacket
{
}
