using System;
using UnityEngine;
using Xunit;

// The stand-in's clock, its coroutines and PathConnector.connectorList are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests' own module: it sends impulses, counts those it gets, serves the values a test sets
/// and reads values back, all through ports joined as a scene joins them.
/// </summary>

public class Probe : NiModularBase {
	
	public ImpulsePusher pusher = new ImpulsePusher();
	public ImpulseSink sink = new ImpulseSink();
	public FloatSource floatSource = new FloatSource();
	public IntSource intSource = new IntSource();
	public DoubleSource doubleSource = new DoubleSource();
	public StringSource stringSource = new StringSource();
	public FloatArraySource floatArraySource = new FloatArraySource();
	public Vector3Source vector3Source = new Vector3Source();
	public FloatPuller floatPuller = new FloatPuller();
	public IntPuller intPuller = new IntPuller();
	public DoublePuller doublePuller = new DoublePuller();
	public StringPuller stringPuller = new StringPuller();
	public FloatArrayPuller floatArrayPuller = new FloatArrayPuller();
	public Vector3Puller vector3Puller = new Vector3Puller();
	
	public int impulses;
	
	public override void SetPortNames(){}
	public override Port[] ListPorts(){
		return new Port[]{pusher, sink, floatSource, intSource, doubleSource, stringSource, floatArraySource, vector3Source,
			floatPuller, intPuller, doublePuller, stringPuller, floatArrayPuller, vector3Puller};
	}
	
	protected override void Awake(){
		base.Awake();
		
		sink.onImpulse = () => impulses++;
	}
	
	public static T Add<T>() where T : Component, new(){
		return new GameObject().AddComponent<T>();
	}
	
	// Joins port from to port to of target, as a saved scene holds it.
	public static void Connect(Port from, NiModularBase target, Port to){
		from.connections.Add(new Connection(target, Array.IndexOf(target.ListPorts(), to)));
	}
}
