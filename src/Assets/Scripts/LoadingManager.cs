/*
 * Fades a full-screen sprite in while a scene loads and out again afterwards, through a single
 * static instance set in Awake. SceneChangeStart begins an async load that is held back from
 * activation. Update raises the alpha and activates the scene once progress reaches 0.9 and at
 * least one second has passed. SceneChangeDummyStart starts no async load; after one second Update
 * loads the Game scene directly. While no change is running, the alpha falls each frame until the
 * sprite is hidden.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
	public static LoadingManager instance;

	[SerializeField]
	private UISprite fadeAllUISprite;

	private float progressPlus;

	public static bool SceneChange;

	public static string LoadingName = "Game";

	public static AsyncOperation Async;

	private float nowAlpha;

	private bool force;

	private void Awake()
	{
		instance = this;
	}

	private void Update()
	{
		if (!SceneChange)
		{
			instance.nowAlpha -= Time.deltaTime;
			if (instance.nowAlpha < 0f)
			{
				instance.nowAlpha = 0f;
				instance.fadeAllUISprite.gameObject.SetActive(false);
			}
		}
		instance.fadeAllUISprite.color = new Color(1f, 1f, 1f, instance.nowAlpha);
		if (!SceneChange)
		{
			return;
		}
		progressPlus += Time.deltaTime;
		nowAlpha += Time.deltaTime;
		if (nowAlpha > 1f)
		{
			nowAlpha = 1f;
		}
		if (instance.force && progressPlus > 1f)
		{
			SceneChange = false;
			progressPlus = 0f;
			nowAlpha = 1f;
			instance.force = false;
			Application.LoadLevel("Game");
		}
		// Unity halts async progress at 0.9 while allowSceneActivation is false, so 0.9 marks the
		// load as ready.
		if (Async != null && Async.progress >= 0.9f && progressPlus > 1f)
		{
			Async.allowSceneActivation = true;
			SceneChange = false;
			progressPlus = 0f;
			nowAlpha = 1f;
			instance.force = false;
		}
	}

	public static void SceneChangeStart(string sceneName)
	{
		if (!SceneChange)
		{
			SceneChange = true;
			Async = Application.LoadLevelAsync(sceneName);
			Async.allowSceneActivation = false;
			instance.nowAlpha = 0f;
			instance.fadeAllUISprite.color = new Color(1f, 1f, 1f, instance.nowAlpha);
			instance.fadeAllUISprite.gameObject.SetActive(true);
		}
	}

	public static void SceneChangeDummyStart(string sceneName)
	{
		if (!SceneChange)
		{
			SceneChange = true;
			instance.nowAlpha = 0f;
			instance.fadeAllUISprite.color = new Color(1f, 1f, 1f, instance.nowAlpha);
			instance.fadeAllUISprite.gameObject.SetActive(true);
			instance.force = true;
		}
	}
}
