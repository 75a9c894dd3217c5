using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The settings of the session with the servers: the NPA sign-in state, the country and the server node,
/// the chat channel, how the last logout came, and the device's push options (kept in their own file).
/// </summary>
public partial class GameConfig
{
	public NetworkManager.EnterToyStatus statusForEnterToy = NetworkManager.EnterToyStatus.None;
	/// <summary>True once NPA was entered in this run: entering again answers at once.</summary>
	public bool isEnteredToy = false;
	public static NPA.NPLoginType npaLoginType = NPA.NPLoginType.NPLoginTypeNotLogined;

	public VALRITOServerNode serverNode = VALRITOServerNode.None;
	/// <summary>The node chosen to take effect at the next logout (None for no change).</summary>
	public VALRITOServerNode reservedServerNode = VALRITOServerNode.None;

	public int chattingChannel = -1;
	public bool chattingGuildAlarm = false;

	public LogOutType logOutType = LogOutType.None;
	/// <summary>Set when the logout was asked from the title to connect the account.</summary>
	public bool isConnectAccoutnAtTitle = false;

	public bool isUsedAuto = false;

	private NativePlatformOption _nativePlatformOption;
	public NativePlatformOption nativePlatformOption
	{
		get { return _nativePlatformOption ?? (_nativePlatformOption = NativePlatformOption.Load()); }
	}

	private static readonly Dictionary<int, VALRITOCountry> countryByCode = new Dictionary<int, VALRITOCountry>
	{
		{ 36, VALRITOCountry.Australia }, { 96, VALRITOCountry.Brunei }, { 156, VALRITOCountry.China }, { 316, VALRITOCountry.Guam },
		{ 344, VALRITOCountry.HongKong }, { 360, VALRITOCountry.Indonesia }, { 392, VALRITOCountry.Japan }, { 410, VALRITOCountry.Korea },
		{ 446, VALRITOCountry.Macau }, { 458, VALRITOCountry.Malaysia }, { 496, VALRITOCountry.Mongolia }, { 554, VALRITOCountry.NewZealand },
		{ 608, VALRITOCountry.Philippines }, { 702, VALRITOCountry.Singapore }, { 144, VALRITOCountry.SriLanka }, { 158, VALRITOCountry.Taiwan },
		{ 764, VALRITOCountry.Thailand }, { 704, VALRITOCountry.Vietnam },
		{ 8, VALRITOCountry.Albania }, { 56, VALRITOCountry.Belgium }, { 196, VALRITOCountry.Cyprus }, { 203, VALRITOCountry.CzechRepublic },
		{ 208, VALRITOCountry.Denmark }, { 276, VALRITOCountry.Germany }, { 724, VALRITOCountry.Spain }, { 250, VALRITOCountry.France },
		{ 352, VALRITOCountry.Iceland }, { 372, VALRITOCountry.Ireland }, { 380, VALRITOCountry.Italy }, { 438, VALRITOCountry.Liechtenstein },
		{ 442, VALRITOCountry.Luxembourg }, { 807, VALRITOCountry.Macedonia }, { 348, VALRITOCountry.Hungary }, { 470, VALRITOCountry.Malta },
		{ 498, VALRITOCountry.Moldova }, { 499, VALRITOCountry.Montenegro }, { 528, VALRITOCountry.Nederland }, { 578, VALRITOCountry.Norway },
		{ 40, VALRITOCountry.Austria }, { 616, VALRITOCountry.Poland }, { 620, VALRITOCountry.Portugal }, { 643, VALRITOCountry.Russia },
		{ 756, VALRITOCountry.Switzerland }, { 246, VALRITOCountry.Finland }, { 752, VALRITOCountry.Sweden }, { 792, VALRITOCountry.Turkey },
		{ 826, VALRITOCountry.UK },
		{ 660, VALRITOCountry.Anguilla }, { 28, VALRITOCountry.AntiguaAndBarbuda }, { 32, VALRITOCountry.Argentina }, { 52, VALRITOCountry.Barbados },
		{ 84, VALRITOCountry.Belize }, { 60, VALRITOCountry.Bermuda }, { 68, VALRITOCountry.Bolivia }, { 76, VALRITOCountry.Brazil },
		{ 92, VALRITOCountry.BritishVirginIslands }, { 136, VALRITOCountry.CaymanIslands }, { 152, VALRITOCountry.Chile }, { 170, VALRITOCountry.Colombia },
		{ 188, VALRITOCountry.CostaRica }, { 212, VALRITOCountry.Dominica }, { 214, VALRITOCountry.Dominican }, { 218, VALRITOCountry.Ecuador },
		{ 222, VALRITOCountry.ElSalvador }, { 308, VALRITOCountry.Grenada }, { 320, VALRITOCountry.Guatemala }, { 328, VALRITOCountry.Guyana },
		{ 340, VALRITOCountry.Honduras }, { 388, VALRITOCountry.Jamaica }, { 484, VALRITOCountry.Mexico }, { 500, VALRITOCountry.Montserrat },
		{ 558, VALRITOCountry.Nicaragua }, { 591, VALRITOCountry.Panama }, { 600, VALRITOCountry.Paraguay }, { 604, VALRITOCountry.Peru },
		{ 659, VALRITOCountry.SaintKittsAndNevis }, { 662, VALRITOCountry.SaintLucia }, { 670, VALRITOCountry.SaintVincentAndTheGrenadines },
		{ 740, VALRITOCountry.Suriname }, { 44, VALRITOCountry.Bahamas }, { 780, VALRITOCountry.TrinidadAndTobago },
		{ 796, VALRITOCountry.TurksAndCaicosIslands }, { 858, VALRITOCountry.Uruguay }, { 862, VALRITOCountry.Venezuela },
		{ 124, VALRITOCountry.Canada }, { 630, VALRITOCountry.PuertoRico }, { 840, VALRITOCountry.UnitedStates },
		{ 51, VALRITOCountry.Armenia }, { 48, VALRITOCountry.Bahrain }, { 72, VALRITOCountry.Botswana }, { 120, VALRITOCountry.Cameroon },
		{ 384, VALRITOCountry.IvoryCoast }, { 818, VALRITOCountry.Egypt }, { 624, VALRITOCountry.GuineaBissau }, { 324, VALRITOCountry.Guinea },
		{ 226, VALRITOCountry.EquatorialGuinea }, { 356, VALRITOCountry.India }, { 376, VALRITOCountry.Israel }, { 400, VALRITOCountry.Jordan },
		{ 404, VALRITOCountry.Kenya }, { 414, VALRITOCountry.Kuwait }, { 422, VALRITOCountry.Lebanon }, { 450, VALRITOCountry.Madagascar },
		{ 466, VALRITOCountry.Mali }, { 504, VALRITOCountry.Morocco }, { 480, VALRITOCountry.Mauritius }, { 508, VALRITOCountry.Mozambique },
		{ 562, VALRITOCountry.Niger }, { 566, VALRITOCountry.Nigeria }, { 512, VALRITOCountry.Oman }, { 634, VALRITOCountry.Qatar },
		{ 140, VALRITOCountry.CentralAfricanRepublic }, { 682, VALRITOCountry.SaudiArabia }, { 686, VALRITOCountry.Senegal },
		{ 710, VALRITOCountry.SouthAfrica }, { 788, VALRITOCountry.Tunisia }, { 784, VALRITOCountry.UnitedArabEmirates },
	};

