/*
 * Drives a chase camera for a car scene and handles the player's in-race toggles. Each frame
 * Update reads touches (when useIphoneControls is set) or keys to cycle CamMode through six views,
 * switch between a day look and a rainy night look, and flip the headlight, then checks whether
 * the race has ended and disables the component. LateUpdate then turns CamMode into either a
 * damped follow position behind target (modes 1 to 4) or a copy of a fixed transform (modes 5 and
 * 6). At startup a coroutine forces mode 1 and, unless a switch input cleared a PlayerPrefs key
 * meanwhile, moves to mode 6 after four seconds.
 */
using UnityEngine;
using System;
using System.Collections;

public class CarCamera : MonoBehaviour 
{
	/// <summary>
	/// heightDamping and rotationDamping are per-second lerp rates used in LateUpdate; damping
	/// scales only the height lerp and is changed over time by changeModeForcefully.
	/// </summary>
	private float heightDamping   = 2;
	private float rotationDamping = 3;
	private float damping 		  = 1;
	
	private Transform thisTransform;
	public Transform camLoc4Transform;
	public Transform camLoc5Transform;
	
	public float height           = 1f;
	public float distance         = 4f;
	public float positionDamping  = 3;
	public float velocityDamping  = 3;
	public Transform target;
	public LayerMask ignoreLayers = -1;
	
	public Transform rainPrefab;
	
	private int   Skybox_int;
	/// <summary>
	/// CamMode holds 1 to 6 once changeModeForcefully has run its first step; before that it is 0,
	/// which matches no branch in LateUpdate.
	/// </summary>
	private int   CamMode;
	
	private GUITexture ModeChangeTexture;
	
	public Material Skybox1;
	public Color    SkyColor1_L1;
	public Color    SkyColor1_L2;
	
	public Material Skybox3;
	public Color    SkyColor3_L1;
	public Color    SkyColor3_L2;
	
	private bool    isPlayingAIMode;
	private bool    isHeadLightsOn;
	
	public bool     useIphoneControls = true;
	
	private GUITexture HeadLightTexture;
	public Texture2D   headLightsOn_Tex2D;
	public Texture2D   headLightsOff_Tex2D;
	
	public Flare       sunFlare;
	
	/// <summary>
	/// When true, LateUpdate destroys any rain clone it finds; when false, it keeps the clone
	/// positioned above the target.
	/// </summary>
	private bool       removeRaining = true;
	
	private GUIText    timeText      = new GUIText();

	
	/// <summary>
	/// Runs from Start, which writes the PlayerPrefs key just before, so the jump to mode 6 is
	/// skipped only if a two-touch or keyboard switch deleted the key during the first four
	/// seconds. Damping returns to 1 twelve seconds after the start.
	/// </summary>
	private IEnumerator changeModeForcefully()
	{
		damping = 1.1f;
		
		CamMode = 1;
		
		yield return new WaitForSeconds(4.0f);
		
		if (PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) 
		{
			damping = 0.1f;
		
			CamMode = 6;
			
			if (isPlayingAIMode)
			{
				GameObject.Find("name_Car_AI_C").renderer.enabled = true;
				GameObject.Find("name_Car_AI_B").renderer.enabled = true;
			}
		}
		
		yield return new WaitForSeconds(8.0f);
		
		damping = 1.0f;
	}
	
	
	void Awake()
	{
		// Only level indices 5 and 6 set the AI flag; that flag decides which scene objects are
		// touched on view switches and which end condition stopCameraFollowOnGameOver applies.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 6)
			isPlayingAIMode = true;
		else 
			isPlayingAIMode = false;
	}
	
	void Start ()
	{
		// In AI mode timeText keeps its field initializer value; only the non-AI branch of
		// stopCameraFollowOnGameOver reads it.
		if (!isPlayingAIMode)
			timeText = GameObject.Find("_TrackTimer").GetComponent<GUIText>();
		
		isHeadLightsOn = false;
		removeRaining = true;
		
		Skybox_int = 1;
		
		// Writing the key here makes changeModeForcefully switch to mode 6 unless a switch input
		// deletes it first.
		PlayerPrefs.SetInt("_kForcefullyChangeCameraOnStartup", 1);
		StartCoroutine("changeModeForcefully");
		
		thisTransform = transform;
		
		ModeChangeTexture = GameObject.Find("ModeChange").GetComponent<GUITexture>();
		
		HeadLightTexture = GameObject.Find("HeadLightSwitch").GetComponent<GUITexture>();
		
		if (GameObject.Find("SceneAudio"))
			Destroy(GameObject.Find("SceneAudio"));
	}
	
