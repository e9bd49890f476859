//The vehicle's sound part: while enabled it keeps the vehicle's AudioSource playing, its pitch rising with the speed
using UnityEngine;

[System.Serializable]
public class SoundController : MonoBehaviour
{
	//pitch added for each step of GameManager.speed
	public float pitchStep = 0.02f;

	//Update is called once per frame
	public void Update ()
	{
		if(!audio.isPlaying)
			audio.Play();
		audio.pitch = 1 + (GameManager.Instance.speed - 1) * pitchStep;
	}
}
