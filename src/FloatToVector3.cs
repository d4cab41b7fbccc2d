/*
 * Builds a Vector3 from three separately pulled floats whenever the vector output is read.
 */
using UnityEngine;

public class FloatToVector3 : NiModularBase {
	
	[HideInInspector]
	public FloatPuller xInput = new FloatPuller();
	[HideInInspector]
	public FloatPuller yInput = new FloatPuller();
	[HideInInspector]
	public FloatPuller zInput = new FloatPuller();
	[HideInInspector]
	public Vector3Source vector = new Vector3Source();
	
	public override void SetPortNames(){
		xInput.portName = "X to Vector3";
		yInput.portName = "Y to Vector3";
		zInput.portName = "Z to Vector3";
		vector.portName = "Vector3";
	}
	public override Port[] ListPorts(){
		return new Port[]{xInput, yInput, zInput, vector};
	}
	
	protected override void Awake(){
		base.Awake();
		
		vector.onGetValue = GetVector;
	}
	
	private Vector3? GetVector(){
		// Each read pulls all three inputs afresh in x, y, z order; inputs of 1, 2 and 3 give (1,
		// 2, 3).
		return new Vector3(xInput.GetValue(), yInput.GetValue(), zInput.GetValue());
	}
}
