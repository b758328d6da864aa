/*
 * Takes a life on player contact. At zero lives scene 0 loads; otherwise the first loaded scene
 * reloads, and the player reappears at the stored spawn point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restarter : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GlobalData.Instance.remainingLives--;
            if (GlobalData.Instance.remainingLives == 0)
            {
                SceneManager.LoadScene(0);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
            }
        }
    }
}
