/*
 * Shows the end-of-level debrief. InitDebrief hands the summary to the OK panel, sets each item to
 * the boss or non-boss layout and plays the matching clip, with an extra sound for two named
 * levels. OkScreen then loads the island main scene with the summary's success flag and region.
 */
using UnityEngine;

public class Debrief : MonoBehaviour {

    public DebriefItems[] debriefItems;

    public OkDebrief ok;

    public Animation _anim;
    public Animation _animOK;
    public string DebWithBoss = "DebriefWithBoss";
    public string DebWithoutBoss = "DebriefWithoutBoss";


    SummaryData _sumData;

    void Start(){
		this.enabled = false;
	}

	/// <summary>
	/// withBoss selects the boss or non-boss layout for each item and which animation clip plays.
	/// </summary>
	public void InitDebrief(bool withBoss, SummaryData _data) {
        ok.SetData(_data);
        _sumData = _data;

        foreach(DebriefItems d in debriefItems) {

            d.Init(withBoss);
        }

        //Play Parts of Animations
        if(withBoss) {

            _anim.Play(DebWithBoss);
            
            #region AUDIO 
            // Level names are compared as exact strings, and any other level plays no sound here.
            if(GameController.Instance.inGameData.LevelName == "SUBMARINE"){
                GameController.Instance.AudioManager.PlaySound(11,1);
            }else if(GameController.Instance.inGameData.LevelName == "DESERT"){
                GameController.Instance.AudioManager.PlaySound(14,1);
            }
            #endregion

        } else {

            _anim.Play(DebWithoutBoss);
        }

    }

    public void OkScreen() {

        // This reads _sumData, so InitDebrief must have run before OkScreen is called.
        MainMenuData data = new MainMenuData(_sumData.success, _sumData.regionId);

        GameController.Instance.sceneManager.Load(SceneManager.SceneToLoad.ISLAND_MAINS, ScreenIds.RESOURCES_SCREENS.LOADING_SUMMARY, data);
    }
}
