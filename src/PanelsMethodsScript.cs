/*
 * Gives panels private helpers to hide their own GameObject, load a scene by name and play sound
 * effects through the SoundEffectManagerScript on the object named "_SoundManager". Each sound
 * helper finds that object again on every call rather than caching it.
 */
using UnityEngine;
using UnityEngine.UI;

//Panel methods class...
//This script is used as a component in many panels.
public class PanelsMethodsScript : MonoBehaviour
{
	void Start ()
	{

	}

	private void HidePanel ()
	{
		// Deactivating the panel object also stops its children and this script until something
		// else reactivates it.
		this.gameObject.SetActive(false);
	}

	//============= OPEN/RESTART/PLAY/LOAD_LEVEL METHODS ================
	private void LoadTheScene(string SceneName)
	{
		Application.LoadLevel(SceneName);
	}


	//============= PLAY SOUND EFFECTS METHODS ================

	private void PlayStoryPanelSound()
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlaySpecificEffect(3, false);
	}

	private void PlayRandomSoundEffect()
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlayRandomEffect();
	}

	private void PlaySpecificEffect(int keywordNum)
	{
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlaySpecificEffect(keywordNum, false);
	}

	private void PlaySpecificEffectLoopy(int keywordNum)
	{
		// Passing true asks the manager to loop the effect, where the other helpers pass false.
		GameObject.Find("_SoundManager").GetComponent<SoundEffectManagerScript>().PlaySpecificEffect(keywordNum, true);
	}

}
