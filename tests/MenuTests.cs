using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	void Open()
	{
		Engine.AddScene("MainMenu3D", MainMenu3D.Build);
		Application.LoadLevel("MainMenu3D");
		Engine.Step();
	}

	[Fact]
	public void PlayClicksThenResetsAndLoadsLevelSelection()
	{
		Open();
		StaticVariables.mScore = 7;
		StaticVariables.time = 3;
		Host.Press(GameObject.Find("Play"), true);
		Assert.True(Host.Playing("buttonClick"));
		Assert.Equal(7, StaticVariables.mScore);
		Host.Press(GameObject.Find("Play"), false);
		Assert.Equal(0, StaticVariables.mScore);
		Assert.Equal(240, StaticVariables.time);
		Assert.Equal("levelSelecetion", Application.loadedLevelName);
	}
}
