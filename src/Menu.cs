/*
 * Runs the main menu: it sets lives, score, labels and panels from GlobalData when the scene
 * opens, handles Escape, and provides button handlers to start, save, load, open settings and
 * quit. Save and Load mirror each other through PlayerPrefs keys. A stored level index of 0 means
 * there is no level to return to.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject panelSettings;
    public GameObject panelGameOver;
    public GameObject panelSaved;
    public GameObject levelText;
    public GameObject levelScores;
    public GameObject levelLives;
    public int totalGameScores;

    void Start()
    {
        // The first time the menu opens with isStart set, lives become 3 and score 0. The flag is
        // then cleared so that later visits keep these values.
        if (GlobalData.Instance.isStart)
        {
            GlobalData.Instance.isStart = false;
            GlobalData.Instance.remainingLives = 3;
            GlobalData.Instance.scores = 0;
        }
        // With no lives left the stored level is dropped, so neither Escape nor the level label
        // points at a level.
        if (GlobalData.Instance.remainingLives == 0)
        {
            GlobalData.Instance.currentScene = 0;
        }
        panelSettings.GetComponent<Canvas>().enabled = false;
        panelSaved.GetComponent<Canvas>().enabled = false;
        panelGameOver.GetComponent<Canvas>().enabled = (GlobalData.Instance.remainingLives == 0);
        levelText.GetComponent<Text>().text = GlobalData.Instance.currentScene.ToString();
        levelScores.GetComponent<Text>().text = GlobalData.Instance.scores.ToString() + "/" + totalGameScores.ToString();
        levelLives.GetComponent<Text>().text = GlobalData.Instance.remainingLives.ToString();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape closes the game over panel first, then the settings panel, and resumes the
            // stored level only when neither is open.
            if (panelGameOver.GetComponent<Canvas>().enabled)
            {
                panelGameOver.GetComponent<Canvas>().enabled = false;
                return;
            }
            if (panelSettings.GetComponent<Canvas>().enabled)
            {
                panelSettings.GetComponent<Canvas>().enabled = false;
                return;
            }
            if (GlobalData.Instance.currentScene != 0)
            {
                SceneManager.LoadScene(GlobalData.Instance.currentScene);
            }
        }
    }

    public void StartGame()
    {
        // LoadScene completes on the next frame, so the values set below are in place before level
        // 1's Player.Start reads the spawn point.
        SceneManager.LoadScene(1);
        GlobalData.Instance.playerX = -12f;
        GlobalData.Instance.playerY = -2.2f;
        GlobalData.Instance.destroyedCoins.Clear();
        GlobalData.Instance.scores = 0;
        GlobalData.Instance.remainingLives = 3;
    }

    public void Save()
    {
        PlayerPrefs.SetInt("remainingLives", GlobalData.Instance.remainingLives);
        PlayerPrefs.SetInt("scores", GlobalData.Instance.scores);
        PlayerPrefs.SetInt("currentScene", GlobalData.Instance.currentScene);
        PlayerPrefs.SetFloat("playerX", GlobalData.Instance.playerX);
        PlayerPrefs.SetFloat("playerY", GlobalData.Instance.playerY);
        PlayerPrefs.SetString("isStart", GlobalData.Instance.isStart.ToString());

        // Coin names are stored under destroyedCoin0, destroyedCoin1 and so on, with the count
        // saved so Load knows how many keys to read.
        PlayerPrefs.SetInt("destroyedCoinsCount", GlobalData.Instance.destroyedCoins.Count);
        for (int i = 0; i < GlobalData.Instance.destroyedCoins.Count; i++)
        {
            PlayerPrefs.SetString("destroyedCoin" + i, GlobalData.Instance.destroyedCoins[i]);
        }
        panelSaved.GetComponent<Canvas>().enabled = true;
        // Invoke finds the method by its name string, so renaming hideCanvasSaved stops the notice
        // from hiding after 1.5 seconds.
        Invoke("hideCanvasSaved", 1.5f);
    }

    private void hideCanvasSaved()
    {
        panelSaved.GetComponent<Canvas>().enabled = false;
    }

    public void Load()
    {
        try
        {
            // Keys that are missing fall back to 3 lives, score 0 and level 0.
            GlobalData.Instance.remainingLives = PlayerPrefs.GetInt("remainingLives", 3);
            GlobalData.Instance.scores = PlayerPrefs.GetInt("scores", 0);
            GlobalData.Instance.currentScene = PlayerPrefs.GetInt("currentScene", 0);
            GlobalData.Instance.playerX = PlayerPrefs.GetFloat("playerX", 0);
            GlobalData.Instance.playerY = PlayerPrefs.GetFloat("playerY", 0);
            // Save writes "True" or "False"; parsed without regard to case.
            GlobalData.Instance.isStart = bool.Parse(PlayerPrefs.GetString("isStart", "true"));

            // The saved names replace the list in memory.
            GlobalData.Instance.destroyedCoins.Clear();
            int count = PlayerPrefs.GetInt("destroyedCoinsCount", 0);
            for (int i = 0; i < count; i++)
            {
                GlobalData.Instance.destroyedCoins.Add(PlayerPrefs.GetString("destroyedCoin" + i, ""));
            }
            // A loaded level of 0 keeps the menu open, and any other index is loaded at once.
            if (GlobalData.Instance.currentScene != 0)
            {
                SceneManager.LoadScene(GlobalData.Instance.currentScene);
            }
        }
        catch (Exception e)
        {
            // On failure, lives, score, level and the start flag return to new-game values, while
            // coin names and position keep whatever was already set.
            GlobalData.Instance.remainingLives = 3;
            GlobalData.Instance.scores = 0;
            GlobalData.Instance.currentScene = 0;
            GlobalData.Instance.isStart = true;
            Debug.LogError(e);
        }
    }

    public void Settings()
    {
        panelSettings.GetComponent<Canvas>().enabled = true;
    }

    public void ExitSettings()
    {
        panelSettings.GetComponent<Canvas>().enabled = false;
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
