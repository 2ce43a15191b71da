/*
 * Draws a per-round panel in the lower middle of the screen during tournament play outside the
 * garage and replays, and removes itself once DriverInput.DestroyBio is set or the garage scene
 * loads.
 */
using UnityEngine;

public class CompBio : MonoBehaviour {
	private GUISkin gSkin;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(DriverInput.DestroyBio || Application.loadedLevelName == "_Garage"){
			// Passing this removes only this component, not its GameObject.
			Destroy(this);	
		}
	}
	
	void OnGUI(){
		if(Application.loadedLevelName == "_Garage") return;
		if(!Memory.GameSubScreen.Contains("Tournament")) return;
		if(Memory.Replay) return;
		// The call that loads the skin draws nothing; drawing starts on the next OnGUI call.
		if(gSkin == null){
			gSkin = Resources.Load("GUI_Bio") as GUISkin;
		}else{
		GUI.skin = gSkin;
		GUI.depth = 0;
		if(Memory.RoundNumber == 1){
		// With empty text, the round's style alone decides what appears; round numbers other than
		// 1 to 4 draw nothing.
		GUI.Label(new Rect(0.39f * Screen.width, 0.72f * Screen.height, 0.4f * Screen.width, 0.3f * Screen.height), string.Empty, Memory.Round1[0]);
			}else if(Memory.RoundNumber == 2){
		GUI.Label(new Rect(0.39f * Screen.width, 0.72f * Screen.height, 0.4f * Screen.width, 0.3f * Screen.height), string.Empty, Memory.Round2[0]);
			}else if(Memory.RoundNumber == 3){
		GUI.Label(new Rect(0.39f * Screen.width, 0.72f * Screen.height, 0.4f * Screen.width, 0.3f * Screen.height), string.Empty, Memory.Round3[0]);
			}else if(Memory.RoundNumber == 4){
		GUI.Label(new Rect(0.39f * Screen.width, 0.72f * Screen.height, 0.4f * Screen.width, 0.3f * Screen.height), string.Empty, Memory.Round4);
			}
		}
	}
}
