/*
 * Nickname input window. When told the name is taken, it offers the typed name plus a random
 * suffix in an OK/Cancel box, and on OK it writes that suggestion into the input.
 */
using UnityEngine;

public class NameChangeGUI : WindowGUI {

    [SerializeField]
    protected UIInput uiNicknameInput;

    private string alternativeNickname;

    public void NicknameAlreadyTaken() {
        // Next excludes 999, so the suffix runs from 0 to 998; "Ace" might become "Ace57". The
        // value is stored so that the OK handler can apply it.
        alternativeNickname = uiNicknameInput.value + new System.Random().Next(0, 999).ToString();

        MessageBoxData messageBoxData = new MessageBoxData();
        messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
        messageBoxData.messageText = string.Format(StringTableManager.GetString(ErrorCodes.ERROR_ALREADY_HAS_NICK), alternativeNickname);
        messageBoxData.OnResultHandler += OnMessageBoxResult;
        MessageBoxManager.instance.RequestOpen(ref messageBoxData);
    }

    private void OnMessageBoxResult(MessageBoxResult result) {
        if (result.resultType == MessageBoxResultType.OK) {
            uiNicknameInput.value = alternativeNickname;
        }
    }
}
