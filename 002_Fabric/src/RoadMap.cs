/*
 * Level progress map that subscribes to the ObstacleGenerator's traveled-distance callback. It
 * moves the matchbox icon from the bar's left edge to its right as the fraction goes from 0 to 1
 * and stretches the orange fill to reach it. The boss icon, when present and the level uses a
 * boss, starts a little to the right and moves 1.2 times as fast.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoadMap : MonoBehaviour {

	ObstacleGenerator obstacleManager;

	public RectTransform roadBar, matchboxIcon, bossIcon,orangeMap;
	Vector2 widthRect;
	float _startPos;
	float _finalPos;
	float _startPosBoss;
	bool _hasBoss;

	private Vector2 iconPos;

	void Start () {

		widthRect = orangeMap.sizeDelta;

		_hasBoss = GameObject.FindGameObjectWithTag("GameManager").GetComponent<BaseLevelManager>().UseBoss;

		obstacleManager = GameObject.FindGameObjectWithTag("ObstacleToInclude").GetComponent<ObstacleGenerator>();
		obstacleManager.distanceTraveledDelegate += delegate (float f) {
			RoadMapTraveledAmount(f);
		};
		
		if(bossIcon != null) { 
			bossIcon.gameObject.SetActive(_hasBoss); 
		}

		// Positions are in anchored units centred on the bar; for example, a width of 400 gives
		// -200 to 200.
		_startPos = roadBar.rect.width / 2 * -1;
		_startPosBoss = _startPos + (bossIcon != null ? bossIcon.sizeDelta.x * .8f : 0f);
		_finalPos = roadBar.rect.width / 2;

		iconPos = matchboxIcon.anchoredPosition;

		RoadMapTraveledAmount(0);
	}
	
	public void RoadMapTraveledAmount(float f) 
	{
		iconPos.x = Mathf.Lerp(_startPos, _finalPos, f);
		matchboxIcon.anchoredPosition = iconPos;

		// The fill width is the distance from the orange map's anchored x to the icon.
		widthRect.x = Mathf.Abs(matchboxIcon.anchoredPosition.x - orangeMap.anchoredPosition.x);

		orangeMap.sizeDelta = widthRect;

		// Lerp clamps, so with the 1.2 factor the boss icon reaches the end at about f = 0.83.
		iconPos.x = Mathf.Lerp(_startPosBoss, _finalPos, f * 1.2f);

		if(bossIcon != null && _hasBoss) {

			bossIcon.anchoredPosition = iconPos;
		}
	}
}
