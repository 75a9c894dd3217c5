using UnityEngine;

public abstract class DialogBaseGUI : MonoBehaviour {
	public delegate void OnNextDialogHandler();
	public event OnNextDialogHandler OnNextDialogEvent;

	/// <summary>
	/// Label that every text method reads and writes; it is set through the Unity inspector.
	/// </summary>
	[SerializeField] private UILabel _uiTextLabel;
	protected UILabel uiTextLabel {
		get { return _uiTextLabel; }
	}

	private DialogueGUI _daialogGUIType;
	public DialogueGUI daialogGUIType {
		get { return _daialogGUIType; }
		set { _daialogGUIType = value; }
	}

	void Awake() {
		
	}

	void OnEnable() {
		
	}
	
	void OnDisable(){

	}

	void Start () {
		
	}
	
	void OnDestroy(){
		
	}

	public void ShowText(string text) {
		this.uiTextLabel.text = text;
	}

	public void ShowAddText(string text) {
		string curText = this.uiTextLabel.text;
		
		this.uiTextLabel.text = curText + text;
	}

	public void ShowAddText(char aWord) {
		string curText = this.uiTextLabel.text;
		
		this.uiTextLabel.text = curText + aWord;
	}

	/// <summary>
	/// Replaces only the final character with str, so the label text must be non-empty or Substring
	/// throws.
	/// </summary>
	public void ChangeLastWord(string str) {
		string curText = this.uiTextLabel.text;

		string changeText = curText.Substring(0, curText.Length-1) + str;
		this.uiTextLabel.text = changeText;
	}

	public string GetText() {
		return this.uiTextLabel.text;
	}

	public float TextWidth() {
		return this.uiTextLabel.printedSize.x;
	}

	/// <summary>
	/// Inserts a newline insertText.Length+1 characters from the end: text "abcde" with insertText
	/// "de" gives index 5-1-2=2, producing "ab\ncde".
	/// </summary>
	public void InsertLineFeed(string insertText) {
		this.uiTextLabel.text = this.uiTextLabel.text.Insert(this.uiTextLabel.text.Length-1-insertText.Length, "\n");
	}

	public abstract void ShowTextAsContentData(DialogContentData data);

	/// <summary>
	/// The null check skips raising the event when no handler is subscribed.
	/// </summary>
	public void OnNextDialogButtonPressed() {
		if (OnNextDialogEvent != null) {
			OnNextDialogEvent();
		}
	}
}
