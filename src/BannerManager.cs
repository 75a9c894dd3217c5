using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-placement state for one banner slot; Clear resets only the request flags and keeps the place
/// and name.
/// </summary>
public class BannerInfo
{
    private BannerPlace _bannerPlace;
    private string _placementName;
    private bool _isAskedOpen;
    private bool _isHaveReply;

    private BannerInfo()
    {
    }

    public BannerInfo(BannerPlace bannerPlace, string placement)
    {
        this._bannerPlace = bannerPlace;
        this._placementName = placement;
        return;
    }

    public void Clear()
    {
        this._isAskedOpen = false;
        this._isHaveReply = false;
        return;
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
            return;
        }
    }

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
            return;
        }
    }

    public bool isHaveReply
    {
        get
        {
            return this._isHaveReply;
        }
        set
        {
            this._isHaveReply = value;
            return;
        }
    }
}

/// <summary>
/// Singleton that shows the banners of one place one after another and calls the finish handlers
/// once the last one closes.
/// </summary>
public class BannerManager
{
    private string[][] bannerPlacementNames = new string[3][];
    private List<BannerInfo> bannerList = new List<BannerInfo>();
    private BannerPlace currentBannerPlace = BannerPlace.None;
    private int bannerStepIndex;
    private bool isRunningOpen;
    private static readonly BannerManager _instance = new BannerManager();

    /// <summary>
    /// Row index equals the BannerPlace value, so bannerList holds 4 + 3 + 1 = 8 entries, with the
    /// place taken from the row.
    /// </summary>
    private BannerManager()
    {
        string[] textArray1;
        int num1 = 0;
        textArray1 = new string[] { "OutOfService", "Title1", "Title2", "Title3" };
        this.bannerPlacementNames[num1] = textArray1;
        num1 = 1;
        textArray1 = new string[] { "Lobby1", "Lobby2", "Lobby3" };
        this.bannerPlacementNames[num1] = textArray1;
        num1 = 2;
        textArray1 = new string[] { "Contact" };
        this.bannerPlacementNames[num1] = textArray1;
        int num2 = 0;
        while (num2 < this.bannerPlacementNames.Length)
        {
            int num3 = 0;
            while (num3 < this.bannerPlacementNames[num2].Length)
            {
                BannerInfo info1 = new BannerInfo((BannerPlace) num2, this.bannerPlacementNames[num2][num3]);
                this.bannerList.Add(info1);
                num3++;
            }
            num2++;
        }
        return;
    }

    private event OnFinishBannerHandler OnFinishBannerEvent;

    public void Clear()
    {
        this.ClearBannerInfo();
        return;
    }

    private void ClearBannerInfo()
    {
        for (int num1 = 0; num1 < this.bannerList.Count; num1++)
        {
            this.bannerList[num1].Clear();
        }
        this.currentBannerPlace = BannerPlace.None;
        this.bannerStepIndex = -1;
        this.OnFinishBannerEvent = null;
        this.isRunningOpen = false;
        return;
    }

    /// <summary>
    /// While the sequence runs, closing a banner moves on to the next one. Otherwise only the step
    /// advances, and the finish fires once it passes the last placement of the current place.
    /// </summary>
    public void CloseBanner()
    {
        if (this.isRunningOpen)
        {
            this.ShowNextBanner();
            return;
        }
        this.bannerStepIndex += 1;
        // This indexes by currentBannerPlace, so it relies on OpenBanner having set a real place
        // first.
        if (this.bannerStepIndex >= this.bannerPlacementNames[(int) this.currentBannerPlace].Length)
        {
            this.NotifyFinishBanner();
        }
        return;
    }

    public void FinishBanner()
    {
        this.NotifyFinishBanner();
        return;
    }

    private BannerInfo GetBannerInfo(string placementName)
    {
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
    /// Handlers run before the reset, and the reset drops every subscriber, so each handler fires
    /// at most once per sequence.
    /// </summary>
    private void NotifyFinishBanner()
    {
        OnFinishBannerHandler handler1;
        handler1 = this.OnFinishBannerEvent;
        if (handler1 != null)
        {
            handler1();
        }
        this.ClearBannerInfo();
        return;
    }

    /// <summary>
    /// The handler is added before the range check, so a rejected place still leaves it subscribed
    /// until the next finish or Clear. Places of 3 or more have no placement row.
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
        // Starting at -1 makes the first ShowNextBanner step land on index 0.
        this.bannerStepIndex = -1;
        this.ProcessStartOpenBanner();
        return true;
    }

    public void PreRequestBanner(BannerPlace bannerPlace)
    {
        for (int num1 = 0; num1 < this.bannerList.Count; num1++)
        {
            if (this.bannerList[num1].bannerPlace != bannerPlace)
            {
                continue;
            }
            if (this.bannerList[num1].isHaveReply)
            {
                continue;
            }
        }
        return;
    }

    /// <summary>
    /// Showing starts only once every placement of the current place has its reply; while any is
    /// still pending this returns and nothing runs.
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
        for (int num1 = 0; num1 < this.bannerList.Count; num1++)
        {
            if (this.bannerList[num1].bannerPlace != this.currentBannerPlace)
            {
                continue;
            }
            if (!this.bannerList[num1].isHaveReply)
            {
                return;
            }
        }
        this.isRunningOpen = true;
        this.ShowNextBanner();
        return;
    }

    private void ShowNextBanner()
    {
        BannerInfo info1;
        if (this.currentBannerPlace == BannerPlace.None)
        {
            this.NotifyFinishBanner();
            return;
        }
        // Steps through the current place's names in their listed order; for example, Lobby ends
        // after three steps and the fourth step finishes.
        this.bannerStepIndex += 1;
        if (this.bannerStepIndex >= this.bannerPlacementNames[(int) this.currentBannerPlace].Length)
        {
            this.NotifyFinishBanner();
            return;
        }
        info1 = this.GetBannerInfo(this.bannerPlacementNames[(int) this.currentBannerPlace][this.bannerStepIndex]);
        return;
    }

    public delegate void OnFinishBannerHandler();
}
