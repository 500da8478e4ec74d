// Stand-in for UnityEngine.Camera: an orthographic camera mapping screen points to world points and back; nothing is drawn.
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 5f;

		// The enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		public static Camera[] allCameras
		{
			get
			{
				return Engine.components.OfType<Camera>().Where(c => !c.destroyed && c.enabled && Engine.ActiveInScene(c.gameObject)).ToArray();
			}
		}

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, 0f));
			return new Ray(p, Vector3.forward);
		}

		/// <summary>
		/// Ignores rotation and the orthographic flag, as does WorldToScreenPoint; Unity uses the
		/// full transform and perspective when orthographic is false.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 cam = transform.position;
			return new Vector3(
				cam.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
				cam.y + (position.y - Screen.height / 2f) * UnitsPerPixel,
				cam.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 cam = transform.position;
			return new Vector3(
				(position.x - cam.x) / UnitsPerPixel + Screen.width / 2f,
				(position.y - cam.y) / UnitsPerPixel + Screen.height / 2f,
				position.z - cam.z);
		}
	}
}
