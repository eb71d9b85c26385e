using UnityEngine;
using UnityEngine.UI;

public class AlphaRaycaster : MonoBehaviour
{
    public float AlphaThreshold = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        // Clicks on pixels with alpha below AlphaThreshold pass through.
        GetComponent<Image>().alphaHitTestMinimumThreshold = AlphaThreshold;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
