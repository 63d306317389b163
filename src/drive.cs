/*
 * Each physics step turns Vertical and Horizontal input into torque, steering and braking for a
 * WheelCollider vehicle, then mirrors the steer angles onto the BRW and BLW meshes. Throttle
 * drives all four wheels while both steered wheels turn between -110 and 110 rpm and
 * game.levelClear is false. With no throttle, or outside that band, motor torque is cut and brake
 * torque ramps up on the steered wheels. Space forces full bForce braking.
 */
using UnityEngine;

[System.Serializable]
public class drive : MonoBehaviour {
public WheelCollider leftWheel;
public WheelCollider rightWheel;
public WheelCollider FLWheel;
public WheelCollider FRWheel;

public float maxFWDSpeed;
public float maxBWDSpeed;

public Transform BRW;
public Transform BLW;

public float maxTorque;
public float sAngle;
public float bForce;
public float brakeForce;

public void Start () {

// A lowered center of mass helps keep the vehicle from tipping.
rigidbody.centerOfMass = new Vector3(0,-1.2f,-0.3f);
maxFWDSpeed=110;
maxBWDSpeed=-110;
maxTorque=600;
}

public void FixedUpdate () {

if (Input.GetAxis("Vertical")!=0 &&
	leftWheel.rpm<maxFWDSpeed && leftWheel.rpm>maxBWDSpeed &&
	rightWheel.rpm<maxFWDSpeed && rightWheel.rpm>maxBWDSpeed)
	{
			if(!game.levelClear)
				{
				brakeForce=0;
				leftWheel.brakeTorque=brakeForce;
				rightWheel.brakeTorque=brakeForce;
				leftWheel.motorTorque= maxTorque*Input.GetAxis("Vertical");
				rightWheel.motorTorque= maxTorque*Input.GetAxis("Vertical");
				FLWheel.motorTorque= maxTorque*Input.GetAxis("Vertical");
				FRWheel.motorTorque= maxTorque*Input.GetAxis("Vertical");
				}
	}
else
	{
		if(brakeForce < bForce)
		{
			leftWheel.motorTorque=0;
			rightWheel.motorTorque=0;

			FLWheel.motorTorque=0;
			FRWheel.motorTorque=0;

			// Brake torque grows by 800 per second until it reaches bForce, e.g. about 0.25 s for
			// a bForce of 200.
			brakeForce += 800*Time.deltaTime;
		}

		leftWheel.brakeTorque = brakeForce;
		rightWheel.brakeTorque = brakeForce;
	}

			leftWheel.steerAngle = sAngle*-Input.GetAxis("Horizontal");
			rightWheel.steerAngle = sAngle*-Input.GetAxis("Horizontal");


if(Input.GetKey(KeyCode.Space))
		{
		leftWheel.brakeTorque = bForce;
		rightWheel.brakeTorque = bForce;
		}


Vector3 brwAngles = BRW.localEulerAngles;
brwAngles.y = rightWheel.steerAngle;
BRW.localEulerAngles = brwAngles;
Vector3 blwAngles = BLW.localEulerAngles;
blwAngles.y = leftWheel.steerAngle;
BLW.localEulerAngles = blwAngles;
}


public void OnGUI () {

}
}
