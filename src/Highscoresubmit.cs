/*
 * Builds the screen that shows the final score and lets the player type a name and then submit it
 * or not. The constructor runs InitializeWidget, which creates and styles every widget, adds them
 * to one panel, positions them with SetWidgetLayout and fills in text with UpdateLanguage. Only
 * after that are the two buttons wired to AppMain.SubmitAction and AppMain.DontSubmitAction. The
 * score shown is read from AppMain.gamevalues at the moment UpdateLanguage runs.
 */
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public class Highscoresubmit : Scene
	{
		ImageBox Background;
		Label ScoreLabel;
		Button SubmitButton;
		/// <summary>
		/// This name box is the only public widget, so code outside the scene can read what was
		/// typed.
		/// </summary>
		public EditableText EditableText_1;
		Label YourScoreText;
		Button NoSubmit;
		Panel Panel_1;

		private LayoutOrientation _currentLayoutOrientation;

		public Highscoresubmit()
		{
			
			

			InitializeWidget();
			

			
			// Handlers are attached after InitializeWidget because the buttons do not exist before
			// it runs.
			SubmitButton.ButtonAction += AppMain.SubmitAction;			NoSubmit.ButtonAction += AppMain.DontSubmitAction;		}

		private void InitializeWidget()
		{
			// Construction always starts in the landscape layout.
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			Background = new ImageBox();
			Background.Name = "Background";
			ScoreLabel = new Label();
			ScoreLabel.Name = "ScoreLabel";
			SubmitButton = new Button();
			SubmitButton.Name = "SubmitButton";
			EditableText_1 = new EditableText();
			EditableText_1.Name = "EditableText_1";
			YourScoreText = new Label();
			YourScoreText.Name = "YourScoreText";
			NoSubmit = new Button();
			NoSubmit.Name = "NoSubmit";
			Panel_1 = new Panel();
			Panel_1.Name = "Panel_1";

			// Background
			Background.Image = new ImageAsset("/Application/assets/gameover.png");

			// ScoreLabel
			ScoreLabel.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			// Each font size is 25 scaled by AppMain.rwidth over AppMain.width, with the multiply
			// done before the divide.
			ScoreLabel.Font = new UIFont(FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			ScoreLabel.LineBreak = LineBreak.Character;
			ScoreLabel.HorizontalAlignment = HorizontalAlignment.Center;
			ScoreLabel.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(255f / 255f, 255f / 255f, 255f / 255f, 127f / 255f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};

			// SubmitButton
			SubmitButton.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			SubmitButton.TextFont = new UIFont(FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			SubmitButton.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(255f / 255f, 255f / 255f, 255f / 255f, 127f / 255f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};

			// EditableText_1
			EditableText_1.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			EditableText_1.Font = new UIFont(FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			EditableText_1.LineBreak = LineBreak.Character;
			EditableText_1.HorizontalAlignment = HorizontalAlignment.Center;

			// YourScoreText
			YourScoreText.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			YourScoreText.Font = new UIFont(FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			YourScoreText.LineBreak = LineBreak.Character;
			YourScoreText.HorizontalAlignment = HorizontalAlignment.Center;
			YourScoreText.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(255f / 255f, 255f / 255f, 255f / 255f, 127f / 255f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};

			// NoSubmit
			NoSubmit.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			NoSubmit.TextFont = new UIFont(FontAlias.System, 25 * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			NoSubmit.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(255f / 255f, 255f / 255f, 255f / 255f, 127f / 255f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};

			// Panel_1
			Panel_1.BackgroundColor = new UIColor(153f / 255f, 153f / 255f, 153f / 255f, 255f / 255f);
			Panel_1.Clip = true;
			// Children are added in order with Background first, so it lies behind the rest inside
			// the clipped panel.
			Panel_1.AddChildLast(Background);
			Panel_1.AddChildLast(ScoreLabel);
			Panel_1.AddChildLast(SubmitButton);
			Panel_1.AddChildLast(EditableText_1);
			Panel_1.AddChildLast(YourScoreText);
			Panel_1.AddChildLast(NoSubmit);

			// Highscoresubmit
			this.RootWidget.AddChildLast(Panel_1);

			SetWidgetLayout(orientation);

			// Text is filled in last, after layout, when every widget already exists.
			UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Any orientation other than Vertical takes the 960 by 544 landscape layout.
			switch (orientation)
			{
			case LayoutOrientation.Vertical:
				this.DesignWidth = 544;
				this.DesignHeight = 960;

				Background.SetPosition(0, 0);
				Background.SetSize(544, 960);
				Background.Anchors = Anchors.None;
				Background.Visible = true;

				// In portrait the label, button and name box are centred on x = 272, half of 544;
				// for example 165 + 214 / 2 = 272 and 92 + 360 / 2 = 272.
				ScoreLabel.SetPosition(165, 386);
				ScoreLabel.SetSize(214, 36);
				ScoreLabel.Anchors = Anchors.None;
				ScoreLabel.Visible = true;

				SubmitButton.SetPosition(165, 601);
				SubmitButton.SetSize(214, 56);
				SubmitButton.Anchors = Anchors.None;
				SubmitButton.Visible = true;

				EditableText_1.SetPosition(92, 452);
				EditableText_1.SetSize(360, 56);
				EditableText_1.Anchors = Anchors.None;
				EditableText_1.Visible = true;

				YourScoreText.SetPosition(165, 303);
				YourScoreText.SetSize(214, 36);
				YourScoreText.Anchors = Anchors.None;
				YourScoreText.Visible = true;

				// NoSubmit sits in the bottom-right corner, since 330 + 214 = 544 and 904 + 56 =
				// 960.
				NoSubmit.SetPosition(330, 904);
				NoSubmit.SetSize(214, 56);
				NoSubmit.Anchors = Anchors.None;
				NoSubmit.Visible = true;

				Panel_1.SetPosition(0, 0);
				Panel_1.SetSize(544, 960);
				Panel_1.Anchors = Anchors.None;
				Panel_1.Visible = true;

				break;

			default:
				this.DesignWidth = 960;
				this.DesignHeight = 544;

				Background.SetPosition(0, 0);
				Background.SetSize(960, 544);
				Background.Anchors = Anchors.None;
				Background.Visible = true;

				// In landscape the centre line is near x = 480: SubmitButton gives 427 + 106 / 2 =
				// 480 and ScoreLabel gives 356 + 242 / 2 = 477.
				ScoreLabel.SetPosition(356, 236);
				ScoreLabel.SetSize(242, 36);
				ScoreLabel.Anchors = Anchors.None;
				ScoreLabel.Visible = true;

				SubmitButton.SetPosition(427, 366);
				SubmitButton.SetSize(106, 56);
				SubmitButton.Anchors = Anchors.None;
				SubmitButton.Visible = true;

				EditableText_1.SetPosition(300, 286);
				EditableText_1.SetSize(360, 56);
				EditableText_1.Anchors = Anchors.None;
				EditableText_1.Visible = true;

				YourScoreText.SetPosition(373, 175);
				YourScoreText.SetSize(214, 36);
				YourScoreText.Anchors = Anchors.None;
				YourScoreText.Visible = true;

				// 779 + 180 = 959 and 488 + 56 = 544 put NoSubmit against the bottom-right corner.
				NoSubmit.SetPosition(779, 488);
				NoSubmit.SetSize(180, 56);
				NoSubmit.Anchors = Anchors.None;
				NoSubmit.Visible = true;

				Panel_1.SetPosition(0, 0);
				Panel_1.SetSize(960, 544);
				Panel_1.Anchors = Anchors.None;
				Panel_1.Visible = true;

				break;
			}
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			// The score is a snapshot taken when this runs, so later changes show only if
			// UpdateLanguage is called again.
			ScoreLabel.Text = AppMain.gamevalues.score.ToString();

			SubmitButton.Text = "Submit";

			EditableText_1.DefaultText = "Please Enter Your Name";

			YourScoreText.Text = "Your Score:";

			NoSubmit.Text = "Don't Submit";
		}
	}
}
