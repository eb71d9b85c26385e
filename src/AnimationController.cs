/*
 * Assigns a clip from myAnims, by index, to the legacy Animation component and plays the assigned
 * clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    public Animation animController;
    public List<AnimationClip> myAnims;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setAnimClip(int index)
    {
        // Out-of-range indexes throw.
        animController.clip = myAnims[index];
    }

    public void playActualClip()
    {
        animController.Play();
    }
}
