/*
 * Runs the main menu scene. On start it shows the main panel, fills every label from the language
 * chosen by the saved "lng" preference, and sets the sound toggles from saved preferences. It then
 * switches the sound manager to menu music and starts banner and interstitial ads unless
 * "RemoveAds" is 1. UI handlers look up the scene objects _SoundManager, _StatsManager and
 * _LanguageManager by name on each call, open or hide panels through Animator triggers, and add
 * coins through the stats manager. The exit dialog state lives in dialogBoxIsOn, which the
 * per-frame Escape check reads to decide between opening and hiding that dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net;
using UnityEngine.Advertisements;

public class MenuUIManager : MonoBehaviour
{
	private string HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

	//The text of play back button on screen
	private UnityEngine.UI.Text ButtonPlayText;
	private lngManager lngMngr;
	/// <summary>
	/// Language read from the "lng" preference by ReadAllMenuSceneTexts and reused later by
	/// OnInstallAndEarnClick, so it holds the value from the last text refresh.
	/// </summary>
	private Languages lang;

	//============== PANELS ==============
	public GameObject canvasMenuUI;
	/// <summary>
	/// ShowPanel matches these panels by name; every panel except PanelMain gets an Animator
	/// trigger there, so each of them needs an Animator component.
	/// </summary>
	public GameObject PanelMain;
	public GameObject PanelShopDojo;
	public GameObject PanelFreebies;
	public GameObject PanelOptions;
	public GameObject PanelCredits;
	public GameObject PanelDialogBox;
	public GameObject PanelDialogBoxNewCareer;

	//============== OPTION PANEL COMPONENTS ==============

	public Toggle ToggleMusicOnOff;
	/// <summary>
	/// Start sets both toggles from the saved sound preferences; MusicOnOff and EffectsOnOff read a
	/// toggle's isOn to apply the choice.
	/// </summary>
	public Toggle ToggleEffectsOnOff;

	//============== BACKGROUND ==============
	public GameObject ImageLoadingBackground;

	//============== TEXTS MENU ==============

	public Text TextPlay;
	/// <summary>
	/// Each label below is filled by ReadAllMenuSceneTexts from a language-file key, which for most
	/// labels equals the field name.
	/// </summary>
	public Text TextOptions;
	public Text TextExit;
	public Text TextInfo;
	public Text TextFrees;
	public Text TextDojo;
	public Text TextLanguages;
	public Text TextSettings;
	public Text TextMusic;
	public Text TextEffects;
	public Text TextResetData;
	public Text TextOptionsBACK;
	public Text TextQuit;
	public Text TextSayYes;
	public Text TextSayNo;
	public Text TextCoins;
	public Text TextVideo;
	public Text TextInstall;
	/// <summary>
	/// Shows the coin total from the stats manager; it is refreshed in Start and after each reward
	/// in the freebies handlers.
	/// </summary>
	public Text TextTotalCoinsInFreebies;
	public Text TextShop;
	public Text TextBuyRemoveAds;
	public Text TextBuyUnlimitedTanto;
	public Text TextBuyBlueSkin;
	public Text TextTotalCoins;
	public Text TextBuyResult;
	public Text TextRestorePurchases;

	/// <summary>
	/// These new-career dialog labels are filled from the same keys as the quit dialog's question
	/// and yes/no labels.
	/// </summary>
	public Text TextQuitNewCareer;
	public Text TextSayYesNewCareer;
	public Text TextSayNoNewCareer;

	/// <summary>
	/// True while the exit dialog is open. ExitGame and the Escape handler set it, and
	/// ExitGameSayNo and the Escape handler clear it; its value decides whether the next Escape
	/// opens or hides the dialog.
	/// </summary>
	private bool dialogBoxIsOn = false;


	private void Start()
	{
		//********************************************************************************************************

		//Start showing main panel anyway
		PanelMain.SetActive(true);

		//Read all texts from the selected language file at the start
		ReadAllMenuSceneTexts();

		//********************************************************************************************************

		//Set toggles according to saved prefs [true/false]
		int flag_IsMusicOn = PlayerPrefs.GetInt("IsMusicSoundOn", 1); //1 is default if not found in Prefs
		int flag_IsEffectsOn = PlayerPrefs.GetInt("IsEffectSoundOn", 1); //1 is default if not found in Prefs
		// A missing key reads as 1, so a fresh install starts with both sounds on; any stored
		// value other than 1 turns the matching toggle off.
		if (flag_IsMusicOn == 1){
			ToggleMusicOnOff.isOn = true;
		}
		else{
			ToggleMusicOnOff.isOn = false;
		}
		if (flag_IsEffectsOn == 1){
			ToggleEffectsOnOff.isOn = true;
		}
		else{
			ToggleEffectsOnOff.isOn = false;
		}

		//********************************************************************************************************

		//Disable background game sounds
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().StopGameMusic();

		//Start menu music
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayMenuMusic();

		//********************************************************************************************************

		//Read total coins of the player
		TextTotalCoinsInFreebies.text = GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().GetPlayerCoins().ToString();


		//START ADMOB

		if(PlayerPrefs.GetInt("RemoveAds", 0) == 0){
			// The banner shows only while "RemoveAds" is 0, its default, so a purchase stored as 1
			// keeps it hidden.
			AdmobAd.Instance().ShowBannerAd();
		}

		//END ADMOB

		//********************************************************************************************************
		//START UNITY ADS

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);

		//END UNITY ADS
		//********************************************************************************************************

		//********************************************************************************************************

		//LOAD INTERSTITIAL ADS

		if(PlayerPrefs.GetInt("RemoveAds", 0) == 0){
			// Preloads an interstitial so ShowPanel can show it when the exit dialog opens; it
			// uses the same "RemoveAds" gate as the banner.
			AdmobAd.Instance().LoadInterstitialAd(true);
		}

		//********************************************************************************************************

	}

	private void Update()
	{
		// Polled each frame because Input.GetKeyUp is true only in the single frame in which the
		// key is released.
		OnBackButtonPressed();
	}

	/// <summary>
	/// Casts the saved "lng" integer to Languages, using 0 when the key is unset, and fetches every
	/// label again. It runs at start, after a language change and whenever a panel is hidden, so
	/// labels follow the current choice.
	/// </summary>
	private void ReadAllMenuSceneTexts(){
		//========== READ ALL TEXTS ACCORDING TO THE SELECTED LANGUAGE
		lang = (Languages)PlayerPrefs.GetInt("lng", 0);
		TextPlay.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextPlay");
		TextOptions.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextOptions");
		TextExit.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextExit");
		TextInfo.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextInfo");
		TextFrees.text 			    = GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextFrees");
		TextDojo.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextDojo");
		TextLanguages.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextLanguages");
		TextSettings.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSettings");
		TextMusic.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextMusic");
		TextEffects.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextEffects");
		TextResetData.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextResetData");
		TextOptionsBACK.text 		= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextOptionsBACK");
		TextQuit.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextQuit");
		TextSayYes.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayYes");
		TextSayNo.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayNo");
		// TextCoins is filled from the TextFrees key, so it shows the same text as the freebies
		// label.
		TextCoins.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextFrees");
		TextVideo.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextVideo");
		TextInstall.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextInstall");
		TextShop.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextShop");
		TextBuyRemoveAds.text 		= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextBuyRemoveAds");
		TextBuyBlueSkin.text 		= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextBuyBlueSkin");
		TextBuyResult.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextBuyResult");
		TextRestorePurchases.text 	= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextRestorePurchases");
		TextQuitNewCareer.text 		= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextQuit");
		TextSayYesNewCareer.text	= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayYes");
		TextSayNoNewCareer.text 	= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayNo");

	}



	/// <summary>
	/// lng is saved as given and later cast to Languages; for example, passing 2 stores "lng"=2 and
	/// relabels the whole menu at once.
	/// </summary>
	public void SelectLanguageCommand(int lng)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();

		//Save player preferences for later
		PlayerPrefs.SetInt("lng", lng);

		//Read the texts for all scene objects according to the selected language in options
		ReadAllMenuSceneTexts();
	}


	public void GotoLevel()
	{
		// The loading image is turned on before the stats manager is asked for the next level name
		// and the load starts.
		ImageLoadingBackground.SetActive(true);
		//When clicked go to next level name that is saved in prefs. If no prefs start from start.
		Application.LoadLevel(GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().GetNextLevelNameToPlay());
	}


	/// <summary>
	/// Compares PanelName with each panel name in separate if checks; a name that matches none only
	/// plays the click sound. A match activates the panel and fires its Animator trigger,
	/// "ShowPanel" for regular panels and "showDialogBox" for the two dialogs.
	/// </summary>
	public void ShowPanel(string PanelName)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();


		if(PanelName.Equals("PanelMain")){
			PanelMain.SetActive(true);
		}
		if(PanelName.Equals("PanelShopDojo")){
			// The panel is activated first so the path lookups below can reach its children,
			// because GameObject.Find does not return inactive objects.
			PanelShopDojo.SetActive(true);

			//Reset prev. buy result message on Shop&Dojo panel
			GameObject.Find("_UIMenuCanvas/PanelShopDojo/TextBuyResult").GetComponent<Text>().text = string.Empty;

			PanelShopDojo.GetComponent<Animator>().SetTrigger("ShowPanel");
			//Hide Remove Ads Buy button if already bought
			if(PlayerPrefs.GetInt("RemoveAds", 0) == 1){
				// The Remove Ads button is disabled only when "RemoveAds" is 1; nothing here turns
				// it back on for other values.
				GameObject.Find("_UIMenuCanvas/PanelShopDojo/ButtonRemoveAds").GetComponent<Button>().interactable = false;
			}
			//Hide the Restore Purchases button
			PanelShopDojo.transform.Find("ButtonRestorePurchases").gameObject.SetActive(false);
		}
		if(PanelName.Equals("PanelFreebies")){
			PanelFreebies.SetActive(true);
			PanelFreebies.GetComponent<Animator>().SetTrigger("ShowPanel");
		}
		if(PanelName.Equals("PanelOptions")){
			PanelOptions.SetActive(true);
			PanelOptions.GetComponent<Animator>().SetTrigger("ShowPanel");
		}
		if(PanelName.Equals("PanelCredits")){
			PanelCredits.SetActive(true);
			PanelCredits.GetComponent<Animator>().SetTrigger("ShowPanel");
		}
		if(PanelName.Equals("PanelDialogBox")){
			PanelDialogBox.SetActive(true);
			PanelDialogBox.GetComponent<Animator>().SetTrigger("showDialogBox");

			//On main screen we call the advertisement when the exit panel comes up on screen
			if(PlayerPrefs.GetInt("RemoveAds", 0) == 0){
				// Opening the exit dialog also shows the preloaded interstitial unless ads were
				// removed.
				AdmobAd.Instance().ShowInterstitialAd();	
			}

			
		}
		if(PanelName.Equals("PanelDialogBoxNewCareer")){
			PanelDialogBoxNewCareer.SetActive(true);
			PanelDialogBoxNewCareer.GetComponent<Animator>().SetTrigger("showDialogBox");
		}
	}

	public void HideUIPanelGoBack(GameObject panel)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
		// Only the "HidePanel" trigger is fired; the panel stays active and its Animator does the
		// hiding.
		panel.GetComponent<Animator>().SetTrigger("HidePanel");
		// Labels are reread on every close so that a language picked on the options panel reaches
		// labels on all panels.
		ReadAllMenuSceneTexts();
	}

	public void ExitGame()
	{
		ShowPanel("PanelDialogBox");
		// Set after ShowPanel so the next Escape press hides the dialog instead of opening it
		// again.
		dialogBoxIsOn = true;
	}

	public void ExitGameSayYes()
	{
		HideUIPanelGoBack(PanelDialogBox);
		// The hide trigger is fired before the quit request is made.
		Application.Quit();
	}
	public void ExitGameSayNo(){
		HideUIPanelGoBack(PanelDialogBox);
		dialogBoxIsOn = false;
	}
	public void NewCareerSayYes(){
		// Preferences are wiped before the dialog's hide trigger fires and before the labels are
		// reread with the preserved language.
		ResetData();
		HideUIPanelGoBack(PanelDialogBoxNewCareer);
	}
	public void NewCareerSayNo(){
		HideUIPanelGoBack(PanelDialogBoxNewCareer);
	}
	public void OnNewCareerClick(){
		ShowPanel("PanelDialogBoxNewCareer");
	}


	//When clicked delete all prefs except the language and the purchase keys
	public void ResetData(){
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();

		//save 'lng' key. This not necessarily needs to be preserved. But lets do it.
		int tempLng = PlayerPrefs.GetInt("lng", 0);
		//save 'RemoveAds' key. This key must be preserved because the removal bought before needs to be still applied.
		int tempRemoveAds = PlayerPrefs.GetInt("RemoveAds", 0);
		//save 'ShadowSkinPurchased' key. If it is true, shadow skin must be still functioning.
		int tempShadowSkinPurchased = PlayerPrefs.GetInt("ShadowSkinPurchased", 0);

		//Delete and re-set following keys
		PlayerPrefs.DeleteAll();
		// After DeleteAll, progress restarts at Level-0 and the saved language is written back.
		// For example, starting from lng=1, RemoveAds=1 and ShadowSkinPurchased=0, only
		// lastLevelName, lng=1 and RemoveAds=1 remain.
		PlayerPrefs.SetString("lastLevelName", "Level-0");
		PlayerPrefs.SetInt("lng", tempLng);

		// Purchase keys are rewritten only when they were exactly 1; any other value leaves the
		// key absent, so it reads back as the 0 default.
		if (tempRemoveAds == 1){
			PlayerPrefs.SetInt("RemoveAds", 1);
		}
		if (tempShadowSkinPurchased == 1){
			PlayerPrefs.SetInt("ShadowSkinPurchased", 1);
		}


	}

	public void MusicOnOff(Toggle t)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();

		// On enables music in the sound manager and restarts menu music. Off disables music and
		// stops both menu and game music.
		if (t.isOn){
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().EnableDisableMusicSounds(true);
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayMenuMusic();
		}
		else{
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().EnableDisableMusicSounds(false);
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().StopMenuMusic();
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().StopGameMusic();
		}
	}

	public void EffectsOnOff(Toggle t)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();

		// Turning effects off also stops effects already playing, not only future ones.
		if (t.isOn){
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().EnableDisableEffectSounds(true);
		}
		else{
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().EnableDisableEffectSounds(false);
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().StopAllEffects();
		}		
	}


	public void OnBackButtonPressed(){
		if(Input.GetKeyUp (KeyCode.Escape)) {
			// Escape acts only in the MainScreen scene; each release alternates between opening
			// the exit dialog, with its interstitial, and firing the dialog's hide trigger.
			if (Application.loadedLevelName == "MainScreen"){
				if(!dialogBoxIsOn){
					ShowPanel("PanelDialogBox");
					dialogBoxIsOn = true;
				}
				else{
					HideUIPanelGoBack(PanelDialogBox);
					dialogBoxIsOn = false;
				}
			}
		}
	}

	//FOLLOW AND LIKE SECTION

	public void OnButtonFacebookClick(){
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
		Application.OpenURL("https://www.facebook.com/sayagames/");
	}

	public void OnButtonFacebookLikeClick(){
		// Offline, nothing happens. Online, 5000 coins are added before the share page opens, and
		// the listing address is escaped because it is passed as a query parameter.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			//Call free coins method
			GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().UpdatePlayerCoins(5000);

			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
			string url = "https://www.facebook.com/sharer/sharer.php?u=" + WWW.EscapeURL ("https://play.google.com/store/apps/details?id=com.sayagames.samuraininjafighter");
			Application.OpenURL (url);
		}
	}

	public void OnShareToTwitter(string text){
		// The text, the listing address and the language code are each escaped into the tweet
		// query. The same offline rule and 5000-coin reward apply as for the like button, but no
		// click sound plays.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			//Call free coins method
			GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().UpdatePlayerCoins(5000);
			
			string url = "https://play.google.com/store/apps/details?id=com.sayagames.samuraininjafighter";
			Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text) + "&url=" + WWW.EscapeURL(url) + "&lang=" + WWW.EscapeURL("en")); 
		}
	}

	public void OnButtonYoutubeClick(){
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
		Application.OpenURL("https://www.youtube.com/user/sayagamers");
	}

	public void OnButtonSayagamesSiteClick(){
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();		
		Application.OpenURL("http://www.sayagames.example");
	}

	public void OnButtonSubscribeClick(){
		// When reachable, adds 5000 coins and opens the subscription page; offline, nothing
		// happens.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			//Call free coins method
			GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().UpdatePlayerCoins(5000);

			Application.OpenURL("http://www.youtube.com/subscription_center?add_user=sayagamers"); 
		}
	}

	//FREES SECTION

	public void OnButtonFreeVideoClick ()
	{
		// When Unity Ads reports ready, the ad is shown and 5000 coins are added right after Show
		// is called; otherwise a banner is shown and no coins are added. The coin label is
		// refreshed in both cases.
		if (Advertisement.IsReady())
		{
			// Show the ad:
			Advertisement.Show();
			
			//Call free coins method
			GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().UpdatePlayerCoins(5000);
			
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
		}
		else{
			AdmobAd.Instance().ShowBannerAd();
		}

		TextTotalCoinsInFreebies.text = GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().GetPlayerCoins().ToString();
	}

	public void OnInstallAndEarnClick(string appLink)
	{

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// Restores the install label in case an earlier offline click replaced it with the
			// NoConnection text.
			TextInstall.text = GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextInstall");
			GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
			// appLink picks one store listing from a fixed set of names; a name outside the cases
			// falls to default and opens no page.
			switch (appLink)
			{
			case "Football":
				//Gol foolball
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.clickfootball");
				break;
			case "Boxer":
				//Shadow boxer
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.shadowboxer");
				break;
			case "Commando":
				//Commando soldier
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.commandosoldieratwar");
				break;
			case "Cowboy":
				//gunshooter cowboy
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.gunshootercowboy");
				break;
			case "Xinterstellar":
				//x-intersteller
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.xinterstellar");
				break;
			case "Airjet":
				//Airjet
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.airjetfighter");
				break;
			case "Canyon":
				// Airplane Jet Fighter: Canyon
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.airplanejetfightercanyon");
				break;
			case "Helicopter":
				//Helicopter
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.helicoptercanyoncombat");
				break;
			case "Motocross":
				//Motocross
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.motocrossstuntracer");
				break;
			case "Motorbike":
				//Motorbike
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.motorbikestuntracer");
				break;
			case "Cruise":
				//Cruise
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.cruisemotorcyclestuntracer");
				break;
			case "Draw":
				//Mind draw lines
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.sayagames.drawmindlines");
				break;
			default:
				break;   
			}

			//Call free coins method
			GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().UpdatePlayerCoins(5000);

			// The total is read again right after the 5000-coin update so the freebies panel shows
			// the new sum.
			TextTotalCoinsInFreebies.text = GameObject.Find("_StatsManager").GetComponent<StatsManagerScript>().GetPlayerCoins().ToString();
		}
		else{
			// Offline, the install label shows the NoConnection text and no coins are added.
			TextInstall.text = GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "NoConnection");  
		}
	}

	//Check if application has an active internet connection.
	public static bool CheckForInternetConnectionForGooglePlay(){
		// Returns true only if a stream to the store page can be opened. Any exception while
		// connecting or reading is caught and returned as false, and the call blocks the calling
		// thread until the request finishes or fails.
		try{
			using (WebClient client = new WebClient())		{
				using (client.OpenRead("https://play.google.com/store/apps")){
					return true;		
				}	
			}	
		}
		catch{
			return false; 
		}
	}

}
