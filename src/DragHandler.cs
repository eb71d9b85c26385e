/*
 * Drag behaviour for an answer: it follows the pointer while its panel is unlocked. On release
 * inside dropSlot it locks the panel, snaps into the slot and checks the answer; otherwise it
 * returns home.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public Answer            answerPanel;

    public RectTransform dropSlot;

    public void OnDrag(PointerEventData eventData)
    {
        if (!answerPanel.questionPanel.Locked) {
           transform.position = Input.mousePosition;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!answerPanel.questionPanel.Locked) {
            if (RectTransformUtility.RectangleContainsScreenPoint(dropSlot, Input.mousePosition)) {
                // Locking first keeps the other answers from being dragged until ResetPanel clears
                // the lock.
                answerPanel.questionPanel.Locked = true;
                transform.localPosition = dropSlot.localPosition;
                Core.SoundManager.PlaySFX(Core.Model.Database.soundData.sfxSounds[1]);
                answerPanel.CheckAnswer();
            }
            else {
                Core.SoundManager.PlaySFX(Core.Model.Database.soundData.sfxSounds[2]);
                answerPanel.ResetPosition();
            }
        }
    }
}
