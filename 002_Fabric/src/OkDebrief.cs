using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The debrief's closing part: the coins collected, and a mark shown when the region was saved.
/// </summary>
public class OkDebrief : MonoBehaviour
{
	public Text txtCoins;
	public GameObject successMark;

	public void SetData(SummaryData data)
	{
		txtCoins.text = data.coinsCollected.ToString();
		successMark.SetActive(data.success);
	}
}
