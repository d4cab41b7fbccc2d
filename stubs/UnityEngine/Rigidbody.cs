// A plain stand-in for the Unity engine's Rigidbody: forces change its velocities, nothing moves it.
namespace UnityEngine {

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force){
			velocity += Change(force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force){
			angularVelocity += Change(torque, mode);
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force){
			AddForce(transform.rotation * force, mode);
		}

		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force){
			AddTorque(transform.rotation * torque, mode);
		}

		// Force and Acceleration act over one fixed time step, Impulse and VelocityChange at once;
		// Force and Impulse are divided by mass.
		private Vector3 Change(Vector3 amount, ForceMode mode){
			if(mode == ForceMode.Force || mode == ForceMode.Impulse)
				amount = amount * (1 / mass);
			if(mode == ForceMode.Force || mode == ForceMode.Acceleration)
				amount = amount * Time.fixedDeltaTime;
			return amount;
		}
	}
}