	void Update()
    {
		checkCamera();
		
		switchScene();
		
		checkHeadLights();
		
		stopCameraFollowOnGameOver();
    }
	
	void LateUpdate()
    {
		// The rain clone is looked up by name every frame; with removeRaining set it is destroyed,
		// otherwise it is pinned at height 230 over the target's x and z with zero rotation, so it
		// follows the car without tilting.
		if (GameObject.Find("RG2-Raining(Clone)"))
		{
			if (removeRaining)
				Destroy(GameObject.Find("RG2-Raining(Clone)"));
			else
			{
				Transform rain = GameObject.Find("RG2-Raining(Clone)").transform;
				
				rain.position   = new Vector3(target.position.x, 230.0f, target.position.z);
				rain.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
			}
		}
		
		// Modes 1 to 4 only set distance and height for the follow code below; for example, mode 3
		// places the camera 15 units behind and aims its height at target y plus 8. Modes 5 and 6
		// snap straight to the fixed transforms and skip the follow code.
		if (CamMode == 1)
		{
			distance = 6f;
			height	 = 2f;
		} else if (CamMode == 2)
		{
			distance = 10f;
			height	 = 3f;	
		} else if (CamMode == 3)
		{
			distance = 15f;
			height	 = 8f;	
		} else if (CamMode == 4)
		{
			distance = 25f;
			height	 = 20f;	
		} else if (CamMode == 5)
		{
			thisTransform.position = camLoc4Transform.position;
			thisTransform.rotation = camLoc4Transform.rotation;	
		} else if (CamMode == 6)
		{
			thisTransform.position = camLoc5Transform.position;
			thisTransform.rotation = camLoc5Transform.rotation;
		}
		
		if (CamMode == 1 || CamMode == 2 || CamMode == 3 || CamMode == 4)
		{
			if (!target)
				return;
			
			// Calculate the current rotation angles
			var wantedRotationAngle 		= target.eulerAngles.y;
			// Example: with heightDamping 2, damping 1 and a 0.02 s frame, the height lerp closes
			// 4% of the remaining gap each frame; the yaw lerp uses the rate 3 without damping.
			var wantedHeight 				= target.position.y + this.height;
			
			var currentRotationAngle 		= transform.eulerAngles.y;
			var currentHeight 				= transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle 			= Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);  
			// Damp the height
			currentHeight 					= Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime * damping);
			
			// Convert the angle into a rotation
			var currentRotation 			= Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position 				= target.position; 
			// The offset uses the damped yaw rather than the target's own yaw, so the camera
			// swings round behind the car gradually instead of snapping.
			transform.position 				-= currentRotation * Vector3.forward * distance;  
			
			// Set the height of the camera
			transform.position 				= new Vector3(transform.position.x, currentHeight, transform.position.z);
			
