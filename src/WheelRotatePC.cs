//This script is meant to be used on the PC version of the game
using UnityEngine;

[System.Serializable]
public class WheelRotatePC : MonoBehaviour
{
	//public variables to allow for customisation
	public float maximumAngle = 500;
	public float wheelSize = 100;
    public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 200;
	public Texture2D wheelTexture;	
	
	//private variables
	private float wheelAngle;	
	private bool wheelBeingHeld;	
	private Rect wheelPosition;			
	private Vector2 wheelCenter;			
	private float wheelTempAngle;

	//Use this for initialization
	public void Start () 
	{	
		//most of lines until OnGUI() are to create a wheel that will have the same performance on any window size and fullscreen
		wheelBeingHeld = false;			
		// The wheel box is anchored bottom-left in GUI space (origin top-left, y down), taking the
		// lower 40% of the height and about 29% of the width.
		wheelPosition = new Rect(0, Screen.height - (Screen.height / 2.5f), ((Screen.width / 3.5f)), (Screen.height / 2.5f));		
		// The centre is flipped to screen space (origin bottom-left) so it can be compared with
		// Input.mousePosition.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);	
		wheelAngle = 0;		
	}

	//make wheelAngle accessible to other scripts
	public float GetAngle()
	{	 
		return wheelAngle;	
	}
	
	//Update is called once per frame
	public void Update () 
	{	
		print(wheelAngle);
		
		//if wheel is being held
		if(wheelBeingHeld == true)
		{
			//mouse position			
			Vector2 mousePos = Input.mousePosition;	

			//calculate angle between middle of the wheel and the mouse position
			float newAngle = Vector2.Angle(Vector2.up, mousePos - wheelCenter);	

			//make sure that mouse isn't too close to middle
			if(Vector2.Distance(mousePos, wheelCenter) > 20)	
			{	
				//if mouse is on the right hand side of the wheel
				if(mousePos.x > wheelCenter.x)			
				{	
					//update angle accordingly
					wheelAngle -= (newAngle - wheelTempAngle);	
				}
				else
				{
					// Vector2.Angle is unsigned (0 to 180), so the side of the mouse decides which
					// way a change in angle turns the wheel.
					wheelAngle += (newAngle - wheelTempAngle);
				}			
			}

			//limit wheel rotation
			if(wheelAngle > maximumAngle)																			
			{
				// Clamping happens only while held; release then decays from within the limit.
				wheelAngle = maximumAngle;																	
			}
			else if(wheelAngle < -maximumAngle)																		
			{					
				wheelAngle = -maximumAngle;								
			}

			//update previous angle to new angle for each loop
			wheelTempAngle = newAngle;																			

			//if player lifts off the mouse button
			if(Input.GetMouseButtonUp(0))						
			{
				//stop checking etc
				wheelBeingHeld = false;							
			}
		} 
		else		//when wheel not being held
		{	
			//if player holds down mouse button
			if(Input.GetMouseButtonDown(0))										
			{
				//and mouse is within the wheel's position
				if(wheelPosition.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))						
				{
					//start checking etc
					wheelBeingHeld = true;										

					//set initial angle from mouse to middle of wheel
					wheelTempAngle = Vector2.Angle(Vector2.up, Input.mousePosition - (Vector3)wheelCenter);		
				}
			}					

			//if wheelAngle is currently not 0
			if(Mathf.Approximately(0, wheelAngle) == false)																	
			{
				//calculate how quickly to decay the angle over time in a linear fashion
				float wheelSpeed = wheelFreeSpeed * Time.deltaTime;								

				//if speed would push the angle past 0
				if(Mathf.Abs(wheelSpeed) > Mathf.Abs(wheelAngle))									
				{	
					//set wheelAngle to 0
					wheelAngle = 0;													
				}
				else
				{
					//otherwise preform angle decay
					if(wheelAngle > 0)
					{
						// The decay is linear: with wheelFreeSpeed 200 at 60 fps, 500 degrees
						// returns to centre in about 2.5 seconds.
						wheelAngle = wheelAngle - wheelSpeed;
					}
					else
					{
						wheelAngle = wheelAngle + wheelSpeed;
					}
				}
			}
		}

		// Sent every frame, held or not, so the game also sees the decaying angle.
		GameManager.Instance.steerAngle = GetAngle();
	}

	//Scale a rect given for an 800x600 screen to the current screen size
	public Rect ResizeGUI(Rect _rect)
	{
		// Width and height scale from an 800x600 reference, e.g. a 100-wide rect on a 1600-wide
		// screen becomes 200.
		float width = (_rect.width / 800) * Screen.width;
		float height = (_rect.height / 600) * Screen.height;
		float x = (_rect.x / 800) * Screen.width;
		float y = (_rect.y / 600) * Screen.height;
		
		// Position and size scale separately, so the aspect ratio follows the screen.
		return new Rect(x, y, width, height); 
	}

	//Draw the wheel
	public void OnGUI()
	{	
		//if not paused or game over
		if(GameManager.Instance.pauseStatus == false && GameManager.Instance.gameoverStatus == false)
		{
			//rotate the GUI around the wheel's pivot
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);					
			//draw the texture	
			GUI.DrawTexture(wheelPosition, wheelTexture, ScaleMode.ScaleToFit);	
		}
	}
}
