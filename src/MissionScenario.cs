/*
 * Reports a scenario mission as completed to the GameMissionManager on the same GameObject, which
 * Setup caches. ScenarioMissionClear is the public trigger for success, and failure ends in
 * RemoveEvent.
 */
using UnityEngine;

public class MissionScenario : GameMissionEvent
{
    public MissionScenario(){}
    // Use this for initialization
    public override void Setup()
    {
        currentTurn = 0;
        // Setup must run before ScenarioMissionClear; otherwise the null check at success skips
        // reporting.
        missionMgr = gameObject.GetComponent<GameMissionManager>();
    }
  
    protected override void OnCampEndTurn(GameCampType campType, int turnNo)
    {
        base.OnCampEndTurn(campType,turnNo);
    }

    protected override void OnEndGame()
    {
        base.OnEndGame();
    }

    protected override void RemoveEvent()
    {
        
    }

    public void ScenarioMissionClear()
    {
        SuccessfulMission();
    }

    public override void StartGame()
    {

    }

    protected override void SuccessfulMission()
    {
        // Only the MAINTYPE subtype is reported, with MISSIONTYPE.NONE; other subtypes do nothing.
        switch (_mainSubType)
        {
        case MAINSUBTYPE.MAINTYPE:
                if( missionMgr != null)
                    missionMgr.CheckCompletedMission(MAINSUBTYPE.MAINTYPE, MISSIONTYPE.NONE, true, missonName);
                break;
        }
    }

    protected override void UnSuccessfulMission()
    {
        switch (_mainSubType)
        {
            case MAINSUBTYPE.MAINTYPE: break;
        }
        // RemoveEvent is empty here, so failure has no further effect.
        RemoveEvent();
    }

}
