using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void PlayOpensTheLevelPanelWithLevelOneAloneOnAFirstLaunch () {
		MenuGUI menu = null;
		UnlockLevels levels = null;
		PlayerLoop.buildScene = index => {
			menu = new GameObject("Menu").AddComponent<MenuGUI>();
			GameObject[] objects = new[] { "MenuPanel", "ExitPanel", "SelectCarPanel", "LevelPanel", "LoadingPanel", "Next", "Previous", "car1", "car2", "car3", "car4", "car5" }.Select(n => new GameObject(n)).ToArray();
			menu.MenuPanel = objects[0]; menu.ExitPanel = objects[1]; menu.SelectCarPanel = objects[2]; menu.LevelPanel = objects[3]; menu.LoadingPanel = objects[4];
			menu.NextButton = objects[5]; menu.PreviousButton = objects[6];
			menu.car1 = objects[7]; menu.car2 = objects[8]; menu.car3 = objects[9]; menu.car4 = objects[10]; menu.car5 = objects[11];
			menu.soundButton = new GameObject("Sound").AddComponent<Button>();
			menu.soundButton.gameObject.AddComponent<Image>();
			for(int i = 1; i < 5; i++) objects[i].SetActive(false);
			levels = menu.LevelPanel.AddComponent<UnlockLevels>();
			levels.levelButtons = Enumerable.Range(0, 6).Select(i => new GameObject("Level").AddComponent<Button>()).ToArray();
			levels.locks = Enumerable.Range(0, 6).Select(i => new GameObject("Lock")).ToArray();
			foreach(Button b in levels.levelButtons) b.interactable = false;
		};
		PlayerLoop.Load(1);
		PlayerLoop.Frame(1 / 60f);

		menu.Play();
		PlayerLoop.Frame(1 / 60f);

		Assert.False(menu.MenuPanel.activeSelf);
		Assert.True(menu.LevelPanel.activeSelf);
		Assert.Equal(new[] { true, false, false, false, false, false }, levels.levelButtons.Select(b => b.interactable));
		Assert.Equal(new[] { false, true, true, true, true, true }, levels.locks.Select(l => l.activeSelf));
	}
}
