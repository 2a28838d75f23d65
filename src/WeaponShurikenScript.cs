/*
 * Drives a thrown projectile that flies toward a point 1.5 units above where the player stood at
 * spawn, spins while the game is playing, and removes itself after one second. On overlap it
 * pushes barriers and pushable bodies toward that aim point and shoves "Explode" objects away from
 * the player. It damages enemies only after SetReflectedWeapon(true) has been called. Each such
 * hit awards a coin, moves the shared Plus1 and Disappear animator objects to the enemy, and
 * removes an enemy whose health reaches zero. The scene objects found in Start are the ones the
 * trigger handler later uses.
 */
using UnityEngine;

public class WeaponShurikenScript : MonoBehaviour
{
		GameObject player;
		/// <summary>
		/// Aim point fixed at spawn, the player's position raised by shurikenAimPoint; it also sets
		/// the direction of the pushes on barriers.
		/// </summary>
		Vector3 oldPlayerPos;
		public Vector3 weaponStartedPos;
		float shurikenAimPoint = 1.5f;
		float shurikenDestroyDuration = 1.0f;
		GameObject _LevelsUIManager;
		GameObject _StatsManager;

		GameObject DisappearObject;
		GameObject Plus1Object;

		private bool isReflectedWeapon;

		void Start ()
		{
				weaponStartedPos = gameObject.transform.position;

				player = GameObject.Find (GameManager.Instance.GetPlayerName ());
				oldPlayerPos = new Vector3 (player.transform.position.x, player.transform.position.y + shurikenAimPoint, player.transform.position.z);
				// Speed grows with distance: a target 10 units away gives 9.9 units per second, so
				// the shuriken nearly reaches the point within its one-second lifetime.
				GetComponent<Rigidbody2D> ().velocity = (oldPlayerPos - transform.position) * 0.99f;
				_LevelsUIManager = GameObject.Find ("_LevelsUIManager");
				_StatsManager = GameObject.Find ("_StatsManager");
				DisappearObject = GameObject.Find ("DisappearObject");
				Plus1Object = GameObject.Find ("Plus1Object");
				
				GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlayThrowWeaponEffect ();
				// Timed removal for shurikens that hit nothing.
				Destroy (gameObject, shurikenDestroyDuration);

		}

		public void SetReflectedWeapon (bool val)
		{
				isReflectedWeapon = val;
		}

		public bool GetReflectedWeapon ()
		{
				return isReflectedWeapon;
		}


		void Update ()
		{
				// Turns 18 degrees per frame, so spin speed follows frame rate, and it stops
				// turning outside the playing state.
				if (StateManager.gameState == GameState.PLAYING)
						transform.Rotate (0f, 0f, 18f);
		}

		void OnDestroy ()
		{
				// Clears the flag so the destroyed instance no longer reads as reflected.
				SetReflectedWeapon (false);
		}

		/// <summary>
		/// Plus1Object is one scene object shared by every weapon, so a later hit moves it away
		/// from an earlier one.
		/// </summary>
		private void ShowPlus1 (Vector3 other, int valOfState)
		{
				Plus1Object.gameObject.transform.position = other;
				Plus1Object.GetComponent<Animator> ().SetInteger ("Plus1OnlyShow", valOfState);
		}

		private void ShowDisappear (Vector3 other)
		{
				DisappearObject.gameObject.transform.position = other;
				DisappearObject.GetComponent<Animator> ().SetInteger ("ShowDisappearPlus1", 1);
		}

	
		void OnTriggerStay2D (Collider2D other)
		{
		
				if (other.gameObject.tag == "Barriers" || other.gameObject.tag == "Pushable") {
						GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlaySpecificEffect (23, false);
						// A collider on a child pushes its parent's body; otherwise the object's
						// own Rigidbody2D takes the impulse, five times the offset to the aim
						// point.
						if (other.gameObject.transform.parent != null)
								other.gameObject.transform.parent.GetComponent<Rigidbody2D> ().AddForce ((oldPlayerPos - transform.position) * (5.0f), ForceMode2D.Impulse);
						else
								other.gameObject.transform.GetComponent<Rigidbody2D> ().AddForce ((oldPlayerPos - transform.position) * (5.0f), ForceMode2D.Impulse);

						Destroy (gameObject);
				}
		
		if (other.gameObject.tag == "Enemy") {
			// A shuriken that is not reflected passes through enemies with no effect.
			if (GetReflectedWeapon()) {
			    // Unity defers Destroy until the end of the frame, so the rest of this handler
			    // still runs.
			    Destroy (gameObject);
			    _LevelsUIManager.GetComponent<LevelsUIManagerScript> ().ShowBloodPanelForEnemy ();
			    GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlayBloodSplashEffect ();
			    _StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerCoins (1);

			    // Enemy kind is chosen by a substring of the object name; the matching script is
			    // looked up on the object or its children.
			    if (other.gameObject.name.Contains ("AirNinja")) {
			        other.gameObject.GetComponentInChildren<AirNinjaScript> ().UpdateHealth (-1);
			        _LevelsUIManager.GetComponent<LevelsUIManagerScript> ().ShowBloodPanelForEnemy ();
			        if (other.gameObject.GetComponentInChildren<AirNinjaScript> ().GetHealth () <= 0) {
			            _StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerKillsByLevel (1);
			            ShowDisappear (other.gameObject.transform.position);
			            Destroy (other.gameObject);
			            return;
			        }
			    }
			
			    if (other.gameObject.name.Contains ("WhiteNinja")) {
			        other.gameObject.GetComponentInChildren<BlackNinjaScript> ().UpdateHealth (-1);
			        ShowPlus1 (other.gameObject.transform.position, 1);
			        if (other.gameObject.GetComponentInChildren<BlackNinjaScript> ().GetHealth () <= 0) {
			            _StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerKillsByLevel (1);
			            ShowDisappear (other.gameObject.transform.position);
			            Destroy (other.gameObject);
			            return;
			        }
			
			    
			    }
			
			    if (other.gameObject.name.Contains ("ShinobiNinja")) {
			        other.gameObject.GetComponent<ShinobiNinjaScript> ().UpdateHealth (-1);
			        ShowPlus1 (other.gameObject.transform.position, 1);
			
			        if (other.gameObject.GetComponent<ShinobiNinjaScript> ().GetHealth () <= 0) {
			            _StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerKillsByLevel (1);
			            ShowDisappear (other.gameObject.transform.position);
			            Destroy (other.gameObject);
			            return;
			        }
			    }	
			    // The three samurai kinds share one script for health.
			    if (other.gameObject.name.Contains ("Samurai_Katana") ||
		        other.gameObject.name.Contains ("Samurai_Armored") ||
		        other.gameObject.name.Contains ("Samurai_Naginata")) {
			             
			        other.gameObject.GetComponentInChildren<SamuraiArmoredScript> ().UpdateHealth (-1);
			        ShowPlus1 (other.gameObject.transform.position, 1);
			        if (other.gameObject.GetComponentInChildren<SamuraiArmoredScript> ().GetHealth () <= 0) {
			            ShowDisappear (other.gameObject.transform.position);
			            Destroy (other.gameObject);
			            return;
			        }
			    }
			}
		}
		if (other.gameObject.tag == "Explode") {
	        // Impulse points away from the player's current position, scaled by twice the offset.
	        other.gameObject.transform.GetComponent<Rigidbody2D> ().AddForce ((transform.position - player.transform.position) * (2.0f), ForceMode2D.Impulse);
	        Destroy (gameObject);
	        return;
	    }

	}
}
