/*
 * Builds a static loading screen: a full-screen image, a busy indicator and a loading label on one
 * grey panel. The constructor calls InitializeWidget, which creates and styles the widgets, lays
 * them out for landscape and sets the label text. The class wires no input.
 */
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public class LoadScreen : Scene
	{
		ImageBox ImageBox_1;
		BusyIndicator BusyIndicator_1;
		Label LoadingNote;
		Panel Panel_1;

		private LayoutOrientation _currentLayoutOrientation;

		public LoadScreen()
		{
			
			

			InitializeWidget();
			

			
		}

		private void InitializeWidget()
		{
			// Construction always uses the landscape layout; SetWidgetLayout is public, so a
			// portrait layout can be applied afterwards.
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			ImageBox_1 = new ImageBox();
			ImageBox_1.Name = "ImageBox_1";
			BusyIndicator_1 = new BusyIndicator(true);
			BusyIndicator_1.Name = "BusyIndicator_1";
			LoadingNote = new Label();
			LoadingNote.Name = "LoadingNote";
			Panel_1 = new Panel();
			Panel_1.Name = "Panel_1";

			// ImageBox_1
			ImageBox_1.Image = new ImageAsset("/Application/assets/stscreen4.png");

			// LoadingNote
			LoadingNote.TextColor = new UIColor(0f / 255f, 0f / 255f, 0f / 255f, 255f / 255f);
			LoadingNote.LineBreak = LineBreak.Character;
			LoadingNote.HorizontalAlignment = HorizontalAlignment.Center;
			LoadingNote.TextShadow = new TextShadowSettings()
			{
				Color = new UIColor(255f / 255f, 255f / 255f, 255f / 255f, 127f / 255f),
				HorizontalOffset = 2f,
				VerticalOffset = 2f,
			};

			// Panel_1
			Panel_1.BackgroundColor = new UIColor(153f / 255f, 153f / 255f, 153f / 255f, 255f / 255f);
			Panel_1.Clip = true;
			// The image is added first, so the indicator and label lie in front of it.
			Panel_1.AddChildLast(ImageBox_1);
			Panel_1.AddChildLast(BusyIndicator_1);
			Panel_1.AddChildLast(LoadingNote);

			// LoadScreen
			this.RootWidget.AddChildLast(Panel_1);

			SetWidgetLayout(orientation);

			UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Only Vertical selects portrait; every other value falls through to the landscape
			// case.
			switch (orientation)
			{
			case LayoutOrientation.Vertical:
				this.DesignWidth = 544;
				this.DesignHeight = 960;

				ImageBox_1.SetPosition(0, 0);
				ImageBox_1.SetSize(544, 960);
				ImageBox_1.Anchors = Anchors.None;
				ImageBox_1.Visible = true;

				// The indicator starts where the label ends, since 165 + 214 = 379, so it sits
				// just right of the text on the same row.
				BusyIndicator_1.SetPosition(379, 386);
				BusyIndicator_1.SetSize(48, 48);
				BusyIndicator_1.Anchors = Anchors.Height | Anchors.Width;
				BusyIndicator_1.Visible = true;

				LoadingNote.SetPosition(165, 386);
				LoadingNote.SetSize(214, 47);
				LoadingNote.Anchors = Anchors.None;
				LoadingNote.Visible = true;

				Panel_1.SetPosition(0, 0);
				Panel_1.SetSize(544, 960);
				Panel_1.Anchors = Anchors.None;
				Panel_1.Visible = true;

				break;

			default:
				this.DesignWidth = 960;
				this.DesignHeight = 544;

				ImageBox_1.SetPosition(0, 0);
				ImageBox_1.SetSize(960, 544);
				ImageBox_1.Anchors = Anchors.None;
				ImageBox_1.Visible = true;

				// The landscape placement matches: 373 + 214 = 587, and the 48-pixel indicator
				// spans 224 to 272, inside the label's 223 to 272.
				BusyIndicator_1.SetPosition(587, 224);
				BusyIndicator_1.SetSize(48, 48);
				BusyIndicator_1.Anchors = Anchors.Height | Anchors.Width;
				BusyIndicator_1.Visible = true;

				LoadingNote.SetPosition(373, 223);
				LoadingNote.SetSize(214, 49);
				LoadingNote.Anchors = Anchors.None;
				LoadingNote.Visible = true;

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
			// The label text is fixed and is set after layout.
			LoadingNote.Text = "Loading...";
		}
	}
}
