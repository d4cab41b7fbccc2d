/*
 * Passes a string straight through: each read of the output pulls the input's string and returns
 * it unchanged.
 */
using UnityEngine;

public class StringRelay : NiModularBase {

	[HideInInspector]
	public StringPuller input = new StringPuller();

	[HideInInspector]
	public StringSource output = new StringSource();
	
	public override void SetPortNames(){
		input.portName = "Input";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[2]{input, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = GetValue;
	}
	
	private string GetValue(){
		// The string is fetched on every read rather than stored, so the output always mirrors the
		// input's current value.
		return input.GetString();
	}
}
