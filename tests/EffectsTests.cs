using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	static float Z(string name)
	{
		float z = Play.Find(name).transform.localEulerAngles.z;
		return z > 180 ? z - 360 : z;
	}

	static float Alpha(string name) { return Play.Find(name).GetComponent<Renderer>().material.color.a; }

	[Fact]
	public void EffectsLoopBurstFlyAndFireworksDie()
	{
		Host host = Play.NewGame();
		host.Execute("click playBtn");
		host.Execute("wait 2");
		host.Execute("click Level_1");
		host.Execute("scene InGame");
		float ropeMin = 0, ropeMax = 0, pulseMin = 9, pulseMax = 0, turn = Z("rotateitt");
		bool shone = false;
		for (int i = 0; i < 35; i++)
		{
			host.Wait(0.1f);
			ropeMin = Mathf.Min(ropeMin, Z("RopeJar"));
			ropeMax = Mathf.Max(ropeMax, Z("RopeJar"));
			pulseMin = Mathf.Min(pulseMin, Play.Find("scaleAnim").transform.localScale.x);
			pulseMax = Mathf.Max(pulseMax, Play.Find("scaleAnim").transform.localScale.x);
			shone |= Play.Find("shine").GetComponent<ParticleSystem>().enableEmission;
		}
		Assert.InRange(ropeMin, -80.01f, -75);
		Assert.InRange(ropeMax, 75, 80.01f);
		Assert.InRange(pulseMin, 0.899f, 0.92f);
		Assert.InRange(pulseMax, 1.08f, 1.101f);
		Assert.NotEqual(turn, Z("rotateitt"));
		Assert.Equal(60, Z("Ch_Joint"), 1);
		Assert.True(shone);
		Assert.False(Play.Find("shine").GetComponent<ParticleSystem>().enableEmission);

		// A row blast switched off resets (scale 0, shown), and bursts again when switched on.
		Assert.Equal(new Vector3(4, 3, 1), Play.Find("rowBlast").transform.localScale);
		host.Execute("send Effects Toggle rowBlast");
		host.Execute("wait 0.3");
		Assert.Equal(0, Play.Find("rowBlast").transform.localScale.x);
		Assert.Equal(1, Alpha("rowBlast"));
		host.Execute("send Effects Toggle rowBlast");
		host.Execute("wait 0.05");
		Assert.InRange(Play.Find("rowBlast").transform.localScale.x, 0.5f, 3.5f);
		host.Execute("wait 0.5");
		Assert.Equal(new Vector3(4, 3, 1), Play.Find("rowBlast").transform.localScale);
		Assert.Equal(0, Alpha("rowBlast"));

		// A piece flies on the arc to its target, grows to 1, and the target pulses.
		host.Execute("send Effects Fly Perabolic");
		host.Execute("wait 0.85");
		Assert.True(Play.Find("FlyTarget").transform.localScale.x > 1.2f);
		host.Execute("wait 0.5");
		Assert.Equal(new Vector3(3, -14, -30), Play.Find("FlyPiece").transform.position);
		Assert.Equal(1, Play.Find("FlyPiece").transform.localScale.x);
		Assert.Equal(1, Play.Find("FlyTarget").transform.localScale.x, 3);

		host.Execute("send BorderPiece ShowTop");
		Assert.Equal(new[] { "Border_top" }, Play.Find("BorderPiece").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name));

		// Fireworks: one effect every 0.5 s, each destroyed once its 5 s of particles are over.
		host.Execute("scene levelCompleteNew");
		host.Execute("wait 12");
		Assert.InRange(EngineHost.AllObjects.Count(g => g.name.EndsWith("(Clone)") && g.GetComponent<CFX_AutoDestructShuriken>()), 10, 12);
	}

	// The arc points the comments give: a quarter across and 1/16 of the rise below; top-to-bottom through half height and an overshoot.
	[Theory]
	[InlineData(false, 0, 0, 8, 16, new float[] { 0, 0, 2, -1, 8, 16 })]
	[InlineData(true, 0, 16, 8, 0, new float[] { 0, 16, 0, 8, 1, -1, 8, 0 })]
	public void PathPoints(bool topToBottom, float x0, float y0, float x1, float y1, float[] xy)
	{
		Vector3[] path = PerabolicPath.Path(new Vector3(x0, y0, 5), new Vector3(x1, y1, 0), topToBottom);
		Assert.Equal(xy, path.SelectMany(p => new[] { p.x, p.y }));
		Assert.All(path, p => Assert.Equal(-30, p.z));
	}

	// The dots game makes TapDots dots named 1..N; a drag moves them with the finger, which they stay under.
	[Fact]
	public void DotsAreMadeAndFollowADragUpAndDown()
	{
		Host host = Play.NewGame();
		host.Execute("scene DotsPlacement");
		host.Execute("wait 1.5");
		Transform bg = Play.Find("bgObject").transform;
		Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Enumerable.Range(0, bg.childCount).Select(i => bg.GetChild(i).name));
		Assert.All(Enumerable.Range(0, 5), i => Assert.NotNull(bg.GetChild(i).GetComponent<ColliderDetection>()));
		Assert.True(bg.GetChild(0).GetChild(0).GetComponent<ParticleSystem>().enableEmission);
		host.Execute("drag 3 0 300");
		Assert.Equal(3f, bg.GetChild(4).position.y, 3);
		host.Execute("drag 3 0 -150");
		Assert.Equal(1.5f, bg.GetChild(0).position.y, 3);
	}
}
