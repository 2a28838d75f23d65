/*
 * Fills the end-screen head display once when the scene starts. Health, coins and tanto counts
 * come from the StatsManagerScript on the _StatsManager object, and the end caption comes from the
 * language manager for the saved language. GotoMainLevel switches back to the MainScreen scene.
 */
using UnityEngine;
using UnityEngine.UI;



public class TheEndLevelScript : MonoBehaviour
{
		private GameObject textHealth;
		private GameObject textTanto;
		private GameObject textCoins;
		private GameObject textTheEnd;
		private GameObject _StatsManager;
		private lngManager lngMngr;



		private Languages lang;

		void Start ()
		{
				// If nothing was saved under "lng", the value falls back to 0, which matches no
				// Languages member.
				lang = (Languages)PlayerPrefs.GetInt ("lng", 0);
				_StatsManager = GameObject.Find ("_StatsManager");

				// GameObject.Find only returns active objects, so these labels must be active at
				// Start for the assignments below to reach them.
				textHealth = GameObject.Find ("PanelHeadDisplay/TextHealth");
				textCoins = GameObject.Find ("PanelHeadDisplay/TextCoins");
				textTanto = GameObject.Find ("PanelHeadDisplay/TextTanto");
				textTheEnd = GameObject.Find ("PanelHeadDisplay/TextTheEnd");
				textHealth.GetComponent<Text> ().text = _StatsManager.GetComponent<StatsManagerScript> ().GetPlayerHealth ().ToString ();
				textCoins.GetComponent<Text> ().text = _StatsManager.GetComponent<StatsManagerScript> ().GetPlayerCoins ().ToString ();
				textTanto.GetComponent<Text> ().text = _StatsManager.GetComponent<StatsManagerScript> ().GetPlayerTanto ().ToString ();
				textTheEnd.GetComponent<Text> ().text = GameObject.Find ("_LanguageManager").GetComponent<lngManager> ().ReadTextValuesFromLangFile (lang, "TextTheEnd");
		}

		public void GotoMainLevel ()
		{
				Application.LoadLevel ("MainScreen");

		}

}
