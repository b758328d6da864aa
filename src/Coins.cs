/*
 * Collects a coin when the player touches it: the coin's GameObject name is recorded in the shared
 * taken-coins list, one point is added and the coin is destroyed.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // A name already in the list is not counted twice.
            foreach (var coin in GlobalData.Instance.destroyedCoins)
            {
                if (gameObject.name == coin)
                {
                    return;
                }
            }
            GlobalData.Instance.scores++;
            GlobalData.Instance.destroyedCoins.Add(gameObject.name);
            Destroy(gameObject);
        }
    }
}
