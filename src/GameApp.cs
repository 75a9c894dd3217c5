// The scene type under the names the handlers use.
global using GameSceneType = GameApp.GameSceneType;
global using eGameSceneType = GameApp.GameSceneType;
global using GameScene = GameApp.GameSceneType;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// The game's root object: it lives across scenes, knows which scene is on, and moves between them.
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
		Login = Title,
		Main = Lobby,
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

	public void ChangeScene(GameSceneType sceneType)
	{
		gameSceneType = sceneType;
		SceneManager.LoadScene(sceneType.ToString());
	}

	public void LogOut(LogOutType logOutType)
	{
		NetworkManager.instance.ProcessLogoutWithNPA(logOutType);
	}

	public void RegisterAccount()
	{
		NetworkManager.instance.RegisterWithNPA();
	}

	/// <summary>Enters the dungeon scene again to go on with the run the snapshot holds.</summary>
	public void RestoreGameStage(bool useReborn)
	{
		ChangeScene(GameSceneType.Dungeon);
	}

	public static void QuitApplication()
	{
		Application.Quit();
	}
}
