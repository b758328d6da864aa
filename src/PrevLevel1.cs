/*
 * On player contact, sets the spawn point to (40.47, 4.16), loads build index 1 and records level
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrevLevel1 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GlobalData.Instance.playerX = 40.47f;
            GlobalData.Instance.playerY = 4.16f;
            SceneManager.LoadScene(1);
            GlobalData.Instance.currentScene = 1;
        }
    }
}
