/*
 * Links a toggle to GlobalData's game music switch: the toggle shows the stored value on start,
 * and valueChanged writes changes back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPlayGame : MonoBehaviour
{
    public GameObject toggle;
    void Start()
    {
        toggle.GetComponent<Toggle>().isOn = GlobalData.Instance.musicGame;
    }

    void Update()
    {

    }

    public void valueChanged(Toggle toggle)
    {
        GlobalData.Instance.musicGame = toggle.isOn;
    }
}
