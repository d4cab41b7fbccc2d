/*
 * Works as a one-shot gate: an impulse on the relayNextSink arms it, and the next impulse on the
 * sink is forwarded and disarms it.
 */
using UnityEngine;

public class RelayNextImpulse : NiModularBase {

	[HideInInspector]
	public ImpulseSink relayNextSink = new ImpulseSink();
	[HideInInspector]
	public ImpulseSink sink = new ImpulseSink();
	[HideInInspector]
	public ImpulsePusher pusher = new ImpulsePusher();
	
	/// <summary>
	/// This is a single flag, not a counter, so several arming impulses still let only one impulse
	/// through.
	/// </summary>
	private bool relayNext = false;
	
	public override void SetPortNames(){
		relayNextSink.portName = "Relay Next Impulse";
		sink.portName = "Sink";
		pusher.portName = "Pusher";
	}
	public override Port[] ListPorts(){
		return new Port[]{relayNextSink, sink, pusher};
	}
	
	protected override void Awake(){
		base.Awake();
		
		relayNextSink.onImpulse = ActivateRelayNext;
		sink.onImpulse = RelayImpulse;
	}
	
	private void ActivateRelayNext(){
		
		relayNext = true;
	}
	private void RelayImpulse(){
		
		// Impulses that arrive while the gate is unarmed are dropped, not queued.
		if(relayNext){
			pusher.SendImpulse();
			relayNext = false;
		}
	}
}
