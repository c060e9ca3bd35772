/*
 * When the scene starts, chooses loop sounds from the active scene's name, starting a background
 * track by string key and an ambient track by LoopSounds value through the inherited
 * PlayLoopSound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundScript : Ace {

    string LevelName;


    // Use this for initialization
    void Start () {


        LevelName = SceneManager.GetActiveScene().name;

        // The checks are separate ifs, so a name containing several keywords starts every matching
        // pair, and a name with none starts no sound.
        if (LevelName.Contains("Forest")) {
            PlayLoopSound("ForestLevelBG");
            PlayLoopSound(LoopSounds.ForestLevel_AmbientNoise);
        }
        if (LevelName.Contains("Street")) {
            PlayLoopSound("StreetLevelBG");
            PlayLoopSound(LoopSounds.StreetLevel_AmbientNoise);
        }

        if (LevelName.Contains("Airport")) {
            PlayLoopSound("AirportLevelBG");
            PlayLoopSound(LoopSounds.AirportLevel_AmbientNoise);
        }


    }



}
