/*
 * Runs a character-select screen with four slots, each showing one of three material choices.
 * Update starts a tap coroutine every frame. It raycasts from the main camera and acts on the name
 * of the object hit: arrows step a slot's choice back or forward, and the start object saves the
 * choices and loads the game scene. initialState holds the selection: Start reads it, setActor
 * changes it and loadMainGame saves it.
 */
using System;

[Serializable]
public class inputController : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip tapSfx;
	public UnityEngine.GameObject[] imageFrames;
	public UnityEngine.Material[] characterMaterials_01;
	public UnityEngine.Material[] characterMaterials_02;
	public UnityEngine.Material[] characterMaterials_03;
	public UnityEngine.Material[] characterMaterials_04;
	/// <summary>
	/// Current choice for each of the four slots. Start uses the first four entries directly as
	/// material indices, so their inspector values must be valid for the matching arrays.
	/// </summary>
	public int[] initialState;
	public UnityEngine.GameObject startButton;
	public UnityEngine.GameObject AvailableInFullPrefab;
	private UnityEngine.RaycastHit hitInfo;
	private UnityEngine.Ray ray;
	public virtual void Start()
	{
		imageFrames[0].renderer.material = characterMaterials_01[initialState[0]];
		imageFrames[1].renderer.material = characterMaterials_02[initialState[1]];
		imageFrames[2].renderer.material = characterMaterials_03[initialState[2]];
		imageFrames[3].renderer.material = characterMaterials_04[initialState[3]];
	}

	public virtual void Update()
	{
		// Both coroutines are started anew every frame, and each ends at once unless its input
		// fired that frame. A start tap therefore leaves its own copy waiting through the delays.
		StartCoroutine_Auto(inputManager());
		StartCoroutine_Auto(exitWithBackKey());
	}

	public virtual System.Collections.IEnumerator exitWithBackKey()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			nowLoading.canFade = true;
			yield return new UnityEngine.WaitForSeconds(musicPlayer.loadingDelay);
			UnityEngine.Application.LoadLevel("Menu");
		}
	}

	public virtual System.Collections.IEnumerator inputManager()
	{
		// Only a touch that ended this frame or a left mouse release counts as a tap; otherwise
		// the coroutine stops before any raycast.
		if (UnityEngine.Input.touches.Length > 0 && UnityEngine.Input.touches[0].phase == UnityEngine.TouchPhase.Ended)
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.touches[0].position);
		else if (UnityEngine.Input.GetMouseButtonUp(0))
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
		else
			yield break;

		if (UnityEngine.Physics.Raycast(ray, out hitInfo))
		{
			UnityEngine.GameObject objectHit = hitInfo.transform.gameObject;
			string objectHitName = hitInfo.transform.gameObject.name;
			switch (objectHitName)
			{
			// In each arrow pair, L steps its slot by -1 and R by +1, passing that slot's frame,
			// index and material array together.
			case "Arrow_L_01":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[0], 0, -1, characterMaterials_01);
				break;
			case "Arrow_R_01":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[0], 0, 1, characterMaterials_01);
				break;
			case "Arrow_L_02":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[1], 1, -1, characterMaterials_02);
				break;
			case "Arrow_R_02":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[1], 1, 1, characterMaterials_02);
				break;
			case "Arrow_L_03":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[2], 2, -1, characterMaterials_03);
				break;
			case "Arrow_R_03":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[2], 2, 1, characterMaterials_03);
				break;
			case "Arrow_L_04":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[3], 3, -1, characterMaterials_04);
				break;
			case "Arrow_R_04":
				StartCoroutine_Auto(animateButton(objectHit, 1.5f, 1.9f, false));
				setActor(imageFrames[3], 3, 1, characterMaterials_04);
				break;
			// The start press pulses on both axes. It then waits 0.8 seconds before raising the
			// fade flag, and waits loadingDelay more before saving and loading.
			case "StartBTN":
				StartCoroutine_Auto(animateButton(objectHit, 2.3f, 2.8f, true));
				yield return new UnityEngine.WaitForSeconds(0.8f);
				nowLoading.canFade = true;
				yield return new UnityEngine.WaitForSeconds(musicPlayer.loadingDelay);
				loadMainGame();
				break;
			}
		}
	}

	public virtual void setActor(UnityEngine.GameObject _actor, int _actorIndex, float _step, UnityEngine.Material[] _characterMaterials)
	{
		// Adds the step and wraps the result into 0..2. From 2, a +1 step gives 3, which wraps to
		// 0. From 0, a -1 step gives -1, which wraps to 2. Each material array needs at least
		// three entries.
		int actorIndex = (int)(initialState[_actorIndex] + _step);
		if (actorIndex > 2)
			actorIndex = 0;
		if (actorIndex < 0)
			actorIndex = 2;
		initialState[_actorIndex] = actorIndex;
		_actor.renderer.material = _characterMaterials[actorIndex];
		// After every change, the start object is hidden only when all four slots are on choice 2,
		// and shown otherwise.
		if (initialState[0] == 2 && initialState[1] == 2 && initialState[2] == 2 && initialState[3] == 2)
			activeStartButton(false);
		else
			activeStartButton(true);
	}

	public virtual System.Collections.IEnumerator animateButton(UnityEngine.GameObject _object, float _startScale, float _endScale, bool _animateY)
	{
		playSfx(tapSfx);
		float t = 0;
		// t rises by twelve times the frame time, so each half of the pulse lasts about a twelfth
		// of a second. On the last pass t is above 1, which SmoothStep clamps, leaving x exactly
		// at _endScale.
		while (t <= 1.0f)
		{
			t += UnityEngine.Time.deltaTime * 12;
			float x = UnityEngine.Mathf.SmoothStep(_startScale, _endScale, t);
			UnityEngine.Vector3 scale = _object.transform.localScale;
			scale.x = x;
			_object.transform.localScale = scale;
			if (_animateY)
			{
				float y = UnityEngine.Mathf.SmoothStep(_startScale, _endScale, t);
				scale = _object.transform.localScale;
				scale.y = y;
				_object.transform.localScale = scale;
			}
			yield return null;
		}
		float r = 0;
		// The shrink back runs only if x reached _endScale during the grow.
		if (_object.transform.localScale.x >= _endScale)
		{
			while (r <= 1.0f)
			{
				r += UnityEngine.Time.deltaTime * 12;
				float x = UnityEngine.Mathf.SmoothStep(_endScale, _startScale, r);
				UnityEngine.Vector3 scale = _object.transform.localScale;
				scale.x = x;
				_object.transform.localScale = scale;
				if (_animateY)
				{
					float y = UnityEngine.Mathf.SmoothStep(_endScale, _startScale, r);
					scale = _object.transform.localScale;
					scale.y = y;
					_object.transform.localScale = scale;
				}
				yield return null;
			}
		}
	}

	public virtual void loadMainGame()
	{
		// Saves the choices under PLAYER_1 to PLAYER_4, where key number i holds initialState[i -
		// 1].
		for (int i = 1; i < 5; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("PLAYER_" + i, initialState[i - 1]);
		}
		print("Save done. Loading main game........");
		UnityEngine.Application.LoadLevel("Game");
	}

	public virtual void activeStartButton(bool _state)
	{
		startButton.SetActive(_state);
	}

	public virtual void playSfx(UnityEngine.AudioClip _sfx)
	{
		// Uses this object's AudioSource. The clip is assigned on every call, but Play starts only
		// when the source is idle.
		audio.clip = _sfx;
		if (!audio.isPlaying)
			audio.Play();
	}

	public virtual void createDemoText()
	{
		// Spawns a copy of the prefab at (0, 0, -5) with this object's rotation.
		UnityEngine.Object.Instantiate(AvailableInFullPrefab, new UnityEngine.Vector3(0, 0, -5), transform.rotation);
	}
}
