/*
 * Drives a thrown blade aimed at the nearest "Enemy"-tagged object at spawn or, when there is
 * none, at a random height 5 units ahead of the player on the side they face. It spins every frame
 * and removes itself after 0.49 seconds. On overlap it pushes barriers toward the chosen enemy,
 * consumes itself on any enemy hit, and pushes "Explode" objects away from the player. An enemy
 * hit awards a coin, shows blood and a +1 marker, lowers health by one, and at zero counts a kill
 * and removes the enemy. Unlike the shuriken, it needs no reflected flag to deal damage.
 */
using UnityEngine;

public class WeaponTantoScript : MonoBehaviour
{
		/// <summary>
		/// Target picked in Start; null when no enemy existed, and it is read again when pushing
		/// barriers.
		/// </summary>
		GameObject Enemy;
		GameObject player;
		GameObject _LevelsUIManager;
		GameObject _StatsManager;

		GameObject DisappearObject;
		GameObject Plus1Object;
		float tantoDestroyDuration = 0.49f;

		void Start ()
		{
				Enemy = FindClosestEnemy ();
		
				player = GameObject.Find (GameManager.Instance.GetPlayerName ());

				if (Enemy != null) {
						// Aims one unit above the enemy; speed is 1.99 times the distance, so 4
						// units away gives 7.96 units per second, covering the gap in about the
						// 0.49 second lifetime.
						GetComponent<Rigidbody2D> ().velocity = (new Vector3 (Enemy.transform.position.x, Enemy.transform.position.y + (1.0f), Enemy.transform.position.z) - transform.position) * 1.99f;
				} else if (player.GetComponent<PlayerControllerScript> ().GetFacingRight ()) {
						// Fallback target: for a player at (0, 0) facing right it is x = 5 with y
						// drawn between -2 and 5.5.
						GetComponent<Rigidbody2D> ().velocity = (new Vector3 (player.transform.position.x + 5.0f, Random.Range (player.transform.position.y - 2.0f, player.transform.position.y + 5.5f), player.transform.position.z) - transform.position) * 1.99f;
				} else {
						GetComponent<Rigidbody2D> ().velocity = (new Vector3 (player.transform.position.x - 5.0f, Random.Range (player.transform.position.y - 2.0f, player.transform.position.y + 5.5f), player.transform.position.z) - transform.position) * 1.99f;
				}
				_LevelsUIManager = GameObject.Find ("_LevelsUIManager");
				_StatsManager = GameObject.Find ("_StatsManager");
				DisappearObject = GameObject.Find ("DisappearObject");
				Plus1Object = GameObject.Find ("Plus1Object");
				
				GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlayThrowWeaponEffect ();
				// Timed removal for blades that hit nothing.
				Destroy (gameObject, tantoDestroyDuration);
		}

		void Update ()
		{
				// Spins 18 degrees per frame in the opposite sense to the shuriken, even when the
				// game is not playing.
				transform.Rotate (0f, 0f, -18f);

		}


		/// <summary>
		/// Compares squared distances to skip square roots; the strict comparison keeps the first
		/// of equally distant enemies, and the result is null when none are tagged.
		/// </summary>
		GameObject FindClosestEnemy ()
		{
				GameObject[] gos = GameObject.FindGameObjectsWithTag ("Enemy");
				GameObject closest = null;
				float distance = Mathf.Infinity;
				Vector3 position = transform.position;

				foreach (GameObject go in gos) {
						Vector3 diff = go.transform.position - position;
						float curDistance = diff.sqrMagnitude;
						if (curDistance < distance) {
								closest = go;
								distance = curDistance;
						}
				}
				return closest;
		}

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
				// Untagged colliders end the handler at once.
				if (other.gameObject.tag == "Untagged")
						return;
		
				if (other.gameObject.tag == "Barriers" || other.gameObject.tag == "Pushable") {
						GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlaySpecificEffect (23, false);
						// Unity's overloaded equality also treats a destroyed target as null, so
						// after the target dies barriers are no longer pushed, though the blade is
						// still removed.
						if (Enemy != null) {
								if (other.gameObject.transform.parent != null)
										other.gameObject.transform.parent.GetComponent<Rigidbody2D> ().AddForce ((Enemy.transform.position - transform.position) * (5.0f), ForceMode2D.Impulse);
								else
										other.gameObject.transform.GetComponent<Rigidbody2D> ().AddForce ((Enemy.transform.position - transform.position) * (5.0f), ForceMode2D.Impulse);
						}

						Destroy (gameObject);
				}
		
				// Every enemy contact removes the blade; Destroy only takes effect at the end of
				// the frame, so the damage code below still runs.
				if (other.gameObject.tag == "Enemy") {
						Destroy (gameObject);
						_LevelsUIManager.GetComponent<LevelsUIManagerScript> ().ShowBloodPanelForEnemy ();
						GameObject.Find ("_SoundManager").GetComponent<SoundEffectManagerScript> ().PlayBloodSplashEffect ();
						_StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerCoins (1);

						if (other.gameObject.name.Contains ("AirNinja")) {
								other.gameObject.GetComponentInChildren<AirNinjaScript> ().UpdateHealth (-1);
								ShowPlus1 (other.gameObject.transform.position, 1);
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
								_LevelsUIManager.GetComponent<LevelsUIManagerScript> ().ShowBloodPanelForEnemy ();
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
								_LevelsUIManager.GetComponent<LevelsUIManagerScript> ().ShowBloodPanelForEnemy ();
								if (other.gameObject.GetComponent<ShinobiNinjaScript> ().GetHealth () <= 0) {
										_StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerKillsByLevel (1);
										ShowDisappear (other.gameObject.transform.position);
										Destroy (other.gameObject);
										return;
								}
						}	
                        // The health change uses the samurai object's own component, while the
                        // health check also searches its children.
                        if (other.gameObject.name.Contains("Samurai_Katana") ||
                            other.gameObject.name.Contains("Samurai_Armored") ||
                            other.gameObject.name.Contains("Samurai_Naginata")) {
							
							Destroy (transform.gameObject);

							other.gameObject.GetComponent<SamuraiArmoredScript> ().UpdateHealth (-1);
							_LevelsUIManager.GetComponent<LevelsUIManagerScript>().ShowBloodPanelForEnemy();
							ShowPlus1(other.gameObject.transform.position, 1);
							if (other.gameObject.GetComponentInChildren<SamuraiArmoredScript> ().GetHealth () <= 0) {
									_StatsManager.GetComponent<StatsManagerScript> ().UpdatePlayerKillsByLevel (1);
									ShowDisappear (other.gameObject.transform.position);
									Destroy (other.gameObject);
									// The destroyed samurai still exists until the end of the
									// frame, so its endOfLevelSamurai flag can still be read; a
									// set flag pauses the game.
									if (other.gameObject.GetComponentInChildren<SamuraiArmoredScript>().endOfLevelSamurai) {
										StateManager.gameState = GameState.PAUSED;
									}
									return;
							}
					}
				}
				if (other.gameObject.tag == "Explode") {
						// Pushes away from the player's current position with twice the offset as
						// impulse.
						other.gameObject.transform.GetComponent<Rigidbody2D> ().AddForce ((transform.position - player.transform.position) * (2.0f), ForceMode2D.Impulse);
						Destroy (gameObject);
						return;
				}
		}
}
