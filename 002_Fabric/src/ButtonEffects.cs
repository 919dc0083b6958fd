/*
 * Base class for press effects. On Awake it caches the sibling Button and its Image, or removes
 * itself if no Button is present, and subclasses override the empty press hooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEffects : MonoBehaviour
 {

    protected Button _localButton;
    protected Image _imageDefault;

    void Awake() {

        _localButton = GetComponent<Button>();

        if (_localButton == null) {

            DebugUtils.Log("Component Button in " + gameObject.name + " is Missing. In order to add effects on it component button must exist. This component will be destroy");
            Destroy(this);
       
        } else {

            _imageDefault = _localButton.image;        
        }

    }

    public virtual void OnPressedDown() {

    }

    public virtual void OnPressedUp() {

    }

}
