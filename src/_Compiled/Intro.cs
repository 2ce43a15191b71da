/*
 * Runs at startup. It mutes audio unless the player has a saved car or a music choice. When
 * CarIndex is 0, it also gives the car a random plate and default vehicle and paint strings. It
 * then loads the "_Garage" scene.
 */
using System;
using UnityEngine;

public class Intro : MonoBehaviour {
	public Intro () {
	}
	void Awake () {
		// Awake runs before Start, so audio stays paused until Start checks the saved preferences.
		AudioListener.pause = true;
	}
	void Start () {
		if (PlayerPrefs.HasKey ("CarIndex") == true || PlayerPrefs.GetInt ("MusicChoice") != 0) {
			AudioListener.pause = false;
		}
	}
	void Update () {
	}
	void OnGUI () {
		if (Memory.CarIndex == 0) {
			string sAbcd = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			// The integer Random.Range excludes its maximum, so each index is 0 to 25 and always
			// picks one letter.
			string sGroup = sAbcd.Substring (UnityEngine.Random.Range (0, 26), 1) + sAbcd.Substring (UnityEngine.Random.Range (0, 26), 1) + sAbcd.Substring (UnityEngine.Random.Range (0, 26), 1);
			if (sGroup == "ASS") {
				sGroup = "ABC";
			}
			// The number is 10 to 998, giving a plate such as "457-QRT".
			Memory.PlateID = 	UnityEngine.Random.Range(10 , 999) + "-" + sGroup;
			Memory.VehicleID = "0100000200023010001000100099075050000000010000000000325215210010010010000015155050000000000000000000";
			Memory.PaintID =	"0000020002309910001000100010000001030976001000100010001000000100079599100010001000100000010309760010001000100010000001000795991000100010001000000103097600100010001000100000010007950";
		}
		Application.LoadLevel ("_Garage");
	}
}
