/*
 * Maps touches to the submarine. Pressing sets MovingDown and releasing sets MovinUp. A tap on an
 * object in layer 12 triggers an attack and makes that obstacle collide. Pausing removes the touch
 * start and end inputs, and resuming adds them back.
 */
using UnityEngine;

public class SubmarineInput : BaseInput {

	public Matchbox matchbox;

	public override void PausePrimaryInputs()
	{
		RemoveInput(INPUT_TYPE.TOUCH_START);
		RemoveInput(INPUT_TYPE.TOUCH_END);
	}

	public override void ResumePrimaryInputs()
	{
		AddInput(INPUT_TYPE.TOUCH_START);
		AddInput(INPUT_TYPE.TOUCH_END);
	}

	protected override void OnTouchStart (InputObject iObject)
	{
		matchbox.ChangeStatus(PlayerStatus.MovingDown);
	}

	protected override void OnTouchEnd (InputObject iObject)
	{
		matchbox.ChangeStatus(PlayerStatus.MovinUp);
	}

	protected override void Tap (InputObject iObject)
	{
		if(iObject.PickedObjectNotNull)
		{
			GameObject objectTouched = iObject.pickedCollider.gameObject;

			if(objectTouched.layer == 12)
			{
				// item is read from the touched object; a layer 12 object without a BaseObstacle
				// leaves it null.
				BaseObstacle item = iObject.GetObjectComponent<BaseObstacle>();
				matchbox.Attack();
				
				item.Collide();
			}
		}
	}
}
