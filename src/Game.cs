/*
 * Game is the level's central object. Awake stores the instance in the static inst, so other code
 * can reach it, for example the example program's final print of Game.inst.litIcons. Start looks
 * up the name of the chosen level in levels, stores it in scoreAndStats and sets beginPlay.
 * SetIcon and ResetIcon keep litIcons as a list with no duplicates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
Game - the level's one game object: options, play state and the HUD icons
*/

[System.Serializable]
public class Game : MonoBehaviour
{
    public static Game inst;

    // player prefs and options
    public int pprefsGameDifficulty = 2;
    public int pprefsWhichLevel = 0;
    public bool pprefsShowHit = true;
    public bool pbsCanSFX = true;
    public bool pbsSmokeAndFire = true;
    public bool pbsGlow = true;
    public bool pbsMotionBlur = false;
    public int pbsCastShadows = 1;
    public bool pbsShowFPS = false;
    public int buildNumber = 1;
    public int numCPUsSpawn = 3;
    public string[] levels = { "00Demo", "Ring", "Alpine", "Lava", "Monoliths" };
    public float[] times = { 0.0f, 3.0f };

    // play state
    public bool beginPlay = false;
    public bool endGame = false;
    public bool bomberLaunched = false;
    public bool dropShipSent = false;
    public bool animateCamera = false;
    public bool missileCamFollow = false;
    public bool selfDestructShell = false;
    public bool projectileInFlight = false;
    public float TerrainBoundsX;
    public float TerrainBoundsY;
    public Hashtable scoreAndStats = new Hashtable();

    // the HUD icons that are lit
    public List<string> litIcons = new List<string>();

    public void Awake () {
        inst = this;
    }

    public void Start () {
        // pprefsWhichLevel must be 0 to 4, the indices of levels; any other value throws
        // IndexOutOfRangeException here before beginPlay is set.
        scoreAndStats["level"] = levels[pprefsWhichLevel];
        beginPlay = true;
    }

    public void SetIcon ( string iconName ) {
        // A name that is already lit is not added again, so a single Remove in ResetIcon is enough
        // to turn it off.
        if (!litIcons.Contains(iconName)) litIcons.Add(iconName);
    }

    public void ResetIcon ( string iconName ) {
        litIcons.Remove(iconName);
    }
}
