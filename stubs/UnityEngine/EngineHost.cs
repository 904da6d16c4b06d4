// Stand-in for Unity's engine player loop: object registry, script messages, coroutines, Invoke, Destroy, scene loading and the frame step the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Each frame advances Time.time by this fixed step times timeScale, so 30 frames make one
		/// second at a scale of 1; Unity instead measures deltaTime from the real time each frame
		/// took.
		/// </summary>
		public const float Step = 1f / 30f;
		const float Eps = 1e-4f;

		public static Action<string> SceneBuilder;
		public static Action OnBuilt;
		public static List<string> SceneNames;
		public static TaskScheduler Scheduler { get { return scheduler; } }
		public static IEnumerable<GameObject> AllObjects { get { return objects.Where(g => !g.engDestroyed).ToArray(); } }

		static readonly EngineScheduler scheduler = new EngineScheduler();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<Action> posts = new List<Action>();
		static readonly List<MonoBehaviour> buildQueue = new List<MonoBehaviour>();
		static int buildDepth, invokeSeq;
		internal static string pendingScene;
		[ThreadStatic] internal static int runDepth;

		sealed class Invocation { public MonoBehaviour target; public string method; public float due; public int seq, frame; }

		// ---- entry points ----
		public static void Run(Action a)
		{
			runDepth++;
			try
			{
				var t = new Task(a);
				t.RunSynchronously(scheduler);
				if (t.IsFaulted) ExceptionDispatchInfo.Capture(t.Exception.InnerException).Throw();
			}
			finally { runDepth--; }
		}

		public static void Post(Action a) { lock (posts) posts.Add(a); }

		public static void SetMouse(Vector3 screenPos, bool down, bool held, bool up)
		{
			Input.mousePosition = screenPos;
			Input.down = down;
			Input.held = held;
			Input.up = up;
		}

		public static void Frame() { Run(FrameBody); }

		/// <summary>
		/// A frame here runs posted actions, queued tasks, Start, Update, due Invoke calls,
		/// coroutines, LateUpdate and due Destroy calls, in that order; unlike Unity, there is no
		/// FixedUpdate, physics, rendering or OnGUI step.
		/// </summary>
		static void FrameBody()
		{
			Time.frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Action[] ps;
			lock (posts) { ps = posts.ToArray(); posts.Clear(); }
			foreach (var p in ps) Guard(p);
			scheduler.Drain();
			var list = behaviours.ToArray();
			foreach (var mb in list)
				if (mb.eng_live && !mb.engDestroyed && !mb.eng_started)
				{
					mb.eng_started = true;
					Call(mb, "Start", null, false, false);
				}
			foreach (var mb in list)
				if (mb.eng_live && !mb.engDestroyed && mb.eng_started) Call(mb, "Update", null, false, false);
			RunInvokes();
			foreach (var c in routines.ToArray())
				if (!c.done && c.steppedFrame != Time.frameCount && Ready(c)) StepRoutine(c);
			routines.RemoveAll(c => c.done);
			foreach (var mb in behaviours.ToArray())
				if (mb.eng_live && !mb.engDestroyed && mb.eng_started) Call(mb, "LateUpdate", null, false, false);
			var due = destroys.Where(d => d.due <= Time.time + Eps).ToList();
			destroys.RemoveAll(d => d.due <= Time.time + Eps);
			foreach (var d in due) DestroyNow(d.obj);
			Input.EndFrame();
			if (pendingScene != null) LoadSceneBody(pendingScene);
		}

		public static void Reset()
		{
			// As when the player quits: OnDisable and OnDestroy run, so scripts take their handlers off static events.
			Run(() => { foreach (var go in objects.Where(g => !g.engDestroyed && g.transform.parent == null).ToList()) DestroyNow(go); });
			foreach (var go in objects) { go.engDestroyed = true; foreach (var c in go.components) c.engDestroyed = true; }
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			lock (posts) posts.Clear();
			scheduler.Clear();
			buildQueue.Clear();
			buildDepth = 0;
			pendingScene = null;
			ScriptableObject.live.Clear();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Input.mousePosition = Vector3.zero;
			Input.held = false;
			Input.EndFrame();
			Application.loadedLevelName = "";
			Resources.ClearCache();
			Random.Reseed();
			Device.Log.Clear();
			Device.QuitRequested = false;
		}

		// ---- scenes and build phase ----
		public static void LoadScene(string name) { Run(() => LoadSceneBody(name)); }

		static void LoadSceneBody(string name)
		{
			pendingScene = null;
			foreach (var go in objects.ToArray())
				if (!go.engDestroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			var survivors = objects.Where(g => !g.engDestroyed).ToList();
			Application.loadedLevelName = name;
			BeginBuild();
			try
			{
				if (SceneBuilder != null) SceneBuilder(name);
				else Debug.Log("LoadScene " + name + ": no SceneBuilder set");
			}
			catch (Exception e) { Report(e); }
			finally { EndBuild(); }
			int index = SceneNames == null ? 0 : Math.Max(0, SceneNames.IndexOf(name));
			foreach (var go in survivors)
				if (!go.engDestroyed) SendMessage(go, "OnLevelWasLoaded", index, true);
		}

		public static void BeginBuild() { buildDepth++; }

		public static void EndBuild()
		{
			if (buildDepth == 0 || --buildDepth > 0) return;
			buildDepth++;
			try { OnBuilt?.Invoke(); }
			catch (Exception e) { Report(e); }
			buildDepth--;
			var queue = buildQueue.ToArray();
			buildQueue.Clear();
			foreach (var mb in queue) { mb.eng_awakeQueued = false; Sync(mb); }
		}

		// ---- object model ----
		internal static void Register(GameObject go) { if (!go.isAsset) objects.Add(go); }

		internal static Component AddRaw(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(go);
			go.components.Add(c);
			if (c is MonoBehaviour mb && !go.isAsset) behaviours.Add(mb);
			return c;
		}

		internal static void ComponentAdded(Component c)
		{
			foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && c.gameObject.GetComponent(t) == null) c.gameObject.AddComponent(t);
			Sync(c);
		}

		internal static void SyncTree(GameObject go)
		{
			foreach (var c in go.components.ToArray()) Sync(c);
			foreach (var child in go.transform.children.ToArray()) SyncTree(child.gameObject);
		}

		internal static void Sync(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.engDestroyed || mb.gameObject.isAsset) return;
			bool act = mb.gameObject.activeInHierarchy;
			if (act && !mb.eng_awoken)
			{
				if (buildDepth > 0)
				{
					if (!mb.eng_awakeQueued) { mb.eng_awakeQueued = true; buildQueue.Add(mb); }
					return;
				}
				mb.eng_awoken = true;
				Call(mb, "Awake", null, false, false);
				if (mb.engDestroyed) return;
				act = mb.gameObject.activeInHierarchy;
			}
			bool want = act && mb.enabled && mb.eng_awoken;
			if (want && !mb.eng_live) { mb.eng_live = true; Call(mb, "OnEnable", null, false, false); }
			else if (!want) Disable(mb);
			if (!act) StopCoroutines(mb);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (!destroys.Any(d => ReferenceEquals(d.obj, obj))) destroys.Add((obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is GameObject go)
			{
				var tree = new List<GameObject>();
				Collect(go, tree);
				foreach (var g in tree)
					foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
						Disable(mb);
				foreach (var g in tree)
					foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
						if (mb.eng_awoken && !mb.engDestroyed) Call(mb, "OnDestroy", null, false, false);
				go.transform.Detach();
				foreach (var g in tree)
				{
					g.engDestroyed = true;
					foreach (var c in g.components) Forget(c);
					objects.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					if (mb.eng_awoken) Call(mb, "OnDestroy", null, false, false);
				}
				c.gameObject.components.Remove(c);
				Forget(c);
			}
			else obj.engDestroyed = true;
		}

		static void Disable(MonoBehaviour mb)
		{
			if (mb.eng_live) { mb.eng_live = false; Call(mb, "OnDisable", null, false, false); }
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (var child in go.transform.children) Collect(child.gameObject, list);
		}

		static void Forget(Component c)
		{
			c.engDestroyed = true;
			if (c is MonoBehaviour mb)
			{
				behaviours.Remove(mb);
				StopCoroutines(mb);
				invokes.RemoveAll(i => i.target == mb);
			}
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		static MethodInfo Find(Type type, string name, bool hasArg)
		{
			if (methods.TryGetValue((type, name, hasArg), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToList();
				found = ms.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms.FirstOrDefault();
			}
			methods[(type, name, hasArg)] = found;
			return found;
		}

		internal static object Call(MonoBehaviour mb, string name, object arg, bool hasArg, bool raw)
		{
			MethodInfo m = Find(mb.GetType(), name, hasArg);
			if (m == null) return null;
			object result;
			try
			{
				var ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
				result = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e) { Report(e); return null; }
			if (!raw && result is IEnumerator r && Alive(mb)) StartCoroutine(mb, r);
			return result;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(arg)) return arg;
			if (type.IsEnum && arg is string s) return Enum.Parse(type, s, true);
			return System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.engDestroyed && mb.gameObject.activeInHierarchy; }

		internal static void SendMessage(GameObject go, string name, object arg, bool hasArg)
		{
			if (go.engDestroyed || !go.activeInHierarchy) return;
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.engDestroyed) Call(mb, name, arg, hasArg, false);
		}

		/// <summary>
		/// Unity logs a thrown exception with its full stack trace in its console, while this
		/// writes only the exception type, the message and the first stack line to standard output.
		/// </summary>
		internal static void Report(Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
			string line = e.StackTrace?.Split('\n').FirstOrDefault();
			if (!string.IsNullOrWhiteSpace(line)) Console.WriteLine("  " + line.Trim());
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Report(e); }
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string method, float time)
		{
			if (mb.engDestroyed) return;
			invokes.Add(new Invocation { target = mb, method = method, due = Time.time + time, seq = invokeSeq++, frame = Time.frameCount });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.target == mb && i.method == method);
		}

		static void RunInvokes()
		{
			var due = invokes.Where(i => i.due <= Time.time + Eps && i.frame < Time.frameCount).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
			foreach (var inv in due)
			{
				if (!invokes.Remove(inv) || inv.target.engDestroyed) continue;
				if (Find(inv.target.GetType(), inv.method, false) == null)
					Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.target, inv.method, null, false, false);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!Alive(mb))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(mb, routine);
			routines.Add(c);
			StepRoutine(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (var c in routines)
				if (c.owner == mb) c.done = true;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time + Eps >= c.resumeAt;
				case WWW w: return w.isDone;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}

		static void StepRoutine(Coroutine c)
		{
			c.steppedFrame = Time.frameCount;
			while (!c.done)
			{
				if (c.stack.Count == 0 || !Alive(c.owner)) { c.done = true; return; }
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); c.done = true; return; }
				if (!moved) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				c.wait = y;
				return;
			}
		}

		// ---- the engine's TaskScheduler ----
		sealed class EngineScheduler : TaskScheduler
		{
			readonly Queue<Task> queue = new Queue<Task>();
			protected override void QueueTask(Task task) { lock (queue) queue.Enqueue(task); }
			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return runDepth > 0 && TryExecuteTask(task); }
			protected override IEnumerable<Task> GetScheduledTasks() { lock (queue) return queue.ToArray(); }
			internal void Clear() { lock (queue) queue.Clear(); }
			internal void Drain()
			{
				for (int n = 0; n < 100000; n++)
				{
					Task t;
					lock (queue) { if (queue.Count == 0) return; t = queue.Dequeue(); }
					TryExecuteTask(t);
					if (t.IsFaulted && t.Exception != null) Report(t.Exception.InnerException ?? t.Exception);
				}
			}
		}
	}
}
