/*
 * Visual state for a toggle. SetState swaps the main image and an optional second image between
 * their on and off sprites. The press handlers recolour the optional text and can also rescale it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleState : MonoBehaviour {
    public Image toggleImage;
    public Sprite spriteOn;
    public Sprite spriteOff;
    public Image secToggleImage;
    public Sprite secSpriteOn;
    public Sprite secSpriteOff;
    public Text text;
    public Color normalColor;
    public Color onPressedColor;
    public bool scale;
    public Vector3 scaleVec;

    public void SetState(bool isOn){
        // secToggleImage may be null and is then skipped, while toggleImage is always set.
        if(isOn){
            if(secToggleImage!=null)
                secToggleImage.sprite = secSpriteOn;
            toggleImage.sprite = spriteOn;
        }
        else{
            if(secToggleImage!=null)
                secToggleImage.sprite = secSpriteOff;
            toggleImage.sprite = spriteOff;
        }
    }

    public void OnPressed(){
        if(text != null){
            text.color = onPressedColor;
            // Scaling applies only when both text is present and scale is true.
            if(scale)
                text.transform.localScale = scaleVec;
        }
    }

    public void OnPointerUp(){
        if(text != null){
            text.color = normalColor;
            if(scale)
                text.transform.localScale = Vector3.one;
        }
    }
}
