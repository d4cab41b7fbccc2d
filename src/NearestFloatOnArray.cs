/*
 * Returns the element of the pulled array whose value is closest to the pulled input, or null when
 * the array is empty.
 */
using UnityEngine;

public class NearestFloatOnArray : NiModularBase {
	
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
		float inputLevel = input.GetValue();
		
		float[] floats = floatArrayPuller.GetValue();
		
		if(floats.Length == 0)
			return null;
		
		// The first element seeds the search, so the loop starts at index 1.
		float nearest = floats[0];
		float nearestDifference = Mathf.Abs(nearest - inputLevel);
		
		// Strict less-than keeps the earlier element on a tie: for {1, 4, 6} and input 5, both 4
		// and 6 are 1 away, and 4 is returned.
		for(int i = 1; i < floats.Length; i++){
			float height = floats[i];
			float newDifference = Mathf.Abs(height - inputLevel);
			
			if(newDifference < nearestDifference){
				nearestDifference = newDifference;
				nearest = height;
			}
		}
		
        return nearest;
	}
}
