/*
 * Concrete MouseListener with default behaviour: a full click opens sceneToOpen.
 */
using UnityEngine;

public class SceneOpener_WithMouseClick : MouseListener
{
	
}
