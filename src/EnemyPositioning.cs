/*
 * Drives a scripted enemy through a repeating timed cycle of three cover points while
 * Trigger_Sensor.triggertwo is set and hb.stop is clear. One timer, advanced by frame time, picks
 * the phase and wraps to 0 at 45 seconds. In each phase the enemy runs to its point, then faces
 * target and alternates firing with crouching in fixed windows. Firing frames against a standing
 * player drain the shared Playerdamage.playerhealth and the health image, and set
 * LevelControll.death when the image empties.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class EnemyPositioning : MonoBehaviour {
	public float movementSpeed=0.006f;
	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	public GameObject target;
	/// <summary>
	/// Phase thresholds in seconds of timer: phase one runs while timer is at most changePosition1,
	/// phase two from just above 10 up to changePosition2, and phase three once timer exceeds
	/// changePosition3.
	/// </summary>
	public float changePosition1=15;
	public float changePosition2=30;
	public float changePosition3=30;
	/// <summary>
	/// Its crouched flag shields the player: shots then skip damage and trial, though the firing
	/// sound and animation still play.
	/// </summary>
	public FPSRigidBodyWalker cro;
	public hitbody hb;
	public RuntimeAnimatorController run;
	public RuntimeAnimatorController fire;
	public RuntimeAnimatorController crunchidle;
	public float timer=0;

	public AudioClip ak47;
	public Image health;
	public GameObject trial;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		// When halted or untriggered, trial is hidden and the gun sound disabled, but timer is
		// kept, so the cycle resumes where it left off.
		if (hb.stop || !Trigger_Sensor.triggertwo) {
			trial.SetActive (false);
			gameObject.GetComponent<AudioSource> ().enabled = false;

		} else {

				// Inside this branch triggertwo is already true, so the phase depends only on
				// timer. With the defaults it overlaps phase two while timer is above 10 and at
				// most 15, and both blocks then run in the same frame.
				if ((Trigger_Sensor.triggertwo ||LevelControll.lev6_open_enem) && timer <= changePosition1) {
					timer += Time.deltaTime;
					if (transform.position != Pos1.transform.position) {
						trial.SetActive (false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						transform.position = Vector3.MoveTowards (transform.position, Pos1.transform.position, movementSpeed * Time.deltaTime);
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
						transform.LookAt (Pos1.transform.position);
					}
					if (transform.position == Pos1.transform.position) {
						transform.LookAt (target.transform.position);

						// The enemy shoots outside the 8 to 12 second window and crouches inside
						// it, which the complementary check below handles.
						if (timer < 8 || timer > 12) {
							if (!cro.crouched) {
								trial.SetActive (true);
							// Damage is applied every frame while firing, so two frames remove
							// 100. For example, 100 becomes 50 and then 0, and only the second
							// frame, landing on a multiple of 100, shrinks the bar.
							Playerdamage.playerhealth -= 50;
							// Bar step per level: 0.008 for levels 5 to 7 and any unlisted level,
							// 0.009 for level 8, and 0.010 for level 9.
							switch(LevelControll.l){
							case 5:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.008f;
									// Death is flagged only when the fill reads exactly 0, and
									// playerhealth is then pinned to 0.
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							case 6:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.008f;
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							case 7:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.008f;
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							case 8:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.009f;
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							case 9:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.010f;
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							default:
								if (Playerdamage.playerhealth % 100 == 0) {
									health.fillAmount = health.fillAmount - 0.008f;
									if (health.fillAmount == 0) {
										LevelControll.death = true;
										Playerdamage.playerhealth=0;
									}
								}
								break;
							}
						}
						gameObject.GetComponent<AudioSource>().enabled = true;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = fire;
						}
					if (timer >= 8 && timer <= 12 ) {
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
					}
				}
			// Phase two uses the 21 to 27 second crouch window and a fixed 0.005 bar step for
			// every level.
			if (Trigger_Sensor.triggertwo &&timer>10 && timer<=changePosition2 ) {
				timer += Time.deltaTime;
				if (transform.position != Pos2.transform.position) {
					trial.SetActive(false);
					gameObject.GetComponent<AudioSource> ().enabled = false;
					transform.position = Vector3.MoveTowards (transform.position, Pos2.transform.position, movementSpeed * Time.deltaTime);
					gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
					transform.LookAt (Pos2.transform.position);
				}
				if (transform.position == Pos2.transform.position) {
					transform.LookAt (target.transform.position);
					if (timer < 21 || timer > 27) {
						if (!cro.crouched) {
							trial.SetActive(true);
							Playerdamage.playerhealth -= 50;
							if (Playerdamage.playerhealth % 100 == 0) {
								health.fillAmount = health.fillAmount - 0.005f;
								if (health.fillAmount == 0) {
									LevelControll.death = true;
									Playerdamage.playerhealth=0;
								}
							}
						}
						gameObject.GetComponent<AudioSource> ().enabled = true;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = fire;

					}
					if (timer >= 21 && timer <= 27) {
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
				}
			}
			// Phase three needs timer strictly above changePosition3, so with both defaults at 30
			// it begins right after phase two ends.
			if (Trigger_Sensor.triggertwo &&timer > changePosition3) {
				timer += Time.deltaTime;
				if (transform.position != Pos3.transform.position) {
					trial.SetActive(false);
					gameObject.GetComponent<AudioSource> ().enabled = false;
					transform.position = Vector3.MoveTowards (transform.position, Pos3.transform.position, movementSpeed * Time.deltaTime);
					gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
					transform.LookAt (Pos3.transform.position);
				}
				if (transform.position == Pos3.transform.position) {
					transform.LookAt (target.transform.position);
					if (timer < 38 || timer > 42) {
						if (!cro.crouched) {
							trial.SetActive(true);
							Playerdamage.playerhealth -= 50;
							if (Playerdamage.playerhealth % 100 == 0) {
								health.fillAmount = health.fillAmount - 0.005f;
								if (health.fillAmount == 0) {
									LevelControll.death = true;
									Playerdamage.playerhealth=0;
								}
							}
						}
						gameObject.GetComponent<AudioSource> ().enabled = true;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = fire;
					}
					if (timer >= 38 && timer <= 42) {		
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
				}
				// Wrapping at 45 restarts the cycle, so the enemy then runs from Pos3 back to
				// Pos1.
				if (timer >= 45) {
					timer = 0;
				}
			}
		}
	
	}
}
