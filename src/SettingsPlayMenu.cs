/*
 * Links a toggle to GlobalData's menu music switch: the toggle shows the stored value on start,
 * and valueChanged writes changes back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPlayMenu : MonoBehaviour
{
    public GameObject toggle;
    void Start()
    {
        toggle.GetComponent<Toggle>().isOn = GlobalData.Instance.musicMenu;
    }

    void Update()
    {

    }

    public void valueChanged(Toggle toggle)
    {
        GlobalData.Instance.musicMenu = toggle.isOn;
    }
}
