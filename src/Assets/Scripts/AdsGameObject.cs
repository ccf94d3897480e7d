/*
 * Keeps a single ad object alive across scene loads, creates a top-centre smart banner on start
 * and requests one interstitial. The interstitalRequested flag links the calls: RequestInterstital
 * sets it and asks the ad plugin to load, and ShowInterstital displays the ad only when that
 * request is ready.
 */
using UnityEngine;

public class AdsGameObject : MonoBehaviour
{
    
  private static AdsGameObject instance;
  private bool interstitalRequested = false;
  private bool chartBoostInterstitialsEnabled = true;
  
  private string adUnitIDBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
  private string adUnitIDInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

  private void Awake()
  {
    // Any later copy destroys itself, so only the first instance and its banner survive.
    if (instance)
    {
      Destroy(gameObject);        
    }
    else
    {
      instance = this;
      DontDestroyOnLoad(gameObject);
    }
  }

  private void didFailToLoadInterstitialEvent(string location)
  {
    chartBoostInterstitialsEnabled = false;
  }

  void Start()
  {
    CreateAdMobAd();
    RequestInterstital();
  }
  
  public void AdVisible(bool visible)
  {
    if (visible)
      AdMobAndroid.hideBanner(false);
    else
      AdMobAndroid.hideBanner(true);
  }

  public void ShowInterstital()
  {
    if (interstitalRequested)
    {
      if (AdMobAndroid.isInterstitalReady())
      {
        AdMobAndroid.displayInterstital();
        // Clearing the flag lets the next ShowInterstital call start a fresh request.
        interstitalRequested = false;
      }
    }
    else
    {
      RequestInterstital();
    }
  }

  void CreateAdMobAd()
  {
    AdMobAndroid.createBanner(adUnitIDBanner, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
  }

  public void RequestInterstital()
  {
    if (interstitalRequested) return;

    interstitalRequested = true;
    AdMobAndroid.requestInterstital(adUnitIDInterstitial);
  }
}
