/*
 * Sets the shared isOverUI label to False whenever the pointer enters this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BGscript : MonoBehaviour,
IPointerEnterHandler {
    public Text isOverUI;
    public void OnPointerEnter(PointerEventData eventData)
   {
     isOverUI.text = "False";
   }
}
