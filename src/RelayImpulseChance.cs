/*
 * Forwards each impulse from the sink to the pusher only with the probability given by the pulled
 * chance value.
 */
using UnityEngine;

public class RelayImpulseChance : NiModularBase {

	[HideInInspector]
	public FloatPuller chance = new FloatPuller();
	[HideInInspector]
	public ImpulseSink sink = new ImpulseSink();
	[HideInInspector]
	public ImpulsePusher pusher = new ImpulsePusher();
	
	public override void SetPortNames(){
		chance.portName = "Chance";
		sink.portName = "Sink";
		pusher.portName = "Pusher";
	}
	public override Port[] ListPorts(){
		return new Port[]{chance, sink, pusher};
	}
	
	protected override void Awake(){
		base.Awake();
		
		sink.onImpulse = OnImpulse;
	}
	
	private void OnImpulse(){
		// The chance is pulled anew on every impulse; with 0.25, about a quarter of impulses pass,
		// and a chance of zero or less never relays.
		if(chance.GetValue() > Random.value)
			pusher.SendImpulse();
	}
}
