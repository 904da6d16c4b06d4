using System;

public static class ListenerClass {

	// Listeners subscribe here; data is the booster name for POWERUP_BUY_STATUS, null for COINS_UPDATED.
	public static event Action<M3MEvents, object> EventSent;

	public static void sendEventTypeOf(M3MEvents type, object data)
	{
		if (EventSent != null)
			EventSent(type, data);
	}
}
