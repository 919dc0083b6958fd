/*
 * Empty virtual hooks for input feedback visuals; subclasses override only the overloads they use.
 */
using UnityEngine;

public class InputGraphics : MonoBehaviour {

    public virtual void StartGraphics() { }

    public virtual void UpdateGraphics() { }

    public virtual void UpdateGraphics(int value) { }

    public virtual void UpdateGraphics(float value) { }
}
