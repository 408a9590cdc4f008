/*
 * Each frame, reads saved preference flags to show or hide the banner and to fire one-shot
 * interstitial ads.
 */
using UnityEngine;

public class myad : MonoBehaviour {
	public AdManager ad;
	void Start () {
	
	}
	void Update () {

		if(PlayerPrefs.GetInt("banner")==0)
		{
			AdsManager.HideBanner();
		}
		else if(PlayerPrefs.GetInt("banner")==1)
		{
			AdsManager.ShowBanner();
		}

		if(PlayerPrefs.GetInt("ad")==1){
			AdsManager.ShowAdmobInterstitial();
			// Clearing the flag keeps the ad from repeating next frame.
			PlayerPrefs.SetInt("ad",0);
		}
		if(PlayerPrefs.GetInt("unity")==1){
			ad.ShowAd(string.Empty);
			PlayerPrefs.SetInt("unity",0);
		}
		if(PlayerPrefs.GetInt("Hayzab ID")==1){
			AdsManager.ShowHeyzapInterstitial();
			PlayerPrefs.SetInt("Hayzab ID",0);
		}


	}
}
