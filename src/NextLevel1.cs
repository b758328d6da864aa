/*
 * On player contact, loads build index 1 and records level 1, leaving the stored spawn point
 * unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel1 : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            SceneManager.LoadScene(1);
            GlobalData.Instance.currentScene = 1;
        }
    }
}
