/*
 * Applies a torque to this object's rigidbody on each impulse at the trigger port; the puller
 * named output is the port that supplies the torque vector.
 */
using UnityEngine;

public class AddTorque : NiModularBase {

	[HideInInspector]
	public ImpulseSink trigger = new ImpulseSink();
	[HideInInspector]
	public Vector3Puller output = new Vector3Puller();

	public Space space;
	public ForceMode forceMode;
	
	public override void SetPortNames(){
		trigger.portName = "Add Torque";
		output.portName = "Get Torque";
	}
	public override Port[] ListPorts(){
		return new Port[2]{trigger, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		trigger.onImpulse = OnImpulse;
	}
	
	private void OnImpulse(){
		
		// Space.Self uses AddRelativeTorque, so the pulled vector is read in the rigidbody's local
		// axes; any other value uses world axes.
		if(space == Space.Self)
			rigidbody.AddRelativeTorque(output.GetVector(), forceMode);
		
		else
			rigidbody.AddTorque(output.GetVector(), forceMode);
	}
}
