/*
 * Outputs a fresh random integer from minValue up to maxValue on every read.
 */
using System;
using UnityEngine;

public class RandomInt : NiModularBase {
	
	[HideInInspector]
	public IntSource output = new IntSource();
	
	public int minValue, maxValue;
	
	public override void SetPortNames(){
		output.portName = "Random: " + minValue.ToString() + " to " + maxValue.ToString();
	}
	
	public override Port[] ListPorts(){
		return new Port[1]{output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = GetValue;
	}

	
	private int? GetValue(){
		// The integer form of Range excludes the upper bound: min 1 and max 4 give 1, 2 or 3, and
		// equal bounds return min.
		return UnityEngine.Random.Range(minValue, maxValue);
	}
}
