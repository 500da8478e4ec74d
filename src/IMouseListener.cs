/*
 * Contract for mouse button targets, with validity, scale and material resets.
 */
using UnityEngine;

public interface IMouseListener
{
	bool IsValid ();

	void SetValid (bool isValid);

	void MouseButtonDown ();

	void MouseButtonUp ();

	void AdjustScaleBack ();

	void SetMouseUpMaterial ();
}
