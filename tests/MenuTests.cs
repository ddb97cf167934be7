using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void menuStartShowsFirstRunThenSavedProgress()
	{
		Assert.Equal("0", menu.pointsLabel.text);
		Assert.Equal(0.2f, menu.rotationSenstivitySlider.value, 4);
		Assert.True(menu.map01On.activeSelf && menu.map02Off.activeSelf && !menu.map01Off.activeSelf && !menu.map02On.activeSelf);
		Assert.True(menu.lockSpritesLevels01[0].activeSelf);
		Assert.False(menu.weapon01Labels[0].activeSelf);
		Assert.True(PlayerPrefs.HasKey("MedicKits"));
		Assert.Contains("Music: MenuMusic", printed);

		PlayerPrefs.SetInt("Points", 3000);
		PlayerPrefs.SetFloat("RotationSenstibity", 5);
		PlayerPrefs.SetInt("MapOn", 0);
		PlayerPrefs.SetInt("unloackedLevelsStage02CTS", 3);
		PlayerPrefs.SetInt("unlockedM16", 1);
		restart();
		Assert.Equal("3000", menu.pointsLabel.text);
		Assert.Equal(0.5f, menu.rotationSenstivitySlider.value, 4);
		Assert.True(menu.map01Off.activeSelf && menu.map02On.activeSelf && !menu.map01On.activeSelf);
		Assert.False(menu.lockSpritesLevels02[0].activeSelf || menu.lockSpritesLevels02[1].activeSelf);
		Assert.True(menu.lockSpritesLevels02[2].activeSelf && menu.lockSpritesLevels01[0].activeSelf);
		Assert.True(menu.weapon02Labels[0].activeSelf && !menu.weapon02Labels[1].activeSelf);
	}
}
