/*
 * Treats the pulled float as a fractional index into the pulled array and linearly interpolates
 * between the two neighbouring elements.
 */
using UnityEngine;

public class IndexOnFloatArray : NiModularBase {
	
	[HideInInspector]
	public FloatPuller input = new FloatPuller();
	[HideInInspector]
	public FloatArrayPuller floatArrayPuller = new FloatArrayPuller();
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	
	public override void SetPortNames(){
		input.portName = "Input";
		floatArrayPuller.portName = "Float Array";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[3]{input, floatArrayPuller, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = OnGetValue;
	}
	
	private float? OnGetValue(){
		float indexFloat = input.GetValue();
		float[] floats = floatArrayPuller.GetValue();
		
		// An empty array gives a null output, because there is no element to clamp onto.
		if(floats.Length == 0)
			return null;
			
		// Both indexes are clamped, so an out-of-range input holds at the first or last element;
		// with {10, 20, 30}, an index of 2.5 gives 30.
		float lowFloat = floats[Mathf.Clamp((int)indexFloat, 0, floats.Length - 1)];
		float highFloat = floats[Mathf.Clamp((int)indexFloat + 1, 0, floats.Length - 1)];
         
        // With {10, 20, 30} and index 1.25, the result is Lerp(20, 30, 0.25) = 22.5; Lerp clamps
        // negative fractions to zero.
        return Mathf.Lerp(lowFloat, highFloat, indexFloat % 1);
	}
}
