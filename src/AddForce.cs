/*
 * Applies a force to this object's rigidbody each time an impulse reaches the trigger port,
 * pulling the force vector from the input port at that moment, in local or world axes as set by
 * space and forceMode.
 */
using UnityEngine;

public class AddForce : NiModularBase {

	[HideInInspector]
	public ImpulseSink trigger = new ImpulseSink();
	[HideInInspector]
	public Vector3Puller input = new Vector3Puller();

	public Space space;
	public ForceMode forceMode;
	
	public override void SetPortNames(){
		trigger.portName = "Add Force";
		input.portName = "Get Force";
	}
	public override Port[] ListPorts(){
		return new Port[2]{trigger, input};
	}
	
	protected override void Awake(){
		base.Awake();
		
		trigger.onImpulse = OnImpulse;
	}
	
	private void OnImpulse(){
		
		// Space.Self uses AddRelativeForce, so the pulled vector is read in the rigidbody's own
		// axes; any other value uses world axes.
		if(space == Space.Self)
			rigidbody.AddRelativeForce(input.GetVector(), forceMode);
		
		else
			rigidbody.AddForce(input.GetVector(), forceMode);		
	}
}
