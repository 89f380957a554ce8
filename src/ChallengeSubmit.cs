/*
 * Builds a score-submission screen: a grey, clipped panel filling the 960 by 544 or 544 by 960
 * design area holds a background image, a deaths label and count, a name entry field, and Submit
 * and Don't Submit buttons. The constructor runs InitializeWidget, which creates every widget,
 * styles it, nests the six children in Panel_1 and the panel in RootWidget, applies the horizontal
 * layout and fills in text. It then routes the two buttons to static handlers on AppMain. The
 * deaths count is read from AppMain.challengeGameValues only when UpdateLanguage runs.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public class ChallengeSubmit: Scene
		{
			private ImageBox Background;
			private Label ScoreLabel;
			private Button SubmitButton;
			/// <summary>
			/// Public, unlike the other widgets, so code outside the class can reach the typed
			/// name.
			/// </summary>
			public EditableText EditableText_1;
			private Label YourScoreText;
			private Button NoSubmit;
			private Panel Panel_1;
			private LayoutOrientation _currentLayoutOrientation;

			private void InitializeWidget ()
			{
				InitializeWidget (LayoutOrientation.Horizontal);
			}
		   
			private void InitializeWidget (LayoutOrientation orientation)
			{
				// Initialize Background
				this.Background = new ImageBox ();
				this.Background.Name = "Background";
				
				// Initialize ScoreLabel
				this.ScoreLabel = new Label ();
				this.ScoreLabel.Name = "ScoreLabel";
				
				// Initialize SubmitButton
				this.SubmitButton = new Button ();
				this.SubmitButton.Name = "SubmitButton";
				
				// Initialize EditableText_1
				this.EditableText_1 = new EditableText ();
				this.EditableText_1.Name = "EditableText_1";
				
				// Initialize YourScoreText
				this.YourScoreText = new Label ();
				this.YourScoreText.Name = "YourScoreText";
				
				// Initialize NoSubmit
				this.NoSubmit = new Button ();
				this.NoSubmit.Name = "NoSubmit";
				
				// Initialize Panel_1
				this.Panel_1 = new Panel ();
				this.Panel_1.Name = "Panel_1";

				
				this.Background.Image = new ImageAsset ("/Application/assets/gameover.png");
				this.ScoreLabel.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				// Same scaled size as the other text here: 25 times AppMain.rwidth, divided by
				// AppMain.width.
				this.ScoreLabel.Font = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				// Character breaking lets a long value wrap at any character, not just between
				// words.
				this.ScoreLabel.LineBreak = LineBreak.Character;
				this.ScoreLabel.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
				this.ScoreLabel.TextShadow = new TextShadowSettings () {
										Color = new UIColor (1.000000f, 1.000000f, 1.000000f, 1.000000f),
										HorizontalOffset = 2.000000f,
										VerticalOffset = 0.000000f,
									};
				this.SubmitButton.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				this.SubmitButton.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				this.SubmitButton.TextShadow = new TextShadowSettings () {
										Color = new UIColor (1.000000f, 1.000000f, 1.000000f, 1.000000f),
										HorizontalOffset = 2.000000f,
										VerticalOffset = 2.000000f,
									};
				this.EditableText_1.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				this.EditableText_1.Font = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Regular);
				this.EditableText_1.LineBreak = LineBreak.Character;
				this.EditableText_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
				this.YourScoreText.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				this.YourScoreText.Font = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				this.YourScoreText.LineBreak = LineBreak.Character;
				this.YourScoreText.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
				this.YourScoreText.TextShadow = new TextShadowSettings () {
										Color = new UIColor (1.000000f, 1.000000f, 1.000000f, 1.000000f),
										HorizontalOffset = 2.000000f,
										VerticalOffset = 0.000000f,
									};
				this.NoSubmit.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				this.NoSubmit.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				this.NoSubmit.TextShadow = new TextShadowSettings () {
										Color = new UIColor (1.000000f, 1.000000f, 1.000000f, 1.000000f),
										HorizontalOffset = 2.000000f,
										VerticalOffset = 2.000000f,
									};
				this.Panel_1.BackgroundColor = new UIColor (0.600000f, 0.600000f, 0.600000f, 1.000000f);
				// With Clip on, any part of a child that falls outside the panel's rectangle is
				// not drawn.
				this.Panel_1.Clip = true;
				
				// Later children draw over earlier ones, so the background must be added first to
				// stay behind the text and buttons.
				this.Panel_1.AddChildLast (this.Background);
				this.Panel_1.AddChildLast (this.ScoreLabel);
				this.Panel_1.AddChildLast (this.SubmitButton);
				this.Panel_1.AddChildLast (this.EditableText_1);
				this.Panel_1.AddChildLast (this.YourScoreText);
				this.Panel_1.AddChildLast (this.NoSubmit);
				
				this.RootWidget.AddChildLast (this.Panel_1);

				// Positions are set only after every child is in the panel, and before
				// UpdateLanguage, which needs all the widgets created above.
				SetWidgetLayout(orientation);
				UpdateLanguage ();
			}
			
			public void SetWidgetLayout(LayoutOrientation orientation)
			{
				switch(orientation)
				{
					case LayoutOrientation.Vertical:
					{
						DesignWidth = 544.000000f;
						DesignHeight = 960.000000f;
						
						this.Background.SetPosition(0.000000f, 0.000000f);
						this.Background.SetSize(544.000000f, 960.000000f);
						this.Background.Anchors = Anchors.None;
						this.Background.Visible = true;
						
						
						// Centred: x 165 plus half of 214 gives 272, which is half of 544.
						// SubmitButton and YourScoreText use the same x and width, and
						// EditableText_1 gives 92 plus 180, also 272.
						this.ScoreLabel.SetPosition(165.000000f, 386.000000f);
						this.ScoreLabel.SetSize(214.000000f, 36.000000f);
						this.ScoreLabel.Anchors = Anchors.None;
						this.ScoreLabel.Visible = true;
						
						
						this.SubmitButton.SetPosition(165.000000f, 601.000000f);
						this.SubmitButton.SetSize(214.000000f, 56.000000f);
						this.SubmitButton.Anchors = Anchors.None;
						this.SubmitButton.Visible = true;
						
						
						this.EditableText_1.SetPosition(92.000000f, 452.000000f);
						this.EditableText_1.SetSize(360.000000f, 56.000000f);
						this.EditableText_1.Anchors = Anchors.None;
						this.EditableText_1.Visible = true;
						
						
						this.YourScoreText.SetPosition(165.000000f, 303.000000f);
						this.YourScoreText.SetSize(214.000000f, 36.000000f);
						this.YourScoreText.Anchors = Anchors.None;
						this.YourScoreText.Visible = true;
						
						
						// Placed flush with the bottom-right corner: 330 plus 214 is 544, and 904
						// plus 56 is 960.
						this.NoSubmit.SetPosition(330.000000f, 904.000000f);
						this.NoSubmit.SetSize(214.000000f, 56.000000f);
						this.NoSubmit.Anchors = Anchors.None;
						this.NoSubmit.Visible = true;
						
						
						this.Panel_1.SetPosition(0.000000f, 0.000000f);
						this.Panel_1.SetSize(544.000000f, 960.000000f);
						this.Panel_1.Anchors = Anchors.None;
						this.Panel_1.Visible = true;
						
						break;
					}
					default:
					{
						DesignWidth = 960.000000f;
						DesignHeight = 544.000000f;
						
						// Shifted 3 pixels left, so the image covers x -3 to 957, and the Clip on
						// Panel_1 hides the 3 columns left of 0.
						this.Background.SetPosition(-3.000000f, 0.000000f);
						this.Background.SetSize(960.000000f, 544.000000f);
						this.Background.Anchors = Anchors.None;
						this.Background.Visible = true;
						
						
						// Centred near x 480, half of 960: ScoreLabel gives 355 plus 121, which is
						// 476, while SubmitButton, EditableText_1 and YourScoreText each give
						// exactly 480.
						this.ScoreLabel.SetPosition(355.000000f, 236.000000f);
						this.ScoreLabel.SetSize(242.000000f, 36.000000f);
						this.ScoreLabel.Anchors = Anchors.None;
						this.ScoreLabel.Visible = true;
						
						
						this.SubmitButton.SetPosition(427.000000f, 365.000000f);
						this.SubmitButton.SetSize(106.000000f, 56.000000f);
						this.SubmitButton.Anchors = Anchors.None;
						this.SubmitButton.Visible = true;
						
						
						this.EditableText_1.SetPosition(300.000000f, 285.000000f);
						this.EditableText_1.SetSize(360.000000f, 56.000000f);
						this.EditableText_1.Anchors = Anchors.None;
						this.EditableText_1.Visible = true;
						
						
						this.YourScoreText.SetPosition(373.000000f, 174.000000f);
						this.YourScoreText.SetSize(214.000000f, 36.000000f);
						this.YourScoreText.Anchors = Anchors.None;
						this.YourScoreText.Visible = true;
						
						
						// Ends at x 959 and y 543, one pixel short of the bottom-right corner.
						this.NoSubmit.SetPosition(779.000000f, 487.000000f);
						this.NoSubmit.SetSize(180.000000f, 56.000000f);
						this.NoSubmit.Anchors = Anchors.None;
						this.NoSubmit.Visible = true;
						
						
						this.Panel_1.SetPosition(0.000000f, 0.000000f);
						this.Panel_1.SetSize(960.000000f, 544.000000f);
						this.Panel_1.Anchors = Anchors.None;
						this.Panel_1.Visible = true;
						
						break;
					}
				}

				// Stored for the onShowing and onShown handlers, which read it back.
				_currentLayoutOrientation = orientation;
			}
			
			public void UpdateLanguage ()
			{
				// Copies the deaths count at the moment of the call, which happens once from
				// InitializeWidget during construction; a later change to the count shows only if
				// UpdateLanguage runs again.
				this.ScoreLabel.Text = AppMain.challengeGameValues.deaths.ToString();
				this.SubmitButton.Text = "Submit";
				// DefaultText is the prompt shown while the field holds no typed text.
				this.EditableText_1.DefaultText = "Please Enter Your Name";
				this.YourScoreText.Text = "Deaths:";
				this.NoSubmit.Text = "Don't Submit";
			}
			private void onShowing(object sender, EventArgs e)
			{
				LayoutOrientation orientation = _currentLayoutOrientation;
			}
			
			private void onShown(object sender, EventArgs e)
			{
				LayoutOrientation orientation = _currentLayoutOrientation;
			}
			 
			// Constructor
			public ChallengeSubmit ()
			{
				// The widgets are null until InitializeWidget returns, so the handler
				// subscriptions must follow it.
				InitializeWidget();
				SubmitButton.ButtonAction += new EventHandler<TouchEventArgs>(AppMain.ChallengeSubmitAction);
				NoSubmit.ButtonAction += new EventHandler<TouchEventArgs>(AppMain.ChallengeDontSubmitAction);
			}
		}
}
