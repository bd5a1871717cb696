using UnityEngine;
using Xunit;

public class PlayTests : Scene
{
	[Fact]
	public void DogCatchesTheCatThatRunsFromIt()
	{
		Level level = new Level();
		Run(1.1f);
		Level.Touch(400, 240, TouchPhase.Ended);
		Run(0.3f);
		Level.Touch(160, 144, TouchPhase.Began);
		for (int i = 0; i < 100 && !level.caughtUI.activeSelf; i++) { Level.Touch(160, 194, TouchPhase.Moved); Host.Step(0.05f); }
		Assert.True(level.caughtUI.activeSelf);
		Assert.Equal(2100, PlayerPrefs.GetInt("HighScore"));
	}
}
