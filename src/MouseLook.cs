/*
 * Implements a first-person aim-and-shoot controller. Drag gestures turn this transform, or the
 * scope slider while it is active. The fire button sets isPressed, and while it stays set Update
 * calls OnTap every frame. OnTap raycasts straight ahead, damages the enemy it hits, and shows
 * either a blood splat or a slow-motion kill shot. Shots are counted in the shared
 * Constants.Bullet_Fired against AirGunCapacity, and once the magazine is spent the reload
 * coroutines run and reset that counter. Zooming narrows the field of view and keeps a sway tween
 * running on CameraParent.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
		const float BLOODSPLAT_DISABLE_TIME = 0.2f;
    public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	public float sensitivity = 250f;
 
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public float smoothing = 3F;
	
	/// <summary>
	/// Accumulated pitch in degrees, clamped by OnDrag to minimumY..maximumY and cleared by
	/// resetRotations.
	/// </summary>
	private float rotationY = 0F;
	
	public Bullet bulletPrefab;

    bool isDown = false;

    public bool canFire = false;
		bool HitYes = false;
    public GameObject Player;
    public Canon Gun;
		float FIRE_RATE;
		int mGrenadeLauncherReLoadingTime;
		int mGrenadeLauncherTotalDelay;
		/// <summary>
		/// Accumulated yaw in degrees, which OnDrag never clamps.
		/// </summary>
		private FingerGestures.SwipeDirection direction;

	private float rotationX;
	private float tempX;
	private float tempY;
	private Animator Left;
	private Animator Right;
	public GameObject[] GunsSection;
	public Animator[] GunsAnimators;
	private RaycastHit hit;
	private RaycastHit hit1;
	private RaycastHit hit2;
	private RaycastHit hit3;
	private RaycastHit hit4;
	public Transform bulletCastPoint;
	public Transform bulletCastPointLeft;
	public Transform bulletCastPointRight;
	public Transform bulletCastPointUp;
	public Transform bulletCastPointDown;
	private float mBulletDamage;
	private GameObject MuzzleFlashLeft;
	private GameObject MuzzleFlashRight;
	public GameObject Gun1MuzzleLeft;
	public GameObject Gun1MuzzleRight;
	public GameObject Gun2MuzzleLeft;
	public GameObject Gun2MuzzleRight;
	public GameObject Gun3MuzzleLeft;
	public GameObject Gun3MuzzleRight;
	public GameObject Gun4MuzzleLeft;
	public GameObject Gun4MuzzleRight;
	public GameObject Gun5MuzzleLeft;
	public GameObject Gun5MuzzleRight;
	public GameObject BloodSplat;
	public DragRecognizer drag;
	private Vector3 MuzzleScale;
	private Vector3 MuzzleScale1;
	private Vector3 MuzzleScale2;
	private Vector3 MuzzleScale3;
	private Vector3 MuzzleScale4;
	private Vector3 MuzzleScale5;
	public bool isEnabled;
	private int CurrentGun;
	public bool isMovementDisabled;
	public bool isZoomSlider;
	public AudioSource[] gunSounds;
	private AudioSource cg1Sound;
	private AudioSource cg2Sound;
	public AudioSource shellSound;
	private HudScript hud;
	private float AirGunCapacity;
	private float AirGunReloadtime;
	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	private int Count;
	private float progress;
	private bool loading;
	public bool isZoomed;
	public GameObject CameraParent;
	private bool isTweening;
	public ScopeZoomScript scopeSlider;
	private bool SwitchMuzzle = true;
	private Vector2 pos = new Vector2(20f, 40f);
	private Vector2 size = new Vector2(96f, 96f);
	public float minFOV = 10f;
	public float maxFOV = 45f;
	[Range(0f, 1f)]
	public float zoomLevel = 0.1f;
	public float defaultFOV = 60f;
	[Range(0f, 1f)]
	public float Stability = 0.5f;
	public float maxStabilityOffset = 5f;
	private Vector3 GunPosition = new Vector3(0f, 0f, -0.96f);

    void Start()
    {
			// Takes the HUD by its "Hud" tag, so that object must exist when Start runs. The
			// bullet and explosion pools are created here, before anything can fire.
			beginScreenObjective.text = Constants.Level_Message;
			GunPosition = Guns.transform.localPosition;
			box2 = new Rect(Screen.width/2-b2width/2, Screen.height/2-b2height/2, b2width, b2height);
			Debug.Log("Gun Selected : "+PreferenceManager.getSelectedGun());
			hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
			bulletPrefab.CreatePool();
			bulletPrefab.explosionPrefab.CreatePool();
			    
			setGunsFiringRate();

			if (rigidbody)
				rigidbody.freezeRotation = true;

					Left=GunsAnimators[0];
		AirGunCapacity=PreferenceManager.getAirGunCapacity(CurrentGun);
		for(int index=0;index<5;index++)
		{
			bullets[index].SetActive(false);
		}

			// Replaces the serialized 250 with the unzoomed sensitivity that ToggleZoom also
			// restores.
			sensitivity = 5f;
			
			updateGun();
			gunCapacity.text="/"+AirGunCapacity.ToString();
			gunBullets.text=(AirGunCapacity).ToString();
    }
	
	void CalculateZoomMin(int Gun)
	{
		float NormalFOV=60;
		float NormalZoomOff=30;
		float GunZoom=PreferenceManager.getAirGunZoom(Gun);
		// A gun zoom of 20 gives 12, so minFOV = 60 - (12 + 30) = 18 and maxFOV = 30.
		float NormalZoomOnGun=NormalFOV*(GunZoom/100);
		minFOV=NormalFOV-(NormalZoomOnGun+NormalZoomOff);
		maxFOV=NormalFOV-NormalZoomOff;
	}

	
    void updateGun()
	{
		int Gun = PreferenceManager.getSelectedGun() - 1;
		CurrentGun=Gun+1;
		Debug.Log(Gun);
		AirGunCapacity=PreferenceManager.getAirGunCapacity(Gun);
		AirGunReloadtime=2;
		fireMaterialId=Gun+1;
		mBulletDamage=PreferenceManager.getAirGunDamage(Gun);
		// A stability of 0 leaves the full 5-degree offset and 100 brings it to 0, which narrows
		// the random sway range used by ShakeZoom.
		maxStabilityOffset=(5f*(1-PreferenceManager.getAirGunStability(Gun)/100));
		CalculateZoomMin(Gun);
		Debug.Log("Staability====="+maxStabilityOffset);
		Debug.Log("Bullet Damage::"+mBulletDamage);
		// Only the section at the selected index stays active, and its animator becomes Left,
		// which onDown, onUp and the reload code drive.
		for(int index=0;index<8;index++)
		{
			if(index==Gun)
			{
				GunsSection[index].SetActive(true);
				Left=GunsAnimators[index];
			}
			else
			{
				GunsSection[index].SetActive(false);
			}
		}
		setGunsFiringRate();
	}
	
	public void updateGunAndRate()
	{
	}

   
    void OnEnable()
    {
        canFire = true;
        drag.OnGesture+=OnDrag;
    }
	void OnDisable()
	{
		drag.OnGesture-=OnDrag;
	}
	
	void ShakeZoom()
	{
		isTweening=true;
		// Tweens CameraParent for 5 seconds to a random angle scaled by a slow sine of time. The
		// callback clears isTweening so the next Update starts another tween, which keeps the sway
		// going while zoomed.
		LeanTween.rotateLocal(CameraParent, new Vector2(Mathf.Sin(Time.time*0.5f)*Random.Range(minStabilityOffset+Stability,maxStabilityOffset-Stability),Mathf.Sin(Time.time*0.5f)*Random.Range(minStabilityOffset,maxStabilityOffset)), 5).setOnComplete(ShakeDone).setEase(LeanTweenType.easeInOutCubic);	
		
	}
	void ShakeDone()
	{
		isTweening=false;
	}
    void Update()
    {
		if(isZoomed)
		{
			// Maps zoomLevel linearly between minFOV and maxFOV: with 18 and 30, a zoomLevel of
			// 0.1 gives 19.2.
			camera.fieldOfView = (maxFOV - minFOV) * zoomLevel + minFOV;
		}
		
		if(isZoomed && !isTweening)
		{
			ShakeZoom();
		}
		else if(!isZoomed && isTweening)
		{
			// When zoom ends mid-sway, the running tween is cancelled so it cannot leave the
			// camera parent turning.
			LeanTween.cancel(CameraParent);
			isTweening=false;
		}
		// isPressed stays true from onDown until onUp, so a held button reaches OnTap every frame
		// and the canFire cooldown sets the actual fire rate.
		if (isPressed)
		{
			if(Methods.isPaused())
				return;
			if(isMovementDisabled)
				return;
			OnTap();
		}
	if(Input.GetMouseButtonUp(0))
	 {
		 }
    }
	void ToggleZoom()
	{
		if(isZoomed)
			{
			LeanTween.moveLocalY(Guns,0,0.01f);
				sensitivity=5;
				isZoomed=false;
				camera.fieldOfView = defaultFOV;
				hud.hudItems.SetActive(true);
				hud.aim.SetActive(true);
				hud.zoomScope.SetActive(false);
			}
			else
			{
			LeanTween.moveLocalY(Guns,-40,0.1f);
				sensitivity=2;
				isZoomed=true;
				Constants.ZoomPressed=true;
				// Uses 1 - zoomLevel, while the next Update recomputes the field of view from
				// zoomLevel.
				camera.fieldOfView = (maxFOV - minFOV) * (1 - zoomLevel) + minFOV;
				hud.hudItems.SetActive(false);
				hud.aim.SetActive(false);
				hud.zoomScope.SetActive(true);				
			}
	}
	
	public void SlowThenStopGuns()
	{
	}
    public void onDown()
    {   
		isPressed=true;
		// Clears FireUP before setting FireDown so the animator never sees both flags set
		// together.
		if(Left.GetBool("FireUP"))
		{
			Left.SetBool("FireUP",false);
		}	
		Left.SetBool("FireDown",true);
		
		FireButton[0].SetSprite(17);
		FireButton[1].SetSprite(17);
    }
            public void onUp()
    {	
				Left.SetBool("FireUP",true);
				Left.SetBool("FireDown",false);
		FireButton[0].SetSprite(18);
		FireButton[1].SetSprite(18);
                isTouchOver = true;
				isPressed=false;
    }
	
	void setGunsFiringRate()
	{
		float airgunRate=getAirgunRate(CurrentGun);
		
		if(airgunRate<90)
		{
			// A rate of 30 yields 0.7 here, before the assignment below overwrites it.
			// getAirgunRate returns -1 for ids outside 1 to 4, which lands in this branch.
			FIRE_RATE=1-(float)(airgunRate*0.01);
		}
		else{
			FIRE_RATE=0.1f;
		}
		FIRE_RATE=BLOODSPLAT_DISABLE_TIME;
	}

    IEnumerator enableFire()
    {
        yield return new WaitForSeconds(0.6f);
        canFire = true;
    }
	
	public GameObject[] bullets;
	/// <summary>
	/// Hides all five bullet icons, then reveals one every AirGunReloadtime/5 seconds, continuing
	/// from the shared Count. With a 2-second reload, the fifth icon appears at 0.1 + 4 * 0.4 = 1.7
	/// s, before reloadBullets resets Count to 0.
	/// </summary>
	IEnumerator drawNow()
	{
		for(int index=0; index < 5 ;   index++)
		{
			bullets[index].gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(0.1f);
		while(Count < 5 )
			{			
								bullets[Count++].gameObject.SetActive(true);
								if(Count==5)
									yield break;
				yield return new WaitForSeconds(AirGunReloadtime/5);
			}	
	}
	
	public LevelSwitchHandler LevelSwitcher;
	
			public GameObject Guns;
			public Texture FrontBlue;
			public Texture SideBlue;
			
			public Texture FrontGreen;
			public Texture SideGreen;
			
			public Texture FrontRed;
			public Texture SideRed;
			
			public Texture FrontViolet;
			public Texture SideViolet;

			public Texture FrontFire;
			public Texture SideFire;

	public GameObject MuzzleFront;
	public GameObject MuzzleSide;
	public GameObject MuzzleSide2;
			
			private bool isPressed=false;
	public	tk2dSprite[] FireButton;
	public GameObject reloadText;
	Rect box2;

	/// <summary>
	/// Blinks the reload text every 0.2 s until reloadBullets stops it by name. That is why it is
	/// started with a string.
	/// </summary>
	IEnumerator reloadEffectRoutine()
	{
		while(true)
		{
			yield return 	new WaitForSeconds(0.2f);
			reloadText.SetActive(!reloadText.activeSelf);
		}
	}
	/// <summary>
	/// loading blocks OnTap from starting a second reload. After the wait, Constants.Bullet_Fired
	/// returns to 0, which reopens the capacity check in OnTap.
	/// </summary>
	IEnumerator reloadBullets()
	{
				Methods.playSound(shellSound);
				StartCoroutine("reloadEffectRoutine");
				loading=true;
				yield return new WaitForSeconds(AirGunReloadtime);
				Constants.Bullet_Fired=0;
				loading=false;
				Count=0;
				StopCoroutine("reloadEffectRoutine");
				reloadText.SetActive(false);
				
				Left.SetBool("Reload",false);
				Left.SetBool("IsReloaded",true);
				gunCapacity.text="/"+AirGunCapacity.ToString();
				gunBullets.text=(AirGunCapacity).ToString();
	}
	GameObject[] gos;
	AudioSource emptyGunSound;
	
	public Transform[] firePoints;
	int firePtIndex = 0;
	int fireMaterialId = 1;
		public void OnTap()
    {
		// Fires only while shots taken are below capacity. Once they reach it, the same press
		// triggers a reload instead.
		if(AirGunCapacity > Constants.Bullet_Fired)
		{
			Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!TAP!!!!!!!!!!!!!!!!!!!");
			if(canFire==false)
				return;
			
				isDown = true;
				// Cleared before the shot so later frames of a held press cannot fire again until
				// enableFire sets canFire back to true 0.6 s later.
				canFire=false;
				StartCoroutine("enableFire");
				Constants.Bullet_Fired++;
				Constants.PlayerHasFired = true;
				// Selected guns 1 to 4 play the sniper sounds and all others play the automatic
				// ones, both here and for reloads.
				if(PreferenceManager.getSelectedGun()<5)
				{
					Methods.playSound(Constants.getAudioFromContainer("SniperShot"));
				}else
				{
					Methods.playSound(Constants.getAudioFromContainer("AutoShot"));					
				}
				gunBullets.text=(AirGunCapacity - Constants.Bullet_Fired).ToString();
				Debug.Log("Bullets-Fired= "+Constants.Bullet_Fired);

					// The ray starts at bulletCastPoint and follows this transform's forward
					// direction, so it follows the drag rotation rather than the cast point's own
					// orientation.
					if(Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
					{
							// Head and wing colliders are matched by GameObject name and deal a
							// fixed 30 damage. A true result from setDamage is handled as a kill.
							if(hit.collider.gameObject.name.Equals("Head"))
							{
								Debug.Log("******HEAD-SHOT"+hit.transform.name);
								Constants.HeadShots++;
								hud.ShowHeadShot();
								EnemyScript escScript = hit.transform.GetComponent<EnemyScript>();
								if(escScript.setDamage(30))
								{
									PlayKillShot(hit);
								}
								else
								{
									animateBloodSplat(hit.point);
								}
							}
							
							if(hit.collider.gameObject.name.Equals("Wing"))
							{
								Debug.Log("******WING-SHOT"+hit.transform.name);
								Constants.WingShots++;
								hud.ShowWingShot();
							EnemyScript escScript = hit.transform.GetComponent<EnemyScript>();if(escScript.setDamage(30))
								{
									PlayKillShot(hit);
								}
								else
								{
									animateBloodSplat(hit.point);
								}
							}

							Debug.Log("******"+hit.transform.name);
							
					// Objects tagged "enemy" take the selected gun's damage loaded in updateGun.
					if(hit.transform.tag.Equals("enemy"))
					{
						EnemyScript enemyScript = hit.transform.GetComponent<EnemyScript>();
						
						Debug.Log("Bullet Damage=="+mBulletDamage);
						if(enemyScript.setDamage(mBulletDamage))
						{
								PlayKillShot(hit);
						}
						else
						{
							animateBloodSplat(hit.point);
						}
				
					}
					}

            // Runs for every shot, whether or not the ray hit anything.
            dragonsController.AlertAll(null);
        }
		else
		{
			
			if(!loading)
			{
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
				
				if(PreferenceManager.getSelectedGun()<5)
				{
					Methods.playSound(Constants.getAudioFromContainer("SniperReload"));
				}else
				{
					Methods.playSound(Constants.getAudioFromContainer("AutoReload"));					
				}
				// Reloading drops out of zoom, except on level 1.
				if(isZoomed && Constants.Selected_Level!=1)
				{
					ToggleZoom();
				}
				Left.SetBool("Reload",true);
				if(Left.GetBool("IsReloaded"))
				{
					Left.SetBool("IsReloaded",false);
				}
			}
		}
    }
    private void animateMuzzle()
    {
        Methods.playSound(shellSound);
    }

    private void onMuzzleComplete()
    {
        // SwitchMuzzle chooses which muzzle flash object is hidden.
        if (SwitchMuzzle)
        {
            MuzzleFlashRight.SetActive(false);
        }
        else
        {
            MuzzleFlashLeft.SetActive(false);
        }
    }

    public void showGuns()
    {
        Guns.SetActive(true);
    }

    private void animateBloodSplat(Vector3 pos)
	{
        // A single shared splat object is moved to the hit point, so a new hit moves any splat
        // still showing.
        BloodSplat.transform.position = pos;
        BloodSplat.SetActive(true);
        StartCoroutine("disableBloodSplat");
	}

    private IEnumerator disableBloodSplat()
    {
		// Hides the splat after 0.2 seconds.
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive(false);
	}
	
	IEnumerator StopBarrel()
	{  
		yield return new WaitForSeconds(0.5f );
	}
		
	private bool isTouchOver = true;
	IEnumerator SlowBarrel()
	{
		yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
	}
    /// <summary>
    /// Returns early while paused or while movement is disabled, so drags then change neither the
    /// view nor the scope.
    /// </summary>
    void OnDrag(DragGesture gesture)
    {		if(Methods.isPaused())
				return;
			if(isMovementDisabled)
				return;
		isTouchOver=false;
		if (axes == RotationAxes.MouseXAndY)
			{                                                                                       
				if(isZoomSlider)
				{
					// While the scope slider is active, vertical drag turns its local z rotation,
					// clamped to its limits, and sets the zoom level instead of aiming.
					tempY = gesture.DeltaMove.y * (Time.deltaTime*scopeSlider.rotTol);
					float a = scopeSlider.transform.localRotation.eulerAngles.z+tempY;
					a=Mathf.Clamp(a,scopeSlider.lowZRot,scopeSlider.topZRot);
					scopeSlider.transform.localRotation=Quaternion.Euler(0,0,a);
					scopeSlider.UpdateZoomLevel();
					return;
				}
				// A 10-pixel drag over a 0.02 s frame at sensitivity 5 turns the view by 1 degree.
				tempX = gesture.DeltaMove.x * (Time.deltaTime*sensitivity);
				tempY = gesture.DeltaMove.y * (Time.deltaTime*sensitivity);
				rotationX+=tempX;
				rotationY+=tempY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				// Pitch is negated because a positive Euler x angle tilts a Unity transform
				// downward, so an upward drag raises the view.
				Vector3 euler = new Vector3(-rotationY,rotationX,0);
				transform.localEulerAngles = euler;
			}
    }
	
	public void disableFireControl()
	{
		canFire=false;
	}
	
	public void enableFireControl()
	{
		canFire=true;
	}
	
	public int getAirgunRate(int id)
	{	
		if(id==1){
			return PreferenceManager.getAirGunRate1();
		}
		else if(id==2)
		{
			return PreferenceManager.getAirGunRate2();
		}
		else if(id==3)
		{
			return PreferenceManager.getAirGunRate3();
		}
		else if(id==4)
		{
			return PreferenceManager.getAirGunRate4();
		}
		return -1;
	}
    public void resetRotations()
    {
        rotationX = rotationY = 0;
    }
		
	public void setSound(int selectedGun)
	{
		selectedGun--;
		// gunSounds holds two clips per gun in order, so gun 3 uses indices 4 and 5.
		cg1Sound=gunSounds[selectedGun*2];
		cg2Sound=gunSounds[(selectedGun*2)+1];
	}
    public void PlayKillShot(RaycastHit pos)
    {
			// Starts the slow-motion kill shot only when no dragons remain, meaning only for the
			// final kill.
			if(dragonsController.TotalDragonCount-dragonsController.DragonKilledCount <1)
				StartCoroutine (killShot(pos));
    }

		public GameObject killShotBullet;
		public float minStabilityOffset=0;
    IEnumerator killShot(RaycastHit hit)
    {
		Vector3 pos=hit.point;
		Vector3 origPos = killShotBullet.transform.position;
		
		killShotBullet.SetActive(true);
        // Time runs at one hundredth speed while the kill-shot bullet flies to the hit point.
        // After the tween callback clears waiting, the time scale rises by five times the frame
        // delta each frame until it reaches 1.
        Time.timeScale=0.01f;
		LeanTween.move(killShotBullet,pos,0.09f).setOnComplete(killShotAnimFinish);
		while(waiting)
		{
			yield return null;
		}
		while(Time.timeScale<1)
		{
			Time.timeScale+= Time.deltaTime * 5;
			yield return null;
		}
		Time.timeScale=1;
    }
	bool waiting=true;
	void killShotAnimFinish()
	{
		waiting=false;
	}
	
	public DragonsSceneBehaviour dragonsController;
	public GameObject beginScreen;
	public GameObject beginScreenCamera;
	public TextMesh beginScreenObjective;
		public void OnBeginPressed()
	{
		Constants.BeginPressed=false;
		Constants.BeginPressed=true;
		LevelSwitcher.startMovement();
		isMovementDisabled=false;
		hud.TutorialPanel.SetActive(true);
		Debug.Log("PreferenceManager.getLevelNumber()="+Constants.Selected_Level);
		
		if(PreferenceManager.getStoreTutorialShown() && Constants.Selected_Level==1)
		{
		}
		// The tutorial panel stays visible while any one of the store, level 3 or level 5
		// tutorials is still marked unshown.
		if(	!PreferenceManager.getStoreTutorialShown()||
			!PreferenceManager.getLevel5TutorialShowin()||
			!PreferenceManager.getLevel3TutorialShowin())
		{
			hud.TutorialPanel.SetActive(true);
		}
		else{
		hud.TutorialPanel.SetActive(false);
		}
		beginScreen.SetActive(false);
		beginScreenCamera.SetActive(false);
		// Levels numbered below zero alert every dragon as soon as Begin is pressed.
		if(Constants.Selected_Level<0)
		{
			dragonsController.AlertAll(null);
		}
	}

	float b2width=80,b2height=40;

	public AnimateTweenUsingPositionArray Fire1;
	public AnimateTweenUsingPositionArray Fire2;
	public AnimateTweenUsingPositionArray ZoomButton;
	
	public TextMesh gunCapacity;
	public TextMesh gunBullets;

	bool found;
}
