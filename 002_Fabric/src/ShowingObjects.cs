/*
 * Reveals AnimationManager objects one per UpdateGraphics call, after StartGraphics hides them all
 * at zero scale. _index counts the calls; once it equals the list size, further calls only log.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowingObjects : InputGraphics {

    public enum ShowType
    {
        Random,
        InOrder
    }

    public List<AnimationManager> objectsToShow = new List<AnimationManager>();
    public ShowType showType;

    private AnimationManager _itemToShow;
    private int _index;

    public override void StartGraphics()
    {
        _index = 0;
        HideAll();
    }

    public override void UpdateGraphics()
    {
        if(_index == objectsToShow.Count)
        {
            Debug.Log("You are trying to Update Graphics but all objects where used");
            return;
        }

        if (showType == ShowType.Random)
        {
            // Random picks ignore _index and may repeat an object. _index still limits the total
            // number of reveals to the list count.
            _itemToShow = objectsToShow[Random.Range(0, objectsToShow.Count)];
        }
        else if (showType == ShowType.InOrder)
        {
            _itemToShow = objectsToShow[_index];
        }

        _itemToShow.PlayAnimation();
        _index++;
    }

    void HideAll()
    {
        for (int i = 0, length = objectsToShow.Count; i < length; i++)
        {
            objectsToShow[i].ScaleAndHide(Vector3.zero);
        }
    }
}
