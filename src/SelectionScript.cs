/*
 * Component holding a selection skin material; its Start and Update are empty.
 */
using UnityEngine;

public class SelectionScript : MonoBehaviour {

		public Material selectionSkin;


		private void Start () {

		}



		void Update () {

		}

}
