/*
 * Forwards a float array unchanged: each read of the output pulls the input array and returns it.
 */
using UnityEngine;

public class FloatArrayRelay : NiModularBase {

	[HideInInspector]
	public FloatArrayPuller input = new FloatArrayPuller();

	[HideInInspector]
	public FloatArraySource output = new FloatArraySource();
	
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
	/// The array is returned as pulled, with no copy made here, and it is fetched again on every
	/// read.
	/// </summary>
	private float[] GetValue(){
		return input.GetValue();
	}
}
