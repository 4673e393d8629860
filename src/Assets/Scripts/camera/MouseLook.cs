using UnityEngine;

// Dreht sein Objekt mit der Maus: Mouse X um die Hochachse (Spieler), Mouse Y um die Querachse (Kamera).
// Gesperrt (cam_locked), solange ein Fenster offen ist oder die rechte Maustaste die Kamera festhaelt.
[System.Serializable]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY, MouseX, MouseY }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	public float minimumY = -60f;
	public float maximumY = 60f;
	public bool cam_locked = false;

	private float rotationY = 0f;

	public void Update () {
		if (cam_locked) return;
		if (axes != RotationAxes.MouseY) transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		if (axes != RotationAxes.MouseX) {
			rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
			Vector3 euler = transform.localEulerAngles;
			transform.localEulerAngles = new Vector3(-rotationY, euler.y, 0);
		}
	}
}
