/*
 * Moves a CharacterController once per physics step from axis input, with a tripled speed while
 * right shift is held, a jump impulse, and gravity while airborne. Nothing moves while cam_locked
 * is set.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class SpielerScript : MonoBehaviour {
	
	public float speed = 10.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	public bool cam_locked=false;
	
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = false;
	
	public void Start () {

	}
	
	public void FixedUpdate () {

		if(cam_locked==true) return;
		
		// Input only steers while grounded, so in the air the last horizontal velocity carries on.
		if (grounded) {
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			// With speed 10 the player moves 10 units per second, or 30 with right shift held.
			if (Input.GetKey("right shift")) moveDirection *= speed*3; else moveDirection *= speed;
			if (Input.GetButton ("Jump")) moveDirection.y = jumpSpeed;
		}
		
		if(grounded==false)moveDirection.y -= gravity * Time.deltaTime;

		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		// grounded comes from this step's Move and is read on the next step. It starts false, so
		// the player falls until something is hit below.
		grounded = (flags & CollisionFlags.CollidedBelow) != 0;
	}
}
