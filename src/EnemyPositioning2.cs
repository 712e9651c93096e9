/*
 * Runs a second scripted enemy on the same three-point timed cycle, started by the static
 * GameControlleroverall.fireRecognize flag instead of a trigger sensor. Unlike the first enemy, it
 * shoots only inside the 8 to 12, 21 to 27 and 38 to 42 second windows and crouches outside them.
 * Each firing frame against a standing player takes 50 health and, on multiples of 100, a fixed
 * 0.005 off the health image in every phase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class EnemyPositioning2 : MonoBehaviour {
	public float movementSpeed=0.006f;
	public GameObject Pos1;
	public GameObject Pos2;
	public GameObject Pos3;
	public GameObject target;
	public float changePosition1=15;
	public float changePosition2=30;
	public float changePosition3=30;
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
		// Halting only hides trial; the AudioSource keeps whatever state it had, and timer is left
		// as it was.
		if (hb.stop ) {
			trial.SetActive (false);

		} else {

			// fireRecognize is reset to false when GameControlleroverall starts, so this enemy
			// stays idle until the flag is set.
			if (GameControlleroverall.fireRecognize && timer <= changePosition1) {
				timer += Time.deltaTime;
				if (transform.position != Pos1.transform.position) {
					trial.SetActive(false);
					gameObject.GetComponent<AudioSource> ().enabled = false;
					// The enemy moves at movementSpeed units per second toward Pos1, and
					// MoveTowards stops exactly on the point, which lets the equality test below
					// succeed.
					transform.position = Vector3.MoveTowards (transform.position, Pos1.transform.position, movementSpeed * Time.deltaTime);
					gameObject.GetComponent<Animator> ().runtimeAnimatorController = run;
					transform.LookAt (Pos1.transform.position);
				}
				if (transform.position == Pos1.transform.position) {
					transform.LookAt (target.transform.position);
					// The fire controller is assigned inside the crouch check and again after it,
					// so a crouching player still sees and hears firing, only without damage or
					// trial.
					if (timer >= 8 && timer <= 12) {
						if (!cro.crouched) {
							gameObject.GetComponent<Animator> ().runtimeAnimatorController = fire;
							trial.SetActive(true);
							Playerdamage.playerhealth -= 50;
							// At 50 per frame, the bar shrinks every second firing frame. For
							// example, going from 150 to 100 shrinks it, while going from 100 to
							// 50 does not.
							if (Playerdamage.playerhealth % 100 == 0) {
								health.fillAmount = health.fillAmount - 0.005f;
								// Death is flagged only when the fill reads exactly 0.
								if (health.fillAmount == 0) {
									LevelControll.death = true;
									Playerdamage.playerhealth=0;
								}
							}
						}
						gameObject.GetComponent<AudioSource>().enabled = true;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = fire;
					}
					if (timer < 8 || timer > 12) {
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
				}
			}
			// Phase two overlaps phase one while timer is above 10 and at most changePosition1,
			// and both blocks then advance timer and move the enemy in the same frame.
			if (GameControlleroverall.fireRecognize && timer>10 && timer<=changePosition2 ) {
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
					if (timer >= 21 && timer <= 27) {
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
					if (timer < 21 || timer > 27) {
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
				}
			}
			// Phase three starts once timer is past changePosition3 and runs until the reset
			// below.
			if (GameControlleroverall.fireRecognize && timer > changePosition3) {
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
					if (timer >= 38 && timer <= 42) {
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
					if (timer < 38 || timer > 42) {
						trial.SetActive(false);
						gameObject.GetComponent<AudioSource> ().enabled = false;
						gameObject.GetComponent<Animator> ().runtimeAnimatorController = crunchidle;
					}
				}
				// At 45 seconds the cycle restarts, sending the enemy back toward Pos1.
				if (timer >= 45) {
					timer = 0;
				}
			}
		}

	}
}
