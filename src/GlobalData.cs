/*
 * Holds the lives, score, level, respawn point, collected coin names and audio settings that are
 * shared across scenes, in one object kept alive through scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalData : MonoBehaviour
{
    public static GlobalData Instance;

    public int remainingLives;
    public int scores;
    public int totalScores;
    public int currentScene;
    public float playerX;
    public float playerY;
    public List<string> destroyedCoins;
    public bool musicGame = true;
    public bool musicMenu = true;
    public float musicVolume = 0.5f;
    public bool isStart = true;

    void Awake()
    {
        // The first instance becomes Instance, and any later copy, such as one in a reloaded
        // scene, destroys itself so that its field values are discarded.
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
            destroyedCoins = new List<string>();
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
}
