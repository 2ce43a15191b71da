/*
 * Each frame, picks which of two garage audio clips plays from the current screen name in
 * Memory.GameScreen and the value of MainMenu.Condition. Both clips stop off the garage screens
 * and on "GarageMyCars" or "GarageMyCar"; "Restored" plays GarageRestored, "Turn Key" plays
 * GarageTurnKey, and "Builder" silences both.
 */
using System;
using UnityEngine;

public class GarageSounds : MonoBehaviour {
	public AudioSource GarageRestored;
	public AudioSource GarageTurnKey;
	public GarageSounds () {
	}
	void Start () {
	}
	void Update () {
		if (Memory.GameScreen.Contains ("Garage") == false) {
			this.GarageTurnKey.Stop ();
			this.GarageRestored.Stop ();
		} else if (Memory.GameScreen.Contains ("Garage") == true && Memory.GameScreen == "GarageMyCars") {
			this.GarageTurnKey.Stop ();
			this.GarageRestored.Stop ();
		} else if (Memory.GameScreen.Contains ("Garage") == true && Memory.GameScreen == "GarageMyCar") {
			this.GarageTurnKey.Stop ();
			this.GarageRestored.Stop ();
		} else if (MainMenu.Condition == "Restored" && GarageRestored.isPlaying == false) {
			this.GarageTurnKey.Stop ();
			this.GarageRestored.Play ();
		} else if (MainMenu.Condition == "Turn Key" && GarageTurnKey.isPlaying == false) {
			this.GarageRestored.Stop ();
			this.GarageTurnKey.Play ();
		} else if (MainMenu.Condition == "Restored" || MainMenu.Condition == "Turn Key") {
		} else if (MainMenu.Condition == "Builder") {
			this.GarageRestored.Stop ();
			this.GarageTurnKey.Stop ();
		}
	}
}
