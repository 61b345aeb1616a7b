using UnityEngine;

/// <summary>
/// Light mode camera; between StartFollow and StopFollow it keeps the offset from the ball that it
/// had when the scene started.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public GameObject player;
	private Vector3 offset;
	private bool follow;

	void Start () {
		offset = transform.position - player.transform.position;
	}

	//the ball entered a danger floor
	void StartFollow(){
		follow = true;
	}

	//the ball entered a neutral floor
	void StopFollow(){
		follow = false;
	}

	//moves after the ball has rolled this frame
	void LateUpdate () {
		if (follow){
			transform.position = player.transform.position + offset;
		}
	}
}
