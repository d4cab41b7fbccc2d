/*
 * Holds an int: each impulse on sample pulls the input and stores it, and every read of the output
 * returns that stored value until the next sample.
 */
using UnityEngine;

public class SampleIntOnImpulse : NiModularBase {
	
	[HideInInspector]
	public IntPuller input = new IntPuller();
	[HideInInspector]
	public ImpulseSink sample = new ImpulseSink();
	[HideInInspector]
	public IntSource output = new IntSource();
	
	public int defaultValue = 0;
	private int sampledValue;
	private bool hasSampled = false;
	
	public override void SetPortNames(){
		input.portName = "Input";
		sample.portName = "Sample Int";
		output.portName = "Output";
	}
	
	public override Port[] ListPorts(){
		return new Port[]{input, sample, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		sample.onImpulse = OnImpulse;
		output.onGetValue = GetValue;
		
		// The default is copied in Awake, so defaultValue edited later does not change the output
		// before the first sample.
		sampledValue = defaultValue;
	}
	
	private void OnImpulse(){
		 // The input is pulled only when an impulse arrives, so the output stays fixed between
		 // impulses.
		 sampledValue = input.GetValue();
	}
	
	private int? GetValue(){
		return sampledValue;
	}
}
