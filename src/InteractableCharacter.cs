/*
 * Clickable scene character that swaps its image, plays its clip, shows a timed speech bubble and
 * plays its Animation unless locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractableCharacter : MonoBehaviour
{
    public Sprite       nextPic;
    public AudioClip    Audio;

    public RectTransform    Sprechblase;

    bool                    clicked;
    bool                    locked;

    public void setNextImage()
    {
        GetComponent<Image>().sprite = nextPic;
        clicked = true;
    }

    public void setLock(bool value)
    {
        locked = value;
    }

    public void playSound(int index)
    {
        Core.SoundManager.PlaySFX(index);
    }

    public void playSound()
    {
        Core.SoundManager.PlaySFX(Audio);
    }

    public void setNextImageWithDelay(float delay)
    {
        // Invoke calls by method name, so renaming setNextImage or hideBubble stops these delayed
        // calls.
        Invoke("setNextImage", delay);
    }

    void showBubble()
    {
        Sprechblase.gameObject.SetActive(true);
    }

    void hideBubble()
    {
        Sprechblase.gameObject.SetActive(false);
    }

    public void showSpeechBubbleFor(float duration)
    {
        // The hide is scheduled from now, so a second call before it fires adds another pending
        // hide.
        showBubble();
        Invoke("hideBubble", duration);
    }

    public void PlayMyAnimation()
    {
        // Controller.PlayAnimation triggers this on its schedule; setLock(true) suppresses it.
        if (!locked)
        {
            GetComponent<Animation>().Play();
        }
    }
}
