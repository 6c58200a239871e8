/*
 * Runs a 3D menu scene in which each screen is a group of scene objects, seen through its own
 * marker camera, and the main camera glides between those markers. Start finds the groups and
 * markers, makes sure a persistent "Player" object holding CPlayerData exists, and picks the first
 * screen from player.toMenu. Each frame, Update either scrolls the credits, spins the chapter
 * button, runs a camera blend, or handles clicks and sways the camera. StartPlayCamera only
 * records a blend. When ProcessBlendCamera finishes, it calls SetupMenu, which shows the target
 * group and fills listButtons, the set that ProcessControl presses and dispatches on by object
 * name.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public class CTrashMenu2 : MonoBehaviour {
	/// <summary>
	/// Seconds since the last blend ended. It drives the idle camera sway in Update and is reset to
	/// zero when ProcessBlendCamera finishes.
	/// </summary>
	float fTime;
	/// <summary>
	/// Resting position of the current marker camera, copied in SetupMenu. Update sways the main
	/// camera around it.
	/// </summary>
	Vector3 vCameraPos = new Vector3();
	/// <summary>
	/// Resting angles of the marker with x negated and y turned by 180 degrees, the same conversion
	/// ProcessBlendCamera applies to its end points, so the sway picks up exactly where a blend
	/// stops.
	/// </summary>
	Vector3 vCameraAng = new Vector3();
	/// <summary>
	/// Credits overlay with a GUITexture that StartCredits and Update scroll. Its background object
	/// is switched on and off together with it everywhere in this class.
	/// </summary>
	GameObject goCredits;
	GameObject greditsFon;
	/// <summary>
	/// Settings toggles whose material SetupSettingButton swaps between the on and off materials.
	/// </summary>
	GameObject btnSettingsMusic;
	GameObject btnSettingsSound;
	//=================== main menu ==============
	GameObject goGroupMainMenu;
	/// <summary>
	/// Each screen pairs a dummy group of scene objects with a marker camera. Start deactivates
	/// every marker, so only its transform serves as a blend end point.
	/// </summary>
	GameObject goCameraMainMenu;
	//============================
	//=================== chapter ==============
	GameObject goGroupChapter;
	GameObject goCameraChapter;
	//============================
	//=================== message_box ==============
	GameObject goCameraMessageBox;
	GameObject goGroupMessageBox;
	//============================
	//=================== select_level ==============
	GameObject goCameraLevels;
	GameObject goGroupLevels;
	//============================
	//=================== setting ==============
	GameObject goCameraSetting;
	GameObject goGroupSetting;
	//============================
	//=================== logo ==============
	GameObject goCameraLogo;
	GameObject goGroupLogo;
	//============================
	//=================== autors ==============
	GameObject goCameraAutors;
	GameObject goGroupAutors;
	//============================
	CPlayerData player;
	/// <summary>
	/// Buttons that can be pressed on the current screen. SetupMenu restores their stored scale and
	/// angle and clears the list before refilling it, and ProcessControl animates only members of
	/// this list.
	/// </summary>
	List<GameObject> listButtons = new List<GameObject>();
	CGuiAchieve achieve;
	/// <summary>
	/// Click-to-leave flags. bLogoOnThouch is set on the authors screen and sends the next click to
	/// the logo. bMainMenuOnThouch2 is set on the logo screen and sends a click, or the end of the
	/// logo wait, to the main menu.
	/// </summary>
	bool bLogoOnThouch =false;
	bool bMainMenuOnThouch2 = false;
	bool bMainMenuOnThouch = false;
	//================ chapter ==========================
	bool isFirst;
	/// <summary>
	/// Index of the chapter shown on btnSelectChapter. NextChapter wraps it within 0..1.
	/// </summary>
	int iCurrentChapter;
	GameObject btnSelectChapter;
	/// <summary>
	/// Rest angles of the chapter button, captured in Start so the spin can return to them.
	/// </summary>
	Vector3 vChapterRotate= new Vector3();
	/// <summary>
	/// Spin progress in degrees; -1 means no spin is running.
	/// </summary>
	float fChapterRotate =-1;
	//================ blend camera ================
	bool bPlayCamera;
	/// <summary>
	/// Blend weight, running from 0 to just past 1. It is advanced by smoothDeltaTime, so one leg
	/// lasts about a second.
	/// </summary>
	float fBlendCamera;
	GameObject goCameraFrom;
	GameObject goCameraTo;
	/// <summary>
	/// Optional second leg. When the first leg ends, the camera continues from goCameraTo to this
	/// target before any menu is set up.
	/// </summary>
	GameObject goCameraTo2;
	/// <summary>
	/// Menu name handed to SetupMenu when the final leg completes.
	/// </summary>
	string sCameraToMenu;
	/// <summary>
	/// Marker camera of the screen last set up, used as the start point of most blends.
	/// </summary>
	GameObject currentCamera;
	/// <summary>
	/// Material put onto the chapter button halfway through its spin, then cleared once applied.
	/// </summary>
	Material materialNextChapter;
	//=========== select player menu ================
	int iPlayerSelect;
	/// <summary>
	/// True when the highlighted slot holds a profile rather than being empty.
	/// </summary>
	bool bSelectIsPlayer;
	CPlayerProfile selectProfile;
	TextMesh mtSelectPlayer;
	bool bProcessRenameProfile;
	/// <summary>
	/// Object under the pointer at the last mouse-down. The release handler in ProcessControl acts
	/// on it.
	/// </summary>
	GameObject goOldSelect;
	//=================== credits ==========================
	bool bCredits;
	// Use this for initialization
	void Start () {
		GameObject goPlayer = GameObject.Find("Player");
		goCredits = GameObject.Find ("credits");
		goCredits.active = false;
		greditsFon = GameObject.Find ("greditsFon");
		greditsFon.active = false;

		// Without an existing Player, the prefab is spawned at this menu's transform and marked
		// DontDestroyOnLoad, so later scenes and returns to the menu find the same data by name.
		// If the prefab is missing, Start stops here and nothing below is set up.
		if(goPlayer == null){
			GameObject pref = (GameObject)Resources.Load("prefPoint");
			if(pref == null){
				print("prefPoint dot found");
				return;
			}
			Vector3 _pos = this.transform.position;
			Quaternion _rot = this.transform.rotation;
			goPlayer = (GameObject)Instantiate(pref ,_pos ,_rot );
			
			goPlayer.name ="Player";
			
			DontDestroyOnLoad(goPlayer);
			player = goPlayer.AddComponent<CPlayerData>();
			player.Load();
		}else{
			player = goPlayer.GetComponent<CPlayerData>();
		}
	
		btnSelectChapter = GameObject.Find("btnSelectChapter");
		// Rest angles are copied component by component. The spin in Update offsets only z from
		// these.
		vChapterRotate.x = btnSelectChapter.transform.localEulerAngles.x;
		vChapterRotate.y = btnSelectChapter.transform.localEulerAngles.y;
		vChapterRotate.z = btnSelectChapter.transform.localEulerAngles.z;
		
		btnSettingsMusic = GameObject.Find("btnSettingsMusic01");
		btnSettingsSound = GameObject.Find("btnSettingsSound01");
		fTime = 0;
	//================ main menu =====================
		goGroupMainMenu = GameObject.Find("MainMenuDummy");
		goCameraMainMenu =GameObject.Find("CameraMainMenu");
		// Markers are switched off only after they are found. GameObject.Find returns only active
		// objects, so looking them up after hiding them would fail.
		goCameraMainMenu.active = false;
		if(goGroupMainMenu == null){
			Debug.LogError("goGroupMainMenu == null");
		}
	//================ chapter ====================
		goGroupChapter = GameObject.Find("ChapterDummy");
		goCameraChapter =GameObject.Find("CameraChapter");
		goCameraChapter.active = false;
		if(goGroupChapter == null){
			Debug.LogError("goGroupChapter == null");
		}
	//================ message box ====================
		
		goCameraMessageBox = GameObject.Find("CameraMsgBox");
		goGroupMessageBox = GameObject.Find("MsgBoxDummy");
		goCameraMessageBox.active = false;
		if(goGroupMessageBox == null){
			Debug.LogError("goGroupMessageBox == null");
		}
		// Builds the message text from the dummyText resource, places it at btnMasBoxTxt with
		// matching angles, and parents it there. It is named txtMsgBox so that SetupMenu can find
		// it to write msg_msg.
		GameObject ntext = NewTextDummy();
		GameObject btn = GameObject.Find("btnMasBoxTxt");
		ntext.transform.position = btn.transform.position;
		ntext.transform.rotation = Quaternion.Euler( btn.transform.eulerAngles.x, btn.transform.eulerAngles.y, btn.transform.eulerAngles.z);
	
		ntext.name = "txtMsgBox";
		ntext.transform.parent = btn.transform;
//================ levels ====================
		
		goCameraLevels = GameObject.Find("CameraLevels");
		goGroupLevels = GameObject.Find("LevelDummy");
		goCameraLevels.active = false;
		if(goGroupLevels == null){
			Debug.LogError("goGroupLevels == null");
		}
	//================ settinds ====================
		
		goCameraSetting = GameObject.Find("CameraSettings");
		goGroupSetting = GameObject.Find("SettingsDummy");
		goCameraSetting.active = false;
		if(goGroupSetting == null){
			Debug.LogError("goGroupSetting == null");
		}
	//================ logo ====================
		
		goCameraLogo = GameObject.Find("CameraLogo");
		goCameraLogo.active = false;
		
	//================ autors ====================
		
		goCameraAutors = GameObject.Find("CameraAutors");
		goCameraAutors.active = false;
	///=======================================
		if(player.toMenu=="Autors"){
			SetupMenu("autors");
			StartCredits();
		}
		else if(player.toMenu!=string.Empty){
			// On returning from a level, if the level just played equals the chapter's completed
			// count, that count grows by one and is saved. Example: iCompleteLevels is 2 and level
			// 2 was played, so it becomes 3; replaying level 0 leaves it at 2.
			if(player.iCurrentLevel==player.currentChapter.iCompleteLevels){
				player.currentChapter.iCompleteLevels++;
				player.Save();
			}
			SetupMenu("select_level");
		}
		else{
			SetupMenu("logo");
			StartCoroutine(WaitAndShowMainMenu(4.0F));
		}
	//========================================
		achieve = this.gameObject.AddComponent<CGuiAchieve>();	
		GameObject goLogo = GameObject.Find("Anim_logo");
		Animation aInte = goLogo.GetComponent<Animation>();
		if(null!=aInte){
			aInte.Play();
			aInte.wrapMode = WrapMode.Once;
		}else{
			Debug.Log("Anim dont found"); 
		}
		// Loads the material for the starting chapter into materialNextChapter. It is applied only
		// during a spin.
		SetupChapterButton();

		UpdateMusic();
	}
	/// <summary>
	/// Ends the logo wait. Only if the logo is still waiting for a click does it start the blend,
	/// so a click during the wait turns this into a no-op. goCameraTo2 is set to the same marker as
	/// the target, so after arriving the camera runs a second leg with equal ends, holding still
	/// for about a second before the main menu is set up.
	/// </summary>
	IEnumerator WaitAndShowMainMenu(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if(bMainMenuOnThouch2){
			bMainMenuOnThouch2 =false;
			goCameraTo2 = goCameraMainMenu;
			StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
			PlayClick();
			goCredits.active = false;
			greditsFon.active = false;
		}
	}
	/// <summary>
	/// Only records the blend; nothing moves until Update calls ProcessBlendCamera on later frames.
	/// Calling it mid-blend restarts the weight at zero from the given start camera.
	/// </summary>
	void StartPlayCamera(GameObject goFrom , GameObject goTo,string sToMenu)
	{
		sCameraToMenu = sToMenu;
		bPlayCamera = true;
		fBlendCamera = 0.0f;
		goCameraFrom = goFrom;
		goCameraTo = goTo;
	}
	/// <summary>
	/// Returns null, after logging, when the resource is missing or instantiation fails.
	/// </summary>
	GameObject NewTextDummy()
	{
		GameObject pref = (GameObject)Resources.Load("Other/dummyText");
		if(pref  == null){
			Debug.LogError("dont create dummyText =(");
			return null;
		}
		GameObject _go = (GameObject)Instantiate(pref, new Vector3(0,0,0), Quaternion.identity);
		if(_go==null){
			Debug.LogError("dont instantiate dummyText =(");
			return null;
		}
		return _go;
	}
	/// <summary>
	/// Once the weight passes 1, either the queued second leg starts from the reached marker, or
	/// the blend ends and SetupMenu builds the target screen. Otherwise, position is interpolated
	/// linearly and rotation with Quaternion.Lerp, both from the converted marker angles. Example:
	/// a weight of 0.25 puts the camera a quarter of the way from goCameraFrom to goCameraTo.
	/// </summary>
	void ProcessBlendCamera()
	{
		if(fBlendCamera>1.0f){
			Debug.Log("Camera blend");
			if(null!=goCameraTo2){
				goCameraFrom = goCameraTo;
				goCameraTo = goCameraTo2;
				goCameraTo2 = null;
				fBlendCamera = 0;
				return;
			}
			bPlayCamera = false;	
			Debug.Log("ttttttttttttttttttttttttt");
			SetupMenu(sCameraToMenu);
			// With fTime at zero both sine terms in Update are zero, so the first sway frame holds
			// the camera exactly at the marker pose.
			fTime =0;
			return;
		}
		float fFrom = 1-fBlendCamera;
		Vector3 _pos = new Vector3();
		_pos.x = goCameraFrom.transform.position.x *fFrom + goCameraTo.transform.position.x *fBlendCamera;
		_pos.y = goCameraFrom.transform.position.y *fFrom + goCameraTo.transform.position.y *fBlendCamera;
		_pos.z = goCameraFrom.transform.position.z *fFrom + goCameraTo.transform.position.z *fBlendCamera;
		Quaternion qFrom = Quaternion.Euler(-goCameraFrom.transform.eulerAngles.x , 180+goCameraFrom.transform.eulerAngles.y , goCameraFrom.transform.eulerAngles.z);
		Quaternion qTo = Quaternion.Euler(-goCameraTo.transform.eulerAngles.x , 180+goCameraTo.transform.eulerAngles.y , goCameraTo.transform.eulerAngles.z);
		Quaternion _qua = Quaternion.Lerp(qFrom,qTo,fBlendCamera);
		Camera.mainCamera.transform.rotation = _qua;
		Camera.mainCamera.transform.position = _pos;
		// smoothDeltaTime gives a frame-rate-smoothed step, so the weight reaches 1 after about
		// one second of frames.
		fBlendCamera += Time.smoothDeltaTime;
	}
	/// <summary>
	/// Deactivates the group, then each transform that GetComponentsInChildren returns under it.
	/// ShowGroup passes true so that children left inactive by an earlier hide are included and
	/// switched back on.
	/// </summary>
	void HideGroup(GameObject _obj)
	{
		if(_obj==null) Debug.LogError("obj dont found");
		_obj.active = false;
		Transform[] _tra =_obj.GetComponentsInChildren<Transform>();
		foreach(Transform _t in _tra){
			_t.gameObject.active = false;
		}
	}
	void ShowGroup(GameObject _obj)
	{
		_obj.active = true;
		Transform[] _tra =_obj.GetComponentsInChildren<Transform>(true);
		foreach(Transform _t in _tra){
			_t.gameObject.active = true;
		}
	}
	/// <summary>
	/// Finds a button by name and makes it clickable. It adds a BoxCollider for RayTestMenu if the
	/// object has none, adds a CTrashButton if missing, and calls its Init each time a screen is
	/// set up.
	/// </summary>
	GameObject GetButton(string _name)
	{
		GameObject _obj = GameObject.Find(_name);
		if(null ==_obj){
			Debug.LogError("button " + _name + " dont found");
			return null;
		}
		if(_obj.collider == null){
			_obj.AddComponent<BoxCollider>();
		}
		CTrashButton _trb = _obj.GetComponent<CTrashButton>();
		if(null == _trb){
			_trb =_obj.AddComponent<CTrashButton>();
		}
		_trb.Init();
		if(_obj)
			return  _obj;
		Debug.LogError("button " + _name + " dont found");
		return null;
	}
	/// <summary>
	/// Switches to a named screen. It first returns the previous screen's buttons to their stored
	/// pose, then shows one group and hides the others, collects the new buttons, and stores the
	/// marker's pose for the idle sway.
	/// </summary>
	void SetupMenu(string _name)
	{
		GameObject currCamera=null;
		//============== restore all button ============ 
		CTrashButton _trb;
		foreach (GameObject _t in listButtons) {
			_trb = _t.GetComponent<CTrashButton>();
			if(_trb==null)continue;
			_t.transform.localScale = _trb.vStartScale;
			_t.transform.eulerAngles = _trb.vStartAngle;
		}
		listButtons.Clear();		
		//============== main menu ================
		switch(_name)
		{
		case "main_menu":
			HideGroup(goGroupChapter);
			ShowGroup(goGroupMainMenu);
			HideGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			HideGroup(goGroupSetting);
			currCamera = goCameraMainMenu;
			listButtons.Add(GetButton("btnNewGame"));
			listButtons.Add(GetButton("BtnContinue"));
			listButtons.Add(GetButton("btnAutors"));
			listButtons.Add(GetButton("btnSettings"));	
			// Without a current profile the Continue object is hidden, though it stays in
			// listButtons.
			if(player.currentProfile == null){
				GameObject _obj = GameObject.Find("BtnContinue");
				_obj.active = false;
			}
			break;
		case "chapter":		
			HideGroup(goGroupMainMenu);
			ShowGroup(goGroupChapter);
			HideGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			HideGroup(goGroupSetting);
					
			listButtons.Add(GetButton("btnSelectChapter"));
			listButtons.Add(GetButton("btnChapterBack"));
			listButtons.Add(GetButton("btnChapterPrev"));
			listButtons.Add(GetButton("btnChapterNext"));
			currCamera = goCameraChapter;
			break;
		case "message_box":		
			HideGroup(goGroupMainMenu);
			HideGroup(goGroupChapter);
			ShowGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			HideGroup(goGroupSetting);
		
			
			listButtons.Add(GetButton("btnMsgNo"));
			listButtons.Add(GetButton("btnMsgYes"));	
			currCamera= goCameraMessageBox;
			// The text comes from msg_msg, which MessageBox set before the blend started.
			GameObject _txt = GameObject.Find("txtMsgBox");
			if(_txt!= null){
				TextMesh _tm = _txt.GetComponent<TextMesh>();
				_tm.text =msg_msg;
			}
			break;
		case "select_level":		
			HideGroup(goGroupMainMenu);
			HideGroup(goGroupChapter);
			HideGroup(goGroupMessageBox);
			ShowGroup(goGroupLevels);
			HideGroup(goGroupSetting);
					
			listButtons.Add(GetButton("btnLevel00"));
			listButtons.Add(GetButton("btnLevel01"));
			listButtons.Add(GetButton("btnLevel02"));
			listButtons.Add(GetButton("btnLevel03"));
			listButtons.Add(GetButton("btnLevel04"));
			listButtons.Add(GetButton("btnLevel05"));
			listButtons.Add(GetButton("btnLevel06"));
			listButtons.Add(GetButton("btnLevel07"));
			listButtons.Add(GetButton("btnLevel08"));
			listButtons.Add(GetButton("btnLevel09"));
			listButtons.Add(GetButton("btnLevelBack"));
			// SetupLevels runs after the level group is shown, so that its star and lock objects
			// are active and GameObject.Find can reach them.
			SetupLevels();
			currCamera = goCameraLevels;
			break;
		case "setting":		
			HideGroup(goGroupMainMenu);
			HideGroup(goGroupChapter);
			HideGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			ShowGroup(goGroupSetting);
						
			listButtons.Add(GetButton("btnSettingsBack01"));
			listButtons.Add(GetButton("btnSettingsSound01"));
			listButtons.Add(GetButton("btnSettingsMusic01"));	
			// Called after the settings group is shown, so the toggles reflect the saved flags.
			SetupSettingButton();
			currCamera = goCameraSetting;
			break;
		case "logo":		
			HideGroup(goGroupMainMenu);
			HideGroup(goGroupChapter);
			HideGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			HideGroup(goGroupSetting);
			currCamera = goCameraLogo;		
			// The logo and authors screens show no group and register no buttons. Leaving them
			// goes through these click flags in ProcessControl.
			bMainMenuOnThouch2 = true;	
		break;
		
		case "autors":		
			HideGroup(goGroupMainMenu);
			HideGroup(goGroupChapter);
			HideGroup(goGroupMessageBox);
			HideGroup(goGroupLevels);
			HideGroup(goGroupSetting);
			currCamera = goCameraAutors;	
			bLogoOnThouch =true;
			break;
			
		default:
			Debug.LogError("menu " + _name + " dont found");
			break;
		}
		// Negating x and adding 180 to y produces the angles the main camera uses, matching
		// ProcessBlendCamera. Example: marker angles (10, 30, 0) give (-10, 210, 0).
		vCameraPos.x = currCamera.transform.position.x;
		vCameraPos.y = currCamera.transform.position.y;
		vCameraPos.z = currCamera.transform.position.z;
		vCameraAng.x = -currCamera.transform.eulerAngles.x;
		vCameraAng.y = 180 + currCamera.transform.eulerAngles.y;
		vCameraAng.z = currCamera.transform.eulerAngles.z;
		currentCamera = currCamera;
	}
	//==================== chapter ==================
	void NextChapter(bool bForward)
	{
		// Steps the chapter and starts the spin at 0 degrees. With two chapters the index wraps:
		// going back from 0 gives 1, and going forward from 1 gives 0.
		fChapterRotate = 0.0f;
		if(bForward){
			iCurrentChapter++;
		}else{
			iCurrentChapter--;
		}
		if(iCurrentChapter<0){iCurrentChapter =1;}
		if(iCurrentChapter>1){iCurrentChapter =0;}
		SetupChapterButton();
		Debug.Log("NextChapter " + iCurrentChapter);
	}
	void SetupChapterButton()
	{
		// Chapter 0 maps to the chapter1 material and chapter 1 to the chaptersoon material. A
		// failed load is logged, and the result is stored either way.
		string sPath= string.Empty;
		switch(iCurrentChapter){
		case 0:
			sPath = "MainMenu/Materials/chapter1";
			break;
		case 1:
			sPath = "MainMenu/Materials/chaptersoon";
			break;
		}
		Material _material = (Material)Resources.Load(sPath);
		if(null== _material){ Debug.LogError("Material " + sPath +" dont found");}
		materialNextChapter = _material;
	}
	//==================== settings ==================
	void SetupSettingButton()
	{
		
		// Both materials are loaded on every call. Each button shows the off material when its
		// player flag is set.
		Material _materialOn = (Material)Resources.Load("MainMenu/Materials/settings_on");
		Material _materialOff = (Material)Resources.Load("MainMenu/Materials/settings_off");
		
		if(player.bMusicOff){
			btnSettingsMusic.renderer.material =  _materialOff;
		}else{
			btnSettingsMusic.renderer.material =  _materialOn;
		}
		if(player.bSoundOff){
			btnSettingsSound.renderer.material =  _materialOff;
		}else{
			btnSettingsSound.renderer.material =  _materialOn;
		}
		
		
	}
	//==================== levels ==================
	void SetupLevels()
	{
		// For each of the ten levels, shows the first iStar star objects and hides the rest up to
		// three. Example: iStar 2 on level 4 shows Level04_Star01 and Level04_Star02 and hides
		// Level04_Star03.
		int _star =0;
		string _name = string.Empty;
		for(int i=0; i<10;i++){
			_star += player.currentChapter.Levels[i].iStar;
			// Every level is locked first, and the unlock pass below then opens a chain starting
			// from level 0.
			player.currentChapter.Levels[i].bLock = true;
			for(int j=0; j<player.currentChapter.Levels[i].iStar;j++){
				_name =  "Level0" + i +"_Star0" + (j+1);
				GameObject _obj = GameObject.Find(_name);												
				_obj.active = true;
			}
			for(int j=player.currentChapter.Levels[i].iStar; j<3;j++){				
				_name =  "Level0" + i +"_Star0" + (j+1);
				GameObject _obj = GameObject.Find(_name);												
				_obj.active = false;
			}
		}
		player.currentChapter.Levels[0].bLock = false;
		GameObject _lock0 = GameObject.Find("Lock0");
		_lock0.active = false;
		
		// Level i+1 unlocks when level i is unlocked and has at least one star; the first locked
		// level stops the chain. Example: stars 3, 1, 0 unlock levels 0, 1 and 2 only. Lock
		// objects are named Lock0 plus the level number, so level 1 uses Lock01.
		for(int i=0; i<9;i++){
			
			if(player.currentChapter.Levels[i].bLock) break;
			if(player.currentChapter.Levels[i].iStar >0){
				player.currentChapter.Levels[i+1].bLock = false;
				GameObject _lock = GameObject.Find("Lock0" + (i+1));
				_lock.active = false;
			}
		}
		
	}
	//==================== select player ================
	void SelectPlayer()
	{
		// Uses the flag set by SetupSelectPlayerList. A filled slot becomes the current profile,
		// is saved, and the camera heads to the main menu; an empty slot clears the current
		// profile.
		if(bSelectIsPlayer){
			player.currentProfile = player.Profiles[iPlayerSelect];
			player.Save();
			StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
		}else{
			player.currentProfile = null;
		}
	}
	void DeletePlayer()
	{
		// Rebuilds the profile list without the highlighted index and renumbers the survivors'
		// iProfile from zero. If the deleted profile was current, the current profile is cleared.
		// Example: deleting index 1 of A, B, C keeps A as 0 and C as 1.
		List<CPlayerProfile> newProfiles = new List<CPlayerProfile>();
		int iProfile = 0;
		int iCount = 0;
		foreach(var profile in player.Profiles){
			if(iPlayerSelect == iProfile){
				if(player.currentProfile == profile){
					player.currentProfile  = null;
				}
				iProfile++;
			}else{
				newProfiles.Add(profile);
				profile.iProfile = iCount;
				iCount++;
				iProfile++;
			}
		}
		player.Profiles = newProfiles;
		player.Save();
	}
	void RenameProfile()
	{
	}
	void ProcessRenameProfile()
	{
    }
	
	void SetupSelectPlayerList()
	{
		// Fills the four slot labels, writing "empty" past the profile count and wrapping the
		// highlighted slot in markers. The OK label reads Ok for a filled highlight and Create for
		// an empty one.
		GameObject[] _tm = new GameObject[4];
		_tm[0] = GameObject.Find("txtSPlayer0");
		_tm[1] = GameObject.Find("txtSPlayer1");
		_tm[2] = GameObject.Find("txtSPlayer2");
		_tm[3] = GameObject.Find("txtSPlayer3");
		
		for(int i=0;i<4;i++){
			string sName;
			bool bEmpty;
			if(i>=  player.Profiles.Count)
			{		
				sName = "empty";
				bEmpty = true;
			}else{			
				sName = player.Profiles[i].name;
				bEmpty = false;				
			}
			TextMesh _mesh = _tm[i].GetComponent<TextMesh>();			
			if(iPlayerSelect == i){
				mtSelectPlayer = _mesh;
				sName = "> " + sName + " <";
				bSelectIsPlayer = !bEmpty;
			}
			_mesh.text = sName;
		}	
		GameObject _obj = GameObject.Find("txtSOk");
		TextMesh _txt1 = _obj.GetComponent<TextMesh>();
		if(bSelectIsPlayer){
			selectProfile = player.Profiles[iPlayerSelect];
			_txt1.text = "Ok";
		}else{
			selectProfile = null;
			mtSelectPlayer = null;
			_txt1.text = "Create";
		}
	}
	GameObject RayTestMenu(Vector2 _v2)
	{
		// Casts from the screen point through Camera.main up to 3000 units and returns the nearest
		// hit object, or null.
		Ray _ray = Camera.main.ScreenPointToRay(_v2);
		RaycastHit _hit = new RaycastHit();
		if( Physics.Raycast(_ray,out _hit,3000)){
			return _hit.collider.gameObject;	
		}
		return null;	
	}
	void ProcessControl()
	{
		// A pressed button is scaled to 90% of its stored scale and tilted by these offsets from
		// its stored angles.
		Vector3 _scale = new Vector3(0.9f , 0.9f ,0.9f);
		Vector3 _angle = new Vector3(-3.5f, 0.1f, -3f);
		Vector3 _buff = new Vector3();
		
		// The hit is tested every frame but stored only on mouse-down, so goOldSelect can be any
		// hit object; the release dispatch acts only on names it lists.
		GameObject _down = RayTestMenu(Input.mousePosition);
		GameObject _up = null;
		
		if(Input.GetMouseButtonDown(0)){
			goOldSelect = _down;
			foreach (var go in listButtons) {
				CTrashButton _trbtn = go.GetComponent<CTrashButton>();
				if(_trbtn==null)continue;
				if(go==_down){
					_buff.x = _trbtn.vStartScale.x *_scale.x;
					_buff.y = _trbtn.vStartScale.y *_scale.y;
					_buff.z = _trbtn.vStartScale.z *_scale.z;
					_up = go;			
					go.transform.localScale = _buff;
					_buff.x = _trbtn.vStartAngle.x + _angle.x;
					_buff.y = _trbtn.vStartAngle.y + _angle.y;
					_buff.z = _trbtn.vStartAngle.z + _angle.z;
					go.transform.eulerAngles = _buff;
				}else{
					go.transform.localScale = _trbtn.vStartScale;
					go.transform.eulerAngles = _trbtn.vStartAngle;
				}
			}
		}
		// A click while one of these flags is set leaves the logo or authors screen. Each flag is
		// cleared before the blend starts, so it fires once.
		if(Input.GetMouseButtonDown(0)&&bMainMenuOnThouch){
			bMainMenuOnThouch =false;
			StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
			PlayClick();

			goCredits.active = false;
			greditsFon.active = false;
		}
		if(Input.GetMouseButtonDown(0)&&bMainMenuOnThouch2){
			bMainMenuOnThouch2 =false;
			goCameraTo2 = goCameraMainMenu;
			StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
			PlayClick();
			goCredits.active = false;
			greditsFon.active = false;
		}
		if(Input.GetMouseButtonDown(0)&&bLogoOnThouch){
			bLogoOnThouch =false;
			StartPlayCamera(currentCamera, goCameraLogo, "logo");
			PlayClick();
			goCredits.active =false;
			greditsFon.active =false;
		}
		// On release, every button returns to its stored pose and the object pressed at mouse-down
		// decides the action, even when the release happens elsewhere. A click sound plays for any
		// non-null pressed object, including names with no case.
		if(Input.GetMouseButtonUp(0)){
			foreach (var go in listButtons) {
				CTrashButton _trbtn = go.GetComponent<CTrashButton>();
				if(_trbtn==null)continue;
				go.transform.localScale = _trbtn.vStartScale;
				go.transform.eulerAngles = _trbtn.vStartAngle;
				
			}
			if(goOldSelect !=null)
			{
				PlayClick();
				switch(goOldSelect.name){
				case "btnNewGame":
					StartNewGame();
					break;
				case "btnContinue":
				case "BtnContinue":
					// Both spellings lead to the chapter screen, blending from the main menu
					// marker.
					StartPlayCamera(goCameraMainMenu,goCameraChapter,"chapter");
					break;
				case"btnChangePlayer":
					
					break;
				case "btnScore":
					break;
				case "btnSettings":
					StartPlayCamera(currentCamera,goCameraSetting,"setting");
					break;
				
				case "btnChapterBack":
					StartPlayCamera(goCameraChapter,goCameraMainMenu,"main_menu");
					break;
				case "btnPlayerBack":
					break;
				
				case "btnPlayerCreate":
					PlayerCreate();					
					break;
				
				case "btnEnterName":
					EnterProfileName();					
					break;
				
				case "btnSelectChapter":
					// Only chapter 0 can be entered; selecting the other chapter does nothing.
					if(iCurrentChapter==0){
						player.SetChapter(0);
						StartPlayCamera(currentCamera, goCameraLevels, "select_level");
					}					
					break;
				
				case "btnLevels":	
					StartPlayCamera(currentCamera, goCameraLevels, "select_level");	

					break;
				case "btnRetry":
					// Scene index 1 is loaded directly, as it is in StartLevel.
					Application.LoadLevel(1);
					break;
				case "btnMsgYes":
					onMessageBox(true);
					break;
				case "btnMsgNo":					
					onMessageBox(false);
					break;				
				
				case "btnSBack":				
					StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
					break;
					
				case "btnSOk":
					SelectPlayer();
					break;
				
				case "btnSRename":				
					RenameProfile();					
					break;
				
				case "btnSDel":			
					// Deletion waits for confirmation through the message box under the del_player
					// key.
					MessageBox("Are you sure?", "del_player");		
					break;
				
				case "btnSPlayer0":
					iPlayerSelect = 0;			
					SetupSelectPlayerList();										
					break;
				
				case "btnSPlayer1":		
					iPlayerSelect = 1;			
					SetupSelectPlayerList();										
					break;
				
				case "btnSPlayer2":		
					iPlayerSelect = 2;			
					SetupSelectPlayerList();										
					break;
					
				case "btnSPlayer3":		
					iPlayerSelect = 3;			
					SetupSelectPlayerList();										
					break;
					
				case "btnLevelBack":		
					StartPlayCamera(currentCamera,goCameraChapter,"chapter");										
					break;
					
				case "btnLevel00":
					StartLevel(0);
					break;
				
				case "btnLevel01":
					StartLevel(1);
					break;
					
				case "btnLevel02":
					StartLevel(2);
					break;
				case "btnLevel03":
					StartLevel(3);
					break;
				case "btnLevel04":
					StartLevel(4);
					break;
				
				case "btnLevel05":
					StartLevel(5);
					break;
					
				case "btnLevel06":
					StartLevel(6);
					break;
				case "btnLevel07":
					StartLevel(7);
					break;
				case "btnLevel08":
					StartLevel(8);
					break;
				
				case "btnLevel09":
					StartLevel(9);
					break;
				
				case "btnAchBack":
					StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");	
					break;
				
				case "btnSettingsBack01":
					StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");	
					break;
				
				case "btnCreditsBack":
					StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");	
					break;
				
				case "btnSettingsAutors":
					break;
					
				case "btnSettingsMusic01":
					// Each toggle is saved immediately. Music stops or starts at once, and a click
					// plays only when sound has just been turned back on.
					player.bMusicOff = !player.bMusicOff;
					player.Save();
					UpdateMusic();
					SetupSettingButton();
					break;
				case "btnSettingsSound01":
					player.bSoundOff = !player.bSoundOff;
					if(!player.bSoundOff) PlayClick();
					player.Save();
					SetupSettingButton();
					break;
				
				case "btnAutors":
					StartCredits();					
					break;
				case "btnChapterNext":
					NextChapter(true);					
					break;
				case "btnChapterPrev":		
					NextChapter(false);
					
					break;
				}
			}
		}
	}
	void StartCredits()
	{
		// Shows the credits and moves the GUITexture inset to y -2400, keeping x and size. Update
		// then raises it each frame.
		bCredits = true;
		goCredits.active = true;
		greditsFon.active = true;
		GUITexture _gt = goCredits.GetComponent<GUITexture>();
		Rect gr = new Rect();
		gr.x = _gt.pixelInset.x;
		gr.y = -2400;
		gr.height = _gt.pixelInset.height;
		gr.width = _gt.pixelInset.width;
		_gt.pixelInset = gr;
	}
	void UpdateMusic()
	{
		// Music is the AudioSource on the main camera, stopped or played according to
		// player.bMusicOff.
		AudioSource _source = Camera.mainCamera.GetComponent<AudioSource>();
		if(player.bMusicOff){
			_source.Stop();
		}else{
			_source.Play();
		}
	}
	void StartLevel(int iLevel)
	{
		// Locked levels ignore the click. Otherwise the chosen level and its index are stored on
		// the persistent player before scene 1 loads, and Start compares that index when the menu
		// comes back.
		if(player.currentChapter.Levels[iLevel].bLock){
			return;
		}
		CPlayerLevel _plevel = player.currentChapter.Levels[iLevel];
		player.currentLevel = _plevel;
		player.iCurrentLevel = iLevel;
		Application.LoadLevel(1);
		
		
	}
	void onMessageBox(bool bYes)
	{
		// Acts on the key MessageBox stored. For new_game, yes creates or clears a profile and no
		// returns to the main menu. For del_player, yes deletes the highlighted profile, and
		// neither answer starts a blend.
		switch(msg_key){
		case "new_game":
			if(bYes){
				PlayerCreate();			
			}else{
				StartPlayCamera(currentCamera,goCameraMainMenu,"main_menu");
			}
			break;
		case "del_player":
			if(bYes){
				DeletePlayer();
			}else{
				
			}
			break;
		}
	}
	void MessageBox(string _text , string _key)
	{
		// Text and key are stored before the blend, since SetupMenu reads msg_msg only when the
		// blend ends.
		msg_key = _key;
		msg_msg = _text;
		
		StartPlayCamera(currentCamera,goCameraMessageBox,"message_box");
		
	}
	/// <summary>
	/// Pending message box key and text, written by MessageBox and read by SetupMenu and
	/// onMessageBox.
	/// </summary>
	string msg_key;
	string msg_msg;
	void StartNewGame()
	{
		// With no current profile a new one is made at once; otherwise the player must first
		// confirm clearing the save.
		if(player.currentProfile  ==null){
			PlayerCreate();			
		}else{
			MessageBox("Clear save data?","new_game");
		}
	}
	void EnterProfileName()
	{
		
	}
	void ProcessProfileNameEnter()
	{
      }
	void SetbtnEnterName()
	{
		// Shows player.sProfileName on the txtEnterName label.
		GameObject _obj = GameObject.Find("txtEnterName");
		TextMesh _txt = _obj.GetComponent<TextMesh>();
		_txt.text = player.sProfileName;
	}
	
	void PlayerCreate()
	{
		// Creates a profile when none is current and otherwise clears the current one, then saves
		// and moves to the chapter screen.
		if(player.currentProfile == null){
			player.NewProfile();
		}else{
			player.ClearCurrentProfile();
		}
		player.Save();
		StartPlayCamera(currentCamera,goCameraChapter,"chapter");
	}
	void Update () {
		// While credits run they take over the frame. The inset rises 50 pixels per second and
		// stops at 1000, so starting from -2400 it settles after 68 seconds. A mouse release
		// closes the credits.
		if(bCredits){
			GUITexture _gt = goCredits.GetComponent<GUITexture>();
			Rect gr = new Rect();
			gr.x = _gt.pixelInset.x;
			gr.y  = _gt.pixelInset.y+ Time.deltaTime*50.0f;
			if(gr.y>1000.0f){
				gr.y =1000.0f;
			}
			gr.height = _gt.pixelInset.height;
			gr.width = _gt.pixelInset.width;
			_gt.pixelInset = gr;
			if(Input.GetMouseButtonUp(0)){
				PlayClick();
				goCredits.active = false;
				greditsFon.active = false;
				bCredits = false;
			}
			
			return;
		}
		// The chapter button spins at 600 degrees per second about its local z, a full turn in 0.6
		// seconds. Past 180 degrees the next chapter's material is swapped in once, and at 360 the
		// rest angles are restored.
		if(fChapterRotate!=-1){
			fChapterRotate+=Time.smoothDeltaTime*600.0f;
			if(fChapterRotate<360){
				btnSelectChapter.transform.localEulerAngles = new Vector3(vChapterRotate.x,vChapterRotate.y,vChapterRotate.z -fChapterRotate);
				if(fChapterRotate>=180&&null !=materialNextChapter){
					btnSelectChapter.renderer.material = materialNextChapter;
					materialNextChapter = null;
				}
			}else{
				btnSelectChapter.transform.localEulerAngles = new Vector3(vChapterRotate.x,vChapterRotate.y,vChapterRotate.z);
				fChapterRotate = -1;
			}
		}
		if(bProcessRenameProfile){ ProcessRenameProfile();}
		// During a blend, input, sway and the Escape check are all skipped.
		if (bPlayCamera){
			ProcessBlendCamera();
			return;
		}
		
		
		ProcessControl();
		
		// Idle sway around the stored marker pose: yaw swings by one degree with a period of about
		// 63 seconds, and x by half a unit with a period of about 31 seconds.
		fTime+=Time.deltaTime;
		
		Vector3 _ang = new Vector3();
		Vector3 _pos = new Vector3();
		_ang.x = vCameraAng.x;
		_ang.y = vCameraAng.y + Mathf.Sin(fTime*0.1f);
		_ang.z = vCameraAng.z;
		_pos.y = vCameraPos.y;
		_pos.x = vCameraPos.x - Mathf.Sin(fTime*0.2f)*0.5f;
		_pos.z = vCameraPos.z;
		Camera.mainCamera.transform.eulerAngles =  _ang;
		Camera.mainCamera.transform.position = _pos;
		EscapeKeyProcess();
	}
	
	public void PlayClick()
	{
		// Picks one of four click sounds at random. Random.Range with integer arguments excludes
		// the upper bound, giving indexes 0..3.
		string[] soundData = new string[]{"action/klik_1" , "action/klik_2" , "action/klik_3" , "action/klik_4" };
		PlaySound(soundData[UnityEngine.Random.Range(0,4)] );
	}
	public void  PlaySound(string _pref)
	{
		// Does nothing when sound is off. Otherwise it spawns the Sound/ prefab at the main
		// camera, adds CSound, and parents it to the camera so the sound follows camera moves.
		if(player.bSoundOff) return;
		
		GameObject _go = InstancePref("Sound/" + _pref, Camera.mainCamera.gameObject.transform.position, Quaternion.identity);

		_go.AddComponent<CSound>();
		_go.name = "Sound:" + _pref;
		_go.transform.parent = Camera.mainCamera.gameObject.transform;
	}
	GameObject InstancePref(string sPref, Vector3 _pos , Quaternion _rotate){
		
		// Loads and instantiates a resource by path, returning null after logging if either step
		// fails.
		GameObject _pref = (GameObject)Resources.Load(sPref);
		if(_pref  == null){
			Debug.LogError("dont create Resources.Load( " + sPref + " )");
			return null;
		}
		GameObject _go = (GameObject)Instantiate(_pref, _pos, _rotate);
		if(_go==null){
			Debug.LogError("dont instantiate " + sPref);
			return null;
		}
		return _go;
	}
	void EscapeKeyProcess(){
		// GetKey is true on every frame the key is held. It is checked only when no blend or
		// credits are running.
		if(Input.GetKey(KeyCode.Escape)){			
			Application.Quit();
		}
	}
}
