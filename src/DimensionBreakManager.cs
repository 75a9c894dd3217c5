using System;
using System.Collections.Generic;

/// <summary>
/// The lord's dimension break: its ten stages as the device keeps them (cleared, a fight under way;
/// compared with the server's matching), the stage being played, the wins in a row and rematches
/// used, the stamina for restarts, and the team it is played with. The stages are kept in a save
/// file of a versioned layout. A plain class with one instance.
/// </summary>
public partial class DimensionBreakManager
{
	static DimensionBreakManager _instance;

	public static DimensionBreakManager instance { get { return _instance ?? (_instance = new DimensionBreakManager()); } }

	public const string SaveFilePath = "DimensionBreakInfo";
	public const int FileFormatVersion = 1;

	[Serializable]
	private class SaveFile
	{
		public int version = FileFormatVersion;
		public int currentStage = 1;
		public int comboWin;
		public int rematchingCount;
		public List<DimensionStageInfo> stages = new List<DimensionStageInfo>();
	}

	private readonly PVPTeam _myDimensionTeam = new PVPTeam();
	private readonly PVPStaminaInfo _myDimensionStaminaInfo = new PVPStaminaInfo();
	private SaveFile _file;

	public PVPTeam myDimensionTeam { get { return _myDimensionTeam; } }

	private SaveFile file
	{
		get
		{
			if (_file == null)
				_file = ReadFile() ?? new SaveFile();
			return _file;
		}
	}

	public int currentStage { get { return file.currentStage; } }

	/// <summary>
	/// Drops a save file of an older layout (or one that cannot be read), so that what is saved from
	/// now on is in the current one. Runs before any profile data is written.
	/// </summary>
	public static void EnsureNewFileFormat()
	{
		if (!ES2.Exists(SaveFilePath))
			return;

		SaveFile saved = ReadFile();
		if (saved == null || saved.version != FileFormatVersion)
			ES2.Delete(SaveFilePath);
	}

	private static SaveFile ReadFile()
	{
		if (!ES2.Exists(SaveFilePath))
			return null;
		try
		{
			return UtilFunc.JsonDeserialize<SaveFile>(ES2.Load<string>(SaveFilePath));
		}
		catch (Exception)
		{
			return null;
		}
	}

	private void Save()
	{
		ES2.Save(UtilFunc.JsonSerialize(file), SaveFilePath);
	}

	/// <summary>
	/// The heroes' health in the dimension break, as the server keeps it.
	/// </summary>
	public void CacheCreatureDimentionStatInfo(Result_GET_MY_HEROES result)
	{
		if (result.my_heroes == null)
			return;
		foreach (HeroesInfo hero in result.my_heroes)
		{
			InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(hero.crs_idx);
			if (creature != null)
				creature.dimensionHp = hero.now_hp;
		}
	}

	public void ReinitMyDimensionBreakInfo()
	{
		file.stages.Clear();
		file.currentStage = 1;
		file.comboWin = 0;
		file.rematchingCount = 0;
		Save();
	}

	public void ResetMyDimensionStaminaInfo(Result_REQ_RESET_PENETRATION result)
	{
		_myDimensionStaminaInfo.Set(result.stamina, result.max_stamina);
	}

	public void SetMyDimensionStaminaInfo(Result_UPDATE_RESET_COUNT result)
	{
		_myDimensionStaminaInfo.Set(result.stamina, result.max_stamina);
	}

	public void SetMyDimensionBreakInfo(int comboWin, int rematchingCount)
	{
		file.comboWin = comboWin;
		file.rematchingCount = rematchingCount;
		Save();
	}

	public DimensionStageInfo GetDimensionStageInfo(int stage)
	{
		return file.stages.Find(e => e.stage == stage);
	}

	/// <summary>
	/// Keeps a stage as the server matched it (is_clear 1: cleared), in place of what was known.
	/// </summary>
	public void SetDimensionStageInfo(Result_REQ_STAGE_MATCHING result, bool isContinue = false)
	{
		DimensionStageInfo info = GetDimensionStageInfo(result.stage);
		if (info == null)
		{
			info = new DimensionStageInfo();
			info.stage = result.stage;
			file.stages.Add(info);
		}
		info.dg_code = result.dg_code;
		info.isClear = result.is_clear == 1;
		info.isContinue = isContinue;
		Save();
	}

	public void SetCurrentDimensionStageInfo(int stage)
	{
		file.currentStage = stage;
		Save();
	}

	public void TakeAndApplyReward(Result_REQ_STAGE_RESULT result, string dgCode)
	{
		DimensionStageInfo info = file.stages.Find(e => string.Equals(e.dg_code, dgCode, StringComparison.OrdinalIgnoreCase));
		if (info == null)
			info = GetDimensionStageInfo(file.currentStage);
		if (info != null)
		{
			info.isClear = true;
			info.isContinue = false;
			Save();
		}

		if (result.lord_info != null)
		{
			LordFlag flag = LordUserManager.instance.UpdateServerData(result.lord_info);
			EventGenerator.instance.UpdateLordInfo(flag, LordFlagParameter.None);
		}
	}

	public void OnStartGameFailed(string cmd, ErrorCodes error)
	{
		AlarmManager.instance.AlarmServerMessage(cmd, error);
	}
}
