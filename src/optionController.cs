/*
 * Runs an options screen: Awake reads saved settings from PlayerPrefs into bool fields, checkmark
 * renderers and the initialState indices, and Start then applies the board and far background
 * materials from those indices. Every frame Update starts coroutines that turn a tap, click or
 * Escape into a raycast or a scene change, and the name of the object hit picks the action.
 * Checkbox and cursor choices are written to PlayerPrefs at once. The two material indices are
 * written only by loadMainMenu or the restore button. Awake has to run before Start so that saved
 * indices are in place before any material is applied.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class optionController : MonoBehaviour
{
	public AudioClip tapSfx;
	public GameObject boardFrame;
	public Material[] boardMaterials;
	
	public GameObject farBGFrame;
	public Material[] farBGMaterials;

	/// <summary>
	/// Element 0 is the board material index and element 1 the far background index, so the array
	/// needs at least two entries; setActor changes them and loadMainMenu saves them.
	/// </summary>
	public int[] initialState;
	
	public bool setForLowLevelDevices;
	public GameObject checkMarkGfx;
	public bool setCameraFix;
	public GameObject checkMarkCamera;
	public bool setFullscreen;
	public GameObject checkMarkFullscreen;
	public bool setSfx;
	public GameObject checkMarkSfx;
	
	public GameObject cursorFrame;
	public Texture2D[] mouseCursorTextures;
	public GameObject[] mouseCursorObjects;

	
	private Resolution[] resolutions;
	private RaycastHit hitInfo;
	private Ray ray;
	
	public GameObject AvailableInFullPrefab;
	
	public virtual void  Awake (){
		     // Restores the saved settings //
		if(PlayerPrefs.GetInt("runForOldDevices") != 0){
			setForLowLevelDevices = true;
			checkMarkGfx.renderer.enabled = true;
		}else{
			setForLowLevelDevices = false;
			checkMarkGfx.renderer.enabled = false;
		}
		
		if(PlayerPrefs.GetInt("NoTurnAtAll") != 0){
			setCameraFix = true;
			checkMarkCamera.renderer.enabled = true;
		}else{
			setCameraFix = false;
			checkMarkCamera.renderer.enabled = false;
		}
		
		if(PlayerPrefs.GetInt("isFullScreen") != 0){
			setFullscreen = true;
			checkMarkFullscreen.renderer.enabled = true;
		}else{
			setFullscreen = false;
			checkMarkFullscreen.renderer.enabled = false;
		}
		
		if(PlayerPrefs.GetInt("soundEnabled") != 0){
			setSfx = true;
			checkMarkSfx.renderer.enabled = true;
		}else{
			setSfx = false;
			checkMarkSfx.renderer.enabled = false;
		}
		
		// The saved cursor is 1-based and 0 means nothing saved; a saved 3 selects
		// mouseCursorObjects[2] and mouseCursorTextures[2].
		if( PlayerPrefs.GetInt("SelectedCursor") != 0){
			int savedCursor = PlayerPrefs.GetInt("SelectedCursor");
			cursorFrame.transform.position = mouseCursorObjects[savedCursor-1].transform.position;
			// Copying the world position and then zeroing local z puts the frame over the chosen
			// icon while keeping it in its parent's plane.
			Vector3 localPos = cursorFrame.transform.localPosition;
			localPos.z = 0;
			cursorFrame.transform.localPosition = localPos;
			Cursor.SetCursor(mouseCursorTextures[savedCursor-1], Vector2.zero, CursorMode.Auto);
			
		}else{
			cursorFrame.transform.position = mouseCursorObjects[0].transform.position;
			Vector3 localPos = cursorFrame.transform.localPosition;
			localPos.z = 0;
			cursorFrame.transform.localPosition = localPos;
			Cursor.SetCursor(mouseCursorTextures[0], Vector2.zero, CursorMode.Auto);
			PlayerPrefs.SetInt("SelectedCursor",1);
		}
		
		
		// The HasKey checks keep the inspector values in initialState when nothing has been saved
		// yet.
		if(PlayerPrefs.HasKey("SelectedBoard"))
			initialState[0] = PlayerPrefs.GetInt("SelectedBoard");
		
		if(PlayerPrefs.HasKey("SelectedFarBG"))
			initialState[1] = PlayerPrefs.GetInt("SelectedFarBG");
	}
	
	public virtual void  Start (){

		// Each saved index must lie inside its material array, or this indexing fails.
		boardFrame.renderer.material = boardMaterials[initialState[0]];
		farBGFrame.renderer.material = farBGMaterials[initialState[1]];

		resolutions = Screen.resolutions;
		
	}
	
	/// <summary>
	/// Both coroutines start every frame, but each ends at once unless its input happened in that
	/// frame.
	/// </summary>
	public virtual void Update (){
		StartCoroutine_Auto(inputManager());
		StartCoroutine_Auto(exitWithBackKey());

	}
	
	public virtual IEnumerator  exitWithBackKey (){
		// Escape raises the fade flag, waits the shared loading delay, then saves the indices and
		// loads the menu.
		if(Input.GetKeyDown(KeyCode.Escape)){
			nowLoading.canFade = true;
			yield return new WaitForSeconds(musicPlayer.loadingDelay) ;
			loadMainMenu();
		}
	}
	
	public virtual void  changeMouseCursor (){
		// Number keys change only the system cursor texture; the frame and the saved
		// SelectedCursor stay as they are.
		if(Input.GetKeyUp(KeyCode.Alpha1)) Cursor.SetCursor(mouseCursorTextures[0], Vector2.zero, CursorMode.Auto) ;
		if(Input.GetKeyUp(KeyCode.Alpha2)) Cursor.SetCursor(mouseCursorTextures[1], Vector2.zero, CursorMode.Auto) ;
		if(Input.GetKeyUp(KeyCode.Alpha3)) Cursor.SetCursor(mouseCursorTextures[2], Vector2.zero, CursorMode.Auto) ;
		if(Input.GetKeyUp(KeyCode.Alpha4)) Cursor.SetCursor(mouseCursorTextures[3], Vector2.zero, CursorMode.Auto) ;
	}
	
	public virtual IEnumerator  inputManager (){
		// A touch that ended this frame is checked before a mouse release; with neither, the
		// coroutine stops without a raycast.
		if((Input.touches).Length > 0 && Input.touches[0].phase == TouchPhase.Ended){
			ray = Camera.main.ScreenPointToRay (Input.touches[0].position);
		}else if(Input.GetMouseButtonUp(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		}else{
			yield break;
		}
			
		if(Physics.Raycast(ray,out hitInfo)){
			GameObject objectHit  =  hitInfo.transform.gameObject;
			string objectHitName =  hitInfo.transform.gameObject.name;
			print (objectHitName);
			
			// Cases match the exact names of scene objects, so renaming an object in the scene
			// silently disables its action.
			switch(objectHitName){
				case "Arrow_L_01":
					StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
					// Limits 0 and 3 make the board wrap over four materials, so boardMaterials
					// needs at least four entries.
					setActor(boardFrame,0,-1,boardMaterials,0,3);					
					break;
				case "Arrow_R_01":
					StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
					setActor(boardFrame,0,+1,boardMaterials,0,3);
					break;
				case "Arrow_L_02":
					StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
					// Limits 0 and 8 make the far background wrap over nine materials, so
					// farBGMaterials needs at least nine entries.
					setActor(farBGFrame,1,-1,farBGMaterials,0,8);
					break;
				case "Arrow_R_02":
					StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
					setActor(farBGFrame,1,+1,farBGMaterials,0,8);
					break;
				case "Checkbox-Gfx":
					playSfx(tapSfx);
					setHardwareSettings();
					break;
				case "Checkbox-Camera":
					playSfx(tapSfx);
					setCameraFixed();
					break;
				case "Checkbox-FullScreen":
					playSfx(tapSfx);
					setFullscreenSettings();
					break;
				case "Checkbox-Sfx":
					playSfx(tapSfx);
					setSfxSettings();
					break;
				case "cursor-1":
					playSfx(tapSfx);
					cursorFrame.transform.position = mouseCursorObjects[0].transform.position;
					Vector3 localPos1 = cursorFrame.transform.localPosition;
					localPos1.z = 0;
					cursorFrame.transform.localPosition = localPos1;
					Cursor.SetCursor(mouseCursorTextures[0], Vector2.zero, CursorMode.Auto);
					PlayerPrefs.SetInt("SelectedCursor",1);
					break;
				case "cursor-2":
					playSfx(tapSfx);
					cursorFrame.transform.position = mouseCursorObjects[1].transform.position;
					Vector3 localPos2 = cursorFrame.transform.localPosition;
					localPos2.z = 0;
					cursorFrame.transform.localPosition = localPos2;
					Cursor.SetCursor(mouseCursorTextures[1], Vector2.zero, CursorMode.Auto);
					PlayerPrefs.SetInt("SelectedCursor",2);
					break;
				case "cursor-3":
					playSfx(tapSfx);
					cursorFrame.transform.position = mouseCursorObjects[2].transform.position;
					Vector3 localPos3 = cursorFrame.transform.localPosition;
					localPos3.z = 0;
					cursorFrame.transform.localPosition = localPos3;
					Cursor.SetCursor(mouseCursorTextures[2], Vector2.zero, CursorMode.Auto);
					PlayerPrefs.SetInt("SelectedCursor",3);
					break;
				case "cursor-4":
					playSfx(tapSfx);
					cursorFrame.transform.position = mouseCursorObjects[3].transform.position;
					Vector3 localPos4 = cursorFrame.transform.localPosition;
					localPos4.z = 0;
					cursorFrame.transform.localPosition = localPos4;
					Cursor.SetCursor(mouseCursorTextures[3], Vector2.zero, CursorMode.Auto);
					PlayerPrefs.SetInt("SelectedCursor",4);
					break;
				// Back loads the menu without writing initialState, so board and background
				// changes made since the last save are lost, while toggles and cursor were already
				// saved.
				case "BackButton":
					StartCoroutine_Auto(animateButton(objectHit, 2.21f, 2.7f, false));
					nowLoading.canFade = true;
					yield return new WaitForSeconds(musicPlayer.loadingDelay) ;
					Application.LoadLevel("Menu");
					break;
				case "SaveButton":
					// Save goes through loadMainMenu, which is the path that stores the two
					// material indices.
					StartCoroutine_Auto(animateButton(objectHit, 3.55f, 4.3f, false));
					nowLoading.canFade = true;
					yield return new WaitForSeconds(musicPlayer.loadingDelay) ;
					loadMainMenu();
					break;
				case "restoreButton":
					// Start and end scale are equal here, so the animation plays the tap sound but
					// leaves the scale unchanged.
					StartCoroutine_Auto(animateButton(objectHit, 3.55f, 3.55f, false));
					
					//reset board index//
					boardFrame.renderer.material = boardMaterials[0];
					farBGFrame.renderer.material = farBGMaterials[0];
					initialState[0] = 0 ;
					initialState[1] = 0 ;
					
					//reset saved board selection//
					PlayerPrefs.SetInt("SelectedBoard",0);
					PlayerPrefs.SetInt("SelectedFarBG",0);
					
					//reset device setting//
					setForLowLevelDevices = false;
					checkMarkGfx.renderer.enabled = false;
					PlayerPrefs.SetInt("runForOldDevices",0);
					
					//reset camera setting//
					setCameraFix = false;
					checkMarkCamera.renderer.enabled = false;
					PlayerPrefs.SetInt("NoTurnAtAll",0);
					
					//reset fullscreen setting//
					setFullscreen = true;
					Screen.fullScreen = true;
					checkMarkFullscreen.renderer.enabled = true;
					PlayerPrefs.SetInt("isFullScreen",1);

					//reset sfx setting//
					setSfx = true;
					checkMarkSfx.renderer.enabled = true;
					PlayerPrefs.SetInt("soundEnabled",1);
					// Sound is applied through the global listener volume, so it affects all
					// audio, not just this object.
					AudioListener.volume = 1;

					
					// reset cursor settings //
					cursorFrame.transform.position = mouseCursorObjects[0].transform.position;
					Vector3 localPos5 = cursorFrame.transform.localPosition;
					localPos5.z = 0;
					cursorFrame.transform.localPosition = localPos5;
					Cursor.SetCursor(mouseCursorTextures[0], Vector2.zero, CursorMode.Auto);
					PlayerPrefs.SetInt("SelectedCursor",1);
					
					break;
			}
		}
	}
	
	/// <summary>
	/// Each toggle method flips its bool, its checkmark and its PlayerPrefs key together, so the
	/// three stay in step.
	/// </summary>
	public virtual void  setSfxSettings (){
		if(setSfx){
			setSfx = false;
			checkMarkSfx.renderer.enabled = false;
			PlayerPrefs.SetInt("soundEnabled",0);
			AudioListener.volume = 0;
		
		}else{
			setSfx = true;
			checkMarkSfx.renderer.enabled = true;
			PlayerPrefs.SetInt("soundEnabled",1);
			AudioListener.volume = 1;
		
		}
	}
	
	public virtual void  setFullscreenSettings (){
		if(setFullscreen){
			// Sets a windowed 1152 by 720 resolution when leaving fullscreen, so the window has that
			// size.
			Screen.SetResolution (1152, 720,false);
			
			// Fullscreen is switched off after the windowed resolution has been requested.
			Screen.fullScreen = false;
			setFullscreen = false;
			checkMarkFullscreen.renderer.enabled = false;
			PlayerPrefs.SetInt("isFullScreen",0);
		}else{
			Screen.fullScreen = true;
			setFullscreen = true;
			checkMarkFullscreen.renderer.enabled = true;
			PlayerPrefs.SetInt("isFullScreen",1);
		}
	}
	
	/// <summary>
	/// Only the saved flag and the checkmark change here; the graphics setting itself is not
	/// applied in this method.
	/// </summary>
	public virtual void  setHardwareSettings (){
		if(setForLowLevelDevices){
			setForLowLevelDevices = false;
			checkMarkGfx.renderer.enabled = false;
			PlayerPrefs.SetInt("runForOldDevices",0);
		}else{
			setForLowLevelDevices = true;
			checkMarkGfx.renderer.enabled = true;
			PlayerPrefs.SetInt("runForOldDevices",1);
		}
	}
	
	/// <summary>
	/// Like the graphics toggle, this only stores the flag under NoTurnAtAll and shows the
	/// checkmark.
	/// </summary>
	public virtual void  setCameraFixed (){
		if(setCameraFix){
			setCameraFix = false;
			checkMarkCamera.renderer.enabled = false;
			PlayerPrefs.SetInt("NoTurnAtAll",0);
		}else{
			setCameraFix = true;
			checkMarkCamera.renderer.enabled = true;
			PlayerPrefs.SetInt("NoTurnAtAll",1);
		}
	}
	
	/// <summary>
	/// Wraps past either limit to the other: a board index of 3 with step +1 gives 4, which becomes
	/// 0, and an index of 0 with step -1 gives -1, which becomes 3. The float step is cast to int
	/// after the addition.
	/// </summary>
	public virtual void  setActor (GameObject _actor,int _actorIndex, float _step, Material[] _characterMaterials, int _limMin, int _limMax){
		int charIndex = (int)(initialState[_actorIndex] + _step);
		if(charIndex > _limMax) charIndex = _limMin;
		if(charIndex < _limMin) charIndex = _limMax;		
		initialState[_actorIndex] = charIndex;
		_actor.renderer.material = _characterMaterials[charIndex];
	}
	
	/// <summary>
	/// Scales x from start to end over about a twelfth of a second, because t grows by deltaTime
	/// times 12 each frame. It then scales back if x reached the end value. Y changes only when
	/// _animateY is true, and no call here asks for it.
	/// </summary>
	public virtual IEnumerator  animateButton (GameObject _object, float _startScale, float _endScale, bool _animateY){
		playSfx(tapSfx);
		float t = 0;
		while(t <= 1.0f){
			t += Time.deltaTime * 12;
			// SmoothStep clamps t, so the last frame leaves x exactly at _endScale even when t has
			// passed 1.
			float scaleEntering = Mathf.SmoothStep(_startScale, _endScale, t);
			Vector3 localscale  = _object.transform.localScale;
			localscale.x = scaleEntering;
			_object.transform.localScale = localscale;

			if(_animateY){
				float scaleEntering2 = Mathf.SmoothStep(_startScale, _endScale, t);
				Vector3 localscale2  = _object.transform.localScale ;
				localscale2.y = scaleEntering2;
				_object.transform.localScale = localscale2;		
			}			
			yield return null;	
		}
		
		float t2 = 0;
		// Because the first loop ends at exactly _endScale, this check passes unless something
		// else changed the scale during the animation.
		if(_object.transform.localScale.x >= _endScale){
			while(t2 <= 1.0f){
				t2 += Time.deltaTime * 12;
				float scaleEntering = Mathf.SmoothStep(_endScale, _startScale, t2);
				Vector3 localscale  = _object.transform.localScale;
				localscale.x = scaleEntering;
				_object.transform.localScale = localscale;
			
			if(_animateY){
				float scaleEntering2 = Mathf.SmoothStep(_endScale, _startScale, t2);
				Vector3 localscale2  = _object.transform.localScale ;
				localscale2.y = scaleEntering2;
				_object.transform.localScale = localscale2;		
				}			
				yield return null;	
			}
		}	
	}
	
	/// <summary>
	/// Writes both material indices before loading, so the menu scene can read the chosen board and
	/// background.
	/// </summary>
	public virtual void  loadMainMenu (){
		PlayerPrefs.SetInt("SelectedBoard",initialState[0]);
		PlayerPrefs.SetInt("SelectedFarBG",initialState[1]);
		print("Save done. Loading main game........")	;
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Play starts only when the source is idle, so taps during playback do not start the sound
	/// again.
	/// </summary>
	public virtual void  playSfx (AudioClip _sfx){
		audio.clip = _sfx;
		if(!audio.isPlaying) audio.Play();
	}
	
	public virtual void  createDemoText (){
		// Places the prefab at the origin with z -5 and gives it this object's rotation.
		Instantiate(AvailableInFullPrefab, new Vector3(0, 0, -5), transform.rotation) ;
	}
}
