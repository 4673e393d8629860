using UnityEngine;

// Laternen und Baumgruppen drehen sich um die Hochachse zur Kamera; die Drehung, die sie beim
// Aufstellen zur Kamera hatten, bleibt dabei erhalten.
[System.Serializable]
public class look_camera_script : MonoBehaviour {
	private float versatz;
	private bool hat_versatz = false;

	float Winkel_zur_Kamera (Camera cam) {
		Vector3 d = cam.transform.position - transform.position;
		return Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
	}

	public void Update () {
		Camera cam = Camera.main;
		if (cam == null) return;
		if (!hat_versatz) {
			versatz = transform.eulerAngles.y - Winkel_zur_Kamera(cam);
			hat_versatz = true;
		}
		Vector3 euler = transform.eulerAngles;
		transform.eulerAngles = new Vector3(euler.x, Winkel_zur_Kamera(cam) + versatz, euler.z);
	}
}
