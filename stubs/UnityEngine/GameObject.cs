// A plain stand-in for the Unity engine: objects, components and the messages the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {}

	public enum Space { World, Self }

	public class GameObject {
		private List<Component> components = new List<Component>(), asleep = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(){
			transform = AddComponent<Transform>();
		}

		// As the engine does, the component's Awake runs before AddComponent returns; on an inactive
		// GameObject it waits for SetActive(true), so that fields can be set first as a scene sets them.
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(activeSelf)
				Awake(component);
			else
				asleep.Add(component);
			return component;
		}

		public void SetActive(bool value){
			activeSelf = value;
			if(value){
				List<Component> waking = new List<Component>(asleep);
				asleep.Clear();
				waking.ForEach(Awake);
			}
		}

		private static void Awake(Component component){
			MethodInfo awake = component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(awake != null)
				awake.Invoke(component, null);
		}

		public T GetComponent<T>() where T : Component {
			return components.Find(c => c is T) as T;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component {
		// The routine runs to its first yield at once; Time.Advance resumes it when its wait is over.
		public void StartCoroutine(IEnumerator routine){
			Time.Resume(routine);
		}
	}
}
