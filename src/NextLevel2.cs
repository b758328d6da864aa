/*
 * On player contact, sets the spawn point to (-8.9, 1.48), loads build index 2 and records level 2
 * for Player.Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel2 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GlobalData.Instance.playerX = -8.9f;
            GlobalData.Instance.playerY = 1.48f;
            SceneManager.LoadScene(2);
            GlobalData.Instance.currentScene = 2;
        }
    }
}
