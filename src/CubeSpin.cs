/*
 * Tilts this object 90 degrees about X or Z, then carries a frozen ball up and sideways before
 * handing it back to physics. A wall method sets the target angle, direction and axis, makes the
 * ball kinematic and hides Triggers. Update steps the angle one degree per frame until it reaches
 * the target, records the time and sets BallMove. FixedUpdate then lifts the ball, adds a sideways
 * slide after 0.4 seconds, and at 1.0 seconds restores physics and Triggers.
 */
using UnityEngine;

public class CubeSpin : MonoBehaviour {

	public Rigidbody Ball;

	/// <summary>
	/// 0 is idle, 1 tilts about X and 2 tilts about Z. The wall methods set it and Update clears
	/// it.
	/// </summary>
	private int rotating;
	private int XRotation;
	private int ZRotation;
	private int RotMax;
	private int RotDirection;
	/// <summary>
	/// 0 is idle. 1 slides the ball along Z and 2 slides it along X. Update sets it when a tilt
	/// ends.
	/// </summary>
	private int BallMove;
	private float TimeStart;
	public GameObject Triggers;

	private bool NextMove;
	
	
	// Update is called once per frame
	public void Update () {

		if (rotating == 1)
		{
    	transform.rotation = Quaternion.AngleAxis(XRotation, new Vector3(1, 0, 0));

		XRotation = XRotation + RotDirection;

  		// The angle changes by exactly one degree per frame, so it hits the target exactly. For
  		// example, from 0 SouthWall sets RotMax to 90, and this fires after 90 frames.
  		if (XRotation == RotMax)
       	{
			transform.eulerAngles = new Vector3(XRotation, 0, ZRotation);
			TimeStart = Time.time;
			BallMove = 1;

          	rotating = 0;
       	}

		}

		if (rotating == 2)
		{
		transform.rotation = Quaternion.AngleAxis(ZRotation, new Vector3(0, 0, 1));
		ZRotation = ZRotation + RotDirection;

		 	if (ZRotation == RotMax)
       		{
				transform.eulerAngles = new Vector3(XRotation, 0, ZRotation);
				TimeStart = Time.time;
				BallMove = 2;	

				rotating = 0;
       		}

		}
	}

	public void FixedUpdate(){

		if (BallMove == 1){

			Ball.MovePosition(Ball.position + new Vector3(0,2,0) * Time.deltaTime);
			// After 0.4 seconds the sideways slide starts. Until 1.0 seconds, both the upward and
			// sideways moves apply each physics step.
			if(Time.time - TimeStart >= 0.4)
		    {
		   		NextMove = true;
		    }

			if (NextMove){

				// The slide direction follows the tilt. After SouthWall (RotDirection 1) the ball
				// moves along Z at -2 units per second.
				Ball.MovePosition(Ball.position + new Vector3(0,0,-2 * RotDirection) * Time.deltaTime);
			  	if(Time.time - TimeStart >= 1.0)
		    	{
		    	Ball.isKinematic = false;
				Triggers.SetActive(true);
	
				BallMove = 0;
				NextMove = false;
		     	}
			}
		}

		if (BallMove ==2){
			Ball.MovePosition(Ball.position + new Vector3(0,2,0) * Time.deltaTime);
			if(Time.time - TimeStart >= 0.4)
		    {
		    NextMove = true;
		    }

			if (NextMove){


				Ball.MovePosition(Ball.position + new Vector3(2 * RotDirection,0,0) * Time.deltaTime);
				if(Time.time - TimeStart >= 1.0)
		    	{
		        Ball.isKinematic = false;
				Triggers.SetActive(true);
		
				BallMove = 0;
				NextMove = false;
		     	}
		    }

		}

	}
	/// <summary>
	/// Each wall method sets a target of plus or minus 90 degrees from the current angle. It
	/// freezes the ball and hides Triggers until FixedUpdate finishes the move.
	/// </summary>
	public void SouthWall(){
		RotMax = XRotation + 90;
		RotDirection = 1;
		rotating = 1;
		
		Ball.isKinematic = true;
		Triggers.SetActive(false);
	}

	public void NorthWall(){
		RotMax = XRotation - 90;
		RotDirection = -1;
		rotating = 1;
	 
	 	Ball.isKinematic = true;
		Triggers.SetActive(false);
	}

	public void WestWall(){
		RotMax = ZRotation - 90;
		RotDirection = -1;
		rotating = 2;
	
		Ball.isKinematic = true;
		Triggers.SetActive(false);
	}

	public void EastWall(){
		RotMax = ZRotation + 90;
		RotDirection = 1;
		rotating = 2;
	
		Ball.isKinematic = true;
		Triggers.SetActive(false);
	}

}
