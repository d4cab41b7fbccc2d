/*
 * Drives each module through its ports alone: Probe.Add puts it on a new active GameObject so its
 * Awake runs at once, Probe.Connect joins its ports to a Probe as a saved scene would, and the
 * test then sends impulses, reads pullers or advances Time. A Probe is the far end of every link,
 * its pusher starting impulses, its sink counting them and its sources returning whatever a
 * captured local holds when asked, so changing that local between reads shows whether a module
 * reads live or keeps a value. Time and its waiting coroutines are static and never reset, so the
 * timed tests assert only on time passed since their own start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Probe;

public class ModuleTests {
	
	/// <summary>
	/// Compares each axis to four decimal places, since the rotated results below come out of sines
	/// and cosines with float rounding.
	/// </summary>
	private static void AssertVector(float x, float y, float z, Vector3 v){
		Assert.Equal(x, v.x, 4); Assert.Equal(y, v.y, 4); Assert.Equal(z, v.z, 4);
	}
	
	[Fact]
	public void ImpulseRelayPassesAtOnceToEverySink(){
		Probe probe = Add<Probe>(), a = Add<Probe>(), b = Add<Probe>();
		ImpulseRelay relay = Add<ImpulseRelay>();
		// The probe only feeds the relay; a and b hang on the relay's one pusher, and each must
		// count exactly one impulse from a single send.
		Connect(probe.pusher, relay, relay.sink);
		Connect(relay.pusher, a, a.sink);
		Connect(relay.pusher, b, b.sink);
		
		probe.pusher.SendImpulse();
		
		Assert.Equal(1, a.impulses);
		Assert.Equal(1, b.impulses);
	}
	
	[Fact]
	public void DelayImpulseRelayPassesEachImpulseDelayTimeLater(){
		Probe probe = Add<Probe>();
		DelayImpulseRelay relay = Add<DelayImpulseRelay>();
		Connect(probe.pusher, relay, relay.sink);
		// The relay's output loops back into the same probe, so probe.impulses counts only what
		// comes out of the delay.
		Connect(relay.pusher, probe, probe.sink);
		
		// The counts expect each impulse back more than 0.5 and at most 1 second after its send:
		// none back at +0.5, the first at +1.0, and the second, sent at +0.5, at +1.5.
		probe.pusher.SendImpulse();
		Time.Advance(0.5f);
		Assert.Equal(0, probe.impulses);
		probe.pusher.SendImpulse();
		Time.Advance(0.5f);
		Assert.Equal(1, probe.impulses);
		Time.Advance(0.5f);
		Assert.Equal(2, probe.impulses);
	}
	
	[Fact]
	public void RelayImpulseChanceAlwaysAtOneNeverAtZero(){
		Probe probe = Add<Probe>();
		RelayImpulseChance relay = Add<RelayImpulseChance>();
		float chance = 1;
		// The lambda reads chance at each call, so the relay sees 1 for the first 100 impulses and
		// 0 for the next 100; exactly 100 arrivals means every impulse passed at 1 and none at 0.
		probe.floatSource.onGetValue = () => chance;
		Connect(relay.chance, probe, probe.floatSource);
		Connect(probe.pusher, relay, relay.sink);
		Connect(relay.pusher, probe, probe.sink);
		
		for(int i = 0; i < 100; i++)
			probe.pusher.SendImpulse();
		chance = 0;
		for(int i = 0; i < 100; i++)
			probe.pusher.SendImpulse();
		
		Assert.Equal(100, probe.impulses);
	}
	
	[Fact]
	public void RelayNextImpulsePassesOnlyTheImpulseAfterArming(){
		Probe probe = Add<Probe>(), arm = Add<Probe>();
		RelayNextImpulse relay = Add<RelayNextImpulse>();
		Connect(arm.pusher, relay, relay.relayNextSink);
		Connect(probe.pusher, relay, relay.sink);
		Connect(relay.pusher, probe, probe.sink);
		
		// Before arming the impulse is held back; after one arming impulse, two sends give a
		// single arrival, so arming lets through only the next impulse.
		probe.pusher.SendImpulse();
		Assert.Equal(0, probe.impulses);
		arm.pusher.SendImpulse();
		probe.pusher.SendImpulse();
		probe.pusher.SendImpulse();
		Assert.Equal(1, probe.impulses);
	}
	
	[Fact]
	public void ValueRelaysGiveWhatTheInputReadsAtEachRequest(){
		Probe probe = Add<Probe>();
		FloatRelay floats = Add<FloatRelay>();
		IntRelay ints = Add<IntRelay>();
		DoubleRelay doubles = Add<DoubleRelay>();
		StringRelay strings = Add<StringRelay>();
		FloatArrayRelay arrays = Add<FloatArrayRelay>();
		// Every source lambda captures n, which the loop below moves from 1 to 2, so a relay that
		// kept its first value would fail on the second pass.
		int n = 1;
		probe.floatSource.onGetValue = () => n + 0.5f;
		probe.intSource.onGetValue = () => n;
		probe.doubleSource.onGetValue = () => n + 0.25;
		probe.stringSource.onGetValue = () => "s" + n;
		probe.floatArraySource.onGetValue = () => new float[]{n};
		Connect(floats.input, probe, probe.floatSource);
		Connect(ints.input, probe, probe.intSource);
		Connect(doubles.input, probe, probe.doubleSource);
		Connect(strings.input, probe, probe.stringSource);
		Connect(arrays.input, probe, probe.floatArraySource);
		Connect(probe.floatPuller, floats, floats.output);
		Connect(probe.intPuller, ints, ints.output);
		Connect(probe.doublePuller, doubles, doubles.output);
		Connect(probe.stringPuller, strings, strings.output);
		Connect(probe.floatArrayPuller, arrays, arrays.output);
		
		// Values such as 1.5, 2.5, 1.25 and 2.25 are exact in binary floating point, so exact
		// equality holds; Assert.Equal compares the arrays element by element.
		for(n = 1; n <= 2; n++){
			Assert.Equal(n + 0.5f, probe.floatPuller.GetValue());
			Assert.Equal(n, probe.intPuller.GetValue());
			Assert.Equal(n + 0.25, probe.doublePuller.GetValue());
			Assert.Equal("s" + n, probe.stringPuller.GetString());
			Assert.Equal(new float[]{n}, probe.floatArrayPuller.GetValue());
		}
	}
	
	[Fact]
	public void PullersGiveTheDefaultWithoutAConnection(){
		Probe probe = Add<Probe>();
		
		// With no connection Pull gives default(T), which is null for the nullable, string and
		// array types; each getter's ?? then gives 0, an empty array or Vector3.zero, while
		// GetString passes the null through.
		Assert.Equal(0, probe.floatPuller.GetValue());
		Assert.Null(probe.stringPuller.GetString());
		Assert.Empty(probe.floatArrayPuller.GetValue());
		AssertVector(0, 0, 0, probe.vector3Puller.GetVector());
	}
	
	[Fact]
	public void SampleOnImpulseHoldsTheDefaultThenTheSample(){
		Probe probe = Add<Probe>();
		GameObject holder = new GameObject();
		// While inactive, the GameObject holds back the modules' Awake until SetActive(true),
		// after the defaults 7.5 and 7 are set, as a loaded scene would have them.
		holder.SetActive(false);
		SampleFloatOnImpulse floats = holder.AddComponent<SampleFloatOnImpulse>();
		SampleIntOnImpulse ints = holder.AddComponent<SampleIntOnImpulse>();
		floats.defaultValue = 7.5f;
		ints.defaultValue = 7;
		holder.SetActive(true);
		int n = 3;
		probe.floatSource.onGetValue = () => n;
		probe.intSource.onGetValue = () => n;
		Connect(floats.input, probe, probe.floatSource);
		Connect(ints.input, probe, probe.intSource);
		Connect(probe.pusher, floats, floats.sample);
		Connect(probe.pusher, ints, ints.sample);
		Connect(probe.floatPuller, floats, floats.output);
		Connect(probe.intPuller, ints, ints.output);
		
		// Before any sample the outputs give the defaults; after the impulse they hold the 3 read
		// then, even once the source moves to 4.
		Assert.Equal(7.5f, probe.floatPuller.GetValue());
		Assert.Equal(7, probe.intPuller.GetValue());
		probe.pusher.SendImpulse();
		n = 4;
		Assert.Equal(3, probe.floatPuller.GetValue());
		Assert.Equal(3, probe.intPuller.GetValue());
	}
	
	[Fact]
	public void FloatEnvelopeADSnapsThenMovesAtAttackAndDecayWithoutOvershoot(){
		Probe probe = Add<Probe>();
		FloatEnvelopeAD envelope = Add<FloatEnvelopeAD>();
		envelope.attack = 2;
		envelope.decay = 4;
		float input = 1;
		probe.floatSource.onGetValue = () => input;
		Connect(envelope.input, probe, probe.floatSource);
		Connect(probe.floatPuller, envelope, envelope.output);
		
		// The first read snaps to the input. The expected values imply rates per second: toward 3,
		// attack 2 moves 1 to 2 in 0.5 s, then 2 more seconds would reach 6 but stop at 3; toward
		// 0, decay 4 moves 3 to 1 in 0.5 s, then stops at 0 rather than -1.
		Assert.Equal(1, probe.floatPuller.GetValue());
		input = 3;
		Time.Advance(0.5f);
		Assert.Equal(2, probe.floatPuller.GetValue());
		Time.Advance(2);
		Assert.Equal(3, probe.floatPuller.GetValue());
		input = 0;
		Time.Advance(0.5f);
		Assert.Equal(1, probe.floatPuller.GetValue());
		Time.Advance(0.5f);
		Assert.Equal(0, probe.floatPuller.GetValue());
	}
	
	[Fact]
	public void FloatSmoothDampSnapsThenFollowsWithoutPassing(){
		Probe probe = Add<Probe>();
		FloatSmoothDamp smooth = Add<FloatSmoothDamp>();
		float input = 5;
		probe.floatSource.onGetValue = () => input;
		Connect(smooth.input, probe, probe.floatSource);
		Connect(probe.floatPuller, smooth, smooth.output);
		
		// As with the envelope, the first read gives the input itself, 5, with no easing.
		Assert.Equal(5, probe.floatPuller.GetValue());
		input = 10;
		float last = 5;
		for(int i = 0; i < 40; i++){
			// Forty steps of 0.125 s cover 5 s; each reading must lie between the previous one and
			// 10, so the output never falls back or passes the target, and at the end it must be
			// within 0.1 of it.
			Time.Advance(0.125f);
			float value = probe.floatPuller.GetValue();
			Assert.InRange(value, last, 10);
			last = value;
		}
		Assert.InRange(last, 9.9f, 10);
	}
	
	[Fact]
	public void FloatToVector3ReadsItsThreeInputs(){
		Probe x = Add<Probe>(), y = Add<Probe>(), z = Add<Probe>();
		FloatToVector3 vector = Add<FloatToVector3>();
		// Each axis comes from its own probe; the lambdas' ints become float? values, and x's
		// Vector3 puller reads the assembled vector.
		x.floatSource.onGetValue = () => 1;
		y.floatSource.onGetValue = () => 2;
		z.floatSource.onGetValue = () => 3;
		Connect(vector.xInput, x, x.floatSource);
		Connect(vector.yInput, y, y.floatSource);
		Connect(vector.zInput, z, z.floatSource);
		Connect(x.vector3Puller, vector, vector.vector);
		
		AssertVector(1, 2, 3, x.vector3Puller.GetVector());
	}
	
	[Fact]
	public void FloatArrayLookupsInterpolateFindTheNearestAndGiveNoValueWhenEmpty(){
		Probe probe = Add<Probe>();
		IndexOnFloatArray index = Add<IndexOnFloatArray>();
		NearestFloatOnArray nearest = Add<NearestFloatOnArray>();
		float input = 1.25f;
		float[] array = {0, 10, 20};
		probe.floatSource.onGetValue = () => input;
		probe.floatArraySource.onGetValue = () => array;
		Connect(index.input, probe, probe.floatSource);
		Connect(index.floatArrayPuller, probe, probe.floatArraySource);
		Connect(nearest.input, probe, probe.floatSource);
		Connect(nearest.floatArrayPuller, probe, probe.floatArraySource);
		Connect(probe.floatPuller, index, index.output);
		
		// 1.25 on {0, 10, 20} lands a quarter of the way from index 1 to index 2, giving 12.5; 7
		// lies past the end and gives the last element, 20.
		Assert.Equal(12.5f, probe.floatPuller.GetValue());
		input = 7;
		Assert.Equal(20, probe.floatPuller.GetValue());
		
		array = new float[]{2, 4};
		input = 3;
		// 3 lies halfway between 2 and 4 and is expected to give 2, the lower one; 3.5 is nearer
		// 4. The output is called directly, since no puller is connected to it.
		Assert.Equal(2, nearest.output.onGetValue());
		input = 3.5f;
		Assert.Equal(4, nearest.output.onGetValue());
		
		array = new float[0];
		// Calling onGetValue directly shows the null an empty array gives, which a FloatPuller
		// would turn into 0.
		Assert.Null(index.output.onGetValue());
		Assert.Null(nearest.output.onGetValue());
	}
	
	[Fact]
	public void RandomModulesStayInTheirRanges(){
		Probe probe = Add<Probe>();
		RandomFloat floats = Add<RandomFloat>();
		RandomInt ints = Add<RandomInt>();
		RandomFloatCurve curve = Add<RandomFloatCurve>();
		floats.minValue = 1; floats.maxValue = 2;
		ints.minValue = 0; ints.maxValue = 3;
		// Both tangents equal the slope, 10, between (0, 10) and (1, 20), so Evaluate gives the
		// straight line from 10 to 20 and holds the end values outside the keys; any sampled time
		// stays within 10 to 20.
		curve.randomCurve = new AnimationCurve(new Keyframe(0, 10){outTangent = 10}, new Keyframe(1, 20){inTangent = 10});
		Connect(probe.floatPuller, floats, floats.output);
		Connect(probe.intPuller, ints, ints.output);
		Probe curveReader = Add<Probe>();
		Connect(curveReader.floatPuller, curve, curve.output);
		
		HashSet<int> seen = new HashSet<int>();
		for(int i = 0; i < 300; i++){
			Assert.InRange(probe.floatPuller.GetValue(), 1, 2);
			Assert.InRange(curveReader.floatPuller.GetValue(), 10, 20);
			seen.Add(probe.intPuller.GetValue());
		}
		// Integer bounds 0 and 3 must give 0, 1 and 2 and never 3; with 300 draws the chance that
		// one of the three never shows up is about 3 × (2/3)^300, below 10^-52.
		Assert.Equal(new HashSet<int>{0, 1, 2}, seen);
	}
	
	[Fact]
	public void AddForceAndAddTorqueChangeTheRigidbodyInWorldOrSelfSpace(){
		Probe probe = Add<Probe>();
		GameObject body = new GameObject();
		Rigidbody rigidbody = body.AddComponent<Rigidbody>();
		AddForce force = body.AddComponent<AddForce>();
		AddTorque torque = body.AddComponent<AddTorque>();
		rigidbody.mass = 2;
		// A 90 degree turn about y, which only matters once the modules switch to Space.Self.
		body.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 1, 0));
		probe.vector3Source.onGetValue = () => new Vector3(1, 0, 0);
		Connect(force.input, probe, probe.vector3Source);
		Connect(torque.output, probe, probe.vector3Source);
		Connect(probe.pusher, force, force.trigger);
		Connect(probe.pusher, torque, torque.trigger);
		force.forceMode = ForceMode.VelocityChange;
		torque.forceMode = ForceMode.Impulse;
		
		// In world space (1,0,0) applies as given: VelocityChange ignores the mass of 2, while
		// Impulse divides by it, giving angular velocity (0.5,0,0).
		probe.pusher.SendImpulse();
		AssertVector(1, 0, 0, rigidbody.velocity);
		AssertVector(0.5f, 0, 0, rigidbody.angularVelocity);
		
		force.space = Space.Self;
		torque.space = Space.Self;
		probe.pusher.SendImpulse();
		// In self space the 90 degree turn about y maps (1,0,0) to (0,0,-1), which adds to the
		// earlier results: (1,0,0) + (0,0,-1) and (0.5,0,0) + (0,0,-0.5).
		AssertVector(1, 0, -1, rigidbody.velocity);
		AssertVector(0.5f, 0, -0.5f, rigidbody.angularVelocity);
	}
	
	[Fact]
	public void GetVelocityAndGetAngularVelocityReadTheRigidbodyNow(){
		Probe probe = Add<Probe>(), spin = Add<Probe>();
		GameObject body = new GameObject();
		Rigidbody rigidbody = body.AddComponent<Rigidbody>();
		GetVelocity velocity = body.AddComponent<GetVelocity>();
		GetAngularVelocity angular = body.AddComponent<GetAngularVelocity>();
		Connect(probe.vector3Puller, velocity, velocity.output);
		Connect(spin.vector3Puller, angular, angular.output);
		
		// The velocities are set after the modules are connected and are read right away, so the
		// outputs must read the Rigidbody at each request.
		rigidbody.velocity = new Vector3(1, 2, 3);
		rigidbody.angularVelocity = new Vector3(4, 5, 6);
		AssertVector(1, 2, 3, probe.vector3Puller.GetVector());
		AssertVector(4, 5, 6, spin.vector3Puller.GetVector());
	}
}
