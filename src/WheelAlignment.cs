//This script is used to align the custom made wheel meshes with their corresponding wheels colliders on the vehicle
using UnityEngine;
using System;

[System.Serializable]
public class WheelAlignment : MonoBehaviour 
{		
	//Save the GameObject with the correlating WheelCollider attached to the Inspector
	public WheelCollider CorrespondingCollider;		//choose the corresponding wheel collider that this 3d wheel mesh will copy

	//Save the Slip Prefab on the inspector
	public GameObject SlipPrefab;				//save the prefab that will emit out of the wheel when a skid is detected
	
	//Spin the wheel accordingly on Local-Axis-X
	public float RotationValue;				//default = 0
	
	//Update is called once per frame
	public void Update () 
	{		
		//Create a hit
		RaycastHit Hit = new RaycastHit();

		//The world position of the WheelCollider's centre
		Vector3 ColliderCenter = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		//Check if anything is beneath wheel
		if(Physics.Raycast(ColliderCenter, -CorrespondingCollider.transform.up, out Hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{	
			//Move the wheel mesh to the point where the ray hit the object		
			this.transform.position = Hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);			//move wheel to the ray impact position		
		}
		else
		{
			//Move the wheel mesh with the wheel collider
			this.transform.position = ColliderCenter - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);		//if wheel is not on ground, move wheel by its suspension distance
		}

		//Update the wheel's rotation to the Wheel Collider's one

		//Spin the wheel accordingly
		this.transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);	

		//Using the frame update to accumalate the rpm (which is every minute)
		RotationValue = RotationValue + (CorrespondingCollider.rpm * 6 * Time.deltaTime);		
	
		//Create hit
		WheelHit WheelHit = new WheelHit();
		
		//Get the slip value for the grounded wheel
		CorrespondingCollider.GetGroundHit(out WheelHit);

		//Get horizontal slip		
		if(Mathf.Abs(WheelHit.sidewaysSlip) > 1.5f)
		{
			//Check if Slip Prefab has been attached
			if(SlipPrefab)
			{
				//Instantiate the skid mark at the point of contact of the wheel
				Instantiate(SlipPrefab, WheelHit.point, Quaternion.identity);
			}
		}
	}
}
