/*
 * Outputs a fresh random float between minValue and maxValue on every read.
 */
using System;
using UnityEngine;

public class RandomFloat : NiModularBase {
	
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public float minValue, maxValue;
	
	public override void SetPortNames(){
		// The label embeds the range as it stands when this runs, so later edits to the bounds do
		// not update it.
		output.portName = "Random: " + minValue.ToString() + " to " + maxValue.ToString();
	}
	
	public override Port[] ListPorts(){
		return new Port[1]{output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = GetValue;
	}

	
	private float? GetValue(){
		// For floats Unity's Range includes both bounds.
		return UnityEngine.Random.Range(minValue, maxValue);
	}
}
