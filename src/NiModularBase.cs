/*
 * Modules name their ports in Awake and list them for indexed connections.
 */
using UnityEngine;

public abstract class NiModularBase : MonoBehaviour {
	
	public abstract void SetPortNames();
	public abstract Port[] ListPorts();
	
	protected virtual void Awake(){
		SetPortNames();
	}
}
