/*
 * Scene prop that swaps its Image to NeuesBild, now or after a delay, and plays a clip through
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractableObject : MonoBehaviour
{
    public Sprite NeuesBild;
    public AudioClip Audio;

    void Start()
    {
    }

    void Update()
    {

    }

    public void setNextImage() {

        GetComponent<Image>().sprite = NeuesBild;
    }

    public void playSound(int index)
    {
        Core.SoundManager.PlaySFX(index);
    }

    public void playSound()
    {
        Core.SoundManager.PlaySFX(Audio);
    }

    public void setNextImageWithDelay(float delay) {
        // Invoke targets setNextImage by name.
        Invoke("setNextImage", delay);
    }
}
