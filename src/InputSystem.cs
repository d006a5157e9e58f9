/*
 * Gathers steering, throttle and brake input from the keyboard, tilt, an on-screen steering wheel
 * or left and right flags, and passes it to a LineCarControl every frame. Awake stores the
 * instance in a static field so other code can call Throttle, Brake, Steer and the others, and
 * OnDestroy clears that field. SwitchController chooses one steering source and shows its object.
 * Update reads that source, then sends the values on, or zeros while GameMgr has not started.
 */
using UnityEngine;

public class InputSystem : MonoBehaviour {
	public static InputSystem inputSystem;

	public InputType controllType;
	public LineCarControl lineCarControl;

	float motorInput;
	float steerInput;
	int handBrake;

	bool reversing;

	//Acceleration
	[Header("Accelerometer")]			
	public float accelSensibility = 10;				
	public float accelSmooth = 0.5f;		

	//components
	[Header("Components")]
	public SteeringWheel steeringWheel;
	private bool sWheelControl;

	//control
	public GameObject wControll;			//Wheel Control
	public GameObject aControll;			//Accelerometer Control
	public GameObject gControll;			//Arrows Control

	private Vector3 curAc;
	private float GetAxisH;

	private bool accelInput;
	private bool arrowInput;

	[HideInInspector]
	public bool left;
	[HideInInspector]
	public bool right;

	/// <summary>
	/// 0 turns on tilt with gControll, 1 turns on the left and right flags with aControll, and 2
	/// turns on the wheel with wControll; all modes are cleared first, so any other value leaves
	/// every mode off and the objects unchanged.
	/// </summary>
	public void SwitchController (int i) {
		sWheelControl = false;
		arrowInput = false;
		accelInput = false;
		if (i == 0) {						//if acceler control
			wControll.SetActive(false);
			aControll.SetActive(false);
			gControll.SetActive(true);
			accelInput = true;	
		} 
		if (i == 1) {						//if palms control
			wControll.SetActive(false);
			aControll.SetActive(true);
			gControll.SetActive(false);
			arrowInput = true;
		}
		if (i == 2) {
			wControll.SetActive(true);		//if wheel control
			aControll.SetActive(false);
			gControll.SetActive(false);
			sWheelControl = true;
		}
	}

	void Awake () {
		inputSystem = this;
	}

	void Start () {
		// This overrides the inspector, so the keyboard branch in Update runs only if controllType
		// is later set to Normal.
		controllType = InputType.Mobile;
	}

	void Update () {
		if(!lineCarControl) {
			return;
		}
		if(accelInput) {
			// Tilt is smoothed toward the raw accelerometer reading, and x is capped at ±0.1. With
			// accelSensibility 10, that cap maps exactly to the full steer range: a tilt of 0.05
			// gives 0.5.
			curAc = Vector3.Lerp(curAc, Input.acceleration-Vector3.zero, Time.deltaTime*3.3f);
			if(curAc.x>.1f) curAc.x=.1f;
			if(curAc.x<-.1f) curAc.x=-.1f;
			
			GetAxisH = Mathf.Clamp(curAc.x*accelSensibility, -1,1);
			steerInput = GetAxisH;
		}
		if(sWheelControl) {
			steerInput = steeringWheel.GetClampedValue();
		}
		if(arrowInput) {
			// While a flag is held, steering ramps 5 units per second toward its side, and the
			// clamp snaps any opposite value to zero at once; with neither flag held, steering
			// eases back to center.
			if(left) {
				steerInput -= Time.deltaTime*5f;
				steerInput = Mathf.Clamp(steerInput,-1,0);
			}
			if(right) {
				steerInput += Time.deltaTime*5f;
				steerInput = Mathf.Clamp(steerInput,0,1);
			}
			if(left==false && right == false) steerInput = Mathf.Lerp(steerInput,0,Time.deltaTime*5f);
		}
		// In keyboard mode, W and S act on press and release, R toggles the reversing flag that
		// Throttle reads, and the Horizontal axis replaces any steering set above.
		if (controllType == InputType.Normal) {
			if (Input.GetKeyDown (KeyCode.W)) {
				motorInput = 1;
			}
			if (Input.GetKeyUp (KeyCode.W)) {
				motorInput = 0;
			}
			if (Input.GetKeyDown (KeyCode.S)) {
				handBrake = 1;
			}
			if (Input.GetKeyUp (KeyCode.S)) {
				handBrake = 0;
			}
				
			steerInput = Input.GetAxis ("Horizontal");

			if (Input.GetKeyDown (KeyCode.R)) {
				reversing = !reversing;
			}
		}

		// Before the start, zeros are sent every frame, so held controls have no effect.
		if (GameMgr.Instance.start) {
			lineCarControl.Move (steerInput, motorInput, handBrake);
		} else {
			lineCarControl.Move (0, 0, 0);
		}
	}

	/// <summary>
	/// Drives forward, or backward once R has toggled reversing on.
	/// </summary>
	public void Throttle() {
		if (!reversing) {
			motorInput = 1;
		} else {
			motorInput = -1;
		}
	}

	/// <summary>
	/// In Normal mode this does nothing, leaving motorInput under the control of the W key.
	/// </summary>
	public void ThrottleRelease() {
		if (controllType == InputType.Mobile) {
			motorInput = 0;
		}
	}

	/// <summary>
	/// Each call moves steering only part of the way toward 1 (true) or -1 (false), scaled by frame
	/// time, so reaching full lock takes repeated calls.
	/// </summary>
	public void Steer(bool state) {
		if (state) {
			steerInput = Mathf.Lerp (steerInput, 1, Time.deltaTime * 10);
		} else {
			steerInput = Mathf.Lerp (steerInput, -1, Time.deltaTime * 10);
		}
	}

	public void SteerRelease() {
		if (controllType == InputType.Mobile) {
			steerInput = 0;
		}
	}

	/// <summary>
	/// The rear light is switched along with the brake unless isMoto is set.
	/// </summary>
	public void Brake(bool state) {
		if (state) {
			handBrake = 1;
			if (!lineCarControl.isMoto)
				lineCarControl.rearLight.SetActive (true);
		} else {
			handBrake = 0;
			if (!lineCarControl.isMoto)
				lineCarControl.rearLight.SetActive (false);
		}
	}

	public void Accel(bool state) {
		if (state) {
			motorInput = 1;
		}else {
			motorInput = 0;
		}
	}

	void OnDestroy() {
		inputSystem = null;
	}
}
