/*
 * When the player enters this trigger, stores the inspector-set respawn point and the active
 * level's build index in GlobalData, then loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public float playerX;
    public float playerY;

    public int sceneIndex;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GlobalData.Instance.playerX = playerX;
            GlobalData.Instance.playerY = playerY;
            sceneIndex = SceneManager.GetActiveScene().buildIndex;
            GlobalData.Instance.currentScene = sceneIndex;
            SceneManager.LoadScene(0);
        }
    }
}
