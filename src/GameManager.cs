//The game's shared state: a plain class whose Instance lives across level loads
using UnityEngine;

public class GameManager
{
	public static GameManager Instance = new GameManager();

	public bool winG;
	public bool finalDeAttach;
	public bool deAttach;
	public bool pauseG;
	public bool overG;
	public bool countingStatus;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool isTheifCaught;
	public bool helpEnable;
	public bool liftDrop;
	public bool collideWithWater;
	public bool myGameOverStatus;
	public bool attach;
	public bool rateUsTrue;
	public bool nextlevel;
	public bool isGameActive;
	public bool left;
	public bool right;

	//the first level until the menu sets another
	public int currentLevel = 1;
	public int timerTime;
	public int selectedMode;
	public int currentCamera;
	public int speed;

	public float steerAngle;
	public GameObject myAttachObject;
}
