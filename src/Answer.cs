/*
 * One draggable answer slot: Init records its start position, ResetPosition restores it, and
 * CheckAnswer hands the shown sprite or text to the owning panel.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Answer : MonoBehaviour
{
    public QuestionPanel       questionPanel;
    public TextMeshProUGUI     text;
    public Image               image;

    private Vector3            _startPosition;
    
    public void Init()
    {
        // Must run before any ResetPosition, or the answer moves to the zero vector.
        _startPosition = transform.localPosition;
    }

    public void CheckAnswer()
    {
        if (questionPanel.IsImageQuestion()) {
            questionPanel.CheckAnswer(image.sprite);
        }
        else if (questionPanel.IsTextQuestion()) {
            questionPanel.CheckAnswer(text.text);
        }
        else {
            throw new Exception("No correct anser found. Should be impossible!");
        }
    }

    public void ResetPosition()
    {
        transform.localPosition = _startPosition;
    }
}
