using UnityEngine;


public class PanelInstantMessageController : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{

	}

	//This method is called from Button_DoWhat on PANEL_INSTANT_MESSAGE
	public void GotoPanelInstantMessageStateIdle(){
		//Restore state to IDLE
		GetComponent<Animator>().SetInteger("PanelInstantMessageState", 0);
		//After display of this panel game will go on normally
		StateManager.gameState = GameState.PLAYING;
	}
}
