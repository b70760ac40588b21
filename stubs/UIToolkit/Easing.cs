// Stand-in for Prime31 UIToolkit: the Easing curves (Robert Penner's formulas on a 0..1 time).
using UnityEngine;

namespace Easing
{
	public static class Linear
	{
		public static float easeIn (float t)
		{
			return t;
		}

		public static float easeOut (float t)
		{
			return t;
		}

		public static float easeInOut (float t)
		{
			return t;
		}
	}

	public static class Quartic
	{
		public static float easeIn (float t)
		{
			return t * t * t * t;
		}

		public static float easeOut (float t)
		{
			t -= 1;
			return -(t * t * t * t - 1);
		}
	}

	public static class Quintic
	{
		public static float easeIn (float t)
		{
			return t * t * t * t * t;
		}

		public static float easeOut (float t)
		{
			t -= 1;
			return t * t * t * t * t + 1;
		}
	}

	public static class Sinusoidal
	{
		public static float easeIn (float t)
		{
			return -Mathf.Cos (t * (Mathf.PI / 2)) + 1;
		}

		public static float easeOut (float t)
		{
			return Mathf.Sin (t * (Mathf.PI / 2));
		}
	}

	public static class Exponential
	{
		public static float easeIn (float t)
		{
			return t == 0 ? 0 : Mathf.Pow (2, 10 * (t - 1));
		}

		public static float easeOut (float t)
		{
			return t == 1 ? 1 : -Mathf.Pow (2, -10 * t) + 1;
		}
	}
}
