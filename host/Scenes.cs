// The build settings' scene list: LRSceneType index -> the root prefabs (Resources paths) that make the scene.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(0, "Splash", "Scenes/Splash/MUSplashUI");
		Engine.RegisterScene(1, "Main", "Scenes/Main/Managers", "Scenes/Main/MUMainUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(2, "Lobby", "Scenes/Lobby/MULobbyUI", "99_Common/Prefabs/TopStateUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(3, "Theme", "Scenes/Theme/MUThemeUI", "99_Common/Prefabs/TopStateUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(4, "Character", "Scenes/Character/MUCharacterUI", "99_Common/Prefabs/TopStateUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(5, "Gacha", "Scenes/Gacha/MUGachaUI", "99_Common/Prefabs/TopStateUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(6, "Stage", "Scenes/Stage/MUStageUI", "99_Common/Prefabs/TopStateUI_Stage", "Scenes/Main/EventSystem");
		Engine.RegisterScene(7, "InGame", "Scenes/InGame/InGameManager", "Scenes/InGame/Player", "Scenes/InGame/CameraSelector", "Scenes/InGame/IUInGameUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(8, "Tutorial", "Scenes/InGame/InGameManager", "Scenes/InGame/Player", "Scenes/InGame/CameraSelector", "Scenes/InGame/IUInGameUI", "Scenes/Main/EventSystem");
		Engine.RegisterScene(9, "Exit", "Scenes/Exit/MUExit");
		// the dev panel (MURushHack), after the LRSceneType names
		Engine.RegisterScene(14, "RushHack", "Scenes/Main/Managers", "Scenes/RushHack/MURushHack", "Scenes/Main/EventSystem");
	}
}
