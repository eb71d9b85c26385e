/*
 * Spawns NumberOfNPC objects at the origin on start, each showing a yellow "@" at size 96. When
 * SpawnType is 0 it uses TextMeshPro, and otherwise it uses the legacy TextMesh with TheFont, so
 * both text components render the same content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 12;

        public Font TheFont;

        void Awake()
        {
        }


        // Start is called before the first frame update
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Any nonzero value, not only 1, takes the TextMesh path, which needs TheFont
                // assigned.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // TextMesh draws through its Renderer, so the font's material must be set
                    // there for the glyphs to use the font atlas.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
