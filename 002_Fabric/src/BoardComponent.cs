/*
 * Wires the island board's controls (zoom wheel, region ball, play button and warning arrows) to
 * each other, to the island and to an optional tutorial. Init subscribes handlers to their events,
 * so it must run once before input arrives; a second call would add every handler again. When the
 * wheel reports locked, the ball steps between regions and shows region icons; when unlocked, it
 * pans freely and shows pan arrows. Play sends the island to the ball's current index. The play
 * button stays inert until EnableFirstTimePlayButton sets _init, and SetLockStatus gates both the
 * wheel and the button.
 */
using UnityEngine;
using System.Collections.Generic;
public class BoardComponent : MonoBehaviour {

	public ZoomWheel3D wheel;
	public IslandBall3D rotation;
	public PlayButton playButton;
	public IslandB _island;
	
	public GameObject content;
	public Animation ballInOut;
	public WarningArrowManager warningArrow;

	/// <summary>
	/// Stays false until EnableFirstTimePlayButton runs, so every EnablePlayButton call before then
	/// does nothing.
	/// </summary>
	bool _init = false;
	TutoManager tuto;
	
	/// <summary>
	/// Mirrors the last locked flag from the wheel; true selects the region-level hints and allows
	/// the BallInPlace hint.
	/// </summary>
	bool _isOutOfRegion = true;
	/// <summary>
	/// Set by SetLockStatus and ANDed into every enable of the wheel and play button.
	/// </summary>
	bool _isUnlocked = true;

	public void Init (int i) {

		// The ball stores i+1 as its current index and i as its target before the shared setup
		// runs.
		rotation.SetRegionIndex (i);

		Init ();

	}

	public void Init () {
		// The tutorial exists only until the first one is done; otherwise tuto stays null and
		// every hint call below is skipped.
		if(!GameController.Instance.UserInfo.IsFirstTutoDone){
			GameObject tutoManager = GameObject.FindGameObjectWithTag("TutoManager");
			if(tutoManager != null){
				tuto = tutoManager.GetComponent<TutoManager>();
			}else{
				// Falls back to instantiating the prefab from Resources when no tagged instance is
				// in the scene.
				tuto = Instantiate(Resources.Load("TutoManager") as GameObject).GetComponent<TutoManager>();
				
			}
			GameController.Instance.UserInfo.IsTutorialOn = true;
		}
		// Needs an object tagged Island with an IslandB; if none is found, this line throws.
		_island = GameObject.FindGameObjectWithTag("Island").GetComponent<IslandB>();
			
		rotation.Init ();
		
		playButton.playDelegate += () => {
			if(!GameController.Instance.UserAnalytics.boardBeforePlay){ 
				AnalyticsManager.Instance.LogCustomEvent("screen_island_playFirst");
				GameController.Instance.UserAnalytics.boardBeforePlay = true;
			}			
			InputType(TutoEnum.Play);
			// Uses the ball's current index, not its pending target.
			_island.GoToRegion(rotation.GetIndexRegion());
		};

		// Runs when a zoom finishes. Locked restores the region textures and icon; unlocked
		// switches to the arrow ball texture and shows the pan arrows. The angle is reset and
		// EsferaShow replays.
		wheel.zoomDelegate += (bool lockd) => {
			_isOutOfRegion = lockd;
			EnablePlayButton(true);
			
			rotation.IsLocked = lockd;
			// Stop first so the show clip restarts even if the hide clip is still running.
			ballInOut.Stop();
			if (lockd) {				
				rotation.internalIcon.material.SetTexture("_MainTex", rotation.regionTexture);
				rotation.myRenderer.material.SetTexture("_MainTex", rotation.regionBallTexture);
			} else {
				rotation.myRenderer.material.SetTexture("_MainTex", rotation.arrowBallTexture);
			}
			rotation.internalIcon.enabled = lockd;
			rotation.panArrow.SetRendererEnabled(!lockd);
			rotation.resetAngle ();
			ballInOut.Play("EsferaShow");
			
			_island.ShowRegionDetails(lockd);
			
			// Face hints only appear inside a region.
			if(!lockd && tuto!=null){
				tuto.ShowHint(TutoEnum.Faces1);
				tuto.ShowHint(TutoEnum.Faces2);
			}
		};

		// Runs as a zoom starts: disables Play and hides the ball. Unlocked reports ZoomIn to the
		// tutorial, locked reports ZoomOut.
		wheel.startingZoomDelegate += (bool lockd) => {
			InputType(!lockd ? TutoEnum.ZoomIn : TutoEnum.ZoomOut);

			EnablePlayButton(false);

			rotation.IsLocked = lockd;
			ballInOut.Stop();	
			ballInOut.Play("EsferaHide");
		};

		rotation.regionSelectedDelegate += (leftR, rightR) => {
			CrisisArrow(leftR, rightR);
		};

		rotation.moveBallToNextRegion += () => {
			InputType(TutoEnum.MatchboxBall);
		};

		// Arrows on either side jump the ball straight to the named region.
		foreach (WarningArrow _leftArrow in warningArrow.leftWarningArrow) {
			_leftArrow.playArrow += (iRegName) => {
				rotation.GoToStraightToRegion(iRegName);
			};
		}
		
		foreach (WarningArrow _rightArrow in warningArrow.rightWarningArrow) {
			_rightArrow.playArrow += (iRegName) => {
				rotation.GoToStraightToRegion(iRegName);
			};
		}
		// Starts on the saved region order index when in-game data exists, else on region 0.
		if(GameController.Instance.inGameData!=null){
			rotation.GoToNextRegion(GameController.Instance.inGameData.IndexRegionOrder);
		}else{
			rotation.GoToNextRegion(0);
		}

		// The tutorial is initialised last, after the handlers and the starting region are set.
		if (tuto != null) { //TUTO
			tuto.Init(this);
		}
	}

