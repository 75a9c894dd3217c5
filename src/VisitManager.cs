/// <summary>
/// Routes requests to view another lord. VisitUnknownUser plays a touch sound and pushes the lord
/// ID; for each of the six listed modes it also pushes the window type and calls that mode's
/// handler. Each handler checks for cached visit data: without it, the handler records the mode in
/// GUIManager.visitReserveMode and asks the server, and with it, the handler applies any stored
/// guild info and switches the GUI into visit mode at once. Guild info is kept per lord ID in
/// reserveVisitorGuild, filled by SetVisitMemberGuildInfo and emptied by Clear.
/// </summary>
public class VisitManager
{
    private static readonly VisitManager _instance = new VisitManager();
    /// <summary>
    /// The first registration for a lord wins, and later ones with the same ID are ignored.
    /// </summary>
    private System.Collections.Generic.Dictionary<long, GuildCustomInfo> reserveVisitorGuild = new System.Collections.Generic.Dictionary<long, GuildCustomInfo>();

    public VisitManager()
    {
    }

    public void Clear()
    {
        this.ClearVisitGuildInfo();
        return;
    }

    public void ClearVisitGuildInfo()
    {
        if (this.reserveVisitorGuild != null)
        {
            this.reserveVisitorGuild.Clear();
        }
        return;
    }

    public void SetVisitMemberGuildInfo(long lordidx, GuildInfo info)
    {
        if (this.reserveVisitorGuild.ContainsKey(lordidx))
        {
            return;
        }
        this.reserveVisitorGuild.Add(lordidx, new GuildCustomInfo(info, GuildVisitType.Visitor));
        return;
    }

    /// <summary>
    /// Does nothing when no guild info is stored for the lord, so the guild system's visit info is
    /// only set for registered lords.
    /// </summary>
    private void SetVisitMode(long lordidx)
    {
        GuildCustomInfo guildInfo;
        if (this.reserveVisitorGuild.TryGetValue(lordidx, out guildInfo))
        {
            GuildSystemManager.instance.SetVisitGuildInfo(guildInfo);
        }
        return;
    }

    /// <summary>
    /// The lord ID is pushed for every mode. Modes outside the switch push no window type and start
    /// no visit.
    /// </summary>
    public void VisitUnknownUser(WindowType windowType, VisitMode visitmode, long lordId)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
        GuildSystemManager.instance.PushVisitLord(lordId);
        switch (visitmode)
        {
            case VisitMode.Friend:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitFriendMode(visitmode, lordId);
                break;
            }
            case VisitMode.PVPResult:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitPvpResultMode(visitmode, lordId);
                break;
            }
            case VisitMode.PVP:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitPvpMode(visitmode, lordId);
                break;
            }
            case VisitMode.ChattingFriend:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitChatFriendMode(visitmode, lordId);
                break;
            }
            case VisitMode.InfinityRanking:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitInfinityDungeonRankingMode(visitmode, lordId);
                break;
            }
            case VisitMode.VisitGuildMember:
            {
                GuildSystemManager.instance.PushVisitMode(windowType);
                this.VisitGuildVisitMemberMode(visitmode, lordId);
                break;
            }
        }
        return;
    }

    private void VisitFriendMode(VisitMode visitmode, long lordId)
    {
        if (AttackTeamManager.instance.GetVisitCache(lordId) == null)
        {
            // The mode is recorded in GUIManager before the request is sent.
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitFriend(lordId);
        }
        else
        {
            this.SetVisitMode(lordId);
            EventGenerator.instance.UpdateGuildLobbyClose();
            GUIManager.instance.SetVisitMode(visitmode, lordId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    /// <summary>
    /// The cache check, the request and the GUI all use the PVP opponent's user ID, but
    /// SetVisitMode looks up guild info by the lordId argument.
    /// </summary>
    private void VisitPvpResultMode(VisitMode visitmode, long lordId)
    {
        if (!PVPManager.instance.visiteePVPTeam.IsExistVisitCacheData(PVPManager.instance.oppPVPTeam.userId))
        {
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitPVPUser(PVPManager.instance.oppPVPTeam.userId);
        }
        else
        {
            this.SetVisitMode(lordId);
            EventGenerator.instance.UpdateGuildLobbyClose();
            GUIManager.instance.SetVisitMode(visitmode, PVPManager.instance.oppPVPTeam.userId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    /// <summary>
    /// Checks the PVP visitee cache instead of AttackTeamManager's visit cache, which the friend
    /// modes use.
    /// </summary>
    private void VisitPvpMode(VisitMode visitmode, long lordId)
    {
        if (!PVPManager.instance.visiteePVPTeam.IsExistVisitCacheData(lordId))
        {
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitPVPUser(lordId);
        }
        else
        {
            this.SetVisitMode(lordId);
            EventGenerator.instance.UpdateGuildLobbyClose();
            GUIManager.instance.SetVisitMode(visitmode, lordId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    private void VisitChatFriendMode(VisitMode visitmode, long lordId)
    {
        if (AttackTeamManager.instance.GetVisitCache(lordId) == null)
        {
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitFriend(lordId);
        }
        else
        {
            this.SetVisitMode(lordId);
            EventGenerator.instance.UpdateGuildLobbyClose();
            GUIManager.instance.SetVisitMode(visitmode, lordId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    /// <summary>
    /// The visited lord and the current region are stored in the ranking manager before the cache
    /// check, so they are set on both paths.
    /// </summary>
    private void VisitInfinityDungeonRankingMode(VisitMode visitmode, long lordId)
    {
        DungeonInfinityRankingManager.instance.currentVisitLordID = lordId;
        DungeonInfinityRankingManager.instance.currentRegionID = DungeonManager.instance.curRegionId;
        if (AttackTeamManager.instance.GetVisitCache(lordId) == null)
        {
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitFriend(lordId);
        }
        else
        {
            this.SetVisitMode(lordId);
            EventGenerator.instance.UpdateGuildLobbyClose();
            GUIManager.instance.SetVisitMode(visitmode, lordId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    /// <summary>
    /// Unlike the other modes, the cached path here does not call UpdateGuildLobbyClose.
    /// </summary>
    private void VisitGuildVisitMemberMode(VisitMode visitmode, long lordId)
    {
        if (AttackTeamManager.instance.GetVisitCache(lordId) == null)
        {
            GUIManager.instance.visitReserveMode = visitmode;
            NetworkManager.instance.SendVisitFriend(lordId);
        }
        else
        {
            this.SetVisitMode(lordId);
            GUIManager.instance.SetVisitMode(visitmode, lordId);
            EventGenerator.instance.UpdateFriend(FriendEventType.VisitFriend, -1L);
        }
        return;
    }

    public static VisitManager instance
    {
        get
        {
            return VisitManager._instance;
        }
    }
}
