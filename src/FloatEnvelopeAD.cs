/*
 * Follows the pulled input at limited speed, rising by at most attack units per second and falling
 * by at most decay units per second.
 */
using UnityEngine;

public class FloatEnvelopeAD : NiModularBase {

	[HideInInspector]
	public FloatPuller input = new FloatPuller();
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public float attack = 1, decay = 1;
	/// <summary>
	/// These fields persist between reads and change only when the output is read, so the elapsed
	/// time is measured from the previous read, not from the previous frame.
	/// </summary>
	private float lastCallTime, currentValue;
	private bool firstCall = true;
	
	public override void SetPortNames(){
		input.portName = "Input";
		output.portName = "Output";
	}
	public override Port[] ListPorts(){
		return new Port[]{input, output};
	}
	
	protected override void Awake(){
		base.Awake();
		
		output.onGetValue = GetValue;
	}
	
	private float? GetValue(){
		float targetValue = input.GetValue();
		
		// On the first read the value snaps to the target, so the output starts at the input
		// rather than ramping up from zero.
		if(firstCall){
			lastCallTime = Time.timeSinceLevelLoad;
			currentValue = targetValue;
			firstCall = false;
		}
		
		float deltaTime = Time.timeSinceLevelLoad - lastCallTime;
		
		lastCallTime = Time.timeSinceLevelLoad;
		
		// Min and Max stop the step from overshooting: current 0, target 5, attack 1 and 2 s since
		// the last read give min(0 + 2, 5) = 2.
		if(currentValue < targetValue){
			currentValue = Mathf.Min(currentValue + (attack * deltaTime), targetValue);
		}
		else if(currentValue > targetValue){
			currentValue = Mathf.Max(currentValue - (decay * deltaTime), targetValue);
		}
		
		return currentValue;
	}
}
