/*
 * Checks the title screen's two buttons by pressing them through Scenes.buttons or GameStart,
 * advancing time with Run and then reading the loaded scene and PlayerPrefs. A saved
 * PlayerSceneName decides both whether a Continue object appears and which scene loading resumes.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Frames
{
	[Fact]
	public void NewGameClearsTheSaveAndLoadsIndoor1ASecondAfterThePress()
	{
		PlayerPrefs.SetString("PlayerSceneName", "Indoor3");
		PlayerPrefs.SetInt("FLAGDoor1", 1);
		Load("title2");

		Scenes.buttons["newgame"](null);
		// The two runs bracket the load: the scene is still title2 at 0.9 s and is Indoor1 by 1.1
		// s.
		Run(0.9f);
		Assert.Equal("title2", Application.loadedLevelName);
		Run(0.2f);

		Assert.Equal("Indoor1", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("FLAGDoor1"));
		Assert.Equal(1, PlayerPrefs.GetInt("WeaponPower"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("FireRate"));
		Assert.Equal(20, PlayerPrefs.GetInt("ItemTAMA"));
		Assert.Equal("普通", PlayerPrefs.GetString("SOUBI"));
		// The fade's sound outlives the load and goes after 5 s.
		Assert.NotNull(GameObject.Find("otonotane"));
		Run(4);
		Assert.Null(GameObject.Find("otonotane"));
	}

	[Fact]
	public void LoadGameResumesTheSavedSceneElseIndoor1WithoutAContinueButton()
	{
		PlayerPrefs.SetString("PlayerSceneName", "Indoor3");
		Load("title2");
		Assert.NotNull(GameObject.Find("Continue"));
		Scenes.buttons["loadgame"](null);
		Run(1.1f);
		Assert.Equal("Indoor3", Application.loadedLevelName);

		PlayerPrefs.DeleteAll();
		Load("title2");
		Assert.Null(GameObject.Find("Continue"));
		// With no save, LoadGameClick still works and reaches Indoor1 within one 1/60 s frame,
		// unlike the roughly 1 s wait when a save exists.
		Find<GameStart>("Canvas").LoadGameClick();
		Run(1f / 60);
		Assert.Equal("Indoor1", Application.loadedLevelName);
	}
}
