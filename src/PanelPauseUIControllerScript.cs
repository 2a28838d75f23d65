using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the exit dialog inside level scenes. It pauses the game, stops time and hides the touch
/// controls while the dialog is open.
/// </summary>
public class PanelPauseUIControllerScript : MonoBehaviour
{
	private TouchStick zonePLAYER;
	private TouchZone zoneTANTO;
	private TouchZone zoneSWORD;


	private lngManager lngMngr;
	private Languages lang;

	public Text TextQuit;
	public Text TextSayYes;
	public Text TextSayNo;

	private bool dialogBoxIsOn = false;

	public GameObject PanelDialogBoxInLevels;

	//Pause panel animator, to check which state the panel is in
	private Animator panelPauseAndStatsAnim;

	// Use this for initialization
	void Start ()
	{
		// These names must match the control setup, because Hide and Show use the objects found
		// here.
		zonePLAYER = CFInput.ctrl.GetStick("Walk");
		zoneTANTO = CFInput.ctrl.GetZone("B");
		zoneSWORD = CFInput.ctrl.GetZone("A");
		ReadAllMenuSceneTexts();

		panelPauseAndStatsAnim = GameObject.Find("_UILevelCanvas/PanelPauseAndStats").GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update ()
	{
		OnBackButtonPressed();
	}

	public void OnBackButtonPressed(){
		if(Input.GetKeyUp (KeyCode.Escape)) {
			//If in a level scene
			if (Application.loadedLevelName.Contains("Level-")){ 
				//If dialog box is not on AND pause and stats panel is not on
				if(!dialogBoxIsOn && panelPauseAndStatsAnim.GetInteger("PanelPauseAndStats") != 1){
					//Inputs are hidden
					zonePLAYER.Hide();
					zoneSWORD.Hide();
					zoneTANTO.Hide();
					ShowPanel("PanelDialogBoxInLevels");
					dialogBoxIsOn = true;
					//Game state is paused
					StateManager.gameState = GameState.PAUSED;
				}
				else if(dialogBoxIsOn){
					//No dialog box or pause panel is on
					HideUIPanelGoBack(PanelDialogBoxInLevels);
					dialogBoxIsOn = false;
					Time.timeScale = 1;
					StateManager.gameState = GameState.PLAYING;
				}
			}
		}
	}

	public void ShowPanel(string PanelName)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();

		if(PanelName.Equals("PanelDialogBoxInLevels")){
			PanelDialogBoxInLevels.SetActive(true);
			PanelDialogBoxInLevels.GetComponent<Animator>().SetTrigger("showDialogBox");

			// Time stops only after 1 s so the dialog can open first. If it is closed within that
			// second, the flag check skips the stop.
			Invoke("ResetTimescaleForPanelDialogBoxInLevels", 1.0f);
		}
	}

	//Invoked 1 s after the dialog box is shown: while it is still on, game time stops
	private void ResetTimescaleForPanelDialogBoxInLevels()
	{
		if(dialogBoxIsOn){
			Time.timeScale = 0;
		}
	}

	public void HideUIPanelGoBack(GameObject panel)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayButtonClickEffect();
		// Unlike the menu version, the panel is deactivated at once rather than animated out.
		panel.SetActive(false);
		//Re-show hidden inputs since panel is hidden
		zonePLAYER.Show();
		zoneSWORD.Show();
		zoneTANTO.Show();
	}

	private void ReadAllMenuSceneTexts(){

		//========== READ ALL TEXTS ACCORDING TO THE SELECTED LANGUAGE
		lang = (Languages)PlayerPrefs.GetInt("lng", 0);
		TextQuit.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextQuit");
		TextSayYes.text 			= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayYes");
		TextSayNo.text 				= GameObject.Find("_LanguageManager").GetComponent<lngManager>().ReadTextValuesFromLangFile(lang, "TextSayNo");


	}

	public void ExitGameSayYesInLevels(){
		// timeScale is global and survives scene loads, so it is restored before leaving for the
		// menu.
		Time.timeScale = 1;
		Application.LoadLevel("MainScreen");
	}
	public void ExitGameSayNoInLevels(){
		HideUIPanelGoBack(PanelDialogBoxInLevels);
		dialogBoxIsOn = false;
		Time.timeScale = 1;
		StateManager.gameState = GameState.PLAYING;
	}

	public void OnPauseTheGame()
	{
		//If dialog box is not on AND pause and stats panel is not on
		if(!dialogBoxIsOn && panelPauseAndStatsAnim.GetInteger("PanelPauseAndStats") != 1){
			dialogBoxIsOn = true;
			//Inputs are hidden
			zonePLAYER.Hide();
			zoneSWORD.Hide();
			zoneTANTO.Hide();
			ShowPanel("PanelDialogBoxInLevels");
			//Game state is paused
			StateManager.gameState = GameState.PAUSED;
		}
		else if(dialogBoxIsOn){
			//No dialog box or pause panel is on
			dialogBoxIsOn = false;
			HideUIPanelGoBack(PanelDialogBoxInLevels);
			Time.timeScale = 1;
			StateManager.gameState = GameState.PLAYING;
		}
	}

	public bool GetPauseDialogBoxIs()
	{
		return dialogBoxIsOn;
	}
}
