using UnityEngine;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

/// <summary>
/// Persist data.
/// Saves the user info as JSON in userData.txt under the persistent data path, and reads it back
/// when made, as GameController.Awake does at start. The premium flag is not saved: only a purchase
/// or a restore through the store makes the player premium.
/// </summary>
public class PersistData
{
	private string FilePath {
		get {
			return Application.persistentDataPath + "/userData.txt";
		}
	}

	/// <summary>
	/// Reads back into the user info what the last session saved, if it saved anything.
	/// </summary>
	public PersistData ()
	{
		LoadUserJsonData ();
	}

	/// <summary>
	/// Saves the user info, overwriting the file.
	/// </summary>
	public void SaveUserJsonData ()
	{
		UserInfo userInfo = GameController.Instance.UserInfo;
		Dictionary<string, object> userJson = new Dictionary<string, object> ();
		userJson ["firstTimeApp"] = userInfo.GetIsFirstTimeApp;
		userJson ["firstTimePlay"] = userInfo.FirstTimePlay;
		userJson ["firstTutoDone"] = userInfo.IsFirstTutoDone;
		userJson ["music"] = userInfo.HasMusic;
		userJson ["sounds"] = userInfo.HasSounds;
		userJson ["lastRegion"] = userInfo.LastRegionIndex;
		userJson ["regionUnblocked"] = userInfo.RegionUnblocked;
		userJson ["regionUnderFire"] = userInfo.RegionUnderFire;
		userJson ["regionUnderMonster"] = userInfo.RegionUnderMonsterAttack;
		userJson ["regionBlocked"] = userInfo.RegionBlocked;

		using (StreamWriter sWriter = new StreamWriter (FilePath, false)) {
			sWriter.Write (Json.Serialize (userJson));
		}
	}

	private void LoadUserJsonData ()
	{
		if (!File.Exists (FilePath)) {
			return;
		}

		UserInfo userInfo = GameController.Instance.UserInfo;
		Dictionary<string, object> userJson = (Dictionary<string, object>)Json.Deserialize (File.ReadAllText (FilePath));
		userInfo.SetFirstTimeApp ((bool)userJson ["firstTimeApp"]);
		userInfo.FirstTimePlay = (bool)userJson ["firstTimePlay"];
		userInfo.IsFirstTutoDone = (bool)userJson ["firstTutoDone"];
		userInfo.HasMusic = (bool)userJson ["music"];
		userInfo.HasSounds = (bool)userJson ["sounds"];
		userInfo.LastRegionIndex = System.Convert.ToInt32 (userJson ["lastRegion"]);
		userInfo.RegionUnblocked = (List<object>)userJson ["regionUnblocked"];
		userInfo.RegionUnderFire = (List<object>)userJson ["regionUnderFire"];
		userInfo.RegionUnderMonsterAttack = (List<object>)userJson ["regionUnderMonster"];
		userInfo.RegionBlocked = (List<object>)userJson ["regionBlocked"];
	}
}
