/*
 * Holds a single static Parse geographic point for the whole program.
 */
using Parse;

public static class MironoLocation {
	public static ParseGeoPoint myGeoPoint;
}
