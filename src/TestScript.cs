using UnityEngine;

public class TestScript : MonoBehaviour {

		public GameObject newPosGo;
		private Vector3 startPos;
		private float  t;

		void Start () {
				startPos = transform.position;	
		}
		

		void Update () {

				// The frame that takes t to 1 or past still moves: Lerp clamps it to the target.
				if (t < 1.0f) {
						t += Time.deltaTime;
						transform.position = Vector3.Lerp (startPos, newPosGo.transform.position, t);
				}

		}
}
