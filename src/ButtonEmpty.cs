/*
 * Tilts a 3D menu button toward the menu camera when pushed, and eases it back to its starting
 * rotation every frame.
 */
using UnityEngine;

[System.Serializable]
public class ButtonEmpty : MonoBehaviour {

	RaycastHit hit;
	float newAngle;
	Quaternion newRotation;
	Ray ray;
	float speedAnim;
	float startAngle;
	Quaternion startRotation;

	public void Main () {
	}

	public void Push () {
		// Both vectors are put into parent space so the result can be assigned to localRotation.
		Vector3 localUp = this.transform.parent.InverseTransformDirection(this.transform.up);
		Vector3 localCamPos = this.transform.parent.InverseTransformDirection(Globals.menuCamera.transform.position - this.transform.position);

		newRotation = Quaternion.LookRotation(localUp, localCamPos) * Quaternion.Euler (new Vector3 (90, 0, 0));
		newRotation.y *= 3;

		speedAnim = 30;
		// Lerp's t is 30 × deltaTime, about 0.5 at 60 fps; Quaternion.Lerp clamps t above 1 to the
		// target.
		transform.localRotation = Quaternion.Lerp(transform.localRotation, newRotation, speedAnim * Time.deltaTime);		
	}
	
	// Use this for initialization
	public void Start () {
		startAngle = this.transform.localEulerAngles.y;
		// This is the rest pose that Update pulls the button back to.
		startRotation = this.transform.localRotation;
	}

	// Update is called once per frame
	public void Update () {

		ray = Globals.menuCamera.ScreenPointToRay(Input.mousePosition);

		newAngle = startAngle;
		newRotation = startRotation;

		speedAnim = 2;
		// Running every frame, this undoes a Push over time at t ≈ 0.033 per frame at 60 fps.
		transform.localRotation = Quaternion.Lerp(transform.localRotation, newRotation, speedAnim * Time.deltaTime);
	}
}
