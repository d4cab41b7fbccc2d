/*
 * Passes a double straight through: each read of the output pulls the input and returns that value
 * unchanged.
 */
using UnityEngine;

public class DoubleRelay : NiModularBase {

	[HideInInspector]
	public DoublePuller input = new DoublePuller();

	[HideInInspector]
	public DoubleSource output = new DoubleSource();
	
	public override void SetPortNames(){
		input.portName = "Input";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[2]{input, output};
	}
	
	protected override void Awake(){
		base.Awake();

		// The value is fetched on every read and never cached, so the output always reflects the
		// input's current value.
		output.onGetValue = GetValue;
	}
	
	private double? GetValue(){
		return input.GetValue();
	}
}
