using UnityEngine;

// Push registration and local notifications; sits on the GameConfigs2015 object.
public class PushNotificationsAndroid : MonoBehaviour {
	public static string myPushTag = string.Empty;

	void Awake()
	{
		myPushTag = SystemInfo.deviceUniqueIdentifier;
	}

	public void clearLocalNotifications()
	{
		Device.Record("notifications cleared");
	}

	public void scheduleLocalNotification(string text, int seconds)
	{
		Device.Record("notification in " + seconds + "s: " + text);
	}
}
