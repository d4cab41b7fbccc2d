/*
 * Passes a float straight through: each read of the output pulls the input and returns that value.
 */
using UnityEngine;

public class FloatRelay : NiModularBase {

	[HideInInspector]
	public FloatPuller input = new FloatPuller();

	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public override void SetPortNames(){
		input.portName = "Input";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[2]{input, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		// The output is computed only when something reads it, so an unread relay does no work.
		output.onGetValue = GetValue;
	}
	
	private float? GetValue(){
		return input.GetValue();
	}
}
