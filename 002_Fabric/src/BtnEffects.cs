/*
 * While the button is pressed, swaps its Image and sets the text to the pressed colour; on release
 * it restores the default Image and the normal colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnEffects : ButtonEffects {

    [Header("Sprite Effects")]
    [Space]
    public Image imagePressed;

    [Space]
    [Header("Text Effects")]
    public Text text;
    public Color normal_Color, pressed_Color;

    public override void OnPressedDown() {

        if (imagePressed != null) {

            // This assigns the Button's image reference, not a sprite; _imageDefault was cached in
            // ButtonEffects.Awake.
            _localButton.image = imagePressed;
        }

        if (text != null) {

            text.color = pressed_Color;
        }

    }

    public override void OnPressedUp() {

        if (imagePressed != null) {

            // The restore happens only when a pressed image exists, matching the condition used on
            // press.
            _localButton.image = _imageDefault;
        }

        if (text != null) {

            text.color = normal_Color;
        }

    }

}
