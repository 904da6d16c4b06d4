// Stand-in for Unity's engine part MonoBehaviour (scripts: messages, Invoke, coroutines) and ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool eng_awoken, eng_live, eng_started, eng_awakeQueued;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var r = EngineHost.Call(this, methodName, null, false, true) as IEnumerator;
			if (r == null) Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return r == null ? null : EngineHost.StartCoroutine(this, r);
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float resumeAt;
		internal int steppedFrame = -1;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}

	public class ScriptableObject : Object
	{
		internal static readonly List<ScriptableObject> live = new List<ScriptableObject>();
		public ScriptableObject() { live.Add(this); }
		/// <summary>
		/// This only calls new() and needs a parameterless constructor; Unity's CreateInstance has
		/// no such constraint, and Unity warns when a ScriptableObject is made with new, which this
		/// stub allows without a message.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}
}
