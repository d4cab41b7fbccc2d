/*
 * Exposes the rigidbody's current linear velocity as a vector output, read again on every pull.
 */
using UnityEngine;

public class GetVelocity : NiModularBase {
	
	[HideInInspector]
	public Vector3Source output = new Vector3Source();
	
	public override void SetPortNames(){
		output.portName = "Get Velocity";
	}
	
	public override Port[] ListPorts(){
		return new Port[1]{output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = OnGetValue;
	}

	
	private Vector3? OnGetValue(){
		// Unity reports this velocity in world space, in units per second.
		return rigidbody.velocity;
	}
}
