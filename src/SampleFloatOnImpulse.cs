/*
 * Holds a float: each impulse on sample pulls the input once and stores it, and reads of the
 * output return the stored value until the next sample.
 */
using UnityEngine;

public class SampleFloatOnImpulse : NiModularBase {
	
	[HideInInspector]
	public FloatPuller input = new FloatPuller();
	[HideInInspector]
	public ImpulseSink sample = new ImpulseSink();
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public float defaultValue = 0;
	private float sampledValue;
	private bool hasSampled = false;
	
	public override void SetPortNames(){
		input.portName = "Input";
		sample.portName = "Sample Float";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[]{input, sample, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		sample.onImpulse = OnImpulse;
		output.onGetValue = GetValue;
		
		// The default is copied here in Awake, so changing defaultValue afterwards has no effect
		// on the output before the first sample.
		sampledValue = defaultValue;
	}
	
	private void OnImpulse(){
		 // The input is pulled only here, so changes in the input between samples never reach the
		 // output.
		 sampledValue = input.GetValue();
	}
	
	private float? GetValue(){
		return sampledValue;
	}
}
