/*
 * Builds a level-select scene: a background image, a title label, eight level-range buttons and a
 * back button, all inside one panel under the scene root. The constructor builds the widgets in
 * horizontal layout, sets their text, then attaches each button to an AppMain handler.
 * SetWidgetLayout places the widgets for one of two design sizes and records the orientation that
 * the Showing and Shown handlers switch on. On Showing every button is hidden, and on Shown each
 * button gets a BunjeeJumpEffect started. ButtonShowWorkerOuter reads
 * AppMain.highscores.maxChallengeLevel and parks locked range buttons at X = -500, so it has to
 * run after any SetWidgetLayout call, which would put them back.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	/// <summary>
	/// Every widget is kept in a field so that layout, text, the show handlers and the unlock logic
	/// can reach it after construction.
	/// </summary>
	public class ChallengeModeScreen : Scene
	{
		private ImageBox ImageBox_1;
		private Label Label_1;
		private Button Back;
		private Button OneToTen;
		private Button ElevenToTwenty;
		private Button Twenty1To30;
		private Button Thirty1to40;
		private Button Forty1To50;
		private Button Fifty1;
		private Button Sixty1;
		private Button Seventy1;
		private Panel MainPanel;
		/// <summary>
		/// Orientation last applied by SetWidgetLayout; the Showing and Shown handlers branch on
		/// it, so it must be set before the scene is shown.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;

		/// <summary>
		/// Used by the constructor, so the scene always starts in the horizontal 960 by 544 layout.
		/// </summary>
		private void InitializeWidget ()
		{
			InitializeWidget (LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Creates, styles and parents every widget and hooks the show events, then lays out and
		/// sets text; those last two calls come at the end because they need the widgets to exist.
		/// </summary>
		private void InitializeWidget (LayoutOrientation orientation)
		{
			ImageBox_1 = new ImageBox ();
			Label_1 = new Label();
			Back = new Button ();
			OneToTen = new Button ();
			ElevenToTwenty = new Button ();
			Twenty1To30 = new Button ();
			Thirty1to40 = new Button ();
			Forty1To50 = new Button ();
			Fifty1 = new Button ();
			Sixty1 = new Button ();
			Seventy1 = new Button ();
			MainPanel = new Panel ();


			ImageBox_1.Image = new ImageAsset ("/Application/assets/stscreen4.png");
			ImageBox_1.Name = "ImageBox_1";


			
			Label_1.TextColor = new UIColor (0f, 0f, 0f, 1f);
			// Font size scales with AppMain.rwidth over AppMain.width, multiplying before
			// dividing; with rwidth 1920 and width 960 it is 30 * 1920 / 960 = 60. The buttons use
			// the same ratio with a base of 25.
			Label_1.Font = new UIFont (FontAlias.System, 30 * AppMain.rwidth / AppMain.width, FontStyle.Bold | FontStyle.Italic);
			Label_1.LineBreak = LineBreak.Character;
			Label_1.HorizontalAlignment = HorizontalAlignment.Center;
			Label_1.VerticalAlignment = VerticalAlignment.Top;
			Label_1.TextShadow = new TextShadowSettings () {
				Color = new UIColor (0.5019608f, 0.5019608f, 0.5019608f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 0f,
			};
			Label_1.Name = "Label_1";

			// Every button below gets this same style, black bold text with a white shadow offset
			// 2 by 2; only the name differs.
			Back.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Back.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Back.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Back.Name = "Back";
			
			OneToTen.TextColor = new UIColor (0f, 0f, 0f, 1f);
			OneToTen.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			OneToTen.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			OneToTen.Name = "OneToTen";
			
			ElevenToTwenty.TextColor = new UIColor (0f, 0f, 0f, 1f);
			ElevenToTwenty.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			ElevenToTwenty.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			ElevenToTwenty.Name = "ElevenToTwenty";
			
			Twenty1To30.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Twenty1To30.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Twenty1To30.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Twenty1To30.Name = "Twenty1To30";
			
			Thirty1to40.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Thirty1to40.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Thirty1to40.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Thirty1to40.Name = "Thirty1to40";
			
			Forty1To50.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Forty1To50.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Forty1To50.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Forty1To50.Name = "Forty1To50";
			
			Fifty1.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Fifty1.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Fifty1.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Fifty1.Name = "Fifty1";
			
			Sixty1.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Sixty1.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Sixty1.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Sixty1.Name = "Sixty1";
			
			Seventy1.TextColor = new UIColor (0f, 0f, 0f, 1f);
			Seventy1.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			Seventy1.TextShadow = new TextShadowSettings () {
				Color = new UIColor (1f, 1f, 1f, 1f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};
			Seventy1.Name = "Seventy1";

			MainPanel.BackgroundColor = new UIColor (0.6f, 0.6f, 0.6f, 1.0f);
			// Clipping limits drawing of children to the panel's bounds, which keeps buttons
			// parked at X = -500 by ButtonShowWorkerOuter from being drawn.
			MainPanel.Clip = true;
			// The background image is added first, ahead of the label and buttons.
			MainPanel.AddChildLast (ImageBox_1);
			MainPanel.AddChildLast (Label_1);
			MainPanel.AddChildLast (Back);
			MainPanel.AddChildLast (OneToTen);
			MainPanel.AddChildLast (ElevenToTwenty);
			MainPanel.AddChildLast (Twenty1To30);
			MainPanel.AddChildLast (Thirty1to40);
			MainPanel.AddChildLast (Forty1To50);
			MainPanel.AddChildLast (Fifty1);
			MainPanel.AddChildLast (Sixty1);
			MainPanel.AddChildLast (Seventy1);
			MainPanel.Name = "MainPanel";

			// The panel is the only child added to the scene root, so every widget is reached
			// through it.
			RootWidget.AddChildLast (MainPanel);
			// Handlers are attached each time InitializeWidget runs; a second call would attach
			// them twice.
			Showing += new EventHandler (onShowing);
			Shown += new EventHandler (onShown);
		
			
			SetWidgetLayout (orientation);
			
			UpdateLanguage ();
		}
		
		/// <summary>
		/// Sets the scene's design size and each widget's position, size and anchors for the given
		/// orientation; any value other than Vertical takes the 960 by 544 branch. It also sets
		/// Visible back to true and restores any X that ButtonShowWorkerOuter changed.
		/// </summary>
		public void SetWidgetLayout (LayoutOrientation orientation)
		{
			switch (orientation) {
			// Portrait design of 544 by 960, with the buttons 214 by 56 at about x 167.
			case LayoutOrientation.Vertical:
				DesignWidth = 544f;
				DesignHeight = 960f;
				{
					ImageBox_1.SetPosition (0f, 0f);
					ImageBox_1.SetSize (544f, 960f);
					ImageBox_1.Anchors = Anchors.None;
					ImageBox_1.Visible = true;
				}
				{
					Label_1.SetPosition (75f, 300f);
					Label_1.SetSize (398f, 36f);
					Label_1.Anchors = Anchors.None;
					Label_1.Visible = true;
				}
				{
					Back.SetPosition (167f, 581f);
					Back.SetSize (214f, 56f);
					Back.Anchors = Anchors.None;
					Back.Visible = true;
				}
				{
					OneToTen.SetPosition (167f, 525f);
					OneToTen.SetSize (214f, 56f);
					OneToTen.Anchors = Anchors.None;
					OneToTen.Visible = true;
				}
				{
					ElevenToTwenty.SetPosition (167f, 524f);
					ElevenToTwenty.SetSize (214f, 56f);
					ElevenToTwenty.Anchors = Anchors.None;
					ElevenToTwenty.Visible = true;
				}
				{
					Twenty1To30.SetPosition (167f, 525f);
					Twenty1To30.SetSize (214f, 56f);
					Twenty1To30.Anchors = Anchors.None;
					Twenty1To30.Visible = true;
				}
				{
					Thirty1to40.SetPosition (167f, 525f);
					Thirty1to40.SetSize (214f, 56f);
					Thirty1to40.Anchors = Anchors.None;
					Thirty1to40.Visible = true;
				}
				{
					Forty1To50.SetPosition (167f, 525f);
					Forty1To50.SetSize (214f, 56f);
					Forty1To50.Anchors = Anchors.None;
					Forty1To50.Visible = true;
				}
				{
					Fifty1.SetPosition (165f, 524f);
					Fifty1.SetSize (214f, 56f);
					Fifty1.Anchors = Anchors.None;
					Fifty1.Visible = true;
				}
				{
					Sixty1.SetPosition (167f, 525f);
					Sixty1.SetSize (214f, 56f);
					Sixty1.Anchors = Anchors.None;
					Sixty1.Visible = true;
				}
				{
					Seventy1.SetPosition (167f, 525f);
					Seventy1.SetSize (214f, 56f);
					Seventy1.Anchors = Anchors.None;
					Seventy1.Visible = true;
				}
				{
					MainPanel.SetPosition (0f, 0f);
					MainPanel.SetSize (544f, 960f);
					MainPanel.Anchors = Anchors.None;
					MainPanel.Visible = true;
				}
				break;
			// Landscape design: two columns of four range buttons, left at x 127 and right at x
			// 673, with rows at y 157, 224, 290 and 356; Back sits in the bottom-right corner.
			default:
				DesignWidth = 960f;
				DesignHeight = 544f;
				{
					ImageBox_1.SetPosition (0f, 0f);
					ImageBox_1.SetSize (960f, 544f);
					ImageBox_1.Anchors = Anchors.None;
					ImageBox_1.Visible = true;
				}
				{
					Label_1.SetPosition (332f, 171f);
					Label_1.SetSize (287f, 78f);
					Label_1.Anchors = Anchors.None;
					Label_1.Visible = true;
				}
				{
					Back.SetPosition (872f, 487f);
					Back.SetSize (86f, 58f);
					Back.Anchors = Anchors.None;
					Back.Visible = true;
				}
				{
					OneToTen.SetPosition (127f, 157f);
					OneToTen.SetSize (127f, 56f);
					OneToTen.Anchors = Anchors.None;
					OneToTen.Visible = true;
				}
				{
					ElevenToTwenty.SetPosition (127f, 224f);
					ElevenToTwenty.SetSize (127f, 56f);
					ElevenToTwenty.Anchors = Anchors.None;
					ElevenToTwenty.Visible = true;
				}
				{
					Twenty1To30.SetPosition (127f, 290f);
					Twenty1To30.SetSize (127f, 56f);
					Twenty1To30.Anchors = Anchors.None;
					Twenty1To30.Visible = true;
				}
				{
					Thirty1to40.SetPosition (127f, 356f);
					Thirty1to40.SetSize (127f, 56f);
					Thirty1to40.Anchors = Anchors.None;
					Thirty1to40.Visible = true;
				}
				{
					Forty1To50.SetPosition (673f, 157f);
					Forty1To50.SetSize (127f, 56f);
					Forty1To50.Anchors = Anchors.None;
					Forty1To50.Visible = true;
				}
				{
					Fifty1.SetPosition (673f, 224f);
					Fifty1.SetSize (127f, 56f);
					Fifty1.Anchors = Anchors.None;
					Fifty1.Visible = true;
				}
				{
					Sixty1.SetPosition (673f, 290f);
					Sixty1.SetSize (127f, 56f);
					Sixty1.Anchors = Anchors.None;
					Sixty1.Visible = true;
				}
				{
					Seventy1.SetPosition (673f, 356f);
					Seventy1.SetSize (127f, 56f);
					Seventy1.Anchors = Anchors.None;
					Seventy1.Visible = true;
				}
				{
					// The panel is offset 2 by 1 from the scene origin in this layout.
					MainPanel.SetPosition (2f, 1f);
					MainPanel.SetSize (960f, 544f);
					MainPanel.Anchors = Anchors.None;
					MainPanel.Visible = true;
				}
				break;
			}
			// Recorded last so the show handlers use the orientation the widgets were just placed
			// for.
			_currentLayoutOrientation = orientation;
		}
		
		/// <summary>
		/// Assigns fixed English text to the label and all nine buttons.
		/// </summary>
		public void UpdateLanguage ()
		{
			Label_1.Text = "Level Select";
			Back.Text = "Back";
			OneToTen.Text = "1 to 10";
			ElevenToTwenty.Text = "11 to 20";
			Twenty1To30.Text = "21 to 30";
			Thirty1to40.Text = "31 to 40";
			Forty1To50.Text = "41 to 50";
			Fifty1.Text = "51 to 60";
			Sixty1.Text = "61 to 70";
			Seventy1.Text = "71 to 80";
		}
		
		/// <summary>
		/// Runs before the scene appears and hides all nine buttons; both branches do the same, so
		/// orientation makes no difference here.
		/// </summary>
		private void onShowing (object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
			case LayoutOrientation.Vertical:
				Back.Visible = false;
				OneToTen.Visible = false;
				ElevenToTwenty.Visible = false;
				Twenty1To30.Visible = false;
				Thirty1to40.Visible = false;
				Forty1To50.Visible = false;
				Fifty1.Visible = false;
				Sixty1.Visible = false;
				Seventy1.Visible = false;
				break;
			default:
				Back.Visible = false;
				OneToTen.Visible = false;
				ElevenToTwenty.Visible = false;
				Twenty1To30.Visible = false;
				Thirty1to40.Visible = false;
				Forty1To50.Visible = false;
				Fifty1.Visible = false;
				Sixty1.Visible = false;
				Seventy1.Visible = false;
				break;
			}
		}
		
		/// <summary>
		/// Runs once the scene is shown and starts a new BunjeeJumpEffect on each of the nine
		/// buttons, one effect per widget; the label and image get none.
		/// </summary>
		private void onShown (object sender, EventArgs e)
		{
			switch (_currentLayoutOrientation) {
			case LayoutOrientation.Vertical:
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Back;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = OneToTen;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = ElevenToTwenty;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Twenty1To30;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Thirty1to40;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Forty1To50;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Fifty1;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Sixty1;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Seventy1;
					effect.Start ();
				}
				break;
			default:
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Back;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = OneToTen;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = ElevenToTwenty;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Twenty1To30;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Thirty1to40;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Forty1To50;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Fifty1;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Sixty1;
					effect.Start ();
				}
				{
					var effect = new BunjeeJumpEffect ();
					effect.Widget = Seventy1;
					effect.Start ();
				}
				break;
			}
		}
		/// <summary>
		/// InitializeWidget must run first because it creates the buttons that receive these
		/// handlers; each range button goes to its own AppMain handler and Back to the back
		/// handler.
		/// </summary>
		public ChallengeModeScreen ()
		{
			InitializeWidget ();
			OneToTen.ButtonAction += AppMain.HandleChallengeOneButtonAction;
			ElevenToTwenty.ButtonAction += AppMain.HandleChallengeTwoButtonAction;
			Twenty1To30.ButtonAction += AppMain.HandleChallenge3ButtonAction;
			Thirty1to40.ButtonAction += AppMain.HandleChallenge4ButtonAction;
			Forty1To50.ButtonAction += AppMain.HandleChallenge5ButtonAction;
			Fifty1.ButtonAction += AppMain.HandleChallenge6ButtonAction;
			Sixty1.ButtonAction += AppMain.HandleChallenge7ButtonAction;
			Seventy1.ButtonAction += AppMain.HandleChallenge8ButtonAction;
			Back.ButtonAction += AppMain.HandleChallengeBackButtonAction;
		}
		/// <summary>
		/// Adds nothing beyond calling the base Scene.OnShown.
		/// </summary>
		protected override void OnShown ()
		{
		
			base.OnShown ();
		}
		
		/// <summary>
		/// A range button for levels n+1 onward stays at X = -500 until maxChallengeLevel reaches
		/// n, and otherwise returns to its landscape column. With maxChallengeLevel 25, the 11 to
		/// 20 and 21 to 30 buttons are placed and those from 31 to 80 stay outside the panel.
		/// OneToTen and Back are not moved here.
		/// </summary>
		public void ButtonShowWorkerOuter()
		{
			if(AppMain.highscores.maxChallengeLevel<10)
			{
				ElevenToTwenty.X = -500;
			}
			else
			{
				// Left-column X of 127 scaled by rwidth over width, like the fonts; when rwidth
				// equals width it is the design value 127.
				ElevenToTwenty.X =  127*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<20)
			{
				Twenty1To30.X = -500;
			}
			else
			{
				Twenty1To30.X =  127*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<30)
			{
				Thirty1to40.X = -500;
			}
			else
			{
				Thirty1to40.X =  127*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<40)
			{
				Forty1To50.X = -500;
			}
			else
			{
				// Right-column X of 673, scaled the same way.
				Forty1To50.X =  673*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<50)
			{
				Fifty1.X = -500;
			}
			else
			{
				Fifty1.X =  673*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<60)
			{
				Sixty1.X = -500;
			}
			else
			{
				Sixty1.X =  673*(AppMain.rwidth)/(AppMain.width);
			}
			if(AppMain.highscores.maxChallengeLevel<70)
			{
				Seventy1.X = -500;
			}
			else
			{
				Seventy1.X =  673*(AppMain.rwidth)/(AppMain.width);
			}
			
		}
	}
}
