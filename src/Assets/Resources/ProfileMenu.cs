/*
 * Draws the player profile card with Unity's immediate-mode GUI, but only while Memory.GameScreen
 * is "Profile". The skin is loaded from Resources on the first such OnGUI call, and that call
 * draws nothing; later calls draw the card. Each stat is drawn twice: first a shadow label shifted
 * slightly right and down, then the main label over it. Round and tournament wins, license class,
 * quarter-mile time, top speed and user name come from Memory; the other rows are fixed strings.
 * Memory.LicenseClass must be 0 to 5, because it indexes a six-entry name array and any other
 * value throws.
 */
using System;
using UnityEngine;
public class ProfileMenu : MonoBehaviour
{
    /// <summary>
    /// Starts null and is filled by the first OnGUI call that gets past the screen check.
    /// </summary>
    private GUISkin gSkin;
	void Start () 
    {
	
	}

    private void OnGUI()
    {
        
        // OnGUI runs several times per frame, once per GUI event, so this check exits early
        // whenever another screen is shown.
        if (Memory.GameScreen != "Profile")
            return;

        if (gSkin == null)
        {
            // If the asset is missing or is not a GUISkin, the cast leaves gSkin null, so every
            // call retries the load and draws nothing.
            gSkin = Resources.Load("GUI_Profile") as GUISkin;
            return;
        }

        GUI.skin = gSkin;
        // Orders this script's GUI against other OnGUI scripts; lower depth values draw on top.
        GUI.depth = 2;

        // the license by the names of TimingSystem's license tests; None before the first
        string license = new string[] { "None", "Street", "Pro", "Super Pro", "Advanced ET", "Top ET" }[Memory.LicenseClass];


        // Every rect is a fraction of the screen size, so the layout scales with resolution. For
        // example, on 1920×1080 the card starts at 0.044 × 1080 ≈ 47.5 px and is 0.71 × 1080 ≈ 767
        // px tall.
        GUI.Label(new Rect(0, .044f * Screen.height, Screen.width, .71f * Screen.height), "", "HeroCard");
        GUI.Label(new Rect(.22f * Screen.width, .0975f * Screen.height, .76f * Screen.width, .22f * Screen.height), Memory.UserName, "Name");


        // The shadow sits 0.003 of the width right of and 0.006 of the height below the main
        // label, and it is drawn first so the "Text" style label lands on top. Rows step down by
        // 0.065 of the height: 0.25, 0.315, 0.38 and so on.
        GUI.Label(new Rect(.303f * Screen.width, .256f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Round Wins: " + Memory.TotalWins, "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .25f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Round Wins: " + Memory.TotalWins, "Text");

        GUI.Label(new Rect(.303f * Screen.width, .321f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Tournament Wins: " + Memory.TournamentWins, "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .315f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Tournament Wins: " + Memory.TournamentWins, "Text");

        GUI.Label(new Rect(.303f * Screen.width, .386f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Win Ratio: 74%", "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .38f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Win Ratio: 74%", "Text");

        GUI.Label(new Rect(.303f * Screen.width, .451f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Overall Ranking: #473,000", "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .445f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Overall Ranking: #473,000", "Text");

        GUI.Label(new Rect(.303f * Screen.width, .516f * Screen.height, .76f * Screen.width, .11f * Screen.height), "License Class: " + license, "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .51f * Screen.height, .76f * Screen.width, .11f * Screen.height), "License Class: " + license, "Text");

        GUI.Label(new Rect(.303f * Screen.width, .581f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Level: 12/100", "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .575f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Level: 12/100", "Text");

        GUI.Label(new Rect(.303f * Screen.width, .646f * Screen.height, .76f * Screen.width, .11f * Screen.height), "(50 Wins Until Next Level)", "TextShadow");
        GUI.Label(new Rect(.3f * Screen.width, .64f * Screen.height, .76f * Screen.width, .11f * Screen.height), "(50 Wins Until Next Level)", "Text");

        // The second column starts at 0.65 of the width and uses the same row steps and shadow
        // offsets as the first.
        GUI.Label(new Rect(.653f * Screen.width, .256f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Vehicles Owned: 14", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .25f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Vehicles Owned: 14", "Text");

        GUI.Label(new Rect(.653f * Screen.width, .321f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Elapsed Time (1/8): 4.82 sec", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .315f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Elapsed Time (1/8): 4.82 sec", "Text");

        // Two-decimal format, so 4.8 shows as "4.80" and 11.237 as "11.24".
        GUI.Label(new Rect(.653f * Screen.width, .386f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Elapsed Time (1/4): " + Memory.LowET.ToString("0.00") + " sec", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .38f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Elapsed Time (1/4): " + Memory.LowET.ToString("0.00") + " sec", "Text");

        GUI.Label(new Rect(.653f * Screen.width, .451f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Top Speed (1/8): 159 mph", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .445f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Top Speed (1/8): 159 mph", "Text");

        // TopMPH is concatenated with its default ToString, with no rounding format.
        GUI.Label(new Rect(.653f * Screen.width, .516f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Top Speed (1/4): " + Memory.TopMPH + " mph", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .51f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Top Speed (1/4): " + Memory.TopMPH + " mph", "Text");

        GUI.Label(new Rect(.653f * Screen.width, .581f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Best Light (Std Tree): 0.003", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .575f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Best Light (Std Tree): 0.003", "Text");

        GUI.Label(new Rect(.653f * Screen.width, .646f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Best Light (Pro Tree): 0.040", "TextShadow");
        GUI.Label(new Rect(.65f * Screen.width, .64f * Screen.height, .76f * Screen.width, .11f * Screen.height), "Best Light (Pro Tree): 0.040", "Text");
        
    }
}
