// Stand-in for Unity's engine (UnityEngine), not rebuilt: plain 2D physics. Bodies and box
// colliders keep what the scripts set; Engine.cs moves the bodies and reports the contacts; the
// queries answer from the colliders in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);

		internal Rect bounds
		{
			get
			{
				var p = transform.position;
				return new Rect(p.x + center.x - size.x / 2, p.y + center.y - size.y / 2, size.x, size.y);
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static readonly List<string> names = new List<string> { "Default" };

		/// <summary>
		/// An unknown name is added with the next index in this stub, whereas Unity returns -1 for
		/// a layer that is not defined.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			var hit = new RaycastHit2D();
			// Picks the first matching box in scene order, not the hit nearest start as Unity
			// does.
			hit.collider = Object.FindObjectsOfType<BoxCollider2D>().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Crosses(start, end, c.bounds));
			return hit;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Object.FindObjectsOfType<BoxCollider2D>().Where(c =>
			{
				Rect r = c.bounds;
				var nearest = new Vector2(Math.Max(r.x, Math.Min(point.x, r.xMax)), Math.Max(r.y, Math.Min(point.y, r.yMax)));
				return Vector2.Distance(point, nearest) <= radius;
			}).ToArray();
		}

		// Clips the segment against the rectangle's four sides.
		static bool Crosses(Vector2 a, Vector2 b, Rect r)
		{
			float from = 0, to = 1;
			float[] p = { a.x - b.x, b.x - a.x, a.y - b.y, b.y - a.y };
			float[] q = { a.x - r.x, r.xMax - a.x, a.y - r.y, r.yMax - a.y };
			for (int i = 0; i < 4; i++)
			{
				if (p[i] == 0)
				{
					if (q[i] < 0) return false;
				}
				else if (p[i] < 0) from = Math.Max(from, q[i] / p[i]);
				else to = Math.Min(to, q[i] / p[i]);
			}
			return from <= to;
		}
	}
}
