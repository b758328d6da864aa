/*
 * On player contact, stores the inspector-set spawn point, loads scene loadScene and records
 * currentScene as the level. The two indexes are set separately and need not match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
    public float playerX;
    public float playerY;
    public int loadScene = 1;
    public int currentScene = 2;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GlobalData.Instance.playerX = playerX;
            GlobalData.Instance.playerY = playerY;
            SceneManager.LoadScene(loadScene);
            GlobalData.Instance.currentScene = currentScene;
        }
    }
}
