// Stand-in for Unity's engine camera and physics parts: an orthographic Camera, Ray, Physics.Raycast against BoxColliders.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// Defaults to orthographic with size 6.4, unlike Unity's perspective camera of size 5; the
		/// conversions below use orthographic math even when this is false.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 6.4f;

		public static Camera main
		{
			get
			{
				foreach (var go in EngineHost.AllObjects)
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (var c in go.GetComponents<Camera>()) if (c.enabled) return c;
				return null;
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 w = ScreenToWorldPoint(p);
			return new Ray(new Vector3(w.x, w.y, transform.position.z), Vector3.forward);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center = Vector3.zero;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		/// <summary>
		/// Tests only enabled BoxColliders as unrotated boxes and always looks along z from the
		/// origin, ignoring the ray's direction, unlike Unity's raycast.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			BoxCollider best = null;
			float bestZ = float.PositiveInfinity;
			foreach (var go in EngineHost.AllObjects.Where(g => g.activeInHierarchy).ToList())
				foreach (var box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Vector3 s = box.transform.lossyScale, c = box.transform.position + Vector3.Scale(s, box.center);
					float hx = Mathf.Abs(box.size.x * s.x) / 2, hy = Mathf.Abs(box.size.y * s.y) / 2, hz = Mathf.Abs(box.size.z * s.z) / 2;
					// A box with no width or height (a page shrunk to scale 0) is not hit.
					if (hx == 0 || hy == 0 || Mathf.Abs(ray.origin.x - c.x) > hx || Mathf.Abs(ray.origin.y - c.y) > hy) continue;
					float z = c.z - hz;
					if (Mathf.Abs(z - ray.origin.z) > distance || z >= bestZ) continue;
					best = box;
					bestZ = z;
				}
			if (best == null) return false;
			hitInfo.collider = best;
			hitInfo.point = new Vector3(ray.origin.x, ray.origin.y, bestZ);
			hitInfo.distance = Mathf.Abs(bestZ - ray.origin.z);
			return true;
		}
	}
}
