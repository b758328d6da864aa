/*
 * Holds a reference to a coin text object, and its update methods do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerShowCoins : MonoBehaviour
{
    public GameObject coinText;



    void Start()
    {
    }

    void Update()
    {

    }
}
