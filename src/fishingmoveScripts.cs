/*
 * Runs one fishing round frame by frame: charge a cast, wait for a bite, fight the fish, then show
 * either the catch or the failure panel. Start randomizes the fish, its strength and the bite
 * delay. Update moves through these phases using the boolean fields plus shared GlovalScripts
 * statics (ThrowBoolFlag, fishing_chaching_flag, mission_failed_flag,
 * megaBend_Fishing_Stick_Angle). Its order matters because the failure and catch branches return
 * early and skip everything below them. While btcolor.pressWhat is true during the fight,
 * fish_Power_Value drains and Danger_Bar_Slider rises; otherwise both move the other way, and
 * staying at either danger extreme fails the round. UI callbacks pause, resume, reload, or apply
 * drag skills that cut fish power directly.
 */
using UnityEngine;
using UMGameAnalyticsLibForAndroid;

public class fishingmoveScripts : MonoBehaviour {
	/// <summary>
	/// Not set in Start; Update looks it up once the hook finishes its first descent, and the bite
	/// countdown then drives its gravity.
	/// </summary>
	private MegaRope megaRope; 
	private MegaRope fishbend;
	private MegaBend megaBend;
	private switchCamera sWCamera;
	private UILabel uiLabel;
	public GameObject main_Camera;               
	public GameObject bbb_fish; 
	public GameObject[] go_fish;
	public GameObject[] fly_fish;
	public GameObject[] chaching_up_fishings;
	public UILabel meter_uiLabel;
	public GameObject uiLabelObj; 
	public GameObject red_Panel;
	public GameObject danger_Sprite;
	public GameObject P_Light_Sprit_Obj;
	public GameObject danger_Bar_Panal;
	public GameObject tool_panel;
	public GameObject start_panel;
	public GameObject stop_panel;
	/// <summary>
	/// Local failure flag, set together with GlovalScripts.mission_failed_flag whenever the round
	/// is lost.
	/// </summary>
	public bool  mission_failed_flag;
	public GameObject bttn; 
	public GameObject scroll;
	public GameObject faild_panel; 
	private TweenRotation tweenRotaion; 
	private UITweener uiTweener;
	public GameObject exit_panel;
	public GameObject fish1;
	public GameObject throw_Slider_Obj;
	public GameObject skill_bar;
	public GameObject skill_Fire;
	public GameObject skill_Up_Fire;
	public GameObject speed_Sprite;
	public GameObject danger_bar_light;
	public UIButtonColor btcolor; 
	public UISprite  Center_Bttn;
	public UISprite  Round_Bttn;
	public UISprite power_Bttn;
	public UISprite fish_Var_sprite;
	public UISlider Danger_Bar_Slider;
	public UISlider Skill_Bar_Slider;
	public UISlider throw_Bar_Slider;
	public UISlider fish_power_slider;
	public ParticleEmitter watersplash1;
	public ParticleEmitter watersplash3;
	public ParticleEmitter watersplash2;
	public GameObject waterSplash;
	public GameObject second_bottom_Obj;
	public GameObject skill_sprite_tween; 
	public GameObject ropeObj;  
	public GameObject lineObj;  
	public GameObject fishObj;  
	public GameObject tools_tween_Obj;

	public bool  skill_enable_flag;
	public bool  camera_Jin_Falg;   
	public bool  skill_Minuse_Falg;   
	public bool  skill_Drag_falg;    
	/// <summary>
	/// Chooses the fish's sideways target: x -20 when true, x 40 when false; it flips at -18 and
	/// 35, before either target is reached.
	/// </summary>
	public bool  MoveRightLeftFlag = true;
	/// <summary>
	/// True until the hook finishes sinking after the cast.
	/// </summary>
	public bool  firstDownFlag = true;
	public bool  SecondDownFlag = true;
	public bool  fishingMoveFlag;
	public bool  MoveNearFarFalg;
	public bool  fishingStartFlag;  
	/// <summary>
	/// Set once fish_Power_Value drops below zero; nothing here clears it, so the round stays won.
	/// </summary>
	public bool  sussece_falg;  
	public bool  tween_flag;      
	public bool  InGame_Stick_Angle_ChangeFalg;       
	public bool  succese_JinDong_Falg = true;        
	public bool  fish_Jump_UP_Flag;         
	public bool  fish_Jump_Down_Flag;        
	public bool  fish_YoDong_Flag;       
	/// <summary>
	/// True before the bite and again after a failure, false during the fight; it is copied to
	/// GlovalScripts.stick_feum_flag each frame.
	/// </summary>
	public bool  ropeFeumflag = true;       
	/// <summary>
	/// True while the fish is jumping; it selects the rope object over the line object.
	/// </summary>
	public bool  fish_fly;
	
