/*
 * Runs one level of a crane game as a single MonoBehaviour. Awake fills the shared prefab
 * dictionary, Start finds scene objects, builds the level from its config and sets up the HUD.
 * Update then hands each frame to the handler for the level-end picture, tutorial, result menu,
 * press, play or pause. In play the crane carries items, a tap grabs and drops the hanging one,
 * broken items and bombs add score and smoke, and clouds are dragged to the fan or cleared with
 * fan charge. LevelLost shows an end picture, and the next tap calls LevelLost2 to count stars,
 * save and open the result menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class CGame : MonoBehaviour {
	
	/// <summary>
	/// Seconds ProcessLava counts down before it starts a lava phase of constTimeLava seconds,
	/// which ProcessSinkItems counts down before restoring this wait.
	/// </summary>
	private const float constTimeToLava = 10.0f;
	private const float constTimeLava = 2.0f;
	private const float constPressTime = 5.0f;
	/// <summary>
	/// Lengths of ProcessTremor's phases: constTremorStartTime to ramp the shake in,
	/// constTremorTime to hold it and constTremorTime again to ramp it out, about 0.6 s in all.
	/// </summary>
	private const float constTremorTime   =    0.2f;
	private const float constTremorStartTime = 0.2f;
	
	/// <summary>
	/// States of iTremorState; with TREMOR_NONE ProcessTremor returns at once and leaves the camera
	/// where it is.
	/// </summary>
	private const int TREMOR_NONE    = 0;
	private const int TREMOR_START   = 1;
	private const int TREMOR_PROCESS = 2;
	private const int TREMOR_END     = 3;
	
	
	
	CLevelConfig LevelConfig = new CLevelConfig();
	
	private List<CItemBase> Items;
	private List<CSmoke>		Smoke 	= new List<CSmoke>();
	private List<CScore>		Scores 	= new List<CScore>();
	private CSmoke currentSmoke;

	private CPlayerData player;
	
	/// <summary>
	/// Cars still to destroy. StartLevel sets it from LevelConfig.iCar, OnKillCar counts it down
	/// and ends the level at zero, and the HUD shows iCar minus this as cars destroyed.
	/// </summary>
	public	int				iLeftCar		= 0;
	/// <summary>
	/// ProcessSmoke lowers this for each green cloud taken and never lets it go below 0.
	/// </summary>
	public	int				iLeftGreenCloud	= 0;
	
	public	bool			bRespGreenCloud		= true;
	/// <summary>
	/// Points ProcessSmoke awards for each cloud type brought to the fan.
	/// </summary>
	public int				iScoreTakeCloudWhile= 1000;
	public int				iScoreTakeCloudBlack= 5000;
	public int				iScoreTakeCloudGreen= 10000;
	
	/// <summary>
	/// While true, Update counts fDynamicTime down, holds the smoke target at 0, and stops the fan
	/// animation when the time runs out. It starts true with fDynamicTime 0, so the first play
	/// frame only stops the animation and clears the flag.
	/// </summary>
	bool bDynamicStart = true;
	
	GameObject guiDebug;
	GameObject goVentil;
	GameObject goSmoke;
	GameObject goSmoke2;
	GameObject goLevelNext;
	GameObject goLevelRetry;
	GameObject goLevelMainMenu;
	Vector3	vLevelNext				= new Vector3( 0.0f, 0.0f, 0.0f );
	Vector3	vLevelRetry				= new Vector3( 0.0f, 0.0f, 0.0f );
	Vector3	vLevelMainMenu			= new Vector3( 0.0f, 0.0f, 0.0f );
	
	Vector3 vCameraStartPos			= new Vector3( 0.0f, 0.0f, 0.0f );
	Vector3 vCameraStartAngle		= new Vector3( 0.0f, 0.0f, 0.0f );
	
	float 		fDynamicTime		= 0;
	
	GameObject guiLevelEnd;
	
	GameObject goCrane;
	Vector3 vCranePos;
	/// <summary>
	/// Conveyor item names and their running chance totals, filled by StartLevel. GetRandomItem
	/// picks the first entry whose total exceeds a roll below iFullItemChance.
	/// </summary>
	List<string> listConvItem = new List<string>();
	List<int> listConvItemChance = new List<int>();
	int iFullItemChance = 0;
	
	/// <summary>
	/// The item hanging from the crane. A grab moves it to touchItem, and NextItem destroys it if
	/// it is still hanging when the crane comes round again.
	/// </summary>
	GameObject craneItem;
	CConveyorItem craneConvItem;
	
	/// <summary>
	/// The item the player is moving, or null. While it is set the crane waits at its minimum
	/// position and ProcessSinkItems leaves the item where it is.
	/// </summary>
	GameObject touchItem;
	
	/// <summary>
	/// Fan charge. Each method here that adds to it caps it at 100, and ClearSmokeStart spends 33
	/// per use.
	/// </summary>
	float fVentilValue	= 100;
	
	GameObject[] goVentilIndicator = new GameObject[3];
	
	public CMaterialTable	material = new CMaterialTable();
	
	/// <summary>
	/// The item the player dropped most recently, set in ProcessControl on release.
	/// </summary>
	public CItemBase flyItem;
	public int iFrame		= 0;
	public int iDrop		= 0;
	public float fTime		= 0.0f;
	
	GameObject goScore;
	GameObject goTimeLeft;
	
	public float fToLavaTime		= CGame.constTimeToLava;
	public float	fProcessLavaTime		= 0;
	
	private int iTremorState		= TREMOR_NONE;
	float fTremorTime				= 0;
	
	/// <summary>
	/// Index of the tutorial picture on screen, or -1 when none is shown. Any other value makes
	/// Update send taps to NextTutorial and freeze play.
	/// </summary>
	int iTutorials					= -1;
	List<Texture> Tuturials			= new List<Texture>();
	
	int iNextSpecialItem			= 0;
	
	GameObject goItemLeft;
	
	GameObject guiScore;
	GameObject guiTimeLeft;
	GameObject guiCarLeft;
	GameObject guiFitSizeToScreen;
	
	int screenSize = 0;
	GameObject guiTutorials;
	GameObject goTutorialTap;
	Texture	texTap0;
	Texture	texTap1;
	float	fTapTime				= 0.5f;
	bool	bTapRed					= false;
	GameObject	guiTutorialFon;
	
	/// <summary>
	/// fLevelSmoke is the current height of the smoke layer and fNeedLevelSmoke is its target.
	/// ProcessPlaneSmoke moves the height toward the target, and OnSmokeTop raises the target.
	/// </summary>
	float fLevelSmoke		= 0;
	float fNeedLevelSmoke	= 0;
	
	GameObject goPress;
	GameObject goPressLeft;
	GameObject goPressRight;
	
	Vector3 vPressPos = new Vector3();
	
	GameObject goRoller;
	
	GameObject goBlackout;
	GameObject goMusic;
	
	/// <summary>
	/// Set in Start so other components can reach this game through CGame.me; NextItem also plays
	/// its sound through it.
	/// </summary>
	public static CGame me;
	
	public CGuiAchieve achieve;
	
	GameObject goCarLeft;
	GameObject goCloudLeft;
	
	float fPressTime = 0;
	
	public string sDebug = string.Empty;
	
	
	/// <summary>
	/// Runs before any Start and loads each name in PrefabList.prefabList once, so RespItem can
	/// look prefabs up by name. Dictionary.Add throws if a name is already present.
	/// </summary>
	void Awake ()
	{
		foreach (string s in PrefabList.prefabList)
		{
			PrefabList.prefabDictionary.Add (s, Resources.Load(s) as GameObject);
		}
	}

	// Use this for initialization
	void Start () {
		
		// screenSize is the screen's shorter side.
		if (Screen.height > Screen.width)
		{
			screenSize = Screen.width;
		}
		else
		{
			screenSize = Screen.height;
		}
		
		guiFitSizeToScreen = GameObject.Find( "guiHud" );
		
		
		GUITexture guiBack = GameObject.Find("back").GetComponent<GUITexture>();
		GUITexture guiSwitchPause = GameObject.Find("btnPause").GetComponent<GUITexture>();
		// The background is scaled to 1.2 times that side, and the pause button is scaled by the
		// same factor.
		float gdx = (screenSize / guiBack.pixelInset.width) * 1.2f;
		// For example, with a shorter side of 768 and a background 640 wide, gdx is 768 / 640 *
		// 1.2 = 1.44. The background becomes 921.6 wide, and the -w / 2 offset centres it.
		float w = guiBack.pixelInset.width * gdx;
		float h = guiBack.pixelInset.height * gdx;
		
		guiBack.pixelInset = new Rect(
			-w / 2, 0, w, h);
				
		guiSwitchPause.pixelInset = new Rect(
			0, 
			0,
			guiSwitchPause.texture.width * gdx,
			guiSwitchPause.texture.height * gdx);
		
		
		
		//--------------------------------
		for (int pi=0; pi<10; pi++)
		{
			// Caches the ten per-level result captions for ShowScoreState, which switches each of
			// them on or off. A missing one is only logged here, but ShowScoreState reads every
			// slot.
			levelComplete[pi] = GameObject.Find( "Level " + (pi+1) + " Complete" );
			if (null == levelComplete[pi])
			{
				Debug.Log( "Level " + (pi+1) + " Complete dont found");
			}
			
			levelFail[pi] = GameObject.Find( "Level " + (pi+1) + " Failed" );
			if (null == levelFail[pi])
			{
				Debug.Log( "Level " + (pi+1) + " Failed dont found");
			}
		}
		
		
		goTutorialTap = GameObject.Find( "goTutorialTap" );
		goTutorialTap.active = false;
		
		guiTutorialFon = GameObject.Find( "guiTutorialFon" );
		guiTutorialFon.active = false;
		
		
		guiLevelEnd = GameObject.Find( "guiLevelEnd" );
		guiLevelEnd.active = false;
		
		// Runs while the result menu is still active, because HideScoreMenu looks it up with
		// GameObject.Find, which does not return inactive objects.
		HideScoreMenu();
		
		me = this;
		
		material.Init();
		
		guiTutorials = GameObject.Find( "guiTutorials" );
		guiTutorials.GetComponent<GUITexture>().pixelInset = 
			new Rect(
				-Screen.width * 1.2f / 2, -Screen.height * 1.2f / 2, 
				Screen.width * 1.2f	,   Screen.height * 1.2f );
		goVentil = GameObject.Find( "ventil" );
		
		guiDebug = GameObject.Find( "guiDebug" );
		guiScore = GameObject.Find( "guiScore" );
		guiTimeLeft = GameObject.Find( "guiTimeLeft" );
		guiCarLeft = GameObject.Find( "guiCarLeft" );
		
		
		
		goPress = GameObject.Find( "Press" );
		goPress.AddComponent<CPress>();
		vPressPos.x = goPress.transform.position.x;
		vPressPos.y = goPress.transform.position.y;
		vPressPos.z = goPress.transform.position.z;

		goPressLeft = GameObject.Find( "press_left" );
		goPressLeft.active = false;

		goPressRight = GameObject.Find( "press_right" );
		goPressRight.active = false;
		
		GameObject g = GameObject.Find( "Machine_Anim" );
		Animation animMachine = g.GetComponent<Animation>();
		if( null != animMachine )
		{
			animMachine.wrapMode			= WrapMode.Loop;
		}
		else
		{
			Debug.Log( "Anim dont found" );
		}
		
		g = GameObject.Find( "Heads" );
		Animation animHead = g.GetComponent<Animation>();
		if( null != animHead )
		{
			animHead.wrapMode			= WrapMode.Loop;
		}
		
		// The air-flow animation starts stopped, and ClearSmokeStart plays it while the fan runs.
		DynamicStop();
		
		goBlackout = GameObject.Find( "Blackout" );
		
		goRoller = GameObject.Find( "Roller" );
		Animation anim = goRoller.GetComponentInChildren<Animation>();
		if( null != anim )
		{
			anim.wrapMode			= WrapMode.Loop;
		}
		//---------------------------------------------
		fToLavaTime = constTimeToLava;
		
		goScore = GameObject.Find( "guiScore" );
		goTimeLeft = GameObject.Find( "guiTimeLeft" );
		goItemLeft = GameObject.Find( "guiItemLeft" );
		
		goCarLeft =  GameObject.Find( "guiCarLeft" );
		goCloudLeft =  GameObject.Find( "guiGreenCloudLeft" );
		
		// Physics.gravity is global, so this value applies to every rigidbody in the scene, not
		// only to level items.
		Physics.gravity = new Vector3( 0.0f, -1800.0f, 0.0f );
		
		// Uses the existing Player object if there is one. Otherwise one is made from prefPoint
		// with a new CPlayerData, and Start stops early if that prefab does not load.
		GameObject pg = GameObject.Find( "Player" );
		if( pg )
		{
			player = pg.GetComponent<CPlayerData>();
		}
		else
		{
			Debug.Log( "CREATE PLAYER IN GAME" );
			GameObject pPref = Resources.Load( "prefPoint" ) as GameObject;
			
			if( pPref == null )
			{
				print( "prefPoint dot found" );
				return;
			}
			
			Vector3 position = this.transform.position;
			Quaternion rotation = this.transform.rotation;
			pg = Instantiate( pPref, position, rotation) as GameObject;
			pg.name = "Player";
			player = pg.AddComponent<CPlayerData>();
		}
		if (player.currentLevel == null)
		{
			Debug.Log( "player.currentLevel == null" );
		}
		
		achieve = gameObject.AddComponent<CGuiAchieve>();
		
		// The level score starts at zero. AddScore and Bomb add to it, and LevelLost2 compares it
		// with the target and the best score.
		player.currentLevel.iLevelScore = 0;
		
		// Rest positions of the result-menu buttons. ProcessControlCompleteMenu pushes a pressed
		// button 15 units along z and restores it from these, and it takes them again once the
		// menu has been open for a second.
		goLevelNext 	= GameObject.Find( "Press_NextLevel" );
		goLevelRetry 	= GameObject.Find( "Press_Retry" );
		goLevelMainMenu	= GameObject.Find( "Press_MainMenu" );
		vLevelNext.x	= goLevelNext.transform.position.x;
		vLevelNext.y	= goLevelNext.transform.position.y;
		vLevelNext.z	= goLevelNext.transform.position.z;
		vLevelRetry.x	= goLevelRetry.transform.position.x;
		vLevelRetry.y	= goLevelRetry.transform.position.y;
		vLevelRetry.z	= goLevelRetry.transform.position.z;
		
		// vCameraStartPos is the base that ProcessTremor's shake offsets are added to. On a 1024
		// side the base is moved and the camera is placed on it; otherwise the HUD texts are put
		// at fixed viewport positions.
		vCameraStartPos.x	= Camera.mainCamera.transform.position.x;
		vCameraStartPos.y	= Camera.mainCamera.transform.position.y;
		vCameraStartPos.z	= Camera.mainCamera.transform.position.z;
		if ((Screen.height == 1024) || (Screen.width == 1024))
		{
			vCameraStartPos.z	= -665;
			vCameraStartPos.y	-= 10.0f;
			Camera.mainCamera.transform.position	= vCameraStartPos;
		}
		else
		{
			guiScore.transform.position = new Vector3( 0.71f, 0.982f,0);
			guiTimeLeft.transform.position = new Vector3( 0.47f, 0.982f,0);
			guiCarLeft.transform.position = new Vector3( 0.235f, 0.982f,0);
		}
		vCameraStartAngle.x	= Camera.mainCamera.transform.eulerAngles.x;
		vCameraStartAngle.y	= Camera.mainCamera.transform.eulerAngles.y;
		vCameraStartAngle.z	= Camera.mainCamera.transform.eulerAngles.z;
		
		
		goSmoke = GameObject.Find( "smoke" );
		goSmoke2 = GameObject.Find( "smoke2" );
		
		// Level names count from 1 and player.iCurrentLevel counts from 0, so index 0 loads
		// level_1.
		string s = "level_" + (player.iCurrentLevel + 1);
		
		sDebug = s;
		
		StartLevel(s);
		
		SwitchBack(player.iCurrentLevel+1);
		
		UpdateMusic();
		
		// The blackout children start hidden; StartBlackout finds them again with includeInactive
		// set and turns them on.
		Transform[] backItems = goBlackout.GetComponentsInChildren<Transform>();
		foreach( Transform t in backItems )
		{
			if(null == t.gameObject)
			{
				continue;
			}
			t.gameObject.active = false;
		}
		
		
		
		// These must be found before UpdateVentilButton, which sets all three of them here and
		// again on every play frame.
		goVentilIndicator[0] = GameObject.Find ("Counter_01");
		goVentilIndicator[1] = GameObject.Find ("Counter_02");
		goVentilIndicator[2] = GameObject.Find ("Counter_03");
		
		UpdateVentilButton();
		
		guiPause.Init(player);
	}
	
	/// <summary>
	/// Puts the picture Levels/&lt;n&gt;lvl on the LevelCounter mesh; iLevel is the level number
	/// counted from 1.
	/// </summary>
	void SwitchBack( int iLevel )
	{
	  	GameObject go = GameObject.Find ("LevelCounter");
		if (null == go)
		{
			Debug.LogError( "Wall dont found" );
		}
		
		Texture texSmoke = Resources.Load( "Levels/" + iLevel + "lvl" ) as Texture;
		if (null == texSmoke)
		{
			Debug.LogError( "Material for level " + iLevel + " dont found" );
		}
		
		MeshRenderer m		= go.GetComponent<MeshRenderer>();
		m.material.SetTexture( "_MainTex", texSmoke );		
	}
	
	
	public void DynamicStop()
	{
  		GameObject goAirFlow = GameObject.Find( "AirFlow" );
    	Animation an = goAirFlow.GetComponent<Animation>();
		if( null != an )
		{
			an.Stop();
		}
	}
	
	public void DynamicStart()
	{
  		GameObject goAirFlow = GameObject.Find( "AirFlow" );
    	Animation an = goAirFlow.GetComponent<Animation>();
		if( null != an )
		{
     		an.wrapMode				= WrapMode.Loop;
     		an.Play();
		}
	}
	
	
	/// <summary>
	/// Called for each destroyed car: shakes the camera and counts it. Destroying the last car ends
	/// the level through LevelLost, which then picks the car win picture because iLeftCar is 0.
	/// </summary>
	public void OnKillCar()
	{
		Tremor();
		
		iDestroyCar++;
      
		iLeftCar--;
		if (iLeftCar <= 0)
		{
		 	iLeftCar = 0;
			LevelLost();
		}
	}
	
	private void StopMusic()
	{
		if (null != goMusic)
		{
			DestroyObject(goMusic);
		}
	}
	
	
	/// <summary>
	/// Replaces any playing track with one of three loops. Random.Range(0, 3) returns 0 to 2. The
	/// track is parented to the camera and looped, and nothing plays when the player has music off.
	/// </summary>
	void UpdateMusic()
	{
		if (null != goMusic)
		{
			DestroyObject(goMusic);
		}
		
		if (!player.bMusicOff)
		{
			string[] mlist = new string[3];			
			mlist[0] = "Sound/Tracks/track_1_loop";
			mlist[1] = "Sound/Tracks/track_2_loop";
			mlist[2] = "Sound/Tracks/track_3_loop";
			goMusic = InstancePref( mlist[Random.Range(0, 3)], Camera.mainCamera.transform.position, Quaternion.identity );
			goMusic.transform.parent = Camera.mainCamera.transform;
			AudioSource as1 = goMusic.GetComponent<AudioSource>();
			as1.loop = true;
			as1.Play();
		}
	}
	
	GameObject goScoreMenu;
	bool bCompleteMenu = false;
	GameObject[] levelComplete = new GameObject[10];
	GameObject[] levelFail = new GameObject[10];
	
	void HideScoreMenu()
	{
		goScoreMenu = GameObject.Find( "guiLevelComplete" );
		// The children are collected before the root is switched off, because
		// GetComponentsInChildren without includeInactive skips inactive objects.
		Transform[] backItems = goScoreMenu.GetComponentsInChildren<Transform>();
		goScoreMenu.active = false;
		foreach( Transform t in backItems )
		{
			if(null == t.gameObject)
			{
				continue;
			}
			t.gameObject.active		= false;
		}
	}
	
	bool bGameLose = false;
	
	/// <summary>
	/// Loads the greyed material after a loss. The choice reads the field bGameLose, which
	/// ShowScoreState sets just before this call.
	/// </summary>
	void SetupNextButton( bool _lose )
	{
		GameObject goNextButton = GameObject.Find( "Press_NextLevel" );
		Material mat;
		if (bGameLose)
		{
			mat = Resources.Load( "MainScene/Materials/press_deactivated" ) as Material;
		}
		else
		{
			mat = Resources.Load( "MainScene/Materials/press_diff" ) as Material;
		}
		
		MeshRenderer m = goNextButton.GetComponent<MeshRenderer>();
		m.material = mat;
	}
	
	/// <summary>
	/// Fills the result menu from the stars LevelLost2 has stored. Each star shows its lit or unlit
	/// version by the same test LevelLost2 counts: Star01 for all cars destroyed, Star03 for the
	/// score target, Star02 for finishing inside the time with all cars destroyed.
	/// </summary>
	public void ShowScoreState()
	{	
		Transform[] backItems = goScoreMenu.GetComponentsInChildren<Transform>(true);
		goScoreMenu.active = true;
		
		// Zero stars counts as a loss; the next-level button is then greyed and
		// ProcessControlCompleteMenu ignores it.
		bGameLose = (player.currentLevel.iLevelStar == 0);
		SetupNextButton( bGameLose );
		
		foreach( Transform t in backItems )
		{
			if(null == t.gameObject)
			{
				continue;
			}
			t.gameObject.active		= true;
		}
		
		GameObject go;
		
		if (iLeftCar == 0)
		{
			go = GameObject.Find( "Star01" );
			if (null != go)
			{
				go.active = true;
			}
			
			go = GameObject.Find( "Star01off" );
	  		if (null != go)
			{
				go.active = false;
			}
		}
		else
		{
			
			go = GameObject.Find( "Star01" );
			if (null != go)
			{
				go.active = false;
			}
			
			go = GameObject.Find( "Star01off" );
	  		if (null != go)
			{
				go.active = true;
			}
		}
		
		
		
		if (player.currentLevel.iLevelScore >= LevelConfig.iScore)
		{
			go = GameObject.Find( "Star03" );
			if (null != go)
			{
				go.active = true;
			}
			
			go = GameObject.Find( "Star03off" );
	  		if (null != go)
			{
				go.active = false;
			}
		}
		else
		{
			go = GameObject.Find( "Star03" );
			if (null != go)
			{
				go.active = false;
			}
			
			go = GameObject.Find( "Star03off" );
	  		if (null != go)
			{
				go.active = true;
			}
		}
		
		
		if ((fTime < LevelConfig.fTime) && (iLeftCar == 0))
		{
			go = GameObject.Find( "Star02" );
			if (null != go)
			{
				go.active = true;
			}
			
			go = GameObject.Find( "Star02off" );
	  		if (null != go)
			{
				go.active = false;
			}
		}
		else
		{
			go = GameObject.Find( "Star02" );
			if (null != go)
			{
				go.active = false;
			}
			
			go = GameObject.Find( "Star02off" );
	  		if (null != go)
			{
				go.active = true;
			}
		}
		
		Debug.Log( "stars = " + player.currentLevel.iStar );
		
		//-------------------------------
		GameObject goLevelScore	= GameObject.Find( "txtLevelScore" );
		GameObject goBestScore	= GameObject.Find( "txtLevelBestScore" );
		GameObject goTime		= GameObject.Find( "txtLevelTime" );
		GameObject goCars		= GameObject.Find( "txtLevelCars" );
		GameObject goLevelName	= GameObject.Find( "txtLevelName" );
		
		TextMesh tm;
		tm = goLevelScore.GetComponent<TextMesh>();
		// Scores are shown in whole thousands by integer division, so 12500 against a 10000 target
		// reads 12k/10k.
		tm.text		= "" + (player.currentLevel.iLevelScore/1000) + "k/" + (LevelConfig.iScore/1000) + "k";
		tm.font.material.color = new Color( 1.0f, 0.87f, 0.81f );
		
		tm = goTime.GetComponent<TextMesh>();
		// Seconds left, cut down to a whole number; the value is negative when the level ran past
		// its time.
		tm.text		= "" + ((int)(LevelConfig.fTime - fTime)) + "sec/" + ((int)(LevelConfig.fTime)) + "sec";
		
		tm = goCars.GetComponent<TextMesh>();
		tm.text		= "" + (LevelConfig.iCar - iLeftCar) + "/" + (LevelConfig.iCar);
		
		//--------------------
		int i;
		// Only the caption for the current level index, 0 to 9, is shown: the complete one on a
		// win, the failed one on a loss.
		if (!bGameLose)
		{
			for(i=0; i<10; i++)
			{
				if (player.iCurrentLevel == i)
				{
					levelFail[i].active = false;
					levelComplete[i].active = true;
				}
				else
				{
					levelFail[i].active = false;
					levelComplete[i].active = false;
				}
			}
		}
		else
		{
			for(i=0; i<10; i++)
			{
				if (player.iCurrentLevel == i)
				{
					levelFail[i].active = true;
					levelComplete[i].active = false;
				}
				else
				{
					levelFail[i].active = false;
					levelComplete[i].active = false;
				}
			}
		}
	}
	
	
	void HideHud()
	{
		GameObject goTmp = GameObject.Find( "guiHud" );
		if (goTmp == null)
		{
			return;
		}
		
		Transform[] backItems = goTmp.GetComponentsInChildren<Transform>();
		foreach( Transform t in backItems )
		{
			if(null == t.gameObject)
			{
				continue;
			}
			t.gameObject.active		= false;
		}
	}
	
			
	/// <summary>
	/// Runs once per level. From then on bCompleteMenu makes Update send input to
	/// ProcessControlCompleteMenu and turns off PlayFx, PlaySound and the score labels. For that
	/// reason the closing sound goes through PlaySoundAllway.
	/// </summary>
	void StartBlackout()
	{
		if (bCompleteMenu)
		{
			return;
		}
		
		bCompleteMenu = true;
		goSmoke.active = false;
		goSmoke2.active = false;
		
		if( null == goBlackout )
		{
			Debug.LogError( "Backout dont found" );
			return;
		}
		
		Transform[] backItems = goBlackout.GetComponentsInChildren<Transform>(true);
		foreach( Transform t in backItems )
		{
			if(null == t.gameObject)
			{
				continue;
			}
			t.gameObject.active		= true;
		}
		
  		Animation an = goBlackout.GetComponent<Animation>();
		if( null != an )
		{
     		an.Play();
		}
		else
		{
			Debug.Log( "Anim dont found" );
		}
		PlaySoundAllway( "action/stvorki", Camera.mainCamera.transform.position );
	}
	
	/// <summary>
	/// Counts fToLavaTime down by the frame time. When it runs out it starts a lava phase of
	/// constTimeLava seconds, which ProcessSinkItems counts down.
	/// </summary>
	void ProcessLava()
	{
		fToLavaTime -= Time.smoothDeltaTime;
		
		if( fToLavaTime < 0 )
		{
			fToLavaTime = 0.0f;  
			fProcessLavaTime = CGame.constTimeLava;
		}
	}
	
	/// <summary>
	/// Ends the level through LevelLost once fPressTime has run down to zero.
	/// </summary>
	void ProcessPress()
	{
		fPressTime -= Time.smoothDeltaTime;
		if (fPressTime <= 0)
		{
			LevelLost();
		}
	}
	
	
	bool bLevelEnd = false;
	float fLevelEndTime = 0;
	
	/// <summary>
	/// Shows the end picture that LevelLost chose. Update then waits more than a second for a tap
	/// before it calls LevelLost2.
	/// </summary>
	void LevelEnd() 
	{
		guiLevelEnd.active = true;
		bLevelEnd = true;
	}
	
	
	
	/// <summary>
	/// Restarts the shake from the ramp-in phase, even if a shake is already running.
	/// </summary>
	public void Tremor()
	{
		iTremorState = TREMOR_START;
		fTremorTime = 0;
	}
	
	
	
	/// <summary>
	/// Shakes the camera around vCameraStartPos with strength g. In TREMOR_START g rises from 0 to
	/// 1 over 0.2 s, in TREMOR_PROCESS it stays at 1 for 0.2 s, and in TREMOR_END it falls back
	/// over 0.2 s. At g = 1 the x offset swings up to 10 units, y up to 0.5 and z up to 3.
	/// </summary>
	void ProcessTremor()
	{
		if (iTremorState == TREMOR_NONE)
		{
			return;
		}
		Vector3 pos;

		pos = new Vector3();
		float g = 0.0f;
		switch( iTremorState )
		{
		case TREMOR_START:
			fTremorTime += Time.smoothDeltaTime;
			g = fTremorTime / CGame.constTremorStartTime;
			if (g >= 1)
			{
				g = 1;
				iTremorState = TREMOR_PROCESS;
				fTremorTime = 0;
			}
			break;
		case TREMOR_PROCESS:
			fTremorTime += Time.smoothDeltaTime;
			g = 1;
			if (fTremorTime > CGame.constTremorTime)
			{
				fTremorTime = CGame.constTremorTime;
				iTremorState = TREMOR_END;
			}
			break;
		case TREMOR_END:
			fTremorTime -= Time.smoothDeltaTime;
			g = fTremorTime / CGame.constTremorTime;
			if (fTremorTime <= 0)
			{
				Camera.mainCamera.transform.position = pos;
				iTremorState = TREMOR_NONE;
				fTremorTime = 0;
			}
			break;
		}
		
		pos.x = vCameraStartPos.x + Mathf.Sin( Time.time * 20.0f ) * 10.0f * g;
		pos.y = vCameraStartPos.y + Mathf.Sin( Time.time * 5.0f ) * 0.5f * g;
		pos.z = vCameraStartPos.z + Mathf.Sin( Time.time * 1.0f ) * 3 * g; 
		
		Camera.mainCamera.transform.position = pos;
	}
	
	void StartPress()
	{
  		LevelLost();
	}
	
	
	int iDestroyCar = 0;
	public int iTakeCloudGreen = 0;
	public int iTakeCloudBlack = 0;
	public int iTakeCloudWhile = 0;

	/// <summary>
	/// Builds a new list of the labels that stay. Removing from Scores inside the foreach would
	/// throw, because the list would be modified during enumeration.
	/// </summary>
	void ProcessKillScore()
	{
		List<CScore> lNew = new List<CScore>();
		foreach( CScore s in Scores )
		{
			if (s.bNeedKill)
			{
				DestroyObject( s.gameObject );
			}
			else
			{
				lNew.Add( s );
			}
		}
		Scores = lNew;
 	}
	
	
	/// <summary>
	/// Uses the same rebuild as ProcessKillScore for clouds flagged by ProcessSmoke or
	/// ClearSmokeStart.
	/// </summary>
	void ProcessKillSmoke()
	{
		List<CSmoke> lNew = new List<CSmoke>();
		
		foreach( CSmoke s in Smoke )
		{
			if (s.bNeedKill)
			{
				DestroyObject( s.gameObject );
			}
			else
			{
				lNew.Add( s );
			}
		}
		
		Smoke = lNew;
	}
	
	/// <summary>
	/// Smoke being dragged counts as collected once it is left of the fan (dx &gt; 0) and above it
	/// (dy &lt; 0). White and black clouds add their score. A green one also decrements
	/// iLeftGreenCloud, which is floored at 0.
	/// </summary>
	void ProcessSmoke()
	{
		if(null == currentSmoke)
		{
			return;
		}
		
		if(null == goVentil)
		{
			return;
		}
		
		float dx = goVentil.transform.position.x - currentSmoke.gameObject.transform.position.x;
		float dy = goVentil.transform.position.y - currentSmoke.gameObject.transform.position.y;
		
		if( (dx > 0) && (dy < 0) )
		{
			switch( currentSmoke.iType )
			{
			case CSmoke.TYPE_WHILE:
				iTakeCloudWhile++;
				AddScore( iScoreTakeCloudWhile, currentSmoke.transform.position );
				break;
			case CSmoke.TYPE_BLACK:
				iTakeCloudBlack++;
				AddScore( iScoreTakeCloudBlack, currentSmoke.transform.position );
				break;
			case CSmoke.TYPE_GREEN:
				iTakeCloudGreen++;
				iLeftGreenCloud--;
				if (iLeftGreenCloud < 0)
				{
					iLeftGreenCloud = 0;
				}
				AddScore( iScoreTakeCloudGreen, currentSmoke.transform.position );
				break;
			}
			
			// Flagging the cloud and dropping currentSmoke means it scores only once.
			// ProcessKillSmoke destroys it later in the same Update.
			currentSmoke.bNeedKill = true;
			currentSmoke = null;
		}
	}
	
	
	
	float fTimeSmoke = 0.0f;
	
	/// <summary>
	/// Moves fLevelSmoke toward its target, rising 0.025 per second and falling 0.1 per second.
	/// When a step passes the target, the target is moved to the new height. From 0 to the 0.7 cap
	/// takes 28 s; during the fan's 8 s the target is held at 0, so the height can fall by 0.8.
	/// </summary>
	private void ProcessPlaneSmoke()
	{
		if (fNeedLevelSmoke > fLevelSmoke)
		{
			fLevelSmoke += Time.smoothDeltaTime * 0.025f;
			if (fLevelSmoke > fNeedLevelSmoke)
			{
				fNeedLevelSmoke = fLevelSmoke;
			}
		}

		if (fNeedLevelSmoke < fLevelSmoke)
		{
			fLevelSmoke -= Time.smoothDeltaTime * 0.1f;
			if (fLevelSmoke < fNeedLevelSmoke)
			{
				fNeedLevelSmoke = fLevelSmoke;
			}
		}
		
		fTimeSmoke += Time.smoothDeltaTime;
		if (null != goSmoke)
		{
			// The two smoke planes sit at y 1.5 and 1.45 minus fLevelSmoke, so a higher level
			// lowers them, with a small sine and cosine drift added.
			goSmoke.transform.position = new Vector3( 0.5f + Mathf.Sin( fTimeSmoke*0.5f )*0.05f, 1.5f - fLevelSmoke + Mathf.Cos( fTimeSmoke )*0.01f, -1.0f );
		}
		
		if (null != goSmoke2)
		{
			goSmoke2.transform.position = new Vector3( 0.5f + Mathf.Sin( fTimeSmoke*1.0f + 0.2f )*0.06f, 1.45f - fLevelSmoke + Mathf.Cos( fTimeSmoke*1.5f + 0.5f )*0.015f, -2.0f );
		}
	}
	
	/// <summary>
	/// Seconds the result menu has been open, set to -1 once the first second has passed.
	/// </summary>
	float fCompleteTime = 0;
	private bool bMouseDownInMenu = false;
	
	
	// Update is called once per frame
	void Update () {
		iFrame++;
		
		
		// While the end picture is up, only score labels are cleaned up and the rest of the frame
		// is skipped; a tap counts only after more than one second.
		if (bLevelEnd)
		{
			fLevelEndTime += Time.deltaTime;
		
			ProcessKillScore();
			
			if(fLevelEndTime > 1.0f && Input.GetMouseButtonUp (0))
			{
				guiLevelEnd.active = false;
				bLevelEnd = false;
				
				LevelLost2();
			}
			return;
		}
		
		
		
		// While a tutorial is shown, play is frozen, a tap advances to the next picture, and the
		// tap icon swaps between its two textures every 0.5 s.
		if (iTutorials != -1)
		{
			if(Input.GetMouseButtonUp (0))
			{
				NextTutorial();
			}
			else
			{
				fTapTime -= Time.deltaTime;
				if (fTapTime <= 0)
				{
					GUITexture guiTaptemp = goTutorialTap.GetComponent<GUITexture>();
					if (bTapRed)
					{
						guiTaptemp.texture = texTap0;
					}
					else
					{
						guiTaptemp.texture = texTap1;
					}
					fTapTime = 0.5f;
					bTapRed = !bTapRed;
				}
			}
		}
		else if (bCompleteMenu)
		{
			ProcessControlCompleteMenu();
		}
		else if (bPressStarted)
		{
			ProcessPress();
		}
		else if (!bPause)
		{
			ProcessPlaneSmoke();
			
			fTime += Time.smoothDeltaTime;
			// fVentilRestore is a per-minute rate: at 30 the charge rises by 0.5 per second, up to
			// 100.
			fVentilValue += Time.smoothDeltaTime * LevelConfig.fVentilRestore / 60.0f; 
			if (fVentilValue > 100)
			{
				fVentilValue = 100;
			}
			UpdateVentilButton();

			ProcessCrane();
			ProcessControl();
			// ProcessSmoke runs after ProcessControl, so it tests the dragged cloud at the
			// position set this frame.
			ProcessSmoke();
			
			if (bDynamicStart)
			{
				fDynamicTime -= Time.smoothDeltaTime;
				fNeedLevelSmoke = 0;
				if(fDynamicTime < 0.0f)
				{
					DynamicStop();
					bDynamicStart = false;
				}
			}
		}
		else
		{
			ProcessControlPause();
		}
		
		// Camera sway, shake and cleanup run in every state except the end picture. The shake sets
		// the camera position and the sway sets its angles.
		ProcessCamera();
		
		ProcessTremor();
		
		// Objects flagged bNeedKill during this frame are destroyed here, after the state handler
		// has run.
		ProcessKillItems();
		ProcessKillSmoke();
		ProcessKillScore();
		
		GameObject guiTest = GameObject.Find( "guiTest" );
		if (null != guiTest)
		{
			// The last number is an approximate frame rate, 1 / smoothDeltaTime.
			guiTest.guiText.text	= "VER 0051" + "\nObj:" + Items.Count + "   " + (1.0f / Time.smoothDeltaTime) ;
		}
		
		UpdateHud();
		
		EscapeKeyProcess();
	}
	
	void UpdateHud()
	{
		if (null != goTimeLeft)
		{
			float fTimeLeft = LevelConfig.fTime - fTime;
			if (fTimeLeft > 0)
			{
				goTimeLeft.guiText.text = "" + ((int)(fTimeLeft)) + "/" + LevelConfig.fTime;
				goTimeLeft.guiText.font.material.color = Color.white;
			}
			else
			{
				goTimeLeft.guiText.text = "0";
				goTimeLeft.guiText.font.material.color = Color.red;
			}
		}
		goScore.guiText.text		= "" + (player.currentLevel.iLevelScore / 1000) + "k/" + (LevelConfig.iScore / 1000) + "k";
		
		// The text turns green only above the target, while the star and win tests accept a score
		// equal to it, so a score exactly on target stays white.
		if (player.currentLevel.iLevelScore > LevelConfig.iScore)
		{
			goScore.guiText.font.material.color = Color.green;
		}
		else
		{
			goScore.guiText.font.material.color = Color.white;
		}
		
		if (null != goCarLeft)
		{
			goCarLeft.guiText.text = "" + (LevelConfig.iCar - iLeftCar) + "/" + (LevelConfig.iCar);
		}
		goCarLeft.guiText.font.material.color = Color.white;
		
		if (null != guiDebug)
		{
			guiDebug.guiText.text = sDebug;
		}
	}
		
	
	/// <summary>
	/// Keeps the starting tilt and swings the yaw by up to 0.2 degrees with Time.time.
	/// </summary>
	void ProcessCamera()
	{
		Vector3 pos;
		pos = new Vector3();
		pos.x = vCameraStartAngle.x;
		pos.y = vCameraStartAngle.y + Mathf.Sin( Time.time ) * 0.2f;
		pos.z = vCameraStartAngle.z;
		
    	Camera.mainCamera.transform.eulerAngles		= pos;
	}
	
	/// <summary>
	/// Counts the lava phase down and restarts the ten-second wait when it ends. Each frame it
	/// lowers every item whose CanSink allows it by 20 units per second, except the one the player
	/// holds.
	/// </summary>
	private void ProcessSinkItems()
	{
		fProcessLavaTime -= Time.smoothDeltaTime;
		if( fProcessLavaTime < 0.0f)
		{
			fProcessLavaTime = 0.0f;
			fToLavaTime = CGame.constTimeToLava;
		}
		
		Vector3 vtmp;
		float fTick = Time.smoothDeltaTime * 20f;
	
		foreach( CItemBase item in Items )
		{
			if(null == item)
			{
				continue;
			}
			
			if ((touchItem != null) && (touchItem == item.gameObject) )
			{
				continue;
			}
			
			if(!item.CanSink())
	  		{
	    		continue;
	  		}
			
			vtmp = new Vector3();
			vtmp.x = item.gameObject.transform.position.x;
			vtmp.y = item.gameObject.transform.position.y - fTick;
			vtmp.z = item.gameObject.transform.position.z;
			item.gameObject.transform.position = vtmp;
		}
	}
		
		
	/// <summary>
	/// Rebuilds Items without the flagged items; when Items is null it becomes an empty list.
	/// </summary>
	void ProcessKillItems()
	{
		List<CItemBase> lNew = new List<CItemBase>();
		
		if (null != Items)
		{
			foreach( CItemBase item in Items )
			{
				if( item.bNeedKill )
				{
					DestroyObject( item.gameObject );
				}
				else
				{
					lNew.Add( item );
				}
			}
		
 			Items.Clear();
 			Items = null;
		}
		
		Items = lNew;
	}
	
	/// <summary>
	/// The crane slides left at fCraneSpeed per second. At or past fCraneMinPos it waits until the
	/// player lets go of any held item, then jumps back to fCraneMaxPos and NextItem hangs a new
	/// item. While a boss item hangs from it, the crane stops at x = 0.
	/// </summary>
	private void ProcessCrane()
	{
		if (null != goCrane)
		{
			if( vCranePos.x <= LevelConfig.fCraneMinPos )
			{
				if(touchItem == null)
				{
					vCranePos.x	= LevelConfig.fCraneMaxPos;
					goCrane.transform.position = vCranePos;
					NextItem();
				}
			}
			else
			{
				vCranePos.x -= Time.smoothDeltaTime * LevelConfig.fCraneSpeed; 
				if(null != craneItem && null != craneConvItem)
				{
					if (craneConvItem.config.boss)
					{
						if (vCranePos.x < 0)
						{
							vCranePos.x = 0;
						}
					}
				}
				
				goCrane.transform.position = vCranePos;
			}
		}
	}
	
	
	/// <summary>
	/// Rolls r from 0 to iFullItemChance minus 1 and returns the first item whose running total
	/// exceeds r. With chances 3, 5 and 2 the totals are 3, 8 and 10; r = 4 picks the second item
	/// and r = 9 the third. When no total exceeds r, as when every chance is 0, it returns null.
	/// </summary>
	private CConveyorItem GetRandomItem( )
	{
		int r = Random.Range(0, iFullItemChance );
		CConveyorItem	its		= null;
		Debug.Log( "r = " + r + " from " + iFullItemChance );
		
		for(int n=0; n<listConvItem.Count; n++)
		{
			if ( listConvItemChance[n] > r )
			{
				its = new CConveyorItem();
				its.Init( listConvItem[n] );
				return its;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the next scheduled special item and moves the index on; NextItem checks that the
	/// index is in range before calling this.
	/// </summary>
	private CConveyorItem GetNextSpecialItem()
	{
		CConveyorItem its = new CConveyorItem();
		its.Init( LevelConfig.ItemSpecial[iNextSpecialItem] );
		iNextSpecialItem++;
		return its;
	}
	
	/// <summary>
	/// Does nothing once the press has started. An item still hanging from the crane is destroyed
	/// first. Special items come in order, one per crane pass, once fTime reaches their
	/// ItemSpecialTime; otherwise the weighted pool is used. The new item hangs 70 units below the
	/// crane.
	/// </summary>
	private void NextItem()
	{
		if (bPressStarted)
		{
			return;
		}
		
		if (null != craneConvItem)
		{
			if (null != craneItem)
  			{
    			Destroy( craneItem );
  			}
			craneItem = null;
			craneConvItem = null;
		}
		
		if (iNextSpecialItem >= LevelConfig.ItemSpecial.Count)
		{
			craneConvItem = GetRandomItem();
		}
		else
		{
			if (LevelConfig.ItemSpecialTime[iNextSpecialItem] <= fTime)
			{
				craneConvItem = GetNextSpecialItem();
			}
			else
			{
				craneConvItem = GetRandomItem();
			}
		}
		
		Vector3 vtmp;
		vtmp.x = vCranePos.x;
		vtmp.y = vCranePos.y - 70;
		vtmp.z = vCranePos.z;
		
		craneItem = RespItem( craneConvItem.config, vtmp, true );
		if (craneConvItem.config.type == "untouched")
		{
			me.PlaySound( "sound_elektro", Camera.mainCamera.transform.position );
		}
	}
	
	/// <summary>
	/// Spawns without scaling.
	/// </summary>
	public GameObject RespItem( CItemConfig iconfig, Vector3 _pos, bool bConnectToCrane )
	{
		return RespItem( iconfig, _pos, bConnectToCrane, new Vector3(), false );
	}
		
	/// <summary>
	/// Creates an item from its config and adds the CItemBase subclass chosen by iconfig.type. It
	/// registers the item in Items and either hooks it to the crane or, for some types, restarts
	/// its physics. With bScale set, each axis of the prefab's scale is multiplied by _scale.
	/// Returns null for an unknown type or a prefab that did not load.
	/// </summary>
	public GameObject RespItem( CItemConfig iconfig, Vector3 _pos, bool bConnectToCrane, Vector3 _scale, bool bScale )
	{
		Vector3 pos			= _pos;
		Quaternion rotate		= Quaternion.Euler( 0, 0, 0 );
		
		// Awake fills this dictionary. A name missing from PrefabList.prefabList throws from the
		// indexer and never reaches the null check.
		GameObject g = PrefabList.prefabDictionary[ iconfig.pref ];
		if(null == g)
		{
			Debug.LogError( "pref " + iconfig.pref + " dont found" );
			return null;
		}
		
		GameObject go = Instantiate( g ) as GameObject;
		if (bScale)
		{
			Vector3 s;
			s		= new Vector3();
			s.x		= _scale.x * g.transform.localScale.x;
			s.y		= _scale.y * g.transform.localScale.y;
			s.z		= _scale.z * g.transform.localScale.z;
			go.transform.localScale = s;
		}
		go.transform.position	= pos;
		// Random rotation is applied only to items hung on the crane.
		if (bConnectToCrane && iconfig.bRandomRotate)
		{
      		go.transform.eulerAngles= new Vector3( 
				Random.Range( 0, 360 ),
      			Random.Range( 0, 360 ),
      			Random.Range( 0, 360 ) );
		}
		switch( iconfig.type )
		{
			case "hammer":
				 CItemHammer h = go.AddComponent<CItemHammer>();
				 h.game = this;
		 		 h.Init( iconfig );
		 		 Items.Add( h );
		 		 if (bConnectToCrane)
		 		 {
		   			h.ConnectToCrane( goCrane );
		 		 }
				 
		 		 return go;
				 
			case "policia":
				 CItemPolicia p = go.AddComponent<CItemPolicia>();
				 p.game = this;
		 		 p.Init( iconfig );
		 		 Items.Add( p );
		 		 if(bConnectToCrane)
		 		 {
		   			p.ConnectToCrane( goCrane );
		 		 }
		 		 
		 		 return go;
				 
			case "cadillac":
				 CItemCadillac s = go.AddComponent<CItemCadillac>();
				 s.game = this;
				 s.Init( iconfig );
				 Items.Add( s );
				 if (bConnectToCrane)
				 {
					s.ConnectToCrane( goCrane );	 
				 }
				 
				 return go;
			
			case "trunk":
				 CItemTrunk itt = go.AddComponent<CItemTrunk>();
				 itt.game = this;
				 itt.Init( iconfig );
				 Items.Add( itt );
				 if (bConnectToCrane)
				 {
					itt.ConnectToCrane( goCrane );	 
				 }
				 
				 return go;
			
			case "car":
				 CItemCar car = go.AddComponent<CItemCar>();
		 		 car.game = this;
		 		 car.Init( iconfig );
		 		 Items.Add( car );
				 if (bConnectToCrane)
				 {
					car.ConnectToCrane( goCrane );	 
				 }
				 
				 return go;
				 
			// When spawned loose, lighter, untouched, bomb and plain items get PhysicRestart;
			// hammer, policia, cadillac, trunk, car and deform items do not.
			case "lighter":
				 CItemLighter cl = go.AddComponent<CItemLighter>();
		 		 cl.game = this;
		 		 cl.Init( iconfig );
		 		 Items.Add( cl );
				 if (bConnectToCrane)
				 {
					cl.ConnectToCrane( goCrane );	 
				 }
				 else
				 {
					cl.PhysicRestart();
				 }
				 
				 return go;
				
			case "untouched":
				 CItemUntouch cu = go.AddComponent<CItemUntouch>();
		 		 cu.game = this;
		 		 cu.Init( iconfig );
		 		 Items.Add( cu );
				 if (bConnectToCrane)
				 {
					cu.ConnectToCrane( goCrane );	 
				 }
				 else
				 {
					cu.PhysicRestart();
				 }
				 
				 return go;
				
			case "bomb":
				 CItemBomb cb = go.AddComponent<CItemBomb>();
		 		 cb.game = this;
		 		 cb.Init( iconfig );
		 		 Items.Add( cb );
				 if (bConnectToCrane)
				 {
					cb.ConnectToCrane( goCrane );	 
				 }
				 else
				 {
					cb.PhysicRestart();
				 }
				 
				 return go;
								
			case "deform":
				CItemDeform t = go.AddComponent<CItemDeform>();
    		 	t.game = this;
     		 	t.Init( iconfig );
    		 	Items.Add( t );
				 
				if (bConnectToCrane)
				{
					t.ConnectToCrane( goCrane );	 
				}
				 
				return go;
				 
			// A plain prefab without children becomes one item. One with children also hangs on
			// the crane as a single item. Spawned loose, as BreakItem's debris is, each child
			// becomes its own item and the returned root has no item component.
			case "item":
		   		int childCount = go.transform.GetChildCount();
   				if (childCount == 0)
   				{
     				CItem cr = go.AddComponent<CItem>();
     				cr.game = this;
     				cr.Init( iconfig );
     				Items.Add( cr );
						
					if (bConnectToCrane)
					{
						cr.ConnectToCrane( goCrane );	 
					}
					else
					{
						cr.PhysicRestart();
					}
					return go;
   				}
    			else
    			{
					
					if (bConnectToCrane)
					{
						CItem item = go.AddComponent<CItem>();
						item.game = this;
						item.Init( iconfig );
						Items.Add( item );
						item.ConnectToCrane( goCrane );
					}
					else
					{
						CItem item;
						// The loop counts down because unparenting a child removes it from the
						// child list, and counting down keeps the lower indices valid. Children
						// with a CItemFiery keep it and are renamed; the rest get a new CItem, and
						// DetachChildren then frees them.
						for(int i=childCount-1; i>=0; i--)
						{
							Transform child = go.transform.GetChild( i );
							CItemFiery fiery = child.gameObject.GetComponent<CItemFiery>();
							if( null != fiery )
							{
								item = fiery;
								child.gameObject.name = "fiery";
								child.parent = null;
							}
							else
							{
								item = child.gameObject.AddComponent<CItem>();
							}
							
							item.game = this;
							item.Init( iconfig );
							item.PhysicRestart();
							Items.Add( item );
						}
						go.transform.DetachChildren();
					}
					
 					return go;
    			}
    		default:
    			Debug.LogError( "iconfig type " + iconfig.type + "dont found" );
    		break;
		}
		
		return null;
	}
	
	
	void LevelComplete()
	{
		print( "LEVEL COMPLETE" );
	}
	
	
	
	/// <summary>
	/// Releases every item of the previous level and drops the list; StartLevel must create a new
	/// list before RespItem adds to it.
	/// </summary>
	void ReleaseLevel()
	{
		craneItem = null;
		
		if (null != Items)
		{
			foreach( CItemBase item in Items )
			{
				item.Release();
			}
			Items.Clear();
		}
		Items = null;
	}
	
	
	
	/// <summary>
	/// Order matters here. Items must exist before anything is spawned, and LevelConfig must be
	/// loaded before the car count and item pool are read.
	/// </summary>
	void StartLevel( string _name )
	{
		ReleaseLevel();
		
		Items = new List<CItemBase>();
		
		LevelConfig.Init( _name );
		
		iLeftCar = LevelConfig.iCar;
		
		goCrane = GameObject.Find( "Magnet" );
		if (null == goCrane)
		{
			Debug.LogError( "Crane " + LevelConfig.sCraneName + " dont found" );
		}
		vCranePos = new Vector3();
		vCranePos.x		= goCrane.transform.position.x;
		vCranePos.y		= goCrane.transform.position.y;
		vCranePos.z		= goCrane.transform.position.z;

		
		Vector3 vtmp;
  		vtmp = new Vector3();
    	vtmp.x = goRoller.transform.position.x;
    	vtmp.y = 200;
    	vtmp.z = goRoller.transform.position.z;
    	goRoller.transform.position = vtmp;
		
		
		// Turns the pool chances into running totals for GetRandomItem.
		for(int i=0; i<LevelConfig.ItemPool.Count; i++)
		{
			listConvItem.Add( LevelConfig.ItemPool[i] );
			iFullItemChance += LevelConfig.ItemPoolChance[i];
			listConvItemChance.Add( iFullItemChance );
		}
		
		
		texTap0 = Resources.Load( "Tutorials/tap_red" ) as Texture;
		if (null == texTap0)
		{
			Debug.Log( "texTap0 dont found" );
		}
		
		texTap1 = Resources.Load( "Tutorials/tap_white" ) as Texture;
		if (null == texTap1)
		{
			Debug.Log( "texTap1 dont found" );
		}
		
		// Levels 1 to 4 queue an opening picture and one or more tips. NextTutorial shows the
		// first of them, and Update holds play until the player has tapped through.
		if (_name == "level_1")
		{
			Tuturials.Add( Resources.Load( "Tutorials/tutorial_begin" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial1_1" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial1_2" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial1_3" ) as Texture );
			NextTutorial();
		}
		
		if (_name == "level_2")
		{
			Tuturials.Add( Resources.Load( "Tutorials/tutorial_begin" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial2_1" ) as Texture );
			NextTutorial();
		}
		
		if (_name == "level_3")
		{
			Tuturials.Add( Resources.Load( "Tutorials/tutorial_begin" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial4_1" ) as Texture );
			NextTutorial();
		}
		
		if (_name == "level_4")
		{
			Tuturials.Add( Resources.Load( "Tutorials/tutorial_begin" ) as Texture );
			Tuturials.Add( Resources.Load( "Tutorials/tutorial4_2" ) as Texture );
			NextTutorial();
		}
		
	}
	
	/// <summary>
	/// The first call moves the index from -1 to 0. Past the last picture it hides the overlay and
	/// sets the index back to -1.
	/// </summary>
	void NextTutorial()
	{
		iTutorials++;
	  	if (iTutorials >= Tuturials.Count)
	  	{
			HideTutorial();
	  	}
	  	else
	  	{
			GUITexture guiTutorials = this.guiTutorials.GetComponent<GUITexture>();
			guiTutorials.texture = Tuturials[ iTutorials ];		
			goTutorialTap.active = true;
			guiTutorialFon.active = true;
		}
	}
	
	void HideTutorial()
	{
		goTutorialTap.active = false;
		guiTutorials.active = false;
		guiTutorialFon.active = false;
		iTutorials = -1;
	}
	
	
	/// <summary>
	/// Casts a ray up to 3000 units from screen point _v2 and reports whether the first collider
	/// hit belongs to _item.
	/// </summary>
	private bool RayTestItem( Vector2 _v2, CItemBase _item )
    {
      Ray ray		= Camera.main.ScreenPointToRay(_v2);
      RaycastHit hit;
      hit = new RaycastHit();
      if (Physics.Raycast (ray, out hit, 3000.0f))
      {
      	if ( _item.isMyChild( hit.collider.gameObject) )
      	{
     		return true;
      	}
      }
      return false;
    }
	
	public bool bPause = false;
	
	public CGuiPause guiPause = new CGuiPause();
	
	/// <summary>
	/// Stops game time by setting Time.timeScale to 0. Update keeps running and, with bPause set,
	/// only passes taps to guiPause.
	/// </summary>
	public void Pause()
	{
		if (!bPause)
		{
			bPause = true;
			Time.timeScale = 0;
			guiPause.Pause( player.iCurrentLevel + 1 );
		}
	}
	
	/// <summary>
	/// Only clears the flag and sets Time.timeScale back to 1; it does not call guiPause.
	/// </summary>
	public void UnPause()
	{
		if (bPause)
		{
			bPause = false;
			Time.timeScale = 1;
		}
	}
	
	void ProcessControlPause()
	{
		if(Input.GetMouseButtonDown (0))
		{
			guiPause.OnTouch();
		}
		if(Input.GetMouseButtonUp(0))
		{
			guiPause.OnTouchUp();
		}
	}
	
	/// <summary>
	/// A press on a smoke cloud takes it under control, so ProcessControl drags it and
	/// ProcessSmoke can score it at the fan.
	/// </summary>
	bool TestSmokeDown()
	{
		// The ray has no layer mask, so the first collider hit must be the cloud's own for the
		// press to take it.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast (ray, out hit, 3000.0f))
		{
			CSmoke s = hit.collider.gameObject.GetComponent<CSmoke>();
			if (null != s)
			{
				currentSmoke = s;
				currentSmoke.bControl = true;
				vLastMousePos.x = Input.mousePosition.x;
				vLastMousePos.y = Input.mousePosition.y;
				return true;
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// Pointer y when an item was grabbed; ProcessControl compares it with the y on release.
	/// </summary>
	float fYClickPos;
	Vector2 vLastMousePos			= new Vector2();
	
	
	/// <summary>
	/// While true, Update runs only the press countdown, and AddScore and NextItem do nothing.
	/// </summary>
	bool bPressStarted				= false;
	
	/// <summary>
	/// The menu ignores input for its first second. After that fCompleteTime is set to -1 so the
	/// wait is not repeated, and the button rest positions are taken again.
	/// </summary>
	void ProcessControlCompleteMenu()
	{
		string sHitResult				= string.Empty;
		
		if (fCompleteTime != -1.0f)
		{
			fCompleteTime += Time.smoothDeltaTime;
			if (fCompleteTime >= 1.0f)
			{
				fCompleteTime = -1.0f;
				vLevelNext.x	= goLevelNext.transform.position.x;
				vLevelNext.y	= goLevelNext.transform.position.y;
				vLevelNext.z	= goLevelNext.transform.position.z;
				vLevelRetry.x	= goLevelRetry.transform.position.x;
				vLevelRetry.y	= goLevelRetry.transform.position.y;
				vLevelRetry.z	= goLevelRetry.transform.position.z;
				vLevelMainMenu.x = goLevelMainMenu.transform.position.x;
				vLevelMainMenu.y = goLevelMainMenu.transform.position.y;
				vLevelMainMenu.z = goLevelMainMenu.transform.position.z;
			}
			else
			{
				return;
			}
		}
		
		
		//----------------
		if (bMouseDownInMenu)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	    	RaycastHit hit;
	    	hit = new RaycastHit();
	    	// 1 << 10 limits the ray to colliders on layer 10.
	    	int cLayerMask = 1 << 10;
	    	if (Physics.Raycast (ray, out hit, 3000.0f, cLayerMask))
	    	{
				sHitResult = hit.collider.gameObject.name;
		 	}
			
			
			
			// While the mouse is held, the button under the pointer is pushed 15 units along z and
			// the others go back to rest; after a loss the next-level button stays where it is.
			if ("Press_Retry" != sHitResult)
			{
				goLevelRetry.transform.position = new Vector3( vLevelRetry.x, vLevelRetry.y, vLevelRetry.z );
			}
			else
			{
				goLevelRetry.transform.position = new Vector3( vLevelRetry.x, vLevelRetry.y, vLevelRetry.z + 15 );
			}
			
			if (!bGameLose)
			{
				if ("Press_NextLevel" != sHitResult)
				{
					goLevelNext.transform.position = new Vector3( vLevelNext.x, vLevelNext.y, vLevelNext.z );
				}
				else
				{
					goLevelNext.transform.position = new Vector3( vLevelNext.x, vLevelNext.y, vLevelNext.z + 15 );
				}
			}
			
			if ("Press_MainMenu" != sHitResult)
			{
				goLevelMainMenu.transform.position = new Vector3( vLevelMainMenu.x, vLevelMainMenu.y, vLevelMainMenu.z );
			}
			else
			{
				goLevelMainMenu.transform.position = new Vector3( vLevelMainMenu.x, vLevelMainMenu.y, vLevelMainMenu.z  + 15);
			}
		}
		
		//----------------
		if (Input.GetMouseButtonDown (0))
		{
			bMouseDownInMenu = true;
		}
		else
		if (Input.GetMouseButtonUp (0))
		{
			// On the release frame bMouseDownInMenu is still true, so sHitResult names the button
			// under the pointer at release. Next level is refused after a loss, and from level
			// index 9 it loads scene 2 instead of advancing the player.
			switch( sHitResult )
			{
				case "Press_MainMenu":
					player.toMenu = "level_select";
					Application.LoadLevel( 0 );
				break;
				
				case "Press_NextLevel":
					if (!bGameLose)
					{
						if (player.iCurrentLevel == 9)
						{
							Application.LoadLevel( 2 );
						}
						else
						{
				            player.NextLevel();
				            Application.LoadLevel( 1 );
						}
					}
				break;
				
				case "Press_Retry":
				    Application.LoadLevel( 1 );
				break;
			}
		
			bMouseDownInMenu = false;
		}
	}
	
	//----------------------------
	
	private bool ProcessHudButton()
	{
		// Reports whether the press landed on the fan switch or one of its three counters on layer
		// 10, and if so calls ClearSmokeStart. It returns true even when ClearSmokeStart refuses,
		// so the press still counts as used.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	    RaycastHit hit;
	    hit = new RaycastHit();
	    int cLayerMask = 1 << 10;
	    
	    string sname = string.Empty;
	    
	    if (Physics.Raycast (ray, out hit, 3000.0f, cLayerMask))
	    {
	    	sname = hit.collider.gameObject.name; 
		}
		
		switch( sname )
		{
		case "Switch_base":
		case "1":
		case "2":
		case "3":
			ClearSmokeStart();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Handles input in play. A dragged cloud takes all input until release. Otherwise a press goes
	/// to the pause GUI, then the fan switch, then a cloud, and only then grabs the crane item. A
	/// release drops the held item, and while an item is held it follows horizontal pointer moves.
	/// </summary>
	void ProcessControl()
	{
  		if (null != currentSmoke)
  		{
			if (Input.GetMouseButtonUp (0))
		  	{
		    	currentSmoke.bControl = false;
		    	currentSmoke = null;
		  	}
		  	else
		  	{
		  		Vector3 vf;
				vf = new Vector3();
				float f = 0.5f; 
				if (player.bBuildForIphone)
				{
					f = 0.7f;
				}
					
				// Drag maps pixels to world units at 0.5, or 0.7 with the iPhone build flag; a
				// 40-pixel move shifts the cloud 20 units at 0.5.
				vf.x = f * (Input.mousePosition.x - vLastMousePos.x);
				vf.y = f * (Input.mousePosition.y - vLastMousePos.y);
				currentSmoke.gameObject.transform.position = new Vector3(currentSmoke.gameObject.transform.position.x + vf.x, currentSmoke.gameObject.transform.position.y + vf.y, currentSmoke.gameObject.transform.position.z );
			}
			vLastMousePos.x = Input.mousePosition.x; 
			vLastMousePos.y = Input.mousePosition.y; 
  			return;
		}
		
		if(Input.GetMouseButtonDown (0))
		{
			if (!guiPause.OnTouch() && !ProcessHudButton() && !TestSmokeDown())
			{
				if (null != craneItem)
			    {
				if (null == touchItem)
				    {
				    	CItemBase itemCrane = craneItem.GetComponent<CItemBase>();
				    	vLastMousePos.x = Input.mousePosition.x; 
				    	vLastMousePos.y = Input.mousePosition.y; 
				    	itemCrane.TouchControl();
				    	PlayFxMagnet();
				    	touchItem = craneItem;
				    	craneItem = null;
				      	fYClickPos = Input.mousePosition.y;   
				    }
			  }
			}
	  }
		
		if(Input.GetMouseButtonUp (0))
		{
 			if (null != touchItem)
    		{
      			CItemBase itemCrane = touchItem.GetComponent<CItemBase>();
				// The vertical distance between press and release decides the drop: pressing at y
				// 400 and releasing at 300 gives 100, which is over 60, so Drop gets true.
				float _dy = (Input.mousePosition.y - fYClickPos);
				if (_dy < 0)
				{
					_dy = -_dy;
				}
				
     			flyItem = itemCrane;
				
				itemCrane.Drop( _dy > 60);
				
      			iDrop++;
      			// Each drop counts toward the profile total and is tested for achievements.
      			player.currentProfile.ulTotalItems++;
      			achieve.TestAchieve();
      			touchItem = null;
    		}
		}
  		
		
 		
		if (touchItem )
		{
			// The horizontal move is scaled by 0.8 and then 0.55, so 100 pixels move the item 44
			// units. The clamp applies to the item's centre object, and subtracting vlen keeps the
			// root at the same offset from that centre.
			float dx = Input.mousePosition.x - vLastMousePos.x;
			dx *= 0.8f;
			Vector3 _vpos;
			_vpos = new Vector3();
			
			CItemBase itemTouch = touchItem.GetComponent<CItemBase>();
			GameObject goCenter = itemTouch.GetCenterObject();
			Vector3 vlen			= new Vector3();
			vlen					= goCenter.transform.position - touchItem.transform.position;
			
			
			_vpos.x = goCenter.transform.position.x;
			_vpos.y = goCenter.transform.position.y;
			_vpos.z = goCenter.transform.position.z;
			
			
			
			vLastMousePos.x = Input.mousePosition.x; 
			vLastMousePos.y = Input.mousePosition.y; 
			
			
			
			_vpos.x += dx * 0.55f; 
			if (_vpos.x < LevelConfig.fItemMoveMin)
			{
				_vpos.x = LevelConfig.fItemMoveMin;
			}
			if (_vpos.x > LevelConfig.fItemMoveMax)
			{
				_vpos.x = LevelConfig.fItemMoveMax;
			}
			touchItem.transform.position = _vpos - vlen;
		}
		
		vLastMousePos.x = Input.mousePosition.x; 
		vLastMousePos.y = Input.mousePosition.y; 
	}
	
	
	/// <summary>
	/// Restarts physics for live items whose centre is strictly between _x_from and _x_to and
	/// strictly above _y_down.
	/// </summary>
	public void PhysicZoneRestart( float _x_from, float _x_to, float _y_down )
	{
		GameObject go;
		foreach( CItemBase item in Items )
		{
			if (null == item)
			{
				continue;
			}
			if (item.bNeedKill)
			{
				continue;
			}
			go = item.GetCenterObject();
			if (go.transform.position.y > _y_down)
			{
				if (go.transform.position.x > _x_from)
				{
					if (go.transform.position.x < _x_to)
					{
						item.PhysicRestart();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Adds to the level score and the profile total, tests achievements and shows a green label.
	/// Scores of zero, scores after the level has ended and scores once the press has started are
	/// ignored.
	/// </summary>
	public void AddScore( int iScore, Vector3 _pos )
	{
		if (iScore == 0)
		{
			return;
		}
		
		if (bLevelEnd)
		{
			return;
		}
		
		if (!bPressStarted)
		{
			player.currentProfile.ulTotalScore	+= (ulong)iScore;
			player.currentLevel.iLevelScore		+= iScore;
			achieve.TestAchieve();
	  		PlayScore( iScore, _pos ); 
		}
	}
	
	
	
	 public void PlayFxMagnet()
	  {
	    PlayFx( "FX/MagnetSparks", goCrane.transform.position );
	  }
	  
	  
	  /// <summary>
	  /// Items with hp -1 give no debris, fan charge or score. Others with a debris name restore
	  /// fan charge up to 100 and spawn the debris at the item's centre, scaled by config.scale and
	  /// turned the same way; then they score. With bRestartPhysicOnDie set, physics restarts 100
	  /// units to each side, above 10 units below the item. The item is released last.
	  /// </summary>
	  public void BreakItem( CItemBase _item )
	  {
		Vector3 vpos = new Vector3();

	    GameObject item = _item.GetComponent<CItemBase>().GetCenterObject();
	    vpos.x = item.transform.position.x;
	    vpos.y = item.transform.position.y;
	    vpos.z = item.transform.position.z;
			

	    if ((_item.config.debrisItem != string.Empty) && (_item.config.hp != -1))
	    {
	      	fVentilValue += _item.config.ventilator_restore;
	      	if (fVentilValue > 100)
	       	{
				fVentilValue		= 100;
	        }
		  	
		  	
		  	CItemConfig debrisItem = new CItemConfig();
			if( debrisItem.Init( _item.config.debrisItem ) )
			{
				Vector3 vscale;
				vscale				= new Vector3();
				vscale.x			= _item.config.scale;
				vscale.y			= _item.config.scale;
				vscale.z			= _item.config.scale;
				GameObject go = RespItem( debrisItem, vpos, false, vscale, true );
				go.transform.eulerAngles = item.transform.eulerAngles;
			}
			else
			{
				Debug.LogError( "error break item " + _item.name );
	    	}
		}
	    
	    if (_item.config.hp != -1)
	    {
			AddScore( _item.config.score, vpos );
	   	}
		 
	    if (_item.config.bRestartPhysicOnDie)
		{
	  		PhysicZoneRestart( vpos.x - 100, vpos.x + 100, vpos.y - 10 );
	  	}
	  	
	    _item.Release();
	  }
	  
	  
	  /// <summary>
	  /// r is drawn from 0 to 0.9999, and a white or black cloud appears when r is at most the
	  /// level's chance. A chance of 0.3 spawns one about 30 percent of the time, and a chance of 1
	  /// always spawns one.
	  /// </summary>
	  public void PushSmoke( Vector3 _pos, int _type )
	  {
	    float r = Random.Range(0f, 0.9999f);
		
		string spref = string.Empty;
		
	    switch( _type )
	    {
	    case CSmoke.TYPE_WHILE:
	      if( r > LevelConfig.fChanceWhileCloud )
	      {
	        return;
	      }
	      spref		= "FX/cloudBurn";
	    break;
	    
	    case CSmoke.TYPE_BLACK:
	      if( r > LevelConfig.fChanceBlackCloud )
	      {
	        return;
	      }
	      spref		= "FX/cloudBurnDark";
	    break;
	    }
	    GameObject go = InstancePref( spref, _pos, Quaternion.identity );
		CSmoke s = go.AddComponent<CSmoke>();
		s.iType = _type;
		go.name = "Smoke";
		
		Smoke.Add( s );
	  }
	  
	  /// <summary>
	  /// Makes the passed object a loose item with the car_fragment config, so Items tracks it and
	  /// ProcessKillItems cleans it up like any other.
	  /// </summary>
	  public void PushCarObject( GameObject go )
	  {
		CItem item = go.AddComponent<CItem>();
		item.game = this;
		CItemConfig config = new CItemConfig();
		config.Init( "car_fragment" );
		item.Init( config );
		item.PhysicRestart();
		Items.Add( item );
	  }
	  
	  
	  /// <summary>
	  /// Explodes at _pos. Each live item that is not bomb-immune and whose centre lies within
	  /// _radius is released, and its score and fan restore are credited directly rather than
	  /// through AddScore. Physics is then restarted _radius to each side and above _pos.y -
	  /// _radius.
	  /// </summary>
	  public void Bomb( Vector3 _pos, float _radius, float fDamage, float fForce )
	  {
	    float _dist;
		  Vector3 vtmp;
			vtmp				= new Vector3();
	   	Tremor();
	   	PlayFx( "FX/Explosion", _pos );
	   	PushSmoke( _pos, CSmoke.TYPE_BLACK );
	   	foreach( CItemBase item in Items )
	    {
			if (null == item)
			{
				continue;
			}
			
			if (item.bNeedKill)
			{
				continue;
			}
			
			if (item.config.bBombImmune)
			{
				continue;
			}
			
	    	GameObject go			= item.GetCenterObject();
	    	
	    	_dist					= Vector3.Distance( _pos, go.transform.position );
	    	if (_dist < 0)
	    	{
	      		_dist				= -_dist;
	    	}
	    	
	    	vtmp					= go.transform.position - _pos;
	    	vtmp.Normalize();
	    	vtmp					*= fForce;
			
			if( _dist < _radius )
	      	{
				fVentilValue += item.config.ventilator_restore;
	     		if (fVentilValue > 100)
		  		{
					fVentilValue = 100;
		  		}
	
	        	player.currentProfile.ulTotalScore	+= (ulong)item.config.score;
	        	player.currentLevel.iLevelScore 	+= item.config.score;
	        	PlayScore( item.config.score, item.transform.position ); 
	        
	        
	        	item.Release();
	      	}
	   	}
	   	
		achieve.TestAchieve();
	    PhysicZoneRestart( _pos.x - _radius, _pos.x + _radius, _pos.y - _radius );
	  }
	  
	  /// <summary>
	  /// Destroys every cloud at once instead of flagging it, and lets go of any dragged cloud.
	  /// </summary>
	  void KillSmoke()
	  {
		foreach(CSmoke s in Smoke)
		{
			DestroyObject(s.gameObject);
		}
		
		currentSmoke = null;
		
	  	Smoke.Clear();
	  }
	  
	  /// <summary>
	  /// Ends play, whether won or lost. It picks the end picture in order of priority: all cars
	  /// destroyed, then score target reached, otherwise fail. Then it clears clouds and flags the
	  /// score labels. A second call while the picture is up does nothing.
	  /// </summary>
	  public void LevelLost()
	  {
	  	if (bLevelEnd)
	  	{
			return;
	  	}
  
		
		UpdateHud();
      
      	GUITexture gt;
      	if (iLeftCar == 0)
      	{
			gt = guiLevelEnd.GetComponent<GUITexture>();
			gt.texture = Resources.Load( "LevelComplete/win_car" ) as Texture;
      	}
      	else
      	if (player.currentLevel.iLevelScore >= LevelConfig.iScore)
      	{
			gt = guiLevelEnd.GetComponent<GUITexture>();
			gt.texture = Resources.Load( "LevelComplete/win_cash" ) as Texture;
      	}
      	else
      	{
			gt = guiLevelEnd.GetComponent<GUITexture>();
			gt.texture = Resources.Load( "LevelComplete/fail" ) as Texture;
	  	}
	     
      
	  	KillSmoke();
		LevelEnd();
    	foreach(CScore s in Scores )
   		{
    		s.bNeedKill = true;
    	}
	  }
	  
	    
	  
	  /// <summary>
	  /// Scores the level: one star for reaching the score target, one for destroying all cars, one
	  /// more for doing that inside the time. A score of 12000 against 10000, no cars left and
	  /// fTime 80 against 90 gives 3 stars. The best score and stars only go up, and the profile is
	  /// saved before the menu opens.
	  /// </summary>
	  public void LevelLost2()
	  {
	  	HideHud();
	  	KillSmoke();
	  	
	    HideHud();
	    
	    player.currentLevel.iLevelStar = 0;
	    
	    if (player.currentLevel.iLevelScore >= LevelConfig.iScore)
	    {
	      player.currentLevel.iLevelStar += 1;
		}
	    
	    if (iLeftCar == 0)
	    {
	      player.currentLevel.iLevelStar += 1;
	    }
	    
	    if ((fTime < LevelConfig.fTime) && (iLeftCar == 0))
	    {
	      player.currentLevel.iLevelStar += 1;
	    }
	    
	    float fTimeoverMin	= fTime - LevelConfig.fTime;
	    
	    if (player.currentLevel.iLevelScore > player.currentLevel.iBestScore)
	    {
	      player.currentLevel.iBestScore = player.currentLevel.iLevelScore;
	    }
	    
	    if (player.currentLevel.iLevelStar > player.currentLevel.iStar)
	    {
	      player.currentLevel.iStar = player.currentLevel.iLevelStar;
	    }
	    
	    player.currentProfile.CalculateAllStar();
	    
	    player.Save();
	    Debug.Log( "Scores.len = " + Scores.Count );
	    StartBlackout();
	    
	    ShowScoreState();
	    
		PlayStar( player.currentLevel.iLevelStar );
	    Debug.DebugBreak();
	  }
	  
	  private GameObject InstanceDummy()
	  {
	  	Vector3 pos			= new Vector3( 0, 0, 0);
		Quaternion rotate	= Quaternion.Euler( 0, 0, 0 );
		GameObject g = Resources.Load("Other/dummy") as GameObject;
		if (null == g)
		{
	  		Debug.LogError( "dont create dummy =(" );
	  		return null;
		}
		
		GameObject go		= Instantiate( g, pos, rotate) as GameObject;
		
		if (go == null)
		{
	  		Debug.LogError( "dont instantiate dummy" );
	  		return null;
		}
		return go;
	  }
	  
	  /// <summary>
	  /// Loads and instantiates a prefab from Resources, logging and returning null if either step
	  /// fails.
	  /// </summary>
	  private GameObject InstancePref( string sPref, Vector3 _pos, Quaternion _rotate )
	  {
	    GameObject g = Resources.Load(sPref) as GameObject;
		if (null == g)
		{
	    	Debug.LogError( "dont create Resources.Load( " + sPref + " )" );
	    	return null;
		}
		
		GameObject go		= Instantiate( g, _pos, _rotate) as GameObject;
		
		if (go == null)
		{
	    	Debug.LogError( "dont instantiate " + sPref );
	    	return null;
		}
		return go;
	  }
	  
	  /// <summary>
	  /// Shows a red damage label. It does nothing after the level has ended, in the result menu,
	  /// or for zero.
	  /// </summary>
	  public void PlayDamage( int iScore, Vector3 _pos )
	  {
	    if (bLevelEnd)
	    {
			return;
	    }
	    
	    if (iScore == 0)
	    {
			return;
	    }
	    if (bCompleteMenu)
	    {
			return;
	    }
	    Debug.Log( "damage " + iScore );
	    GameObject go		= InstancePref( "Other/score", _pos, Quaternion.identity );
		CScore s = go.AddComponent<CScore>();
		s.Init( iScore, CScore.COLOR_RED );
		go.name = "Score:" + iScore;
	   	Scores.Add( s );
	  }

	  
	  /// <summary>
	  /// The second argument of CScore.Init selects the label colour: green for score, red for damage,
	  /// blue for fan power.
	  /// </summary>
	  public void PlayScore( int iScore, Vector3 _pos )
	  {
	    if (bLevelEnd)
	    {
			return;
	    }
	    if (bCompleteMenu)
	    {
			return;
	    }
	    if (iScore == 0)
	    {
			return;
	    }
	    GameObject go			= InstancePref( "Other/score", _pos, Quaternion.identity );
		CScore s = go.AddComponent<CScore>();
		s.Init( iScore, CScore.COLOR_GREEN );
		go.name = "Score:" + iScore;
		
	   	Scores.Add( s );
	  }
	  
	  /// <summary>
	  /// Shows a blue fan-power label under the same conditions as PlayScore.
	  /// </summary>
	  public void PlayVentilPower( int iScore, Vector3 _pos)
	  {
	    if (bLevelEnd)
	    {
			return;
	    }
	    
	    if (bCompleteMenu)
	    {
			return;
	    }
	    
	    if (iScore == 0)
	    {
			return;
	    }
	    
	    GameObject go			= InstancePref( "Other/score", _pos, Quaternion.identity );
		CScore s = go.AddComponent<CScore>();
		s.Init( iScore, CScore.COLOR_BLUE );
		go.name = "VentilPower:" + iScore;
		
	   	Scores.Add( s );
	  }
	  
	  /// <summary>
	  /// The label shows the full volume even when the cap at 100 took part of it.
	  /// </summary>
	  public void AddVentilPower(int volume, Vector3 _pos)
	  {
	  	fVentilValue			+= volume;
	    if (fVentilValue > 100)
	    {
	      fVentilValue = 100;
	    }
	    PlayVentilPower( volume, _pos );
	  }
	  
	  public void PlayFx( string _pref, Vector3 _pos, Quaternion q )
	  {
	  	if (bCompleteMenu)
	    {
			return;
	    }
	    
	    GameObject go			= InstancePref( _pref, _pos, q );
	    go.AddComponent<CFx>();
		go.name = "FX:" + _pref;
	  }
	  
	  public void PlayFx( string _pref, Vector3 _pos )
	  {
	  	if (bCompleteMenu)
	    {
			return;
	    }
	    
	    GameObject go			= InstancePref( _pref, _pos, Quaternion.identity );
	    go.AddComponent<CFx>();
		go.name = "FX:" + _pref;
	  }
	  
	  public void PlaySound( string _pref, Vector3 _pos )
	  {
		if (player.bSoundOff)
		{
			return;
		}
	  	if (bCompleteMenu)
	    {
			return;
	    }
	    
	    GameObject go			= InstancePref( "Sound/" + _pref, _pos, Quaternion.identity );
	    go.AddComponent<CSound>();
		go.name = "Sound:" + _pref;
	  }
	  
	  /// <summary>
	  /// Unlike PlaySound this ignores bCompleteMenu, so the closing sound and the star sounds
	  /// still play in the result menu.
	  /// </summary>
	  public void PlaySoundAllway( string _pref, Vector3 _pos )
	  {
	    if (player.bSoundOff)
		{
			return;
		}
	    GameObject go			= InstancePref( "Sound/" + _pref, _pos, Quaternion.identity );
	    go.AddComponent<CSound>();
		go.name = "Sound:" + _pref;
	  }
	  
	  /// <summary>
	  /// Lights one indicator for each charge band: none below 33, Counter_01 below 66, Counter_02
	  /// below 99, otherwise Counter_03. At 70 only Counter_02 is on, since the indicators do not
	  /// add up.
	  /// </summary>
	  void UpdateVentilButton()
	  {
	    if (fVentilValue < 33)
	    {
	      goVentilIndicator[0].active = false;
	      goVentilIndicator[1].active = false;
	      goVentilIndicator[2].active = false;
	    }
	    else
	    if (fVentilValue < 66)
	    {
	      goVentilIndicator[0].active = true;
	      goVentilIndicator[1].active = false;
	      goVentilIndicator[2].active = false;
	    }
	    else
	    if (fVentilValue < 99)
	    {
	      goVentilIndicator[0].active = false;
	      goVentilIndicator[1].active = true;
	      goVentilIndicator[2].active = false;
	    }
	    else
	    {
	      goVentilIndicator[0].active = false;
	      goVentilIndicator[1].active = false;
	      goVentilIndicator[2].active = true;
	    }
	  }
	  
	  /// <summary>
	  /// Refused while the last fan run is still counting down or when the charge is under 33.
	  /// Otherwise it spends 33, flags every cloud for removal and runs the fan for 8 s, during
	  /// which Update holds the smoke target at 0. From 100, three uses leave 1.
	  /// </summary>
	  public void ClearSmokeStart()
	  {
	    if (fDynamicTime > 0.0f)
	    {
	      return;
	    }
	    
	    if (fVentilValue < 33)
	    {
	      return;
	    }
	    
	    fVentilValue -= 33;
	    
	    UpdateVentilButton();
	    
	    foreach( CSmoke s in Smoke)
	    {
	      s.bNeedKill = true;
	    }
		
		fNeedLevelSmoke = 0;
	    DynamicStart();
	    bDynamicStart = true;
	    fDynamicTime = 8.0f;
		
		PlaySound( "action/ventiliator", Camera.mainCamera.transform.position );
	  }
	  
	  
	  /// <summary>
	  /// Raises the smoke target by 0.05 per call up to 0.7, so 14 calls from 0 reach the cap.
	  /// </summary>
	  public void OnSmokeTop()
	  {
	    fNeedLevelSmoke += 0.05f;
		if (fNeedLevelSmoke > 0.7f)
		{
  			fNeedLevelSmoke = 0.7f;
		}
	  }
	  
	  /// <summary>
	  /// iStar indexes a four-entry table, so it must be 0 to 3, as LevelLost2 produces; 0 plays
	  /// the loss sound.
	  /// </summary>
	  public void PlayStar( int iStar )
	  {
	  	string[] sl = new string[4];
	  	sl[0] = "action/loss";
		sl[1] = "action/a_1";
		sl[2] = "action/a_2";
		sl[3] = "action/a_3";
		
	    StopMusic();
	    PlaySoundAllway( sl[iStar], Camera.mainCamera.transform.position );
	  }
	  
	  /// <summary>
	  /// Pauses only in normal play, not during the end picture, a tutorial or the result menu.
	  /// Resuming the application does not unpause.
	  /// </summary>
	  void OnApplicationPause(bool _pause)
	  {
        if (bLevelEnd)
        {
			return;
        }
        if (iTutorials != -1)
        {
			return;
        }
	  	if (bCompleteMenu)
	    {
			return;
	    }
	  	if (_pause)
	  	{
			Pause();
	  	}
	  }

	/// <summary>
	/// Quits on any frame Escape is held. During the end picture Update returns early, so this
	/// check does not run.
	/// </summary>
	void EscapeKeyProcess ()
	{
		if (Input.GetKey (KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
