using UnityEngine;

public class TestScript : MonoBehaviour {

		public GameObject newPosGo;
		private Vector3 startPos;
		private float  t;

		void Start () {
				startPos = transform.position;	
		}
		

		void Update () {

				t += Time.deltaTime;
				// t only reaches 1 at the moment movement stops, so the object halts at the last
				// interpolated point, which can be short of the target.
				if (t < 1.0f) {
						transform.position = Vector3.Lerp (startPos, newPosGo.transform.position, t);
				}

		}
}