	public float NearFarValue;
	public float LeftRightValue;
	public float FlyUpValue; 
	/// <summary>
	/// Starts at -5 and eases toward 3 once ropetime falls below 7; passing 2.7 counts as the bite.
	/// </summary>
	public float ropeGravityValue = -5f;
	public float Fish_Cash_Value = 5f;
	/// <summary>
	/// Start replaces this with a whole number from 10 to 29, so the bite begins 3 to 22 seconds
	/// after the hook settles (10 gives 3 s).
	/// </summary>
	public float ropetime = 10f; 
	public float red_Time =  0.2f;
	/// <summary>
	/// Fight timer: each time it runs out, it resets to 20 and a jump starts, so jumps come every
	/// 20 seconds of fighting.
	/// </summary>
	public float all_time = 20f;
	public int waitTime;  
	public float bendAngle;
	public float m_show_Value;  
	/// <summary>
	/// Counts 0.2 down to 0 and repeats while reeling; it shows sprite R_2 above 0.1 and R_3 below.
	/// </summary>
	private float fishing_Dolgi_time =  0.2f;
	/// <summary>
	/// Shows skill sprites for 2 seconds after skill_enable_flag is set, then hides them and
	/// resets.
	/// </summary>
	private float skill_dont_visible_time =  2f; 
	/// <summary>
	/// Length of the camera shake in seconds.
	/// </summary>
	private float jindong_time =  1f;
	/// <summary>
	/// Direction of the throw slider's back-and-forth, +1 or -1 per second.
	/// </summary>
	private float buho =  1f; 
	/// <summary>
	/// Jumping fish pitch, eased from 90 toward -90; below -45 the rise turns into a fall.
	/// </summary>
	private float fish_rotate_Value =  90f;
	/// <summary>
	/// Grace budget while danger sits at exactly 0: it drains 0.5 per second from 1, so about 2
	/// seconds at zero fails the round. It is never refilled here.
	/// </summary>
	private float danger_Slider_min_value = 1f;
	private float meter_slider_Buho =  1f;
	private float meter_Value =  0.5f;    
	/// <summary>
	/// Fish stamina from 1 down to below 0, which wins. With fish_JonRu 2, reeling drains 0.1 per
	/// second, so 10 seconds of reeling from full; with fish_JonRu 1 it takes 20 seconds.
	/// </summary>
	private float fish_Power_Value =  1f;
	/// <summary>
	/// Start sets it to 1 or 2, which scales both the stamina drain and the recovery.
	/// </summary>
	private float fish_JonRu = 5f;








  
	public GameObject show_fishing_gameObj;
	public GameObject pull_label;
	public UISprite  danger_Ring_color;
	public UISprite high_Sprit;
	public UISprite low_Sprit;
	/// <summary>
	/// Time spent above 0.98 danger while reeling; more than 0.05 s fails the round.
	/// </summary>
	private float overload_time; 
	/// <summary>
	/// Pointer x at the start and end of the sideways drag; the skill fires only if the end is to
	/// the right of the start.
	/// </summary>
	private float drag_Lf_Value;
	private float drag_Rt_Value;
	private float drag_Up_Value_first;
	private float drag_Up_Value_second; 
	/// <summary>
	/// Indexed by GlovalScripts.fish_num (0–12), so this array, go_bb_fish and chaching_up_fishings
	/// each need at least 13 entries.
	/// </summary>
	public GameObject[] ne_fish;
	public GameObject[] go_bb_fish;
	private GameObject Fly_Fish_Obj;
	

