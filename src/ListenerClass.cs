using System;

public static class ListenerClass {

	// Listeners subscribe here; data is the booster name for POWERUP_BUY_STATUS, null for COINS_UPDATED.
	public static event Action<M3MEvents, object> EventSent;

	public static void sendEventTypeOf(M3MEvents type, object data)
	{
		// A booster bought in game shows its new count on the strip.
		if (type == M3MEvents.POWERUP_BUY_STATUS && ExtraPack.mee)
			ExtraPack.mee.updatePowerpackText();
		if (EventSent != null)
			EventSent(type, data);
	}
}
