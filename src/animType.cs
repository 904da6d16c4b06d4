/*
 * Names eighteen animation kinds, from GLOBALDESTROY through FINDKEY, as plain values.
 */
using UnityEngine;

public enum animType
{
	GLOBALDESTROY,
	NOMOREMOVES,
	ARROWH,
	ARROWV,
	ARROWVH,
	ARROWTX,
	STAR,
	RAINBOW,
	BOMB,
	ARROWTRBL,
	ARROWTLBR,
	ROCKHIT,
	LOCKHIT,
	ICEHIT,
	SHADEHIT,
	CONVERTSPEC,
	TREASURECOLLECTED,
	FINDKEY
	
}