	void Start () 
	{   
		// Random.Range with int arguments excludes the upper bound.
		ropetime = Random.Range(10, 30);
		// tool_Func and Stop_Func set the time scale to 0, and that value survives a scene reload,
		// so it is reset here.
		Time.timeScale = 1f ;
        // Statics keep their values across Restart_Func's scene reload, so the shared flags are
        // cleared for the new round.
        GlovalScripts.next_bubble_window = false; 
		GlovalScripts.fishing_chaching_flag = false;
        GlovalScripts.ThrowBoolFlag = false;
		GlovalScripts.stick_feum_flag = false;
	
		sWCamera = (switchCamera)FindObjectOfType(typeof(switchCamera));
		// Each lookup takes the first object of that type it finds. With several UITweener or
		// TweenRotation objects in the scene, which one gets driven depends on the scene.
		uiTweener = (UITweener)FindObjectOfType(typeof(UITweener));
		megaBend  = (MegaBend)FindObjectOfType(typeof(MegaBend));
		tweenRotaion = (TweenRotation)FindObjectOfType(typeof(TweenRotation));
		uiLabel = (UILabel)FindObjectOfType(typeof(UILabel));
	 
		// Placeholder distance factor (integer 40–99); it is replaced while the cast charges.
		m_show_Value = Random.Range(40, 100);
		NearFarValue = 0f;
		LeftRightValue = 0f;
		FlyUpValue = 0f;
		Center_Bttn.spriteName = "sea_2";
		Round_Bttn.spriteName = "sea_1";
		uiLabelObj.SetActive(true);
		firstDownFlag = true;
		GlovalScripts.fish_num = Random.Range(0, 13);
		fish_JonRu = Random.Range(1, 3) ;
	}