	/// <summary>The country of a platform country code (ISO 3166 numeric); ETC for a code the game does not list.</summary>
	private static VALRITOCountry GetCountryOfCode(int code)
	{
		VALRITOCountry found;
		return countryByCode.TryGetValue(code, out found) ? found : VALRITOCountry.ETC;
	}

	public void SetCountryCode(int code)
	{
		country = GetCountryOfCode(code);
	}

	/// <summary>
	/// Chooses the server node of a country: Korea's and Japan's own nodes, the Asia node for the other
	/// countries of Asia and Oceania (those listed before Albania), the global node for the rest. With
	/// reserve the node waits for the next logout (reservedServerNode) instead of taking effect now.
	/// </summary>
	public void SetServerNode(int code, bool reserve)
	{
		VALRITOCountry nodeCountry = GetCountryOfCode(code);
		VALRITOServerNode node = VALRITOServerNode.Global;
		if (nodeCountry == VALRITOCountry.Korea)
			node = VALRITOServerNode.Korea;
		else if (nodeCountry == VALRITOCountry.Japan)
			node = VALRITOServerNode.Japan;
		else if (nodeCountry >= VALRITOCountry.Australia && nodeCountry < VALRITOCountry.Albania)
			node = VALRITOServerNode.Asia;

		if (reserve)
			reservedServerNode = node;
		else
			serverNode = node;
	}

	public void SetServerNodeWithDefault()
	{
		serverNode = VALRITOServerNode.Global;
	}

	/// <summary>The server node's name in lower case ("global", "asia", ...), as a web address takes it.</summary>
	public string GetShortServerName()
	{
		return serverNode.ToString().ToLowerInvariant();
	}

	public string GetShortSystemType()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.Android: return "android";
			case RuntimePlatform.IPhonePlayer: return "ios";
			default: return Application.platform.ToString().ToLowerInvariant();
		}
	}

	/// <summary>The language's two-letter code (ISO 639-1): "en", "fr", "ko", ...</summary>
	public string GetShortLanguage()
	{
		switch (language)
		{
			case VALRITOLanguage.French: return "fr";
			case VALRITOLanguage.Italian: return "it";
			case VALRITOLanguage.German: return "de";
			case VALRITOLanguage.Spanish: return "es";
			case VALRITOLanguage.Russian: return "ru";
			case VALRITOLanguage.Portuguese_br: return "pt";
			case VALRITOLanguage.Korean: return "ko";
			default: return "en";
		}
	}
}

/// <summary>
/// The device's push options, each 1 (on) or 0 (off): the laboratory's and the expeditions' local
/// notices and the remote (notice and event) push. They are kept in the file GameDefs.nativePlatformOptionFilePath
/// under the persistent folder, written on each change; until the file exists every option is on.
/// </summary>
public class NativePlatformOption
{
	[SerializeField] private int _optionPushLab = 1;
	[SerializeField] private int _optionPushExpedition = 1;
	[SerializeField] private int _optionRemotePush = 1;

	public int optionPushLab
	{
		get { return _optionPushLab; }
		set { _optionPushLab = value; Save(); }
	}

	public int optionPushExpedition
	{
		get { return _optionPushExpedition; }
		set { _optionPushExpedition = value; Save(); }
	}

	public int optionRemotePush
	{
		get { return _optionRemotePush; }
		set { _optionRemotePush = value; Save(); }
	}

	private static string filePath
	{
		get { return Path.Combine(Application.persistentDataPath, GameDefs.nativePlatformOptionFilePath); }
	}

	public static NativePlatformOption Load()
	{
		if (UtilFunc.DoesFileExist(GameDefs.nativePlatformOptionFilePath, true))
			return UtilFunc.JsonDeserialize<NativePlatformOption>(File.ReadAllText(filePath)) ?? new NativePlatformOption();
		return new NativePlatformOption();
	}

	public void Save()
	{
		string path = filePath;
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, UtilFunc.JsonSerialize(this));
	}
}
