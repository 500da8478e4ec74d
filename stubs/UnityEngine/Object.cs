// Stand-in for UnityEngine.Object: the base of engine objects — name, "destroyed equals null", Instantiate, Destroy, DontDestroyOnLoad.
namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		internal bool pendingDestroy;

		public string name
		{
			get { return this is Component c ? c.gameObject.objectName : objectName; }
			set
			{
				if (this is Component c)
					c.gameObject.objectName = value;
				else
					objectName = value;
			}
		}

		// Like Unity: a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return exists != null; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, true, position, rotation);
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.MarkDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component c)
				go = c.gameObject;
			if (go != null)
				go.keptOnLoad = true;
		}
	}
}
