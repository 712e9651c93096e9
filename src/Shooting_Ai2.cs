/*
 * Makes one enemy fire at the player while the third trigger zone is occupied. Each frame Update
 * faces the enemy toward target and, if shootingOn_Trigger_Three is still armed, disarms it and
 * starts the firing coroutine, so only one loop runs at a time. Each pass of that loop is one
 * shot: it plays the AudioSource, takes 50 from the shared Playerdamage.playerhealth and now and
 * then shrinks the health bar. It may also set LevelControll.death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shooting_Ai2 : MonoBehaviour
{
	private bool shootingOn_Trigger_Three = false;

	public Transform target;

	public GameObject muzzleflash;

	public AudioClip ak47fire;

	public hitbody hb;

	public Image health;

	public RuntimeAnimatorController boldman_gunfire;

	public RuntimeAnimatorController nullson;

	private void Start()
	{
		this.shootingOn_Trigger_Three = true;
	}

	private void Update()
	{
		// Leaving the zone hides the flash, stops the running loop and re-arms the flag, so the
		// next entry starts a new loop and never a second one.
		if (!Trigger_Sensor.triggerthree)
		{
			this.muzzleflash.SetActive(false);
			base.StopAllCoroutines();
			this.shootingOn_Trigger_Three = true;
		}
		if (Trigger_Sensor.triggerthree)
		{
			base.transform.LookAt(this.target);
		}
		if (Trigger_Sensor.triggerthree && this.shootingOn_Trigger_Three)
		{
			this.shootingOn_Trigger_Three = false;
			base.StartCoroutine(this.TypeThree_Shooting_Delay());
		}
	}

	/// <summary>
	/// Once hb.stop ends the loop inside the zone, the flag is left false, and no new loop starts
	/// until the zone empties and is entered again.
	/// </summary>
	private IEnumerator TypeThree_Shooting_Delay()
	{
		// hb.stop is checked only once per shot, so a shot already waiting still lands.
		while (Trigger_Sensor.triggerthree && !this.hb.stop)
		{
			// Both branches here fire every 0.19 s (0.1 s then 0.09 s). Only untagged enemies
			// switch the animator controller to nullson during the second wait.
			if (base.gameObject.tag == "moving_enemy")
			{
				yield return new WaitForSeconds(0.1f);
				this.muzzleflash.SetActive(false);
				yield return new WaitForSeconds(0.09f);
				base.gameObject.GetComponent<AudioSource>().Play();
				Playerdamage.playerhealth -= 50;
				// The bar shrinks only on every other shot. From 800, the shot to 750 is skipped
				// and the shot to 700 takes a step.
				if (Playerdamage.playerhealth % 100 == 0)
				{
					// The step depends on LevelControll.l: 0.02 for 5 or 6, 0.025 for 7, 0.03 for
					// 8 or 9, and 0.009 otherwise. At 0.03 a full bar empties after about 34
					// steps, roughly 68 shots.
					switch (LevelControll.l)
					{
					case 5:
						this.health.fillAmount -= 0.02f;
						// fillAmount cannot go below 0, so the step that passes zero leaves
						// exactly 0 and this equality holds.
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 6:
						this.health.fillAmount -= 0.02f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 7:
						this.health.fillAmount -= 0.025f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 8:
						this.health.fillAmount -= 0.03f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 9:
						this.health.fillAmount -= 0.03f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					default:
						this.health.fillAmount -= 0.009f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					}
				}
				// The flash stays visible until the first wait of the next shot ends.
				this.muzzleflash.SetActive(true);
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
				this.muzzleflash.SetActive(false);
				base.gameObject.GetComponent<Animator>().runtimeAnimatorController = this.nullson;
				yield return new WaitForSeconds(0.09f);
				base.gameObject.GetComponent<AudioSource>().Play();
				Playerdamage.playerhealth -= 50;
				if (Playerdamage.playerhealth % 100 == 0)
				{
					switch (LevelControll.l)
					{
					case 5:
						this.health.fillAmount -= 0.02f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 6:
						this.health.fillAmount -= 0.02f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 7:
						this.health.fillAmount -= 0.025f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 8:
						this.health.fillAmount -= 0.03f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					case 9:
						this.health.fillAmount -= 0.03f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					default:
						this.health.fillAmount -= 0.009f;
						if (this.health.fillAmount == 0f)
						{
							LevelControll.death = true;
							Playerdamage.playerhealth = 0;
						}
						break;
					}
				}
				// boldman_gunfire is put back before the flash and assigned again on every shot.
				base.gameObject.GetComponent<Animator>().runtimeAnimatorController = this.boldman_gunfire;
				this.muzzleflash.SetActive(true);
			}
		}
	}
}
