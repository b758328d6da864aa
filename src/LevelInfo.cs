/*
 * Drives a level's HUD: on start it removes coins whose names are already recorded as collected,
 * and each frame it writes the level number, score and lives into Text components.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfo : MonoBehaviour
{
    public GameObject levelNumber;
    public GameObject levelScores;
    public GameObject levelLives;
    public GameObject[] coins;

    void Start()
    {
        // Matching is by GameObject name, so coins taken earlier stay gone when the player returns
        // to the level.
        foreach (var coin in coins)
        {
            foreach (var destroyedCoin in GlobalData.Instance.destroyedCoins)
            {
                if (coin.name == destroyedCoin)
                {
                    Destroy(coin);
                    break;
                }
            }
        }
    }

    void Update()
    {
        levelNumber.GetComponent<Text>().text = GlobalData.Instance.currentScene.ToString();
        levelScores.GetComponent<Text>().text = GlobalData.Instance.scores.ToString();
        levelLives.GetComponent<Text>().text = GlobalData.Instance.remainingLives.ToString();
    }
}
