/*
 * Pressing Escape stores the player's position in GlobalData and loads scene 0. The level index
 * goes only into this component's own field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMenu : MonoBehaviour
{
    public int sceneIndex;
    public GameObject player;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GlobalData.Instance.playerX = player.transform.position.x;
            GlobalData.Instance.playerY = player.transform.position.y;
            sceneIndex = SceneManager.GetActiveScene().buildIndex;
            SceneManager.LoadScene(0);
        }

    }
}
