/*
 * Holds the string keys for audio clips, with each value equal to its field name. SingleShotSounds
 * covers one-off effects, and LoopSounds covers background music and ambient loops.
 */
using UnityEngine;

public class SingleShotSounds
{
    public static string Click = "Click";
    public static string Shoot = "Shoot";
    public static string BottleBreakSound = "BottleBreakSound";
    public static string LevelFinish="LevelFinish";
    public static string GameOver="GameOver";
}

public class LoopSounds
{
    public static string MainMenuBG = "MainMenuBG";
    public static string ForestLevelBG = "ForestLevelBG";
    public static string StreetLevelBG = "StreetLevelBG";
    public static string AirportLevelBG = "AirportLevelBG";


    /// <summary>
    /// Each level has its own ambient noise key, kept apart from that level's music key above.
    /// </summary>
    public static string AirportLevel_AmbientNoise = "AirportLevel_AmbientNoise";
    public static string StreetLevel_AmbientNoise = "StreetLevel_AmbientNoise";
    public static string ForestLevel_AmbientNoise = "ForestLevel_AmbientNoise";
}
