using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads one small scene on the stand-in, sends an impulse, moves the
/// clock on and prints what the modules give.
/// </summary>

public static class Example {
	
	public static void Main(){
		// The scene: a Rigidbody pushed by AddForce on an impulse that a DelayImpulseRelay passes on,
		// the force built by FloatToVector3 from a RandomFloat, read back by GetVelocity.
		GameObject body = new GameObject();
		body.SetActive(false);
		body.AddComponent<Rigidbody>();
		DelayImpulseRelay delay = body.AddComponent<DelayImpulseRelay>();
		RandomFloat random = body.AddComponent<RandomFloat>();
		FloatToVector3 toVector = body.AddComponent<FloatToVector3>();
		AddForce addForce = body.AddComponent<AddForce>();
		GetVelocity getVelocity = body.AddComponent<GetVelocity>();
		delay.delayTime = 0.5f;
		random.minValue = 2;
		random.maxValue = 4;
		addForce.forceMode = ForceMode.Impulse;
		delay.pusher.connections.Add(new Connection(addForce, 0));
		addForce.input.connections.Add(new Connection(toVector, 3));
		toVector.xInput.connections.Add(new Connection(random, 0));
		body.SetActive(true);
		
		ImpulsePusher button = new ImpulsePusher();
		button.connections.Add(new Connection(delay, 0));
		Vector3Puller velocity = new Vector3Puller();
		velocity.connections.Add(new Connection(getVelocity, 0));
		
		button.SendImpulse();
		for(int frame = 0; frame < 5; frame++){
			Console.WriteLine("time " + Time.timeSinceLevelLoad + ": velocity " + velocity.GetVector());
			Time.Advance(0.25f);
		}
		
		// Three linked PathConnectors, (0,0,0) to (10,0,0) to (10,10,0), and a path between two points.
		PathConnector[] connectors = new PathConnector[3];
		for(int i = 0; i < 3; i++){
			connectors[i] = new GameObject().AddComponent<PathConnector>();
			connectors[i].transform.position = new Vector3(i == 0 ? 0 : 10, i == 2 ? 10 : 0, 0);
		}
		connectors[0].connector.connections.Add(new Connection(connectors[1], 0));
		connectors[1].connector.connections.Add(new Connection(connectors[2], 0));
		
		PathFinder.Node[] path = PathFinder.PlotPath(new Vector3(1, -1, 0), new Vector3(11, 9, 0));
		foreach(PathFinder.Node node in path)
			Console.WriteLine("path point " + node.position);
		AnimationCurve x, y, z;
		Console.WriteLine("path length " + PathFinder.PathToAnimationCurves(path, out x, out y, out z));
	}
}
