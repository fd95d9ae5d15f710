// Stands in for the Unity engine: objects, components, the messages Unity sends and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original){
			return ((GameObject)original).Copy(null, new Dictionary<object, object>());
		}

		public static void Destroy(Object obj){
			GameObject go = (GameObject)obj;
			go.Drop();
			go.transform.parent = null;
		}

		public static void DontDestroyOnLoad(Object target){
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			bool was = activeInHierarchy;
			if (was && !value) {
				Enable(false);
			}
			activeSelf = value;
			if (!was && activeInHierarchy) {
				Enable(true);
			}
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy) {
				component.Enable(true);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value){
			foreach (Component component in components.ToList()) {
				component.Send(methodName, value);
			}
		}

		void Enable(bool value){
			if (activeSelf) {
				components.ToList().ForEach(c => c.Enable(value));
				transform.children.ToList().ForEach(t => t.gameObject.Enable(value));
			}
		}

		internal void Drop(){
			if (activeInHierarchy) {
				Enable(false);
			}
			activeSelf = false;
			Engine.objects.Remove(this);
			transform.children.ToList().ForEach(t => t.gameObject.Drop());
		}

		/// <summary>
		/// Copies this object with its children and components; map takes each original to its copy,
		/// so that fields pointing into this tree point into the copy's.
		/// </summary>
		internal GameObject Copy(Transform parent, Dictionary<object, object> map){
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.Set(transform, parent);
			foreach (Component component in components) {
				Component c = component.Clone();
				map[component] = c;
				copy.components.Add(c);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform, map);
			}
			if (parent == null) {
				foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
					c.Remap(map);
				}
				if (copy.activeInHierarchy) {
					copy.Enable(true);
				}
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal void Enable(bool value){
			if (value && !awoken) {
				awoken = true;
				Send("Awake");
			}
			Send(value ? "OnEnable" : "OnDisable");
			if (!value) {
				Engine.routines.RemoveAll(r => r.owner == this);
			}
		}

		internal object Send(string message, params object[] args){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, args);
		}

		internal Component Clone(){
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}

		internal void Remap(Dictionary<object, object> map){
			for (Type type = GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					field.SetValue(this, Map(field.GetValue(this), map));
				}
			}
		}

		static object Map(object value, Dictionary<object, object> map){
			if (value is Object && map.ContainsKey(value)) {
				return map[value];
			}
			if (value is Array array) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) {
					copy.SetValue(Map(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) {
					copy.Add(Map(item, map));
				}
				return copy;
			}
			return value;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine){
			Engine.Routine r = new Engine.Routine { owner = this, routine = routine };
			if (routine.MoveNext()) {
				Engine.routines.Add(r);
			}
		}

		public void StartCoroutine(string methodName){
			StartCoroutine((IEnumerator)Send(methodName));
		}

		public void StopAllCoroutines(){
			Engine.routines.RemoveAll(r => r.owner == this);
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	/// <summary>
	/// The frame loop that the host drives: Start, Update, coroutines, then new trigger overlaps.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public Component owner;
			public IEnumerator routine;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

		public static IEnumerable<GameObject> Objects {
			get { return objects.ToList(); }
		}

		static List<Component> Active(){
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToList();
		}

		public static void Frame(){
			List<Routine> waiting = routines.ToList();
			Time.time += Time.deltaTime;
			foreach (Component c in Active().Where(c => !c.started)) {
				c.started = true;
				c.Send("Start");
			}
			foreach (Component c in Active()) {
				c.Send("Update");
			}
			foreach (Routine r in waiting) {
				if (routines.Contains(r) && !r.routine.MoveNext()) {
					routines.Remove(r);
				}
			}
			Input.touchCount = 0;
			Input.keyDown = null;
			Triggers();
		}

		static void Triggers(){
			List<Collider2D> colliders = Active().OfType<Collider2D>().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders) {
				foreach (Collider2D b in colliders.Where(b => b != a && (a.isTrigger || b.isTrigger) && a.Overlaps(b))) {
					now.Add((a, b));
					if (!overlaps.Contains((a, b))) {
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
					}
				}
			}
			overlaps = now;
		}

		public static void Run(float seconds){
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) {
				Frame();
			}
		}

		/// <summary>
		/// Drops the loaded scene: every object is destroyed and its components get OnDisable.
		/// </summary>
		public static void Unload(){
			objects.Where(go => go.transform.parent == null).ToList().ForEach(go => go.Drop());
			routines.Clear();
			overlaps.Clear();
		}
	}
}
