// Stands in for the third-party Mathfx script (easing between two values), written from its caller
// in src/ (MoveAnObject). Each goes from start to end as value goes from 0 to 1.
using System;
using UnityEngine;

public class Mathfx
{
	// Smooth in and out.
	public static float Hermite(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, value * value * (3.0f - 2.0f * value));
	}

	// Ease out along a sine.
	public static float Sinerp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, MathF.Sin(value * MathF.PI * 0.5f));
	}

	// Ease in along a cosine.
	public static float Coserp(float start, float end, float value)
	{
		return Mathf.Lerp(start, end, 1.0f - MathF.Cos(value * MathF.PI * 0.5f));
	}
}
