using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.UI;
using Xunit;

namespace Bounce.Tests
{
	public class ScreenTests
	{
		public ScreenTests() { World.Ready(); }

		[Fact]
		public void TheLoadScreenShowsItsImageAndNote()
		{
			UISystem.SetScene(new LoadScreen());
			string screen = Device.Screen();
			Assert.StartsWith("LoadScreen\n", screen);
			Assert.Contains("Label \"Loading...\"", screen);
			Assert.Contains("ImageBox stscreen4.png", screen);
		}

		[Fact]
		public void TheTitleAndLevelSelectHideTheirButtonsWhileShowingAndBringThemIn()
		{
			Scene[] scenes = { new TitleUI(), new ChallengeModeScreen() };
			string[] buttons = { "Button \"Start Game\"", "Button \"1 to 10\"" };
			for (int i = 0; i < scenes.Length; i++) {
				string showing = null;
				scenes[i].Showing += (sender, e) => showing = Device.Screen();
				UISystem.SetScene(scenes[i]);
				Assert.DoesNotContain(buttons[i], showing);
				Assert.Contains(buttons[i], Device.Screen());
			}
			World.Tap(746, 285);
			Assert.IsType<ChallengeModeScreen>(UISystem.CurrentScene);
		}

		[Fact]
		public void EveryTaglineCanShow()
		{
			TitleUI title = new TitleUI();
			UISystem.SetScene(title);
			for (int i = 0; i < 5000 && !Device.Screen().Contains("\"W00t.\""); i++)
				title.UpdateLanguage();
			Assert.Contains("Label \"W00t.\"", Device.Screen());
		}
	}
}
