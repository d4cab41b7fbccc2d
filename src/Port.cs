using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A connection, as a scene stores it, to the port at index portIndex of targetComponent's ListPorts().
/// </summary>

[Serializable]
public class Connection {
	public NiModularBase targetComponent;
	public int portIndex;
	
	public Connection(NiModularBase targetComponent, int portIndex){
		this.targetComponent = targetComponent; this.portIndex = portIndex;
	}
	
	public Port targetPort {
		get { return targetComponent.ListPorts()[portIndex]; }
	}
}

[Serializable]
public class Port {
	public string portName;
	public List<Connection> connections = new List<Connection>();
}

public class ImpulseSink : Port {
	public Action onImpulse;
}

public class ImpulsePusher : Port {
	
	// Every connected sink gets the impulse, in the order of the connections.
	public void SendImpulse(){
		for(int i = 0; i < connections.Count; i++)
			((ImpulseSink)connections[i].targetPort).onImpulse();
	}
}

public class Source<T> : Port {
	public Func<T> onGetValue;
}

/// <summary>
/// Reads the source it is connected to at each request; with no connection it reads the type's default.
/// </summary>

public class Puller<T> : Port {
	protected T Pull(){
		if(connections.Count == 0)
			return default(T);
		return ((Source<T>)connections[0].targetPort).onGetValue();
	}
}

public class FloatSource : Source<float?> {}
public class IntSource : Source<int?> {}
public class DoubleSource : Source<double?> {}
public class StringSource : Source<string> {}
public class FloatArraySource : Source<float[]> {}
public class Vector3Source : Source<Vector3?> {}

public class FloatPuller : Puller<float?> {
	public float GetValue(){ return Pull() ?? 0; }
}
public class IntPuller : Puller<int?> {
	public int GetValue(){ return Pull() ?? 0; }
}
public class DoublePuller : Puller<double?> {
	public double GetValue(){ return Pull() ?? 0; }
}
public class StringPuller : Puller<string> {
	public string GetString(){ return Pull(); }
}
public class FloatArrayPuller : Puller<float[]> {
	public float[] GetValue(){ return Pull() ?? new float[0]; }
}
public class Vector3Puller : Puller<Vector3?> {
	public Vector3 GetVector(){ return Pull() ?? Vector3.zero; }
}
