using UnityEngine;

// Kameraschwenk: eine frei stehende Kamera (Mini- und Beobachterkamera) schwenkt dem Spieler nach,
// zum aktuellen Truck oder, zu Fuss, zum Spieler. Eine montierte Kamera (Rueckspiegel) bleibt an ihrem Halter.
[System.Serializable]
public class MiniCamScript : MonoBehaviour {
	public float schwenk_tempo = 2f;

	private Truck_Script scriptTruck;

	public void Start () {
		GameObject main = GameObject.Find("_MAIN");
		if (main != null) scriptTruck = (Truck_Script)main.GetComponent("Truck_Script");
	}

	public void LateUpdate () {
		if (scriptTruck == null || transform.parent != null) return;
		GameObject ziel = scriptTruck.akt_truck > 0 ? scriptTruck.objTruck : scriptTruck.FPC;
		if (ziel == null) return;
		Quaternion blick = Quaternion.LookRotation(ziel.transform.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, blick, schwenk_tempo * Time.deltaTime);
	}
}
