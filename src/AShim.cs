using UnityEngine;

namespace AShim
{
	public class Segment
	{
		public Vector2	start;
		public Vector2	end;

		public Segment(Vector2 start, Vector2 end)
		{
			this.start = start;
			this.end = end;
		}
	}

	public class Box
	{
		public Vector2	min;
		public Vector2	max;

		public Box(Vector2 min, Vector2 max)
		{
			this.min = min;
			this.max = max;
		}
	}

	public class CollisionClass
	{
		/// <summary>
		/// The first point of the segment, run from its start, that lies in the box; its end when it
		/// never meets the box.
		/// </summary>
		public static Vector2 GetIntersect(Segment segment, Box box)
		{
			Vector2 delta = segment.end - segment.start;
			float enter = 0;
			float leave = 1;
			Clip(segment.start.x, delta.x, box.min.x, box.max.x, ref enter, ref leave);
			Clip(segment.start.y, delta.y, box.min.y, box.max.y, ref enter, ref leave);
			if(enter > leave)
				return segment.end;
			return segment.start + enter * delta;
		}

		// Narrows [enter, leave], the part of the segment inside one axis's slab.
		private static void Clip(float start, float delta, float min, float max, ref float enter, ref float leave)
		{
			if(delta == 0)
			{
				if(start < min || start > max)
					enter = 2;
				return;
			}
			float t0 = (min - start) / delta;
			float t1 = (max - start) / delta;
			enter = Mathf.Max(enter, Mathf.Min(t0, t1));
			leave = Mathf.Min(leave, Mathf.Max(t0, t1));
		}
	}
}
