/*
 * Runs a single shared sequence of banners for one screen area at a time. The constructor groups
 * placement names by BannerPlace row and builds one BannerInfo for each name. OpenBanner selects a
 * place and registers a finish callback. ProcessStartOpenBanner starts showing only after every
 * entry of that place has a reply, and each CloseBanner advances a step index through the place's
 * names. When the index passes the last name, NotifyFinishBanner calls the callbacks, and
 * ClearBannerInfo then resets the flags, index, place and handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds per-placement state: the place it belongs to, whether opening was asked for and whether a
/// reply has arrived. Clear resets only the two flags and keeps the place and the name.
/// </summary>
public class BannerInfo
{
    private BannerPlace _bannerPlace;
    private string _placementName;
    private bool _isAskedOpen;
    private bool _isHaveReply;

    /// <summary>
    /// Blocking parameterless construction means instances are built through the two-argument
    /// constructor, which sets both place and name.
    /// </summary>
    private BannerInfo()
    {
    }

    public BannerInfo(BannerPlace bannerPlace, string placement)
    {
        this._bannerPlace = bannerPlace;
        this._placementName = placement;
    }

    public void Clear()
    {
        this._isAskedOpen = false;
        this._isHaveReply = false;
    }

    public BannerPlace bannerPlace
    {
        get
        {
            return this._bannerPlace;
        }
        set
        {
            this._bannerPlace = value;
        }
    }

    /// <summary>
    /// Has no setter, so the name is fixed after construction; GetBannerInfo finds entries by it.
    /// </summary>
    public string placementName
    {
        get
        {
            return this._placementName;
        }
    }

    public bool isAskedOpen
    {
        get
        {
            return this._isAskedOpen;
        }
        set
        {
            this._isAskedOpen = value;
        }
    }

    /// <summary>
    /// ProcessStartOpenBanner will not start a run until this is true for every entry of the
    /// current place.
    /// </summary>
    public bool isHaveReply
    {
        get
        {
            return this._isHaveReply;
        }
        set
        {
            this._isHaveReply = value;
        }
    }
}

public class BannerManager
{
    /// <summary>
    /// Indexed by (int)BannerPlace. The constructor loop casts row indexes 0 to 2 back to
    /// BannerPlace, so Title, Lobby and Contact must map to 0, 1 and 2 for each BannerInfo to get
    /// its own place; OpenBanner's bound of 3 matches this length.
    /// </summary>
    private string[][] bannerPlacementNames = new string[3][];
    private List<BannerInfo> bannerList = new List<BannerInfo>();
    private BannerPlace currentBannerPlace = BannerPlace.None;
    /// <summary>
    /// A value of -1 means nothing has been shown yet; every advance increments before indexing, so
    /// the first name used is index 0.
    /// </summary>
    private int bannerStepIndex;
    /// <summary>
    /// Set once ProcessStartOpenBanner finds every reply. While it is true, CloseBanner goes
    /// through ShowNextBanner instead of advancing on its own.
    /// </summary>
    private bool isRunningOpen;
    private static readonly BannerManager _instance = new BannerManager();

    private BannerManager()
    {
        this.bannerPlacementNames[(int) BannerPlace.Title] = new string[] { "OutOfService", "Title1", "Title2", "Title3" };
        this.bannerPlacementNames[(int) BannerPlace.Lobby] = new string[] { "Lobby1", "Lobby2", "Lobby3" };
        this.bannerPlacementNames[(int) BannerPlace.Contact] = new string[] { "Contact" };
        // Rows are walked in order, so the list holds the 4 Title entries, then the 3 Lobby
        // entries, then the 1 Contact entry, for 8 in total.
        int row = 0;
        while (row < this.bannerPlacementNames.Length)
        {
            int i = 0;
            while (i < this.bannerPlacementNames[row].Length)
            {
                this.bannerList.Add(new BannerInfo((BannerPlace) row, this.bannerPlacementNames[row][i]));
                i++;
            }
            row++;
        }
    }

    /// <summary>
    /// Handlers add up over repeated OpenBanner calls until ClearBannerInfo sets this to null.
    /// </summary>
    private event OnFinishBannerHandler OnFinishBannerEvent;

    public void Clear()
    {
        this.ClearBannerInfo();
    }

    private void ClearBannerInfo()
    {
        for (int i = 0; i < this.bannerList.Count; i++)
        {
            this.bannerList[i].Clear();
        }
        this.currentBannerPlace = BannerPlace.None;
        this.bannerStepIndex = -1;
        // Dropping every subscriber means each registered callback fires at most once per run.
        this.OnFinishBannerEvent = null;
        this.isRunningOpen = false;
    }

    /// <summary>
    /// When the run is active, this defers to ShowNextBanner. Otherwise it advances the index
    /// itself: for Contact, which has one name, the first close takes -1 to 0 and the second takes
    /// it to 1, which is at least 1 and finishes.
    /// </summary>
    public void CloseBanner()
    {
        if (this.isRunningOpen)
        {
            this.ShowNextBanner();
            return;
        }
        this.bannerStepIndex += 1;
        if (this.bannerStepIndex >= this.bannerPlacementNames[(int) this.currentBannerPlace].Length)
        {
            this.NotifyFinishBanner();
        }
    }

    public void FinishBanner()
    {
        this.NotifyFinishBanner();
    }

    private BannerInfo GetBannerInfo(string placementName)
    {
        // Matches on string.CompareTo, which is culture-sensitive, and returns the first match, or
        // null when no name matches.
        return this.bannerList.Find(banner => banner.placementName.CompareTo(placementName) == 0);
    }

    public static BannerManager instance
    {
        get
        {
            return BannerManager._instance;
        }
    }

    /// <summary>
    /// The handler is copied to a local before the null check. Callbacks run before the reset, so
    /// any state a handler sets in this manager is cleared right after it returns.
    /// </summary>
    private void NotifyFinishBanner()
    {
        OnFinishBannerHandler handler = this.OnFinishBannerEvent;
        if (handler != null)
        {
            handler();
        }
        this.ClearBannerInfo();
    }

    /// <summary>
    /// The handler is added before the range check, so it stays subscribed even when false is
    /// returned.
    /// </summary>
    public bool OpenBanner(BannerPlace bannerPlace, OnFinishBannerHandler finishHandler = null)
    {
        if (finishHandler != null)
        {
            this.OnFinishBannerEvent += finishHandler;
        }
        if ((int) bannerPlace >= 3)
        {
            return false;
        }
        this.currentBannerPlace = bannerPlace;
        // Restarts stepping so the next advance shows the place's first name.
        this.bannerStepIndex = -1;
        this.ProcessStartOpenBanner();
        return true;
    }

    public void PreRequestBanner(BannerPlace bannerPlace)
    {
        for (int i = 0; i < this.bannerList.Count; i++)
        {
            if (this.bannerList[i].bannerPlace != bannerPlace)
            {
                continue;
            }
            if (this.bannerList[i].isHaveReply)
            {
                continue;
            }
        }
    }

    /// <summary>
    /// Does nothing when no place is set or a run is already active. It returns early if any entry
    /// of the current place still lacks a reply.
    /// </summary>
    private void ProcessStartOpenBanner()
    {
        if (this.currentBannerPlace == BannerPlace.None)
        {
            return;
        }
        if (this.isRunningOpen)
        {
            return;
        }
        for (int i = 0; i < this.bannerList.Count; i++)
        {
            if (this.bannerList[i].bannerPlace != this.currentBannerPlace)
            {
                continue;
            }
            if (!this.bannerList[i].isHaveReply)
            {
                return;
            }
        }
        this.isRunningOpen = true;
        this.ShowNextBanner();
    }

    /// <summary>
    /// With Lobby's three names, the first three calls look up index 0, 1 and 2. The fourth call
    /// reaches 3 and finishes.
    /// </summary>
    private void ShowNextBanner()
    {
        if (this.currentBannerPlace == BannerPlace.None)
        {
            this.NotifyFinishBanner();
            return;
        }
        this.bannerStepIndex += 1;
        if (this.bannerStepIndex >= this.bannerPlacementNames[(int) this.currentBannerPlace].Length)
        {
            this.NotifyFinishBanner();
            return;
        }
        BannerInfo bannerInfo = this.GetBannerInfo(this.bannerPlacementNames[(int) this.currentBannerPlace][this.bannerStepIndex]);
    }

    public delegate void OnFinishBannerHandler();
}
