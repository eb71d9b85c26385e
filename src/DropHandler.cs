/*
 * Only logs when a drop lands with the pointer inside this object's rectangle; answer drops are
 * judged in DragHandler.OnEndDrag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class DropHandler : MonoBehaviour, IDropHandler
{
    public void OnDrop(PointerEventData eventData)
    {
        if (RectTransformUtility.RectangleContainsScreenPoint(transform as RectTransform, Input.mousePosition))
        {
            Debug.Log("We are  over the panel!");
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
