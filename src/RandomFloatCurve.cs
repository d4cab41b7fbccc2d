/*
 * Produces random values shaped by a curve: a uniform random time from 0 to 1 is fed into
 * randomCurve, and the curve's value at that time is output.
 */
using System;
using UnityEngine;

public class RandomFloatCurve : NiModularBase {
	
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public AnimationCurve randomCurve;
	
	public override void SetPortNames(){
		output.portName = "Random on Curve";
	}
	
	public override Port[] ListPorts(){
		return new Port[1]{output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = GetValue;
	}

	
	private float? GetValue(){
		// Flat stretches of the curve cover more of the 0 to 1 time range, so their values come up
		// more often.
		return randomCurve.Evaluate(UnityEngine.Random.value);
	}
}
