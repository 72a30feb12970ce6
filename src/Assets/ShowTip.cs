/*
 * Shows the assigned image above this object while a pointer is held on it, and hides it on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShowTip : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public Image m_showObj;
    public void OnPointerDown(PointerEventData eventData) {
        // The image is moved on each press, so it follows this object's current position.
        m_showObj.transform.position = transform.position + new Vector3(0, 1, 0);
        m_showObj.gameObject.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData) {
        m_showObj.gameObject.SetActive(false);
    }
}
