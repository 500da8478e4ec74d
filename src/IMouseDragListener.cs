/*
 * Contract for mouse drag-and-drop targets, with validity, scale and material resets.
 */
using UnityEngine;

public interface IMouseDragListener
{
	bool IsValid ();

	void SetValid (bool isValid);

	void Drag ();

	void Drop ();

	void AdjustScaleBack ();

	void SetMouseUpMaterial ();
}
