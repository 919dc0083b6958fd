using UnityEngine;

namespace MGUILib{
	/// <summary>
	/// Attach this file to any GameObject that will become a prefab, this script will allow
	/// you custom handles for the 3d scene view.
	/// </summary>
	public class MGUIPrefab : MonoBehaviour {
		public string prefabPath;
		private GameObject _gameObjectReference;
		private Object _prefabReference;
		private ForceSelectionbase fsb;
		private bool isSelected;
		private Bounds _bounds;

			//Destroy this class runtime in case it has been attached
		void Awake(){
			// Removes only this component when play starts; editor-only references and bounds are
			// not kept in play mode.
			Destroy(this);
		}

		//This is called by the MGUI to store the variables required to STRICLY work on the GUI
		//and not during actual play mode
		public void SetPrefabReference(GameObject gReference, Object pReference,string path){
			prefabPath = path;
			// The previously stored object is destroyed before the new one replaces it, so only
			// one instance is held per prefab.
			if(_gameObjectReference)
				DestroyImmediate (_gameObjectReference);

			_gameObjectReference = gReference;
			_prefabReference = pReference;
			SetPrefabProperties();
		}

		//If you move any object or duplicate it, call this function to update all settings for
		//specially hideFlags
		public void SetPrefabProperties(){
			if(_gameObjectReference){
				fsb = _gameObjectReference.GetComponent<ForceSelectionbase>();
				// A newly added component starts enabled, so both branches leave the prefab
				// pickable.
				if(fsb == null)
					fsb = _gameObjectReference.AddComponent<ForceSelectionbase>();
				else
					fsb.Enable();
				
				// Root and every descendant get NotEditable, so the whole hierarchy is locked in
				// the inspector.
				_gameObjectReference.hideFlags = HideFlags.NotEditable;
				NoEditableFlag(_gameObjectReference.transform);
			}
		}

		void NoEditableFlag(Transform parent){
			// Recurses depth first; a childless transform ends the recursion at once.
			foreach(Transform t in parent){
					t.gameObject.hideFlags = HideFlags.NotEditable;
					NoEditableFlag(t);
			}
		}

		//Show this prefab in the current scene view
		public void ShowPrefab(){
			if(_gameObjectReference){
				fsb = _gameObjectReference.GetComponent<ForceSelectionbase>();
				if(fsb == null){
					fsb = _gameObjectReference.AddComponent<ForceSelectionbase>();
					// A freshly added component starts enabled, so it must be disabled here just
					// as in the existing case.
					fsb.Disable();
				}else
					fsb.Disable();
			}
		}

		//Called when user clicks on the GUI to select the prefab from the list
		public void Select(){
			isSelected = true;
		}

		//Called when the user deselects this prefab from the list
		public void Deselect(){
			isSelected = 	false;
		}

		//Get whether this prefab is blocked; without a selection component it counts as blocked.
		public bool isBlocked{
			get{ 
				// Reads the cached component from the last set or show call, not a fresh lookup.
				// An enabled component leaves the prefab pickable, so it is blocked only when disabled.
				if(fsb)
					return !fsb.IsEnable;
				return true;
			}
		}

		//If the prefab is selected, draw a box in the editorwindow around the prefab.
		void OnDrawGizmos(){
			if(isSelected){
				_bounds = GetBounds();
				Gizmos.color = Color.cyan;
				Gizmos.DrawWireCube(_bounds.center, _bounds.size);
				// The bottom guide runs from the lower face to two units below the center, so for
				// a box taller than four units it points back up inside.
				Gizmos.DrawLine(new Vector3(_bounds.center.x,_bounds.min.y,_bounds.center.z),new Vector3(_bounds.center.x,_bounds.center.y-2,_bounds.center.z));
				Gizmos.DrawLine(new Vector3(_bounds.center.x,_bounds.center.y,_bounds.max.z),new Vector3(_bounds.center.x,_bounds.center.y,_bounds.max.z+0.5f));
				Gizmos.DrawLine(new Vector3(_bounds.center.x,_bounds.center.y,_bounds.min.z),new Vector3(_bounds.center.x,_bounds.center.y,_bounds.min.z-0.5f));
				Gizmos.DrawLine(new Vector3(_bounds.max.x,_bounds.center.y,_bounds.center.z),new Vector3(_bounds.max.x+0.5f,_bounds.center.y,_bounds.center.z));
				Gizmos.DrawLine(new Vector3(_bounds.min.x,_bounds.center.y,_bounds.center.z),new Vector3(_bounds.min.x-0.5f,_bounds.center.y,_bounds.center.z));
			}
		}

		//Get the bounds of this prefab
		public Bounds GetBounds(){
			// Starts as a zero-size box at the pivot, so the pivot is always inside the result
			// even when renderers lie elsewhere; with no renderers it stays a point.
			var b = new Bounds(gameObject.transform.position,Vector3.zero);
			foreach(Renderer rend in transform.GetComponentsInChildren<Renderer>()){
				b.Encapsulate(rend.bounds);
			}
			return b;
		}

		//Get the reference to the prefab that was passed by MGUI
		public Object GetPrefabReference{
			get{ return _prefabReference; }
		}
	}
}
