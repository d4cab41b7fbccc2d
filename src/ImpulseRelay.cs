/*
 * Forwards each impulse arriving at the sink straight out through the pusher, in the same call,
 * with no delay or filtering.
 */
using UnityEngine;

public class ImpulseRelay : NiModularBase {

	[HideInInspector]
	public ImpulseSink sink = new ImpulseSink();
	[HideInInspector]
	public ImpulsePusher pusher = new ImpulsePusher();
	
	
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
		pusher.SendImpulse();
	}
}
