//The drive part of a vehicle: reads the ship controls and moves the vehicle's rigidbody ahead or astern, turning it
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{
	//the controls that the HUD buttons set
	public Controlls controlls;
	public float acceleration = 4;
	public float brake = 10;
	public float maxSpeed = 25;
	//degrees a second at full speed and full lock
	public float turnRate = 30;
	//the steering wheel's maximumAngle
	public float wheelLock = 500;

	//Update is called once per frame
	public void Update ()
	{
		//the speed comes from the rigidbody itself, so whatever else slows it down holds
		float speed = Vector3.Dot(rigidbody.velocity, transform.forward);

		if(controlls.isAccelEnabled)
		{
			//ahead when drive is enabled, astern when not
			speed += (controlls.isDriveEnabled ? acceleration : -acceleration) * Time.deltaTime;
		}
		if(controlls.isBreakEnabled)
		{
			float step = brake * Time.deltaTime;
			speed = Mathf.Abs(speed) <= step ? 0 : speed - Mathf.Sign(speed) * step;
		}
		speed = Mathf.Clamp(speed, -maxSpeed, maxSpeed);

		//a clockwise wheel (negative angle) and the right button turn to starboard
		float steer = -GameManager.Instance.steerAngle / wheelLock;
		if(GameManager.Instance.right)
			steer += 1;
		if(GameManager.Instance.left)
			steer -= 1;
		steer = Mathf.Clamp(steer, -1, 1);
		transform.rotation = Quaternion.Euler(0, steer * turnRate * (speed / maxSpeed) * Time.deltaTime, 0) * transform.rotation;

		rigidbody.velocity = transform.forward * speed;

		//1 at rest, above 1 while moving
		GameManager.Instance.speed = 1 + (int)Mathf.Abs(speed);
	}
}
