/*
 * Debrief item shown only when the boss flag passed to Init matches its own _withBoss, and hidden
 * otherwise.
 */
using UnityEngine;

public class DebriefItems : MonoBehaviour {

    public bool _withBoss;

    protected RectTransform _rect;

    public virtual void Init(bool _isWithBoss) {

        this.gameObject.SetActive(_isWithBoss == _withBoss);
        _rect = GetComponent<RectTransform>();
    }
}
