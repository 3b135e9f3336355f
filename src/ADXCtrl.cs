using System;
using UnityEngine;
using AdNetwork;
using Store;

/// <summary>
/// Shows rewarded videos and interstitials from the ad network, and sells the no-ads product.
/// </summary>
public class ADXCtrl : Singleton<ADXCtrl>
{
    public string NoAdsProductId;

    /// <summary>
    /// Returns false when no ad is available; a closed video reports whether it was watched.
    /// </summary>
    public bool PlayRewardedVideo()
    {
        if (!RewardedVideo.IsAvailable())
        {
            return false;
        }
        RewardedVideo.Show((bool _Watched) => Singleton<UICtrl>.Instance.OnFinishedRewardedVideoCheck(_Watched));
        return true;
    }

    public bool PlayRewardedVideoCharUnLock()
    {
        if (!RewardedVideo.IsAvailable())
        {
            return false;
        }
        RewardedVideo.Show((bool _Watched) =>
        {
            if (_Watched)
            {
                Singleton<SelectCharCtrl>.Instance.PlayAdsGetChar();
            }
        });
        return true;
    }

    public void PlayInterstitial(Action _OnClosed)
    {
        if (GlobalData.IsNoADS)
        {
            return;
        }
        Interstitial.Show();
        if (_OnClosed != null)
        {
            _OnClosed();
        }
    }

    public void NoAdsCheck()
    {
        GlobalData.IsNoADS = Billing.HasReceipt(NoAdsProductId);
    }

    public void NoAdsPurchaseGo()
    {
        Billing.Purchase(NoAdsProductId, (bool _IsSuccess) =>
        {
            NoAdsCheck();
            Singleton<UICtrl>.Instance.NoADSPurchase(_IsSuccess);
        });
    }
}
