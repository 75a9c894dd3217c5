/*
 * Card that shows a creature portrait or a cover image. It slides in with a position tween
 * whenever it is enabled and slides out on request. When the out tween finishes, the card
 * deactivates itself, so enabling it again replays the entry tween.
 */
using UnityEngine;


public class DiceCardGUI : MonoBehaviour {

    [SerializeField] private PortraitIconAsPlayer playerIcon = null;
    [SerializeField] private GameObject cardCoverImage = null;
    
    [SerializeField] private TweenPosition stageInPosition = null;
    [SerializeField] private TweenPosition stageOutPosition = null;

    private void Awake() {
        if(stageOutPosition != null)
            stageOutPosition.OnCompleteEvent += OnCompleteStageOutTween;
    }
    private void OnEnable() {
        stageInPosition.ResetToBeginning();
        stageInPosition.PlayForward();
    }
    private void OnDestory() {
        if( stageOutPosition != null )
            stageOutPosition.OnCompleteEvent -= OnCompleteStageOutTween;
    }
    
    // 분해 카드 설정...
    public void SetCard(CreatureData CreatureData) {
        playerIcon.UpdateDisplay(CreatureData, 1);
    }
    
    // 카드 쿠버 표시 유무..
    public void ShowCover(bool isShow) {
        // Portrait and cover are always toggled opposite each other, so isShowCover reflects the
        // last ShowCover call.
        playerIcon.gameObject.SetActive(!isShow);
        cardCoverImage.SetActive(isShow);
    }

    public bool isShowCover() {
        return cardCoverImage.activeSelf;
    }


    // 퇴장 연출 시작...
    public void PlayStageOutTween() {
        // Without an out tween nothing happens, and the card stays active.
        if(stageOutPosition==null)  return;

        stageOutPosition.ResetToBeginning();
        stageOutPosition.PlayForward();
    }
    
    // 카드 등장 연출 완료 이벤트..
    public void OnCompleteStageInTween() {
    }

    // 카드 아웃 연출 완료...
    public void OnCompleteStageOutTween() {
        // 꺼줌..
        gameObject.SetActive(false);
    }
}
