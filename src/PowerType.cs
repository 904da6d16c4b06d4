/*
 * Names NONE plus five power values: POWH, POWV, POWT, POW5, POW6.
 */
using UnityEngine;

public enum PowerType
{
	NONE,
	POWH,
	POWV,
	POWT,
	POW5,
	POW6
}
