/*
 * Builds the title screen scene: a full-screen background image, a randomly chosen tagline label
 * and six menu buttons, all inside one panel. The constructor runs InitializeWidget, which creates
 * every widget, styles it, nests it under the panel and root widget, subscribes the Showing and
 * Shown handlers, and then applies the layout and the texts. SetWidgetLayout positions the widgets
 * for an orientation and records it in _currentLayoutOrientation, which both show handlers read.
 * As the scene appears, four buttons are hidden and then each gets a BunjeeJumpEffect. Button
 * presses go to static handlers on AppMain.
 */
namespace Bounce
{
	using System;
	using Sce.PlayStation.HighLevel.UI;
	using Sce.PlayStation.Core;
	using Sce.PlayStation.Core.Imaging;


	public class TitleUI : Scene
	{
		private ImageBox ImageBox_1;
		private Label Label_1;
		private Button HowToPlay;
		private Button HighScores;
		private Button ChallengeMode;
		private Button StartButton;
		private Panel MainPanel;
		private Button InfinityMode;
		private Button QuitButton;
		/// <summary>
		/// Set only at the end of SetWidgetLayout, and read by onShowing and onShown to choose
		/// their branch.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;

		/// <summary>
		/// Parameterless entry used by the constructor, so a new title screen always starts with
		/// the horizontal layout.
		/// </summary>
		private void InitializeWidget ()
		{

			this.InitializeWidget(LayoutOrientation.Horizontal);
		}

