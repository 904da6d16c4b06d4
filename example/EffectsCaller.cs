// Plays the part of the board code that is not in the scripts: `send Effects METHOD ARG` calls the game's helpers nothing calls.
using System;
using UnityEngine;

public class EffectsCaller : MonoBehaviour
{
	public GameObject piece, target;

	// Flies the piece to the target along a MovePath (Linear, Perabolic, PerabolicTopToBottom), in 1 s where the path keeps it.
	void Fly(string path)
	{
		PerabolicPath.FollowTarget(piece, (MovePath)Enum.Parse(typeof(MovePath), path), target.transform.position, 1f, target);
	}

	// Switches the game scripts of the named object off, or back on.
	void Toggle(string name)
	{
		foreach (MonoBehaviour m in GameObject.Find(name).GetComponents<MonoBehaviour>())
			if (m.GetType().Assembly == typeof(PerabolicPath).Assembly) m.enabled = !m.enabled;
	}

	// Adds points to the game's score, as the board code does for a match.
	void Score(string points)
	{
		JMFUtils.gm.score += long.Parse(points);
	}

	void Fit(string name)
	{
		GUIUtils.FindAndFit(name);
	}
}
