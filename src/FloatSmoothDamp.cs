/*
 * Eases the output toward the pulled input with Mathf.SmoothDamp, where smoothTime sets roughly
 * how long catching up takes and maxSpeed caps the change per second.
 */
using UnityEngine;

public class FloatSmoothDamp : NiModularBase {

	[HideInInspector]
	public FloatPuller input = new FloatPuller();
	[HideInInspector]
	public FloatSource output = new FloatSource();
	
	public float smoothTime = 0.5f, maxSpeed = 5;
	/// <summary>
	/// currentVelocity must persist across reads because SmoothDamp reads and updates it by
	/// reference to keep the motion continuous.
	/// </summary>
	private float lastCallTime, currentValue, currentVelocity;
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
		
		if(firstCall){
			lastCallTime = Time.timeSinceLevelLoad;
			currentValue = targetValue;
			firstCall = false;
		}
		
		// The step uses the time since the previous read of the output; on the first read this is
		// zero, so the output equals the input.
		float deltaTime = Time.timeSinceLevelLoad - lastCallTime;
		
		lastCallTime = Time.timeSinceLevelLoad;
		
		currentValue = Mathf.SmoothDamp(currentValue, targetValue, ref currentVelocity, smoothTime, maxSpeed, deltaTime);
		
		return currentValue;
	}
}
