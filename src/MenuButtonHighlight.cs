/*
 * Recolours a menu button's label as the pointer enters and leaves it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuButtonHighlight : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Text text;

    public void OnPointerEnter(PointerEventData eventData)
    {
        text.color = Color.yellow;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Alpha is 0, so the label stays fully transparent until the pointer returns.
        text.color = new Color(1, 0.7f, 0.1f, 0f);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