			// Always look at the target	
			transform.LookAt (target);
		}
    }
	
	void checkCamera()
	{
		// Keeps the night car-lights clone, when present, aligned with the Night-Point object each
		// frame.
		if (GameObject.Find("Night_CarLights-Rowan(Clone)"))
		{
			GameObject.Find("Night_CarLights-Rowan(Clone)").transform.position = GameObject.Find("Night-Point").transform.position;
			GameObject.Find("Night_CarLights-Rowan(Clone)").transform.rotation = GameObject.Find("Night-Point").transform.rotation;
		}
		
		if (useIphoneControls)
		{
			GUITexture CameraSwitch = GameObject.Find("FlickArea").GetComponent<GUITexture>();
		
			int        numTouches  = 0;
			Touch      touch;
			numTouches = Input.touchCount;
			
			// A single touch switches the view only when it lifts or is cancelled inside
			// FlickArea; unlike the two-touch and keyboard paths it leaves the startup PlayerPrefs
			// key in place.
			if (numTouches == 1)
			{
				touch = Input.touches[0];
				
				if (CameraSwitch.HitTest(touch.position))
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// Cycles 1 to 6 and wraps 6 back to 1; from 0, before the coroutine's
						// first step, it goes to 1.
						if (CamMode < 6)
							CamMode++;
						else if (CamMode == 6)
							CamMode = 1;
						
						if (isPlayingAIMode)
						{
							GameObject.Find("name_Car_AI_C").renderer.enabled = true;
							GameObject.Find("name_Car_AI_B").renderer.enabled = true;
						}
						
						if (isPlayingAIMode)
						{
							// In AI mode the player's name label and name renderer are hidden in
							// modes 1 and 6 and shown in the other four, while both AI name
							// renderers are re-enabled on every switch.
							if (CamMode == 6 || CamMode == 1)
							{
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
								GameObject.Find("name_Car").renderer.enabled = false;
							} else
							{
								GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
								GameObject.Find("name_Car").renderer.enabled = true;
							}
						}
					}
				}
				
			} else if (numTouches == 2)
			{
				Touch touchOne = Input.touches[0];
				Touch touchTwo = Input.touches[1];
				
				// Either of the two touches ending inside FlickArea counts. Deleting the key stops
				// changeModeForcefully from jumping to mode 6 if it has not yet reached its check.
				if ((CameraSwitch.HitTest(touchOne.position) && (touchOne.phase == TouchPhase.Ended || touchOne.phase == TouchPhase.Canceled)) || (CameraSwitch.HitTest(touchTwo.position) && (touchTwo.phase == TouchPhase.Ended || touchTwo.phase == TouchPhase.Canceled))) 
				{
					if (PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) 
					{
						PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
					}
					
					if (isPlayingAIMode)
					{
						GameObject.Find("name_Car_AI_C").renderer.enabled = true;
						GameObject.Find("name_Car_AI_B").renderer.enabled = true;
					}
					
					if (CamMode < 6)
						CamMode++;
					else if (CamMode == 6)
						CamMode = 1;
					
					if (isPlayingAIMode)
					{
						if (CamMode == 6 || CamMode == 1)
						{
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
							GameObject.Find("name_Car").renderer.enabled = false;
						} else
						{
							GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
							GameObject.Find("name_Car").renderer.enabled = true;
						}
					}
				}
			}
		} else
		{
			// Keyboard path: pressing c runs the same steps as the two-touch switch, including
			// deleting the startup key.
			if (Input.GetKeyDown("c"))
			{
				if (PlayerPrefs.HasKey("_kForcefullyChangeCameraOnStartup")) 
				{
					PlayerPrefs.DeleteKey("_kForcefullyChangeCameraOnStartup");
				}
				
				if (isPlayingAIMode)
				{
					GameObject.Find("name_Car_AI_C").renderer.enabled = true;
					GameObject.Find("name_Car_AI_B").renderer.enabled = true;
				}
				
				if (CamMode < 6)
					CamMode++;
				else if (CamMode == 6)
					CamMode = 1;
				
				if (isPlayingAIMode)
				{
					if (CamMode == 6 || CamMode == 1)
					{
						GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = false;
						GameObject.Find("name_Car").renderer.enabled = false;
					} else
					{
						GameObject.Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled = true;
						GameObject.Find("name_Car").renderer.enabled = true;
					}
				}
			}
		}
    }
	
	void switchScene ()
	{
		if (useIphoneControls)
		{
			int numTouches = 0;
			Touch touch = new Touch();
			
			numTouches = Input.touchCount;
			
			if (numTouches > 0)
			{
				// The loop leaves touch holding the last touch, so only that touch is tested
				// against ModeChange; with no touches the whole branch is skipped.
				for (int i = 0; i < numTouches; i++)
				{
					touch = Input.GetTouch(i);
				}
				
				if (ModeChangeTexture.HitTest(touch.position))
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// Skybox_int toggles between 1 and 2, starting from the 1 set in Start, so
						// the first press selects case 2.
						if (Skybox_int < 2)
							Skybox_int++;
						else if (Skybox_int == 2)
							Skybox_int = 1;
						
						switch (Skybox_int)
						{
							// Day look: both lights at full intensity, the sun flare restored,
							// Skybox1 applied, and rain removed now and flagged for removal in
							// LateUpdate.
							case 1:
								
								GameObject.Find("Directional light - 1").light.intensity = 1.0f;
								GameObject.Find("Directional light - 2").light.intensity = 1.0f;
								GameObject.Find("Directional light - 1").light.flare = sunFlare;
								
								RenderSettings.skybox = Skybox1;
								
								if (GameObject.Find("RG2-Raining(Clone)"))
									Destroy(GameObject.Find("RG2-Raining(Clone)"));
								
								removeRaining = true;
								
							break;
							
							case 2:
								
								// Night look at 0.2 intensity with no flare. Any old rain is
								// destroyed before a new one is spawned at the camera, and
								// clearing removeRaining lets LateUpdate move the clone instead of
								// destroying it.
								GameObject.Find("Directional light - 1").light.intensity = 0.2f;
								GameObject.Find("Directional light - 2").light.intensity = 0.2f;
								GameObject.Find("Directional light - 1").light.flare = null;
							
								RenderSettings.skybox = Skybox3;
								
								if (GameObject.Find("RG2-Raining(Clone)"))
									Destroy(GameObject.Find("RG2-Raining(Clone)"));
								
								Instantiate(rainPrefab, thisTransform.position, 
									thisTransform.rotation);
								removeRaining = false;
							break;
						}
					}
				}
			}
		} else
		{
			// Keyboard path: holding left Control while pressing m runs the same day and night
			// toggle.
			if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown("m"))
			{
				if (Skybox_int < 2)
					Skybox_int++;
				else if (Skybox_int == 2)
					Skybox_int = 1;
				
				switch (Skybox_int)
				{
					case 1:
						
						GameObject.Find("Directional light - 1").light.intensity = 1.0f;
						GameObject.Find("Directional light - 2").light.intensity = 1.0f;
						GameObject.Find("Directional light - 1").light.flare = sunFlare;
						
						RenderSettings.skybox = Skybox1;
						
						if (GameObject.Find("RG2-Raining(Clone)"))
							Destroy(GameObject.Find("RG2-Raining(Clone)"));
						
						removeRaining = true;
						
					break;
					
					case 2:
						
						GameObject.Find("Directional light - 1").light.intensity = 0.2f;
						GameObject.Find("Directional light - 2").light.intensity = 0.2f;
						GameObject.Find("Directional light - 1").light.flare = null;
					
						RenderSettings.skybox = Skybox3;
						
						if (GameObject.Find("RG2-Raining(Clone)"))
							Destroy(GameObject.Find("RG2-Raining(Clone)"));
						
						Instantiate(rainPrefab, thisTransform.position, 
							thisTransform.rotation);
						removeRaining = false;
					break;
				}
				
			}
		}
	}
	
	void checkHeadLights()
	{
		if (useIphoneControls)
		{
			int numTouches = 0;
			Touch touch = new Touch();
			
			numTouches = Input.touchCount;
			
			if (numTouches > 0)
			{
				// As in switchScene, only the last touch is checked, here against the
				// HeadLightSwitch texture.
				for (int i = 0; i < numTouches; i++)
				{
					touch = Input.GetTouch(i);
				}
				
				if (HeadLightTexture.HitTest(touch.position))
				{
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						// The flag, the button texture and the Spotlight F light are kept in step;
						// the flag starts false in Start.
						isHeadLightsOn = !isHeadLightsOn;
						
						if (isHeadLightsOn)
						{
							HeadLightTexture.texture = headLightsOn_Tex2D;
							
							GameObject.Find("Spotlight F").light.enabled = true;
						}
						else 
						{
							HeadLightTexture.texture = headLightsOff_Tex2D;
							
							GameObject.Find("Spotlight F").light.enabled = false;
						}
						
					}
				}
			}
		} else
		{
			// Pressing L toggles the headlight with the same steps as the touch path.
			if (Input.GetKeyDown(KeyCode.L))
			{
				isHeadLightsOn = !isHeadLightsOn;
						
					if (isHeadLightsOn)
					{
						HeadLightTexture.texture = headLightsOn_Tex2D;
						
						GameObject.Find("Spotlight F").light.enabled = true;
					}
					else 
					{
						HeadLightTexture.texture = headLightsOff_Tex2D;
						
						GameObject.Find("Spotlight F").light.enabled = false;
					}
			}
		}
	}
	
	void stopCameraFollowOnGameOver()
	{
		if (isPlayingAIMode)
		{
			// Disabling the component stops Unity from calling Update and LateUpdate, so the
			// camera stops following; the rear mirror camera is removed and the wrong-way text
			// hidden as well.
			if (Car.gameOver || TriggerScript.finishedLap)
			{
				if (GameObject.Find("Camera_Rear_Mirror"))
					Destroy(GameObject.Find("Camera_Rear_Mirror"));
				
				enabled = false;
				
				GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled = false;
			} else
			{
				enabled = true;
			}
		} else
		{
			// Outside AI mode, the timer text reaching "00:00:00" also ends following, but only
			// when the saved timer option is 1; game over or a finished lap ends it either way.
			if ((timeText.text == "00:00:00" && 
			PlayerPrefs.GetInt("_kTimerOption") == 1) || (Car.gameOver || TriggerScript.finishedLap))
			{
				if (GameObject.Find("Camera_Rear_Mirror"))
					Destroy(GameObject.Find("Camera_Rear_Mirror"));
				
				enabled = false;
				
				GameObject.Find("WrongWayText").GetComponent<GUIText>().enabled = false;
			} else
			{
				enabled = true;
			}
		}
	}
}
