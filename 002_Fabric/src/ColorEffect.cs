/*
 * Copies color onto the assigned UI Image every frame, also in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ColorEffect : MonoBehaviour
{
    public Color color;
    public Image image;

    private void Update()
    {
        if (image != null)
        {
            image.color = color;
        }
    }

}