	public void SetActiveContent (bool enable)
	{
		content.SetActive(enable);
	}

	/// <summary>
	/// The wheel and Play also need the board unlocked; rotation and the warning arrows follow
	/// enable alone.
	/// </summary>
	public void EnableInputs (bool enable) {

		wheel.Enable(enable && _isUnlocked);
		rotation.Enable(enable);
		playButton.Enable(enable && _isUnlocked);
		warningArrow.Enable(enable);
		
	}

	public void EnableRotation (bool enable) {

		rotation.Enable(enable);
	
	}

	public void EnableWheel (bool enable) {

		wheel.Enable(enable && _isUnlocked);
	
	}

	public void BallInPlace () {
		if(_isOutOfRegion){
			if(tuto!=null){
				tuto.ShowHint(TutoEnum.MatchboxBall);
			}
		}
	}

	public void EnablePlayButton (bool enable)
	{
		// Before _init, the call is ignored entirely, including hint changes.
		if(_init){
			playButton.Enable(enable);
			playButton.ExecuteState();
			
			if(tuto != null){
				if(enable){					
					// Enabling shows the zoom hint that fits the current level, plus Play;
					// disabling hides all five hints.
					tuto.ShowHint(_isOutOfRegion ? TutoEnum.ZoomIn : TutoEnum.ZoomOut);
					tuto.ShowHint(TutoEnum.Play);
					if(!_isOutOfRegion){
						tuto.ShowHint(TutoEnum.Faces1);
						tuto.ShowHint(TutoEnum.Faces2);
					}
				}else{
					tuto.HideHint(TutoEnum.Faces1);
					tuto.HideHint(TutoEnum.Faces2);
					tuto.HideHint(TutoEnum.ZoomIn);
					tuto.HideHint(TutoEnum.ZoomOut);
					tuto.HideHint(TutoEnum.Play);
				}
			}
		}
	}

	public void EnableFirstTimePlayButton () {
		_init = true;
		EnablePlayButton(true && _isUnlocked);
	}

	
	/// <summary>
	/// The flag is stored first so the AND inside EnableWheel sees the new value.
	/// </summary>
	public void SetLockStatus (bool isUnlock) {
		_isUnlocked = isUnlock;
		EnablePlayButton(isUnlock);
		EnableWheel(isUnlock);
	}
	public void CrisisArrow (List<IslandRegion> leftR, List<IslandRegion> rightR) {
		warningArrow.ActivateWarningArrows (leftR, rightR);
	}

	public void InputType (TutoEnum inputType) {
		if(tuto != null){
			tuto.ActionDone(inputType);
		}
	}

	public void IslandInputPicked(IslandHouse iHouse){
		// A house tap completes the current tutorial step only when the house collider's tag
		// matches the step's target tag.
		if(tuto!=null && tuto.GetCurrentTuto().GetTargetTag()==iHouse.collider.tag){
			tuto.ActionDone(tuto.GetCurrentTuto().myTutoID);
		}
	}

	public void OnControlBoardInFX(){
		GameController.Instance.AudioManager.PlaySound(GameSoundType.CONTROLBOARD_BTN_IN);
	}
	
}
