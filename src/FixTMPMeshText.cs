/*
 * Swaps curly apostrophes in the assigned TextMeshPro text for straight ones at start.
 */
using UnityEngine;
using TMPro;

public class FixTMPMeshText : MonoBehaviour
{
    public TextMeshPro textMesh;

    void Start()
    {
        if (textMesh != null)
        {
            textMesh.text = textMesh.text.Replace("’", "'");
        }
    }
}