	void Update()
	{
		// Once set while reeling above 0.85 danger, tween_flag stays on, so both tweens restart
		// every frame. The sprite is hidden again whenever danger is under 0.7.
		if (tween_flag) { 
			skill_sprite_tween.gameObject.SetActive(true);
			TweenPosition.Begin(skill_sprite_tween.gameObject, 1f, new Vector3(-40.92f, 0f, 0f));
			TweenAlpha.Begin(skill_sprite_tween.gameObject, 1, 0);
			if (Danger_Bar_Slider.value < 0.7f) {
			skill_sprite_tween.gameObject.SetActive(false);
			}
		}
		
		if (skill_enable_flag) {
			skill_dont_visible_time -= Time.deltaTime;
			if(skill_dont_visible_time < 0f)
			{
			    skill_Fire.gameObject.SetActive(false);
				skill_Up_Fire.gameObject.SetActive(false);
				skill_dont_visible_time = 2f;
				skill_enable_flag = false; 
                speed_Sprite.gameObject.SetActive(false);
			}
		}
		
		// Hysteresis: the light turns on above 0.98 and off below 0.5, and stays as it is in
		// between.
		if (Danger_Bar_Slider.value > 0.98f) {
			danger_bar_light.gameObject.SetActive(true);
		}
		else if(Danger_Bar_Slider.value < 0.5f) {
			danger_bar_light.gameObject.SetActive(false);
		}

		if (skill_Drag_falg) {
			// Lerp by deltaTime shrinks the bar by roughly that fraction each frame; the drain
			// stops once the bar is under 0.02.
			Skill_Bar_Slider.value =  Mathf.Lerp(Skill_Bar_Slider.value, 0f, Time.deltaTime);   
			if (Skill_Bar_Slider.value < 0.02f) {
				skill_Drag_falg = false;
			}
			}
		
		if (camera_Jin_Falg) {
			jindong_time -= Time.deltaTime;
			// Int Random.Range(-2,2) yields -2 to 1, so the yaw jitters by up to 2 degrees for one
			// second before it is restored exactly.
			main_Camera.transform.eulerAngles = new Vector3(16.5f , -176.69f + Random.Range(-2,2), 0f);
			if (jindong_time < 0f) {
			camera_Jin_Falg = false;
				jindong_time = 1f;  
			main_Camera.transform.eulerAngles = new Vector3(16.5f, -176.69f, 0);
			}
		}
		
		// Rounds slider × m_show_Value to two decimals; for example 0.5 × 80 shows "40m". The
		// label reads the slider before it is updated below, so it trails by one frame.
		meter_uiLabel.text =  (Mathf.Round(fish_power_slider.value  *  m_show_Value / 0.01f)  * 0.01f).ToString() + "m"; 
		fish_power_slider.value = fish_Power_Value;
		// Fish exhausted: the fight is won. If btcolor.pressWhat is true at that moment, the fish
		// switches from sideways wandering to the near/far pull.
		if (fish_Power_Value < 0f) { 
			fish_power_slider.gameObject.SetActive(false);
			sussece_falg = true;
			if (btcolor.pressWhat) {
			MoveRightLeftFlag = false; 
			MoveNearFarFalg = true;
			}
			else {
			MoveRightLeftFlag = true;
			}
		}
		
		if (sussece_falg) {
			// Resetting to 0.65 every frame keeps danger away from the 0 and 0.98 failure limits
			// after a win.
			Danger_Bar_Slider.value = 0.65f;
		}
		
		if (succese_JinDong_Falg || sussece_falg) {
			succese_JinDong_Falg = false;
		}

		// The jump timer only runs during the fight, after the bite.
		if(GlovalScripts.ThrowBoolFlag && !ropeFeumflag)
		{   
		    all_time = all_time - Time.deltaTime;
				if (all_time < 0f) {
	            all_time = 20;
				fish_Jump_UP_Flag = true;
		}
		}
		
		// Runs before the jump block, so a failure or win cancels a jump in the same frame.
		if (mission_failed_flag || sussece_falg) {
		skill_Fire.gameObject.SetActive(false);
		skill_Up_Fire.gameObject.SetActive(false);  
		speed_Sprite.gameObject.SetActive(false);
		fish_Jump_UP_Flag = false;
		}
		
		if (fish_Jump_UP_Flag && !mission_failed_flag) {
			skill_Fire.gameObject.SetActive(true);
			skill_enable_flag = true;
			speed_Sprite.gameObject.SetActive(true);
			if (mission_failed_flag) {
			skill_Fire.gameObject.SetActive(false);
			speed_Sprite.gameObject.SetActive(false);
			}
			fishingMoveFlag = false; 
			Danger_Bar_Slider.value = 0.5f;
			fish_fly = true;
			ne_fish[GlovalScripts.fish_num].gameObject.SetActive(true);
			ropeObj.gameObject.SetActive(true);
			lineObj.gameObject.SetActive(false);
			// Rises toward y 4 at rate 2; once above 1, the pitch phase starts.
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, 4f, Time.deltaTime * 2f), transform.position.z);
			if (transform.position.y > 1f) {
			fish_YoDong_Flag = true;   
			}
		}
		
		if (fish_YoDong_Flag) {
		fishingMoveFlag = false;
		Danger_Bar_Slider.value = 0.5f;
		// Repeated Lerp by deltaTime decays roughly exponentially: going from 90 to below -45
		// leaves a quarter of the 180 gap, which takes about 1.4 seconds.
		fish_rotate_Value = Mathf.Lerp(fish_rotate_Value, -90f, Time.deltaTime);
			if (fish_rotate_Value < -45f) {
			fish_Jump_UP_Flag = false;
		    fish_Jump_Down_Flag = true;
			}
		    ne_fish[GlovalScripts.fish_num].transform.localRotation = Quaternion.Euler(fish_rotate_Value, ne_fish[GlovalScripts.fish_num].transform.localEulerAngles.y, ne_fish[GlovalScripts.fish_num].transform.localEulerAngles.z);
		}

		if (fish_Jump_Down_Flag) {
			fish_Jump_UP_Flag = false;
			fish_YoDong_Flag = false;
			Danger_Bar_Slider.value = 0.5f;
			// Falls toward -1; once below 1, it snaps to -1 and restores the line, the hidden
			// fish, pitch 90 and wandering.
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, -1f, Time.deltaTime * 3f), transform.position.z);
			if (transform.position.y < 1f) {
			transform.position = new Vector3(transform.position.x, -1f , transform.position.z);
			fish_Jump_Down_Flag = false;
		    fish_fly = false;
			ropeObj.gameObject.SetActive(false);
			lineObj.gameObject.SetActive(true);
			fish_YoDong_Flag = false;
		    fish_rotate_Value = 90f;
			ne_fish[GlovalScripts.fish_num].gameObject.SetActive(false);
			fishingMoveFlag = true;
			}
		}
		
		if (GlovalScripts.mission_failed_flag) {
			// After a shared failure, the rod bend relaxes toward 0 at rate 5 and is written back
			// to the shared angle.
			if (megaBend.angle > 0.01f) {
			megaBend.angle = Mathf.Lerp(megaBend.angle, 0f, Time.deltaTime * 5f);
			GlovalScripts.megaBend_Fishing_Stick_Angle = megaBend.angle;
			}
		}

		// Failure (unless already won) shows the slack rope and the failure panel, and returns so
		// nothing below runs this frame.
		if( mission_failed_flag && !sussece_falg )
		{ 
			ropeObj.gameObject.SetActive(true);
			lineObj.gameObject.SetActive(false);
			megaRope.gravity = new Vector3(0,-1f,0);
		    faild_panel.gameObject.SetActive(true);
		    return;
		}
		
		// Only an exact value of 1 keeps the red panel; any other value hides it and resets
		// red_Time.
		if(Danger_Bar_Slider.value != 1f)
		{
			red_Panel.gameObject.SetActive(false);
			red_Time = 0.2f;
		} 
		
		// Pulling the fish past z 52 during the fight lands it; clearing ThrowBoolFlag stops the
		// fight logic.
		if (transform.position.z > 52f && GlovalScripts.ThrowBoolFlag) {
		   GlovalScripts.fishing_chaching_flag = true;
			pull_label.gameObject.SetActive(false);
			go_bb_fish[GlovalScripts.fish_num].gameObject.SetActive(false);
		   firstDownFlag = false;
		   GlovalScripts.ThrowBoolFlag = false;
		}
		
		// The landed state repeats every frame and returns early. Parenting to fishObj makes this
		// object follow it.
		if (GlovalScripts.fishing_chaching_flag) {
		watersplash1.emit = false;
		watersplash2.emit = false;
		watersplash3.emit = false;
		show_fishing_gameObj.SetActive(true);
		chaching_up_fishings[GlovalScripts.fish_num].gameObject.SetActive(true);
					if (fish_fly) {
					ropeObj.gameObject.SetActive(true);
					} else {
					lineObj.gameObject.SetActive(false);
					ropeObj.gameObject.SetActive(false); 
					}
			transform.parent = fishObj.transform;
		   bttn.gameObject.SetActive(false);
		   scroll.gameObject.SetActive(false);
		   power_Bttn.gameObject.SetActive(false);
		   return; 
		}
		
		if (btcolor.pressWhat) {
		
			if (!GlovalScripts.ThrowBoolFlag) {
				// The throw slider moves back and forth between 0 and 1 at one unit per second
				// until the cast.
				if (throw_Bar_Slider.value <= 0f) {
				buho = 1f;  
				} else if (throw_Bar_Slider.value >= 1f) {
				buho = -1f;    
				} 
				throw_Bar_Slider.value = throw_Bar_Slider.value + buho * Time.deltaTime;  
				// The distance factor becomes random within ±10 of 150 × slider; for example,
				// slider 0.6 gives 80–100.
				m_show_Value = Random.Range(150f * throw_Bar_Slider.value - 10f, 150f * throw_Bar_Slider.value + 10f);
				
			}
				
				if(GlovalScripts.megaBend_Fishing_Stick_Angle < 90f)
			{	
					// Bends the shared rod angle toward 50 while pressWhat is true; otherwise it
					// eases toward 10 ten times faster.
					GlovalScripts.megaBend_Fishing_Stick_Angle = Mathf.Lerp(GlovalScripts.megaBend_Fishing_Stick_Angle, 50f, Time.deltaTime);
			}
			 
		}
		else 
			{
				GlovalScripts.megaBend_Fishing_Stick_Angle = Mathf.Lerp(GlovalScripts.megaBend_Fishing_Stick_Angle, 10f, Time.deltaTime * 10f);
				// Letting go of the charged button casts.
				if (!GlovalScripts.ThrowBoolFlag && throw_Bar_Slider.value > 0f) {
				GlovalScripts.ThrowBoolFlag = true;
				}
			}
		
		if (firstDownFlag && GlovalScripts.ThrowBoolFlag) 
		{    
			throw_Slider_Obj.gameObject.SetActive(false);
			TweenPosition.Begin(tools_tween_Obj, 1f, new Vector3(-40.66f, 22.49f, 0f));
			uiLabelObj.SetActive(false);
			Center_Bttn.spriteName = "sea_3";
			Round_Bttn.spriteName = "sea_4";
			ropeObj.gameObject.SetActive(true);
			// First descent: y eases toward -2. As soon as it passes below 0, it snaps to -0.3 and
			// the rope component is looked up.
			transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, -2f, Time.deltaTime * 2f), transform.position.z);
			if (transform.position.y < 0f) {
				transform.position = new Vector3(transform.position.x, -0.3f , transform.position.z);  
				firstDownFlag = false;
				megaRope = (MegaRope)FindObjectOfType(typeof(MegaRope));
			}
			
		}
		
			if ((GlovalScripts.ThrowBoolFlag && !firstDownFlag) && ropeFeumflag) {    
				ropetime = ropetime - Time.deltaTime;
				// Gravity eases from -5 toward 3 at rate 10; crossing 2.7 leaves 0.3 of the 8 gap,
				// which takes about a third of a second.
				if (ropetime < 7) {
				ropeGravityValue = Mathf.Lerp(ropeGravityValue ,3f, Time.deltaTime * 10);
				megaRope.gravity =  new Vector3 (0 ,ropeGravityValue, 0);
					if(ropeGravityValue > 2.7f) {
					ropeFeumflag = false;
				    Handheld.Vibrate ();  
				    fish_power_slider.gameObject.SetActive(true);  
					}
				}
			}

		if ((GlovalScripts.ThrowBoolFlag && !ropeFeumflag))
		{
			// The rod mesh bend follows the shared angle only during the fight.
			megaBend.angle = GlovalScripts.megaBend_Fishing_Stick_Angle;
				
			// Only an exact 0 counts here; each such frame spends the grace budget.
			if (Danger_Bar_Slider.value == 0f) {
				danger_Slider_min_value = danger_Slider_min_value - Time.deltaTime * 0.5f;
					if(danger_Slider_min_value < 0f) {
					mission_failed_flag = true;
				    Handheld.Vibrate ();
					second_bottom_Obj.gameObject.SetActive(true);
					GlovalScripts.mission_failed_flag = true;
					ropeFeumflag = true;
					}
				}

			// At exactly 0.1 neither branch runs, so the panel keeps its previous state.
			if(Danger_Bar_Slider.value < 0.1f)
			{
				red_Panel.gameObject.SetActive(true);
			} 
			else if (Danger_Bar_Slider.value >0.1f && Danger_Bar_Slider.value < 1f) 
			{
				red_Panel.gameObject.SetActive(false);
			}
			
				if (btcolor.pressWhat) {
						// Stamina drains at 0.05 × fish_JonRu per second while reeling.
						fish_Power_Value = fish_Power_Value - Time.deltaTime * 0.05f * fish_JonRu;
				fishing_Dolgi_time = fishing_Dolgi_time - Time.deltaTime;
				if(fishing_Dolgi_time > 0.1f && fishing_Dolgi_time < 0.2f)
				{
					fish_Var_sprite.spriteName = "R_2";
				} 
				else if(fishing_Dolgi_time < 0.1f && fishing_Dolgi_time >= 0f)
				{
					fish_Var_sprite.spriteName = "R_3";
				}
				else if(fishing_Dolgi_time < 0f)
				{
					fishing_Dolgi_time = 0.2f;  
				}
				
				// The rotation tween runs backwards over 1 s while reeling and forwards over 0.5 s
				// otherwise.
				tweenRotaion.from = new Vector3(0, 0, 360);
				tweenRotaion.to = new Vector3(0, 0, 0);
				uiTweener.duration = 1f;
				watersplash1.emit = true;
				watersplash2.emit = true;
				watersplash3.emit = true;
				// Danger rises 0.5 per second, plus per-frame noise of -0.02 to 0.01 from the int
				// Random.Range.
				Danger_Bar_Slider.value = Danger_Bar_Slider.value + Time.deltaTime * 0.5f + Random.Range(-2,2) * 0.01f; 
				if ( Danger_Bar_Slider.value > 0.85f) {  
				P_Light_Sprit_Obj.gameObject.SetActive(true);
				tween_flag = true;
				// Adds a fixed 0.02 per frame, so the skill bar fills faster at higher frame rates
				// (about 1.2 per second at 60 fps).
				Skill_Bar_Slider.value = Skill_Bar_Slider.value + 0.02f;  
				}
					if (Danger_Bar_Slider.value > 0.9f) {
						if (Danger_Bar_Slider.value > 0.98f) { 
							 // Overload time accumulates only above 0.98; between 0.9 and 0.98 it
							 // resets to zero.
							 overload_time = overload_time+ Time.deltaTime;
							if (overload_time > 0.05f) {
								P_Light_Sprit_Obj.gameObject.SetActive(false);
							     mission_failed_flag = true; 
							Handheld.Vibrate ();
							second_bottom_Obj.gameObject.SetActive(true);
							GlovalScripts.mission_failed_flag = true;
							overload_time = 0f;
							}
						} 
						else {
							overload_time = 0f;
						}
						if (!sussece_falg && !mission_failed_flag) {  
							red_Panel.gameObject.SetActive(true);
						}
						if (sussece_falg || mission_failed_flag) { 
							red_Panel.gameObject.SetActive(false);
						}
					}
					else if (Danger_Bar_Slider.value < 0.85f) { 
						P_Light_Sprit_Obj.gameObject.SetActive(false);
					}
					
					if (MoveNearFarFalg) {
						// After a win, reeling pulls the fish toward x 9, z 60, which eventually
						// crosses the z 52 landing line.
						transform.position = new Vector3(Mathf.Lerp(transform.position.x, 9f, Time.deltaTime * 2f), transform.position.y , Mathf.Lerp(transform.position.z, 60, Time.deltaTime * 1f)); 
					}
				}
				else {
						if (sussece_falg) {
						pull_label.gameObject.SetActive(true);
						go_bb_fish[GlovalScripts.fish_num].gameObject.SetActive(true);
						}
					tweenRotaion.from = new Vector3(0, 0, 0);
					tweenRotaion.to = new Vector3(0, 0, 360);
					uiTweener.duration = 0.5f;
					watersplash1.emit = false;
					watersplash2.emit = false;
				   watersplash3.emit = false;
				   // Danger falls 0.3 per second, except when the skill bar is exactly full and
				   // the skill is not yet active.
				   if (skill_enable_flag) {
					Danger_Bar_Slider.value = Danger_Bar_Slider.value - Time.deltaTime * 0.3f + Random.Range(-2,2) * 0.01f; 
				   } else if (Skill_Bar_Slider.value != 1f) {                 
					Danger_Bar_Slider.value = Danger_Bar_Slider.value - Time.deltaTime * 0.3f + Random.Range(-2,2) * 0.01f; 
				   } 
				   if (Danger_Bar_Slider.value <= 0.98f) {
					overload_time = 0f;
				   }
				   // Fish power recovers at 0.02 × fish_JonRu per second while not reeling, up to full.
				   fish_Power_Value = fish_Power_Value + Time.deltaTime * 0.02f * fish_JonRu;   
				   if (fish_Power_Value > 1f) {
					fish_Power_Value = 1f;
				   }
					fish_Var_sprite.spriteName = "R_3";
					
					if (MoveNearFarFalg) {
						// Releasing during the pull lets the fish run back toward z -24 at rate 5.
						transform.position = new Vector3(Mathf.Lerp(transform.position.x, 11.18475f, Time.deltaTime * 2f), transform.position.y , Mathf.Lerp(transform.position.z, -24, Time.deltaTime * 5f));
					}  
				}
				// Only an exactly full skill bar arms the skill.
				if (Skill_Bar_Slider.value == 1f) {
				P_Light_Sprit_Obj.gameObject.SetActive(true);
				skill_Up_Fire.gameObject.SetActive(true);
				speed_Sprite.gameObject.SetActive(true);
				skill_enable_flag = true;
				}  
		}       
		
		if (!ropeFeumflag) {
						if (fish_fly) {
					ropeObj.gameObject.SetActive(true);
					lineObj.gameObject.SetActive(false);
					} else {
					ropeObj.gameObject.SetActive(false);
					lineObj.gameObject.SetActive(true); 
					}
			Center_Bttn.spriteName = "sea_2";
			Round_Bttn.spriteName = "sea_1";
		}
		
		if (fishingMoveFlag && !ropeFeumflag) {
			if (Danger_Bar_Slider.value < 0.2f) {
			// Shakes the danger panel by up to ±4 outside the 0.2–0.8 band and ±2 inside it, with
			// matching high/low warnings.
			danger_Bar_Panal.transform.localPosition = new Vector3(Random.Range(-4, 4), 0 , 0);    
			low_Sprit.gameObject.SetActive(true);  
			} 
			else if (Danger_Bar_Slider.value > 0.8f) {
			danger_Bar_Panal.transform.localPosition = new Vector3(Random.Range(-4, 4), 0 , 0);    
			high_Sprit.gameObject.SetActive(true); 
			} else {
			danger_Bar_Panal.transform.localPosition = new Vector3(Random.Range(-2, 2), 0 , 0);   
			high_Sprit.gameObject.SetActive(false); 
			low_Sprit.gameObject.SetActive(false); 
			}
			
		 if (MoveRightLeftFlag) {
				// Easing at rate 0.1 never reaches -20 or 40, so the -18 and 35 limits flip the
				// direction first and the fish keeps swinging.
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, -20f, Time.deltaTime * 0.1f), transform.position.y , transform.position.z);
			} else {
				transform.position = new Vector3(Mathf.Lerp(transform.position.x, 40f, Time.deltaTime * 0.1f), transform.position.y , transform.position.z);
			}
			 if(transform.position.x < -18f)
			 {
                MoveRightLeftFlag = false;
            }
			else if(transform.position.x > 35f)
			{
			   MoveRightLeftFlag = true;
			}
			
		// Published each wandering frame for other scripts to read.
		GlovalScripts.fish_Positon = transform.position;
				if (MoveNearFarFalg) {
				   NearFarValue = 1f;
				} else {
					NearFarValue = -1f;
				}
		}
		
		// Skipped on frames where a failure or catch branch returned earlier.
		GlovalScripts.stick_feum_flag = ropeFeumflag;

	}
	
	
	  
	
	public void CachButton(UIButton buttonName) 
	{
		// Matches the button by its object name and only while pressWhat is true.
		if (buttonName.name == "Button - Bullet" &&  btcolor.pressWhat)
		{
			InGame_Stick_Angle_ChangeFalg = true;    
		}

	}
	
	

	public void Restart_Func()
	{
		// Time scale survives the reload, so it is restored first in case the game was paused.
		Time.timeScale = 1f;
	    Application.LoadLevel(Application.loadedLevelName);  
	}
	
	public void tool_Func()
	{   
		// Freezes the game while the tool panel is open; fishing_Func undoes every step.
		Time.timeScale = 0f;
		start_panel.gameObject.SetActive(false);
		danger_Bar_Panal.gameObject.SetActive(false);
		tool_panel.gameObject.SetActive(true);
		
	}   
	
	public void fishing_Func() {
		Time.timeScale = 1f;
		start_panel.gameObject.SetActive(true);
		danger_Bar_Panal.gameObject.SetActive(true);
		tool_panel.gameObject.SetActive(false);
	}
	
	public void Skill_Drag_Int_Func() {

		drag_Lf_Value = Input.mousePosition.x;
	
	}
	
	public void Skill_Drag_Out_Func() {
	
	    drag_Rt_Value = Input.mousePosition.x;  
		// Only a rightward drag (end x greater than start x) fires: it shakes the camera, removes
		// 0.15 stamina and ends the skill.
		if (drag_Lf_Value < drag_Rt_Value) {   
		camera_Jin_Falg = true;
		skill_Fire.gameObject.SetActive(false);
		speed_Sprite.gameObject.SetActive(false);
		skill_Minuse_Falg = true;      
		fish_Power_Value = fish_Power_Value - 0.15f;
		skill_enable_flag = false;
		}
	}
	
	public void Resume_Func() {
		Time.timeScale = 1f;
	    Center_Bttn.gameObject.SetActive(true);
		Round_Bttn.gameObject.SetActive(true);
		stop_panel.gameObject.SetActive(false);

	}
	
	public void Stop_Func() {
		// Sets the shared g_admob_flag, then pauses and swaps the buttons for the stop panel;
		// Resume_Func reverses the pause and the panel swap.
		GlovalScripts.g_admob_flag = true; 
		Time.timeScale = 0f;
	    Center_Bttn.gameObject.SetActive(false);
		Round_Bttn.gameObject.SetActive(false);
		stop_panel.gameObject.SetActive(true);
	}
	
	public void Main_menu() {
		// Loads by scene name, so "Level_Select" must be in the build.
		Application.LoadLevel("Level_Select");
	}
	
	public void Skill_Drag_Up_In_Func() {

		drag_Up_Value_first = Input.mousePosition.y; 
	
	}
	
	public void skill_Drag_UP_out_Func() {
	    drag_Up_Value_second = Input.mousePosition.y; 
		// No direction check: this always fires, removes 0.3 stamina and starts the skill bar
		// drain in Update.
		camera_Jin_Falg = true;
		skill_Up_Fire.gameObject.SetActive(false);
		speed_Sprite.gameObject.SetActive(false);
		skill_Drag_falg = true;  
		fish_Power_Value = fish_Power_Value - 0.3f;
		skill_enable_flag = false;
	}
	
	}
