/*
 * Coordinates a 3D creature popup and a rebirth stat popup: clicking a creature in the 3D view
 * fills and opens the stat popup, and closing the stat popup shows the creature in the 3D view
 * again. UpdateDisplay fills and opens the 3D view, then activates this object. Closing the 3D
 * view destroys the stat popup and deactivates this object, which runs OnDisable and closes both
 * child windows.
 */
using UnityEngine;

public class HeroInfoRebirthDetailInfoPopup : MonoBehaviour {
	[SerializeField]
	private HeroInfoRebirthAllCreatures3D ui3DPopup;

    [SerializeField]
    private HeroInfoRebirthStatPopup uiRebirthStatPopup;

    private InventoryCreatureData invenCreatureData;


    private void Awake()
    {
        // Subscribed in Awake rather than OnEnable, so the handlers stay attached while this
        // object is hidden and are removed only in OnDestroy.
        ui3DPopup.OnCloseEvent += OnCloseButtonPressed;
        ui3DPopup.OnCreatureClickEvent += OnClickCreature;
        uiRebirthStatPopup.OnCloseEvent += OnCloseButtonRebirthStatPopup;
    }

	private void OnEnable()
	{
	}

	private void OnDisable()
    {
        ui3DPopup.CloseWindow();
        uiRebirthStatPopup.CloseWindow();
    }

    private void Start()
    {
	}

	private void OnDestroy()
    {
		// Unity null checks skip popups that were already destroyed during teardown.
		if (ui3DPopup != null) {
            ui3DPopup.OnCloseEvent -= OnCloseButtonPressed;
            ui3DPopup.OnCreatureClickEvent -= OnClickCreature;
            ui3DPopup.CloseWindow();
		}

        if(uiRebirthStatPopup != null)
        {
            uiRebirthStatPopup.OnCloseEvent -= OnCloseButtonRebirthStatPopup;
            uiRebirthStatPopup.CloseWindow();
        }
    }

    public void UpdateDisplay(InventoryCreatureData invenData)
    {
        ui3DPopup.UpdateDisplay(invenData);
        ui3DPopup.OpenWindow();
        // Closes any stat popup left open from an earlier display, so only the 3D view shows.
        uiRebirthStatPopup.CloseWindow();
        this.gameObject.SetActive(true);
    }

    private void OnCloseButtonPressed()
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
        uiRebirthStatPopup.Destory();
        this.gameObject.SetActive(false);
    }

    private void OnCloseButtonRebirthStatPopup()
    {
        ui3DPopup.ShowCreature(true, false);
    }

    private void OnClickCreature(InventoryCreatureData targetCreature, int rebirthCreaturenID, int rebirthCount)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.Popup);
        // Passes the rebirth ID and count from the 3D view's click event to the stat popup
        // unchanged.
        uiRebirthStatPopup.UpdateDisplay(targetCreature, rebirthCreaturenID, rebirthCount);
        uiRebirthStatPopup.OpenWindow();
    }
}
