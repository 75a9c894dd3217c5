// The scene type under the names the handlers use.
global using GameSceneType = GameApp.GameSceneType;
global using eGameSceneType = GameApp.GameSceneType;
global using GameScene = GameApp.GameSceneType;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's root object: it lives across scenes, creates what the title scene holds (the network, the
/// rules, the log reporter, the ads), registers the analytics back ends, knows which scene is on and moves
/// between them, each scene with its own interface. The login's data is loaded in the lobby scene (Login),
/// before its window opens.
/// </summary>
public class GameApp : MonoBehaviour
{
	public enum GameSceneType
	{
		Title,
		Lobby,
		Dungeon,
		TITLE = Title,
		StartScene = Title,
		Login = Lobby,
	}

	private static GameApp _instance;

	public static GameApp instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<GameApp>();
			return _instance;
		}
	}

	public GameSceneType gameSceneType = GameSceneType.Title;

	private void Awake()
	{
		_instance = this;
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		IXMERO.Tracking.AnalyticsDispatcher.instance.RegisterDefaultServices();
		KeepAcrossScenes<IXMERO.Ads.AdMediation>();
		KeepAcrossScenes<NetworkManager>();
		KeepAcrossScenes<GameRule>();
		KeepAcrossScenes<LogReporter>();
		KeepAcrossScenes<IXMERO.Banner.BannerManager>();
		if (FindObjectOfType<GUIManager>() == null)
			CreateScene();
	}

	private static void KeepAcrossScenes<T>() where T : Component
	{
		if (FindObjectOfType<T>() != null)
			return;
		GameObject holder = new GameObject(typeof(T).Name);
		DontDestroyOnLoad(holder);
		holder.AddComponent<T>();
	}

	public void ChangeScene(GameSceneType sceneType)
	{
		gameSceneType = sceneType;
		SceneManager.LoadScene(sceneType.ToString());
		CreateScene();
	}

	private void CreateScene()
	{
		new GameObject("UI Root").AddComponent<GUIManager>();
		if (gameSceneType == GameSceneType.Title)
			new GameObject("TitleSceneManager").AddComponent<TitleSceneManager>();
	}

	public void LogOut(LogOutType logOutType)
	{
		NetworkManager.instance.ProcessLogoutWithNPA(logOutType);
	}

	public void RegisterAccount()
	{
		NetworkManager.instance.RegisterWithNPA();
	}

	public void RestoreGameStage(bool useReborn)
	{
		ChangeScene(GameSceneType.Dungeon);
	}

	public static void QuitApplication()
	{
		Application.Quit();
	}
}
