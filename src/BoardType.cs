/*
 * Names the two board shapes: square or hexagon.
 */
using UnityEngine;

public enum BoardType
{
	Square,
	Hexagon
}
