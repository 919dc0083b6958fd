/*
 * Shows one of three icons for a region's state. Awake subscribes to the region's state event and
 * draws the current state at once.
 */
using UnityEngine;

public class RegionStateIcon : MonoBehaviour {

	public IslandRegion region;

	public GameObject disaster;
	public GameObject blocked;
	public GameObject idle;

	void Awake () {
		region.regionStateDelegate += (rs) => {
			ShowStateIcon(rs);
		};

		ShowStateIcon(region.GetRegionState());
	}

	private void ShowStateIcon(RegionStates rs) {
		// Both attack states share the disaster icon. Selected matches none of the three, so every
		// icon is hidden.
		disaster.SetActive(rs == RegionStates.UnderFire || rs == RegionStates.UnderMonsterAttack);
		idle.SetActive(rs == RegionStates.Idle);
		blocked.SetActive(rs == RegionStates.Blocked);
	}
}
