/*
 * Handles taps on the island by layer. Layer 18 moves the tapped IslandMonster to its next
 * position. Layer 19 calls OnTapped on the IslandHouse and passes it to the board, so a matching
 * tutorial step can complete. Touch start, hold and end do nothing.
 */
using UnityEngine; 

public class IslandInput :  BaseInput
{
	public BoardComponent myBoard;
	public IslandB island;
	IslandRegion iRegion;
		
	Button3D _button3d;

	#region implemented abstract members of BaseInput
	protected override void Tap (InputObject iObject)
	{
		// Taps on empty space are ignored.
		if(iObject.pickedObject==null){
			return;
		}
		
		if(iObject.pickedObject.layer==18) {/*IslandMonster*/
			IslandMonster monster = iObject.pickedObject.GetComponent<IslandMonster>();        
			monster.MoveToNextPosition();
		}
		if(iObject.pickedObject.layer==19){ /*IslandHouse*/
			IslandHouse _house = iObject.pickedObject.GetComponent<IslandHouse>();
			_house.OnTapped(null,null);
			myBoard.IslandInputPicked(_house);
		}
	}
	IslandRegion GetRegion (InputObject iObject) {
		if(iObject.pickedObject==null){
			return null;
		}
		return iObject.pickedObject.GetComponent<IslandRegion>();
	}
	
	protected override void OnTouchStart (InputObject iObject)
	{
	}
	
	protected override void OnTouchHold (InputObject iObject)
	{
	}
	
	protected override void OnTouchEnd (InputObject iObject)
	{
	}
	#endregion
}
