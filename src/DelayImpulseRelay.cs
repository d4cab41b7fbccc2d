/*
 * Re-emits each impulse received on the sink from the pusher after delayTime seconds.
 */
using UnityEngine;
using System.Collections;

public class DelayImpulseRelay : NiModularBase {

	[HideInInspector]
	public ImpulseSink sink = new ImpulseSink();
	[HideInInspector]
	public ImpulsePusher pusher = new ImpulsePusher();
	
	public float delayTime = 1;
	
	
	public override void SetPortNames(){
		sink.portName = "Sink";
		pusher.portName = "Pusher";
	}
	public override Port[] ListPorts(){
		return new Port[]{sink, pusher};
	}
	
	protected override void Awake(){
		base.Awake();
		
		sink.onImpulse = OnImpulse;
	}
	
	private void OnImpulse(){
		// Each impulse starts its own coroutine, so three impulses within one delay window produce
		// three delayed impulses, not one.
		StartCoroutine(DelayedImpulse());
	}
	
	private IEnumerator DelayedImpulse(){
		// WaitForSeconds counts scaled game time, so pausing with a timeScale of zero also holds
		// back pending impulses.
		yield return new WaitForSeconds(delayTime);
		pusher.SendImpulse();
	}
}
