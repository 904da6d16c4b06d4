/*
 * Stores the device's unique identifier as the push tag on wake, and passes requests to clear or
 * schedule local notifications to a static Java class through Unity's Android bridge.
 */
using UnityEngine;

// Push registration and local notifications; sits on the GameConfigs2015 object.
public class PushNotificationsAndroid : MonoBehaviour {
	public static string myPushTag = string.Empty;
	const string NativeClass = "com.example.game.LocalNotifications";

	void Awake()
	{
		myPushTag = SystemInfo.deviceUniqueIdentifier;
	}

	public void clearLocalNotifications()
	{
		// The using block disposes the Java class reference after each call.
		using (AndroidJavaClass notifications = new AndroidJavaClass(NativeClass))
		{
			notifications.CallStatic("clearLocalNotifications");
		}
	}

	public void scheduleLocalNotification(string text, int seconds)
	{
		using (AndroidJavaClass notifications = new AndroidJavaClass(NativeClass))
		{
			notifications.CallStatic("scheduleLocalNotification", text, seconds);
		}
	}
}
