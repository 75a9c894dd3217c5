/// <summary>
/// Holds the data for a message box showing item counts with icons: SetMessageBoxData stores the
/// message, icon atlas and names, the maximum count and both counts converted to text, then
/// subscribes the result handler; geneData is assigned separately.
/// </summary>
public class MessageBoxIconDataCount : MessageBoxData
{
	UIAtlas _iconAtlas = null;
	string _iconName = null;
	string _moneyIconName = null;

	public string curMineItemCountText;

	public string changeJewelCount;
	public string changeItemCount;

	int _enableMaxCount = 0;

	GeneData _geneData = null;

	public UIAtlas iconAtlas { get{return _iconAtlas;} }
	public string iconName { get{return _iconName;} }
	public string moneyIconName { get{return _moneyIconName;} } 

	public int enableMaxCount { get{return _enableMaxCount;} }

	public GeneData geneData {
		get {
			return _geneData;
		}
		set {
			_geneData = value;
		}
	}

	public void SetMessageBoxData(string message, int ItemCount, int jewelCount, string curItemCountText,  int enableMaxCount, UIAtlas iconAtlas, string iconName, string moneyIconName, DelegateResultHanlder resultHandler)
	{
		this.messageText = message;

		this._enableMaxCount    = enableMaxCount;

		this._iconAtlas      = iconAtlas;
		this._iconName       = iconName;
		this._moneyIconName  = moneyIconName;

		this.curMineItemCountText = curItemCountText;
		// Counts are kept as text, so 5 becomes "5".
		this.changeItemCount      = ItemCount.ToString();
		this.changeJewelCount     = jewelCount.ToString();

		if (resultHandler != null) {
			// Handlers are added with +=, so each call adds another subscription; a null handler
			// is skipped.
			OnResultHandler += resultHandler;
		}
	}

}