		/// <summary>
		/// Order matters here: every widget must exist before it is styled, laid out or given text,
		/// because SetWidgetLayout and UpdateLanguage write to these fields and would hit null
		/// references if called first.
		/// </summary>
		private void InitializeWidget (LayoutOrientation orientation)
		{
			ImageBox_1 = new ImageBox();
			ImageBox_1.Name = "ImageBox_1";
			Label_1 = new Label();
			Label_1.Name = "Label_1";
			this.HowToPlay = new Button();
			this.HowToPlay.Name = "HowToPlay";
			this.HighScores = new Button();
			this.HighScores.Name = "HighScores";
			ChallengeMode = new Button();
			ChallengeMode.Name = "ChallengeMode";
			StartButton = new Button();
			StartButton.Name = "StartButton";
			InfinityMode = new Button();
			InfinityMode.Name = "InfinityMode";
			QuitButton = new Button();
			QuitButton.Name = "QuitButton";
			MainPanel = new Panel();
			MainPanel.Name = "MainPanel";
			// The image is loaded from the application's asset folder; SetWidgetLayout later
			// stretches it over the whole design area.
			ImageBox_1.Image = new ImageAsset("/Application/assets/stscreen4.png");
			Label_1.TextColor = new UIColor(0f, 0f, 0f, 1f);
			// The point size is 25 scaled by AppMain.rwidth over AppMain.width; for example, if
			// rwidth were twice width, the size would be 50. Every button below uses the same
			// scaling.
			Label_1.Font = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Italic);
			Label_1.LineBreak = LineBreak.Word;
			Label_1.HorizontalAlignment = HorizontalAlignment.Center;
			Label_1.VerticalAlignment = VerticalAlignment.Top;
			// A grey shadow at about half opacity, offset 2 units right and down; the buttons use
			// the same offsets with a white shadow.
			Label_1.TextShadow = new TextShadowSettings{ Color = new UIColor(128.0f/255.0f, 128.0f/255.0f, 128.0f/255.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			this.HowToPlay.TextColor = new UIColor(0f, 0f, 0f, 1f);
			this.HowToPlay.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			this.HowToPlay.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			this.HighScores.TextColor = new UIColor(0f, 0f, 0f, 1f);
			this.HighScores.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			this.HighScores.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			ChallengeMode.TextColor = new UIColor(0f, 0f, 0f, 1f);
			ChallengeMode.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			ChallengeMode.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			StartButton.TextColor = new UIColor(0f, 0f, 0f, 1f);
			StartButton.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			StartButton.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			InfinityMode.TextColor = new UIColor(0f, 0f, 0f, 1f);
			InfinityMode.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			InfinityMode.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			QuitButton.TextColor = new UIColor(0f, 0f, 0f, 1f);
			QuitButton.TextFont = new UIFont(FontAlias.System, 25*AppMain.rwidth/AppMain.width, FontStyle.Bold);
			QuitButton.TextShadow = new TextShadowSettings{ Color = new UIColor(1.0f, 1.0f, 1.0f, 0.498039186f), HorizontalOffset = 2.0f, VerticalOffset = 2.0f};
			MainPanel.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 1f);
			// Clipping keeps child widgets from drawing outside the panel's bounds.
			MainPanel.Clip = true;
			// The image is added first so that the label and buttons added after it are placed
			// above it in the child order.
			MainPanel.AddChildLast(ImageBox_1);
			MainPanel.AddChildLast(Label_1);
			MainPanel.AddChildLast(this.HowToPlay);
			MainPanel.AddChildLast(this.HighScores);
			MainPanel.AddChildLast(ChallengeMode);
			MainPanel.AddChildLast(StartButton);
			MainPanel.AddChildLast(InfinityMode);
			MainPanel.AddChildLast(QuitButton);
			// Only the panel is attached to the scene's root; the other widgets reach the scene
			// through it.
			RootWidget.AddChildLast(MainPanel);

			// Both handlers are subscribed once, at construction, so they run every time the scene
			// is shown.
			Showing += new EventHandler(onShowing);
			Shown += new EventHandler(onShown);

			// Layout comes after the widgets are attached so that every field is already assigned.
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		/// <summary>
		/// All positions and sizes are in design units: 544 by 960 for Vertical and 960 by 544
		/// otherwise. Every widget uses Anchors.None, so none of them stretches or follows an edge
		/// when the scene is scaled.
		/// </summary>
		public void SetWidgetLayout (LayoutOrientation orientation)
		{
			switch(orientation)
			{
				case LayoutOrientation.Vertical: 
					this.DesignWidth = 544f; 
					this.DesignHeight = 960f;
				
					ImageBox_1.SetPosition(0f, 0f);
					ImageBox_1.SetSize(544f, 960f);
					ImageBox_1.Anchors = Anchors.None;
					ImageBox_1.Visible = true;
					Label_1.SetPosition(75f, 300f);
					Label_1.SetSize(398f, 36f);
					Label_1.Anchors = Anchors.None;
					Label_1.Visible = true;
					this.HowToPlay.SetPosition(167f, 469f);
					this.HowToPlay.SetSize(214f, 56f);
					this.HowToPlay.Anchors = Anchors.None;
					this.HowToPlay.Visible = true;
					this.HighScores.SetPosition(167f, 469f);
					this.HighScores.SetSize(214f, 56f);
					this.HighScores.Anchors = Anchors.None;
					this.HighScores.Visible = true;
					ChallengeMode.SetPosition(167f, 469f);
					ChallengeMode.SetSize(214f, 56f);
					ChallengeMode.Anchors = Anchors.None;
					ChallengeMode.Visible = true;
					StartButton.SetPosition(167f, 525f);
					StartButton.SetSize(214f, 56f);
					StartButton.Anchors = Anchors.None;
					StartButton.Visible = true;
					MainPanel.SetPosition(0f, 0f);
					MainPanel.SetSize(544f, 960f);
					MainPanel.Anchors = Anchors.None;
					MainPanel.Visible = true;
					break;

				// Any orientation other than Vertical, including Horizontal, takes this branch.
				default: 
					this.DesignWidth = 960f; 
					this.DesignHeight = 544f;
				
					ImageBox_1.SetPosition(0f, 0f);
					ImageBox_1.SetSize(960f, 544f);
					ImageBox_1.Anchors = Anchors.None;
					ImageBox_1.Visible = true;
					Label_1.SetPosition(332f, 171f);
					Label_1.SetSize(287f, 78f);
					Label_1.Anchors = Anchors.None;
					Label_1.Visible = true;
					this.HowToPlay.SetPosition(639f, 319f);
					this.HowToPlay.SetSize(214f, 56f);
					this.HowToPlay.Anchors = Anchors.None;
					this.HowToPlay.Visible = true;
					this.HighScores.SetPosition(639f, 383f);
					this.HighScores.SetSize(214f, 56f);
					this.HighScores.Anchors = Anchors.None;
					this.HighScores.Visible = true;
					ChallengeMode.SetPosition(639f, 257f);
					ChallengeMode.SetSize(214f, 56f);
					ChallengeMode.Anchors = Anchors.None;
					ChallengeMode.Visible = true;
					// The sideways buttons form one column at x 639. From top to bottom: Start
					// 193, Challenge 257, How To Play 319, High Scores 383, Infinity 447. Each is
					// 56 tall, so the gaps are about 6 to 8 units. Quit sits above Start at 129.
					StartButton.SetPosition(639f, 193f);
					StartButton.SetSize(214f, 56f);
					StartButton.Anchors = Anchors.None;
					StartButton.Visible = true;
					InfinityMode.SetPosition(639f, 447f);
					InfinityMode.SetSize(214f, 56f);
					InfinityMode.Anchors = Anchors.None;
					InfinityMode.Visible = true;
					QuitButton.SetPosition(639f, 129f);
					QuitButton.SetSize(214f, 56f);
					QuitButton.Anchors = Anchors.None;
					QuitButton.Visible = true;
					MainPanel.SetPosition(0f, 0f);
					MainPanel.SetSize(960f, 544f);
					MainPanel.Anchors = Anchors.None;
					MainPanel.Visible = true;
					break;
			}

			// Stored last, after all placement, so the show handlers see the orientation that is
			// actually applied.
			_currentLayoutOrientation = orientation;
		}

		/// <summary>
		/// Sets the tagline and all six button captions. The tagline is picked at random and the
		/// captions are fixed.
		/// </summary>
		public void UpdateLanguage ()
		{
			// NextDouble is in [0, 1), so after the cast truncates, selectOne is 0 to 27. A fresh
			// Random is created on every call, so each call to this method can show a different
			// tagline.
			int selectOne = (int)(new System.Random().NextDouble() * 28);
			// Every value from 0 to 27 has a case, so the label always gets a tagline. For
			// example, NextDouble 0.5 gives 14 and "Reach out and touch it.", and 0.9999 gives
			// 27.99, which truncates to 27, "W00t.".
			switch(selectOne) {
			case 0:
				{
					Label_1.Text = "This time it's Portable.";
				}
				break;
			case 1:
				{
					Label_1.Text = "It's well ace.";
				}
				break;
			case 2:
				{
					Label_1.Text = "It's the noise that cows   make!";
				}
				break;
			case 3:
				{
					Label_1.Text = "Super Duper HD 5D 4D   3.1415 Edition";
				}
				break;
			case 4:
				{
					Label_1.Text = "Rad as a box of frogs.";
				}
				break;
			case 5:
				{
					Label_1.Text = "The Grandma is a Space Marine BTW";
				}
				break;
			case 6:
				{
					Label_1.Text = "Good Afternoon, y'all";
				}
				break;
			case 7:
				{
					Label_1.Text = "Infinitesimally better than   the last one.";
				}
				break;
			case 8:
				{
					Label_1.Text = "Way better than real life.";
				}
				break;
			case 9:
				{
					Label_1.Text = "Sing along!";
				}
				break;
			case 10:
				{
					Label_1.Text = "The Beautiful Game.";
				}
				break;
			case 11:
				{
					Label_1.Text = "You know you love it.";
				}
				break;
			case 12:
				{
					Label_1.Text = "Awesome.";
				}
				break;
			case 13:
				{
					Label_1.Text = "If you count the pixels, it might be HD.";
				}
				break;
			case 14:
				{
					Label_1.Text = "Reach out and touch it.";
				}
				break;
			case 15:
				{
					Label_1.Text = "More magicaller than your average game.";
				}
				break;
			case 16:
				{
					Label_1.Text = "Challenge yourself; it is     the only way!";
				}
				break;
			case 17:
				{
					Label_1.Text = "You look wonderful today.";
				}
				break;
			case 18:
				{
					Label_1.Text = "This time it's portable.";
				}
				break;
			case 19:
				{
					Label_1.Text = "Super cool and fly as soup";
				}
				break;
			case 20:
				{
					Label_1.Text = "NAAATCH!";
				}
				break;
			case 21:
				{
					Label_1.Text = "Improbably amazing.";
				}
				break;
			case 22:
				{
					Label_1.Text = "Beloved still in 2014.";
				}
				break;
			case 23:
				{
					Label_1.Text = "Never stop bouncing!";
				}
				break;
			case 24:
				{
					Label_1.Text = "Applause.";
				}
				break;
			case 25:
				{
					Label_1.Text = "The only game that will  ever love you.";
				}
				break;
			case 26:
				{
					Label_1.Text = "Heartz 2 u bbz.";
				}
				break;
			case 27:
				{
					Label_1.Text = "W00t.";
				}
				break;
			}
			// The captions are set on every call, so calling this method again changes only the
			// tagline.
			this.HowToPlay.Text = "How To Play";
			this.HighScores.Text = "High Scores";
			ChallengeMode.Text = "Challenge Mode";
			StartButton.Text = "Start Game";
			InfinityMode.Text = "*Infinity Mode*";
			QuitButton.Text = "Quit";
		}

		/// <summary>
		/// Runs before the scene appears. Both branches hide the same four buttons, so they are not
		/// shown in their final places before onShown starts their effects.
		/// </summary>
		private void onShowing (object sender, EventArgs e)
		{
			switch(_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					this.HowToPlay.Visible = false;
					this.HighScores.Visible = false;
					ChallengeMode.Visible = false;
					StartButton.Visible = false;
					break;

				default:
					this.HowToPlay.Visible = false;
					this.HighScores.Visible = false;
					ChallengeMode.Visible = false;
					StartButton.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Runs once the scene is visible. It creates and starts a separate BunjeeJumpEffect for
		/// each of the four buttons hidden in onShowing. The infinity and quit buttons get no
		/// effect.
		/// </summary>
		private void onShown (object sender, EventArgs e)
		{
			switch(_currentLayoutOrientation)
			{
				case LayoutOrientation.Vertical:
					BunjeeJumpEffect BunjeeJumpEffect_1 = new BunjeeJumpEffect();
					BunjeeJumpEffect_1.Widget = this.HowToPlay;
					BunjeeJumpEffect_1.Start();
					BunjeeJumpEffect BunjeeJumpEffect_2 = new BunjeeJumpEffect();
					BunjeeJumpEffect_2.Widget = this.HighScores;
					BunjeeJumpEffect_2.Start();
					BunjeeJumpEffect BunjeeJumpEffect_3 = new BunjeeJumpEffect();
					BunjeeJumpEffect_3.Widget = ChallengeMode;
					BunjeeJumpEffect_3.Start();
					BunjeeJumpEffect BunjeeJumpEffect_4 = new BunjeeJumpEffect();
					BunjeeJumpEffect_4.Widget = StartButton;
					BunjeeJumpEffect_4.Start();
					break;

				default:
					BunjeeJumpEffect BunjeeJumpEffect_11 = new BunjeeJumpEffect();
					BunjeeJumpEffect_11.Widget = this.HowToPlay;
					BunjeeJumpEffect_11.Start();
					BunjeeJumpEffect BunjeeJumpEffect_12 = new BunjeeJumpEffect();
					BunjeeJumpEffect_12.Widget = this.HighScores;
					BunjeeJumpEffect_12.Start();
					BunjeeJumpEffect BunjeeJumpEffect_13 = new BunjeeJumpEffect();
					BunjeeJumpEffect_13.Widget = ChallengeMode;
					BunjeeJumpEffect_13.Start();
					BunjeeJumpEffect BunjeeJumpEffect_14 = new BunjeeJumpEffect();
					BunjeeJumpEffect_14.Widget = StartButton;
					BunjeeJumpEffect_14.Start();
					break;
			}
		}

		/// <summary>
		/// InitializeWidget must run before the subscriptions below, because the button fields are
		/// null until it assigns them.
		/// </summary>
		public TitleUI ()
		{
			this.InitializeWidget();
			
			// You can register a ButtonAction callback here.
			StartButton.ButtonAction += AppMain.HandleStartButtonAction;
			this.HowToPlay.ButtonAction += AppMain.HandleHTPButtonAction;
			ChallengeMode.ButtonAction += AppMain.HandleChallengeButtonAction;
			this.HighScores.ButtonAction += AppMain.HandleHighScoreButtonAction;
			InfinityMode.ButtonAction += AppMain.HandleInfinityButtonAction;
			QuitButton.ButtonAction += AppMain.HandleQuitButtonAction;
		}
	}
}
