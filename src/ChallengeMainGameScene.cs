/*
 * Builds a touch scene holding two half-transparent buttons, labelled Reset Ball and Pause, whose
 * presses go to static handlers on AppMain. The constructor runs InitializeWidget, which creates
 * the buttons, styles them and adds them to RootWidget. It then positions them through
 * SetWidgetLayout for the horizontal 960 by 544 design and sets their text. Only after that does
 * the constructor subscribe the handlers. _currentLayoutOrientation keeps the last layout applied,
 * and the onShowing and onShown handlers read it back.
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
	public class ChallengeMainGameScene: Scene
		{
			private Button ResetBall;
			private Button PauseButton;
			private LayoutOrientation _currentLayoutOrientation;

			private void InitializeWidget ()
			{
				InitializeWidget (LayoutOrientation.Horizontal);
			}
		   
			private void InitializeWidget (LayoutOrientation orientation)
			{
				// Initialize ResetBall
				this.ResetBall = new Button ();
				this.ResetBall.Name = "ResetBall";
				
				// Initialize PauseButton
				this.PauseButton = new Button ();
				this.PauseButton.Name = "PauseButton";

				
				this.ResetBall.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				// Font size is 25 multiplied by AppMain.rwidth and then divided by AppMain.width,
				// so it scales with their ratio; when the two are equal it stays 25.
				this.ResetBall.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				this.ResetBall.TextShadow = new TextShadowSettings () {
										Color = new UIColor (0.5019608f, 0.5019608f, 0.5019608f, 1.000000f),
										HorizontalOffset = 5.000000f,
										VerticalOffset = 2.000000f,
									};
				this.ResetBall.BackgroundFilterColor = new UIColor (1.000000f, 1.000000f, 1.000000f, 0.49803922f);
				this.PauseButton.TextColor = new UIColor (0.0f, 0.0f, 0.0f, 1.000000f);
				this.PauseButton.TextFont = new UIFont (FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
				this.PauseButton.TextShadow = new TextShadowSettings () {
										Color = new UIColor (0.5019608f, 0.5019608f, 0.5019608f, 1.000000f),
										HorizontalOffset = 5.000000f,
										VerticalOffset = 2.000000f,
									};
				this.PauseButton.BackgroundFilterColor = new UIColor (1.000000f, 1.000000f, 1.000000f, 0.49803922f);
				
				this.RootWidget.AddChildLast (this.ResetBall);
				this.RootWidget.AddChildLast (this.PauseButton);

				// Layout runs before UpdateLanguage, and both need the buttons created above
				// because they dereference ResetBall and PauseButton.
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
						
						this.ResetBall.SetPosition(0.000000f, 0.000000f);
						this.ResetBall.SetSize(89.000000f, 56.000000f);
						this.ResetBall.Anchors = Anchors.None;
						this.ResetBall.Visible = true;
						
						
						this.PauseButton.SetPosition(0.000000f, 0.000000f);
						this.PauseButton.SetSize(89.000000f, 56.000000f);
						this.PauseButton.Anchors = Anchors.None;
						this.PauseButton.Visible = true;
						
						break;
					}
					default:
					{
						DesignWidth = 960.000000f;
						DesignHeight = 544.000000f;
						
						// In the horizontal design Pause spans x 386 to 472 and Reset Ball spans
						// 480 to 620, leaving an 8-pixel gap, with both on the top edge.
						this.ResetBall.SetPosition(480.000000f, 0.000000f);
						this.ResetBall.SetSize(140.000000f, 56.000000f);
						this.ResetBall.Anchors = Anchors.None;
						this.ResetBall.Visible = true;
						
						
						this.PauseButton.SetPosition(386.000000f, 0.000000f);
						this.PauseButton.SetSize(86.000000f, 56.000000f);
						this.PauseButton.Anchors = Anchors.None;
						this.PauseButton.Visible = true;
						
						break;
					}
				}

				// Recorded last so that it names the layout just applied.
				_currentLayoutOrientation = orientation;
			}
			
			public void UpdateLanguage ()
			{
				this.ResetBall.Text = "Reset Ball";
				this.PauseButton.Text = "Pause";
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
			public ChallengeMainGameScene ()
			{
				// Must come first: the buttons are null until InitializeWidget builds them, so
				// subscribing earlier would throw.
				InitializeWidget ();
				this.PauseButton.ButtonAction += new EventHandler<TouchEventArgs>(AppMain.PauseAction);
				this.ResetBall.ButtonAction += new EventHandler<TouchEventArgs>(AppMain.ResetBallAction);
			}
		}
		
}
