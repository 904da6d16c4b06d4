// Stand-in for Unity's engine device parts: Application, SystemInfo, Debug, AndroidJavaObject/Class, plus the recorded Device state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Device
	{
		public static readonly List<string> Log = new List<string>();
		public static readonly HashSet<string> Installed = new HashSet<string>(
			(Environment.GetEnvironmentVariable("DEVICE_INSTALLED") ?? "").Split(',').Select(s => s.Trim()).Where(s => s != ""));
		public static string PromoCode = Environment.GetEnvironmentVariable("DEVICE_PROMO_CODE");
		public static bool QuitRequested;
		public static bool IsInstalled(string pkg) { return pkg != null && Installed.Contains(pkg); }
		public static void Record(string what)
		{
			Log.Add(what);
			Console.WriteLine("[device] " + what);
		}

		// The native side's answers to AndroidJavaClass calls: the installed-app check, and the promo prompt, which
		// answers onPromoCode to GameConfigs2015 as UnitySendMessage does (nothing when no code is entered).
		internal static object CallStatic(string className, string method, object[] args)
		{
			Record("CallStatic " + className + "." + method + "(" + string.Join(", ", args) + ")");
			if (method == "isGameInstalled") return IsInstalled((string)args[0]);
			if (method == "usePromoCode" && PromoCode != null)
				GameObject.Find("GameConfigs2015").SendMessage("onPromoCode", PromoCode == (string)args[1] ? "yes" : "no");
			return null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { EngineHost.pendingScene = name; }
		public static void LoadLevel(int index)
		{
			var names = EngineHost.SceneNames;
			if (names != null && index >= 0 && index < names.Count) LoadLevel(names[index]);
			else Debug.Log("Application.LoadLevel(" + index + "): no scene with that index");
		}

		/// <summary>
		/// Only records the address in Device.Log; Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Device.Record("OpenURL " + url);
		}

		/// <summary>
		/// Sets QuitRequested and records the call; Unity closes the app.
		/// </summary>
		public static void Quit()
		{
			Device.QuitRequested = true;
			Device.Record("Quit");
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				// Comes from GAME_DEVICE_ID, else the lowercase hex MD5 of the machine name, not
				// from the device as in Unity.
				string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogError(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine(Text(message)); }
		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		/// <summary>
		/// Creates no Java object; calls go to Device.CallStatic instead of the Android runtime.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void CallStatic(string methodName, params object[] args) { Device.CallStatic(className, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)Device.CallStatic(className, methodName, args); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
