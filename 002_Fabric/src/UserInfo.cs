using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// User info.
/// What the game knows of the player: language, settings, progress on the island and whether the
/// full version was bought. PersistData saves it and reads it back.
/// </summary>
public class UserInfo
{
	#region Attributes
	private string _language = "en";
	private bool _isFirstTimeApp = true;
	private bool _firstTimePlay = true;
	private bool _isPremium = false;
	private bool _hasMusic = true;
	private bool _hasSounds = true;
	private bool _isFirstTutoDone = false;
	private bool _isTutorialOn = false;
	private int _lastRegionIndex = 0;

	/// <summary>
	/// Region names (their SceneToLoad member names) by state.
	/// </summary>
	private List<object> _regionUnblocked = new List<object> ();
	private List<object> _regionUnderFire = new List<object> ();
	private List<object> _regionUnderMonsterAttack = new List<object> ();
	private List<object> _regionBlocked = new List<object> ();
	#endregion Attributes

	#region Language
	/// <summary>
	/// The language code Localization reads: es, en, pt, it, ge or fr.
	/// </summary>
	public string Language {
		get {
			return _language;
		}
	}

	/// <summary>
	/// Sets the language from the device's. Languages the game has no texts for fall back to English.
	/// </summary>
	/// <param name="language">The device's language.</param>
	public void SetLanguage (SystemLanguage language)
	{
		switch (language) {
		case SystemLanguage.Spanish:
			_language = "es";
			break;
		case SystemLanguage.Portuguese:
			_language = "pt";
			break;
		case SystemLanguage.Italian:
			_language = "it";
			break;
		case SystemLanguage.German:
			_language = "ge";
			break;
		case SystemLanguage.French:
			_language = "fr";
			break;
		default:
			_language = "en";
			break;
		}
	}
	#endregion Language

	#region First Times
	/// <summary>
	/// True until the island has been set up once.
	/// </summary>
	public bool GetIsFirstTimeApp {
		get {
			return _isFirstTimeApp;
		}
	}

	public void SetFirstTimeApp (bool isFirstTime)
	{
		_isFirstTimeApp = isFirstTime;
	}

	/// <summary>
	/// True until the first level has been opened; that first level skips the ad.
	/// </summary>
	public bool FirstTimePlay {
		get {
			return _firstTimePlay;
		}
		set {
			_firstTimePlay = value;
		}
	}
	#endregion First Times

	#region Premium
	/// <summary>
	/// Whether the full version was bought or restored in this session.
	/// </summary>
	public bool IsPremium {
		get {
			return _isPremium;
		}
	}

	/// <summary>
	/// Called by the store screen only after a purchase or restore went through.
	/// </summary>
	public void MakePremium (bool isPremium)
	{
		_isPremium = isPremium;
	}
	#endregion Premium

	#region Settings
	public bool HasMusic {
		get {
			return _hasMusic;
		}
		set {
			_hasMusic = value;
		}
	}

	public bool HasSounds {
		get {
			return _hasSounds;
		}
		set {
			_hasSounds = value;
		}
	}
	#endregion Settings

	#region Tutorial
	/// <summary>
	/// Set once the player has gone through the first tutorial.
	/// </summary>
	public bool IsFirstTutoDone {
		get {
			return _isFirstTutoDone;
		}
		set {
			_isFirstTutoDone = value;
		}
	}

	/// <summary>
	/// True while a tutorial is running.
	/// </summary>
	public bool IsTutorialOn {
		get {
			return _isTutorialOn;
		}
		set {
			_isTutorialOn = value;
		}
	}
	#endregion Tutorial

	#region Regions
	/// <summary>
	/// Index of the region the board showed last.
	/// </summary>
	public int LastRegionIndex {
		get {
			return _lastRegionIndex;
		}
		set {
			_lastRegionIndex = value;
		}
	}

	/// <summary>
	/// How hard the levels are: one step for each region the player has freed.
	/// </summary>
	public int LevelDifficulty {
		get {
			return _regionUnblocked.Count;
		}
	}

	public List<object> RegionUnblocked {
		get {
			return _regionUnblocked;
		}
		set {
			_regionUnblocked = value;
		}
	}

	public List<object> RegionUnderFire {
		get {
			return _regionUnderFire;
		}
		set {
			_regionUnderFire = value;
		}
	}

	public List<object> RegionUnderMonsterAttack {
		get {
			return _regionUnderMonsterAttack;
		}
		set {
			_regionUnderMonsterAttack = value;
		}
	}

	public List<object> RegionBlocked {
		get {
			return _regionBlocked;
		}
		set {
			_regionBlocked = value;
		}
	}

	/// <summary>
	/// Moves the region to the freed list, out of every other.
	/// </summary>
	/// <param name="regionName">Region name.</param>
	public void SetRegionAsUnblocked (string regionName)
	{
		_regionUnderFire.Remove (regionName);
		_regionUnderMonsterAttack.Remove (regionName);
		_regionBlocked.Remove (regionName);
		if (!_regionUnblocked.Contains (regionName)) {
			_regionUnblocked.Add (regionName);
		}
	}
	#endregion Regions
}
