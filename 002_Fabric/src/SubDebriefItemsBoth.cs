/*
 * Keeps the item's authored placement in the boss layout, and resets scale and anchored position
 * to defaults without a boss.
 */
using UnityEngine;

public class SubDebriefItemsBoth : BothDebriefItems {

    protected override void WithBossSetting(){
        
    }

    protected override void WithoutBossSetting(){
        _rect.localScale = Vector3.one;
        _rect.anchoredPosition = Vector2.zero;
    }
}
