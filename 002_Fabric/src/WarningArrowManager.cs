/*
 * Lays out warning arrows for troubled regions on both sides of the screen. Every arrow is hidden
 * first, then one arrow is shown for each region on its side.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarningArrowManager : MonoBehaviour {

	public WarningArrow[] leftWarningArrow;
	public WarningArrow[] rightWarningArrow;

	float _heightDivision;
	float _heightFrame = 0.50f;
	float _halfHeightFrame = 0.25f;

	void Start()
	{
		foreach (WarningArrow w in rightWarningArrow) {
			w.ActivateWarningArrow (false);
		}
		foreach (WarningArrow w in leftWarningArrow) {
			w.ActivateWarningArrow (false);
		}
	}



    /// <summary>
    /// Each side's arrow array must hold at least as many arrows as there are regions in the
    /// matching list.
    /// </summary>
    public void ActivateWarningArrows(List<IslandRegion> leftR, List<IslandRegion> rightR)
    {
        foreach (WarningArrow w in rightWarningArrow)
        {
            w.ActivateWarningArrow(false);
        }
        foreach (WarningArrow w in leftWarningArrow)
        {
            w.ActivateWarningArrow(false);
        }

        // Arrows are spread evenly over the middle half of the screen height, at y = 0.5 *
        // (i+1)/(n+1) + 0.25. With 3 regions this gives 0.375, 0.5 and 0.625, and with none the
        // loop does nothing.
        _heightDivision = 1f / (leftR.Count + 1);
        for (int i = 0; i < leftR.Count; i++)
        {
            leftWarningArrow[i].ActivateWarningArrow((_heightFrame * (_heightDivision * (i + 1))) + _halfHeightFrame, leftR[i]);
        }

        _heightDivision = 1f / (rightR.Count + 1);
        for (int i = 0; i < rightR.Count; i++)
        {
            rightWarningArrow[i].ActivateWarningArrow((_heightFrame * (_heightDivision * (i + 1))) + _halfHeightFrame, rightR[i]);
        }
    }

	/// <summary>
	/// Passes the flag to Enable on every arrow on both sides.
	/// </summary>
	public void Enable(bool _enable)
	{
		foreach (WarningArrow w in rightWarningArrow) {
			w.Enable (_enable);
		}
		foreach (WarningArrow w in leftWarningArrow) {
			w.Enable (_enable);
		}
	}

	
}
