/*
 * Tests UI scenes in this process after World.Ready. It checks what each scene shows and, through
 * Showing handlers, what is on screen while a scene is being shown before its buttons come in.
 */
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
				// The handler captures the screen while the scene is being shown: the button must
				// be absent then and present once SetScene returns.
				scenes[i].Showing += (sender, e) => showing = Device.Screen();
				UISystem.SetScene(scenes[i]);
				Assert.DoesNotContain(buttons[i], showing);
				Assert.Contains(buttons[i], Device.Screen());
			}
			World.Tap(746, 285);
			Assert.IsType<ChallengeModeScreen>(UISystem.CurrentScene);
		}

		[Fact]
		public void HowToPlayOpensAgainWithItsLastPageWhole()
		{
			UISystem.SetScene(new TitleUI());
			World.Tap(746, 347);
			Scene help = UISystem.CurrentScene;
			// Five taps take the help from page 1 through page 5 and then back to the title.
			for (int page = 2; page <= 6; page++)
				World.Tap(480, 515);
			string showing = null;
			help.Showing += (sender, e) => showing = Device.Screen();
			// When reopened, the help still shows page 5 whole at 0,0 during Showing, then starts
			// again at page 1.
			World.Tap(746, 347);
			Assert.Contains("ImageBox htp5.png 0,0", showing);
			Assert.Contains("ImageBox htp1.png 0,0", Device.Screen());
		}

		[Fact]
		public void EveryTaglineCanShow()
		{
			TitleUI title = new TitleUI();
			UISystem.SetScene(title);
			// UpdateLanguage is called until "W00t." shows, giving up after 5000 calls.
			for (int i = 0; i < 5000 && !Device.Screen().Contains("\"W00t.\""); i++)
				title.UpdateLanguage();
			Assert.Contains("Label \"W00t.\"", Device.Screen());
		}
	}
}
