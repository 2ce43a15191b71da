/*
 * Shows the string saved under the PlayerPrefs key "VehicleID1", read once in Start, in a text
 * field covering the middle 80% of the screen.
 */
using UnityEngine;

public class Ver1Memory : MonoBehaviour
{
    private GUISkin gSkin;

    private string VehicleID;

	// Use this for initialization
	void Start () 
    {
        VehicleID = PlayerPrefs.GetString("VehicleID1");
	}
	
    void OnGUI()
    {
        // The call that loads the skin draws nothing, so the field first appears on the next OnGUI
        // pass.
        if (gSkin == null)
        {
            gSkin = Resources.Load("GUI_Main") as GUISkin;
        }
        else
        {
            GUI.skin = gSkin;
            GUI.depth = 2;

            GUI.TextField(new Rect(0.1f * Screen.width, 0.1f * Screen.height, 0.8f * Screen.width, 0.8f * Screen.height), VehicleID, "TableRow" + Memory.ScreenWidth);
        }
    
    }
	
}
