/*
 * Passes an int straight through: each read of the output pulls the input and returns that value.
 */
using UnityEngine;

public class IntRelay : NiModularBase {

	[HideInInspector]
	public IntPuller input = new IntPuller();

	[HideInInspector]
	public IntSource output = new IntSource();
	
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
	
	/// <summary>
	/// The value is pulled on every read, with no caching between reads.
	/// </summary>
	private int? GetValue(){
		return input.GetValue();
	}
}
