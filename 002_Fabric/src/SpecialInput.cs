/*
 * Base for special inputs. It starts disabled; StartInput enables per-frame UpdateInput calls and
 * starts the graphic, and EndInput fires endCallback and then disables itself.
 */
using UnityEngine;
using UnityEngine.Events;

public class SpecialInput : MonoBehaviour {

    public UnityEvent endCallback;
    public InputGraphics graphic;

    private void Awake()
    {
        enabled = false;
    }

    public virtual void StartInput()
    {
        enabled = true;
        if(graphic != null)
        graphic.StartGraphics();
    }    

    public virtual void DoAction() { }

    private void Update()
    {
        UpdateInput();
    }

    public virtual void UpdateInput() { }

    public virtual void EndInput()
    {
		if(endCallback != null)
        {
			endCallback.Invoke();
        }
        enabled = false;
    }
}
