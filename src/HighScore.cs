/*
 * Defines one row of the high-score list: a ListPanelItem holding a red name label and a green
 * score label side by side. The constructor builds the widgets in horizontal layout, where the two
 * labels cover the 700-wide row at 0 to 381 and 381 to 700. UpdateLanguage fills placeholder text,
 * which the owning table's item updater later overwrites with a ranking entry. Creator lets a
 * ListPanel build rows through a ListItemCreator delegate.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;


namespace Bounce
{
	public class HighScore : ListPanelItem
	{
		public Label NameWidget;
		public Label Label_1;
		private LayoutOrientation _currentLayoutOrientation;

		private void InitializeWidget()
		{
			InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			// Initialize Controls
			NameWidget = new Label();
			NameWidget.Name = "NameWidget";
			Label_1 = new Label();
			Label_1.Name = "Label_1";
		
			// Initialize Widget Properties
			NameWidget.TextColor = new UIColor(1f, 0f, 0f, 1f);
			// Font size is 30 scaled by AppMain.rwidth over AppMain.width, so the text tracks the
			// ratio between those two widths.
			NameWidget.Font = new UIFont(FontAlias.System,(30) * AppMain.rwidth / AppMain.width,FontStyle.Italic);
			// Character line breaking lets a long name wrap at any character rather than only at
			// spaces.
			NameWidget.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			NameWidget.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			
			Label_1.TextColor = new UIColor(0.1058824f, 0.5764706f, 0.05882353f, 1f);
			Label_1.Font = new UIFont(FontAlias.System,(30) * AppMain.rwidth / AppMain.width,FontStyle.Italic);
			Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			BackgroundColor = new UIColor(0.3882353f, 0.8235294f, 0.9529412f, 0.4078431f);
			AddChildLast(NameWidget);
			AddChildLast(Label_1);
			// Runs once both labels exist and are attached, since it positions them;
			// UpdateLanguage then gives them text.
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				SetSize(544.0f, 960.0f);
				Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				
				NameWidget.SetPosition(6.0f, 12.0f);
				NameWidget.SetSize(214.0f, 36.0f);
				NameWidget.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				NameWidget.Visible = (true);
				
				Label_1.SetPosition(473.0f, 19.0f);
				Label_1.SetSize(214.0f, 36.0f);
				Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Label_1.Visible = (true);
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				SetSize(700.0f, 100.0f);
				Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				
				NameWidget.SetPosition(0.0f, 19.0f);
				NameWidget.SetSize(381.0f, 56.0f);
				NameWidget.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				NameWidget.Visible = (true);
				
				Label_1.SetPosition(381.0f, 19.0f);
				Label_1.SetSize(319.0f, 56.0f);
				Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Label_1.Visible = (true);
				break;
			}
			// Remembered so the effect methods can branch on the current layout.
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			NameWidget.Text ="Person";
			Label_1.Text ="label";
		}

		public void InitializeDefaultEffect()
		{
			// Has no effect in either orientation.
			switch(_currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				break;
			}
		}

		public void StartDefaultEffect()
		{
			// Has no effect in either orientation.
			switch(_currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				break;
			}
		}
	
		// creator function for list panel item widget
		public new static ListPanelItem Creator()
		{
			// Matches the ListItemCreator delegate; each call returns a new row already laid out
			// horizontally.
			return new HighScore();
		}
	
		// constructor
		public HighScore()
		{
			InitializeWidget();
		}
	}
}
