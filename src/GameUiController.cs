/*
 * Drives the game's menus and panels. On startup it sets up ads, requests an interstitial, and
 * applies the saved "music" preference to the global audio volume and, in scene 0, to the sound
 * buttons. Each frame it watches the static Ifgameover flag together with BallMovement.Playscreen
 * and opens the game-over panel, which counts plays and picks an ad. Pause, resume, restart and
 * home change Time.timeScale or load scenes, and a finished rewarded video adds 20 to the stored
 * "Diamond" count.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class GameUiController : MonoBehaviour {
	public GameObject Gameoverpanel;
	public GameObject PausePanel;
	/// <summary>
	/// Holds the "music" preference: 0 means sound on and 1 means muted.
	/// </summary>
	private int music;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject adver;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Awake resets it to false.
	/// </summary>
	public static bool Ifgameover=false;
	/// <summary>
	/// Static and never saved to PlayerPrefs, so it counts across scene loads but starts at 0 each
	/// time the app starts.
	/// </summary>
	public static int timesPlayed;
	// Use this for initialization
	void Start () {
		//sending the google analytics data 
		if (Application.loadedLevel == 0 && GoogleAnalytics.instance) 
		{
			
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
		if (Advertisement.isSupported)
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		// The int overload excludes the upper bound, so the roll is 0 to 4 and adver is shown one
		// time in five.
		if (UnityEngine.Random.Range (0, 5) == 1)
			adver.gameObject.SetActive (true);
	
	}


	void Awake()
	{

		// Cleared because the static flag would otherwise survive restart's reload and reopen the
		// game-over panel at once.
		Ifgameover = false;
		if (Advertisement.isSupported)
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		AdmobAd.Instance().LoadInterstitialAd(true);
		music =PlayerPrefs.GetInt("music",0);
		if (music == 0) 
		{
			AudioListener.volume = 1;
			// Sound buttons are only switched in scene 0; other scenes only get the volume.
			if(Application.loadedLevel==0)
			{
				soundOn.gameObject.SetActive(true);
				soundOff.gameObject.SetActive(false);
			}
		}
		else
		{
			AudioListener.volume=0;
			if(Application.loadedLevel==0)
			{
				soundOn.gameObject.SetActive(false);
				soundOff.gameObject.SetActive(true);
			}
		}
	}
	void Update()
	{
		// The activeInHierarchy check stops showgameover from running again every frame once the
		// panel is open, so timesPlayed rises once per game over.
		if (Ifgameover == true && Gameoverpanel.gameObject.activeInHierarchy==false &&BallMovement.Playscreen==true)
		{
			showgameover();
		}
	
	}
	//gameover panel 
	public void showgameover()
	{
		// each time the gameover panel is shown the times played count goes up by 1
		// every second time an ad is shown, every sixth time a video ad is tried first
		Debug.Log ("okay");
		Gameoverpanel.SetActive(true);
		timesPlayed = timesPlayed + 1;
		// With timesPlayed at 1 nothing is shown, at 2 or 4 an interstitial is shown, and at 6 a
		// Unity Ads video is tried first, falling back to an interstitial if it is not ready.
		if(timesPlayed%2==0)
		{
			if( timesPlayed%6==0 && timesPlayed>0)
			{
				if (Advertisement.IsReady()&& Advertisement.isInitialized)
				{
					Advertisement.Show();
					Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
				}
				else
				{
					AdmobAd.Instance().ShowInterstitialAd();
					// A new interstitial is requested after each one is shown.
					AdmobAd.Instance().LoadInterstitialAd(false);
				}
				
			}
			else
			{  
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
		}
	}
	//pause panel shows pausee panel 
	public void pause()
	{
		PausePanel.SetActive (true);
		// Time scale 0 freezes physics and time-scaled movement until resume sets it back to 1.
		Time.timeScale = 0;
	}
	// closes pause panel
	public void resume()
	{
		PausePanel.SetActive (false);
		Time.timeScale=1;
	}
	//loads level again
	public void restart()
	{
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
	}
	// quits game
	public void QuitGame()
	{
		Debug.Log ("quit");
		Application.Quit();
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(false);
        }
//loads the main menu 
   public void Home()
	{
		// Time.timeScale carries over into the loaded scene, so it is reset first, or a menu
		// reached from the pause panel would stay frozen.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
	//load gameplay
	public void GamePlay()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(false);
		Application.LoadLevel(1);
	}
	//audioToggle
	public void AudioToggle()
	{
		// Reads the stored value rather than the field and flips it between 0 and 1.
		music =PlayerPrefs.GetInt("music",0);
		if (music == 0) 
		{
			AudioListener.volume = 0;
			PlayerPrefs.SetInt("music",1);
			
			soundOn.gameObject.SetActive(false);
			soundOff.gameObject.SetActive(true);
		}
		else
		{
			AudioListener.volume=1;
			PlayerPrefs.SetInt("music",0);
			soundOn.gameObject.SetActive(true);
			soundOff.gameObject.SetActive(false);
		}
	
	}
	//to show unity video ad 

	public void ShowUnityAd(string zone = "rewardedVideo")
	{
		
		ShowOptions options = new ShowOptions();
		// Sends the ad's outcome to AdCallbackHandler.
		options.resultCallback = AdCallbackHandler;
		if (Advertisement.IsReady(zone)&& Advertisement.isInitialized)
		{
			Advertisement.Show(zone, options);
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			
		}
	}
//if the video is completed add the diamonds
	void AdCallbackHandler(ShowResult optionsResult) {
		switch (optionsResult) {
		case ShowResult.Finished:
			// Only Finished rewards the player, for example a stored 35 becomes 55; a missing key
			// counts as 0.
			PlayerPrefs.SetInt ("Diamond", PlayerPrefs.GetInt ("Diamond", 0) + 20);
			break;
		case ShowResult.Skipped:
			UnityEngine.Debug.Log ("Ad Skipped");
			break;
		case ShowResult.Failed:
			UnityEngine.Debug.Log ("Ad failed");
			break;
			

		
		}
	}
//redirecting to rate 
	public void Rateus(string link)
	{
		Application.OpenURL(link);
	}
	
}
