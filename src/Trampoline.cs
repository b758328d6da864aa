/*
 * On player contact, fires the isOn animation trigger and replaces the inspector-set player's
 * velocity with (velocityX, velocityY), which is (-2, 13) by default.
 */
using UnityEngine;

public class Trampoline : MonoBehaviour
{
    public GameObject player;
    public float velocityX = -2f;
    public float velocityY = 13f;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GetComponent<Animator>().SetTrigger("isOn");
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityX, velocityY);
        }
    }
}
