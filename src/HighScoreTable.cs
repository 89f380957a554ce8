/*
 * Builds the high-score screen as a UI Scene: a background image, a title, a return button, a next
 * button and a list panel of ranking rows. InitializeWidget creates and lays out the widgets. The
 * constructor then hooks the two buttons to AppMain handlers and connects the panel to a row
 * creator, a row updater and a single static ten-item section. Each time the scene is shown, the
 * panel is hidden during Showing and faded in during Shown. Row text comes from AppMain.highscores
 * whenever the panel asks the updater to fill a row.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public class HighScoreTable : Scene
	{
		private ImageBox Background;
		private Button ReturnButton;
		private Label Label_1;
		public ListPanel HighScorePanel;
		private Button NextScoreList;
		private LayoutOrientation _currentLayoutOrientation;
		/// <summary>
		/// Built once in the static constructor and shared by every table, so each instance lists
		/// the same ten slots.
		/// </summary>
		private static ListSectionCollection section;

		private void InitializeWidget()
		{
			InitializeWidget(Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			// Initialize Controls
			Background = new ImageBox();
			Background.Name = "Background";
	
			ReturnButton = new Button();
			ReturnButton.Name = "ReturnButton";
			Label_1 = new Label();
			Label_1.Name = "Label_1";
			HighScorePanel = new ListPanel();
			HighScorePanel.Name = "HighScorePanel";
	
			NextScoreList = new Button();
			NextScoreList.Name = "NextScoreList";
		
			// Initialize Widget Properties
			Background.Image = new ImageAsset("/Application/assets/gameover.png");

			ReturnButton.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			// Font sizes here are scaled by AppMain.rwidth over AppMain.width, like the row labels
			// in HighScore.
			ReturnButton.TextFont = new UIFont(FontAlias.System,(25) * AppMain.rwidth / AppMain.width, FontStyle.Bold);
			
			Label_1.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			Label_1.Font = new UIFont(FontAlias.System,(36) * AppMain.rwidth / AppMain.width,FontStyle.Bold);
			Label_1.LineBreak = Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			Label_1.HorizontalAlignment = Sce.PlayStation.HighLevel.UI.HorizontalAlignment.Center;
			Label_1.TextShadow = new TextShadowSettings() {
				Color = new UIColor(1.0f, 1.0f, 1.0f, 0.4980392f),
				HorizontalOffset = 2.0f,
				VerticalOffset = 2.0f
			};		
			HighScorePanel.ScrollBarVisibility = Sce.PlayStation.HighLevel.UI.ScrollBarVisibility.ScrollableVisible;
			// The constructor replaces this creator with ListItemCreator; both yield a HighScore
			// row.
			HighScorePanel.SetListItemCreator(new ListItemCreator(HighScore.Creator));

			NextScoreList.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			NextScoreList.TextFont = new UIFont(FontAlias.System,(36) * AppMain.rwidth / AppMain.width,FontStyle.Bold);
			
			RootWidget.AddChildLast(Background);
			RootWidget.AddChildLast(ReturnButton);
			RootWidget.AddChildLast(Label_1);
			RootWidget.AddChildLast(HighScorePanel);
			RootWidget.AddChildLast(NextScoreList);

			// These handlers run on every showing of the scene, not only the first.
			Showing += new System.EventHandler(onShowing);
			Shown += new System.EventHandler(onShown);
			
			// Layout is applied after all children are added, and text is set after that.
			SetWidgetLayout(orientation);
			UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch(orientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				DesignWidth = 544.0f;
				DesignHeight = 960.0f;
				
				Background.SetPosition(0.0f, 0.0f);
				Background.SetSize(544.0f, 960.0f);
				Background.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Background.Visible = (true);

				
				ReturnButton.SetPosition(354.0f, 478.0f);
				ReturnButton.SetSize(214.0f, 56.0f);
				ReturnButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				ReturnButton.Visible = (true);

				
				Label_1.SetPosition(135.0f, 35.0f);
				Label_1.SetSize(273.0f, 64.0f);
				Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Label_1.Visible = (true);

				
				HighScorePanel.SetPosition(15.0f, 158.0f);
				HighScorePanel.SetSize(513.0f, 720.0f);
				HighScorePanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				HighScorePanel.Visible = (true);
				
				NextScoreList.SetPosition(663.0f, 11.0f);
				NextScoreList.SetSize(214.0f, 56.0f);
				NextScoreList.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				NextScoreList.Visible = (true);

				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				// The no-argument InitializeWidget picks this layout, so every table starts out
				// with it.
				DesignWidth = 960.0f;
				DesignHeight = 544.0f;
				
				Background.SetPosition(0.0f, 0.0f);
				Background.SetSize(960.0f, 544.0f);
				Background.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Background.Visible = (true);

				
				ReturnButton.SetPosition(357.0f, 480.0f);
				ReturnButton.SetSize(214.0f, 56.0f);
				ReturnButton.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				ReturnButton.Visible = (true);
				
				Label_1.SetPosition(333.0f, 11.0f);
				Label_1.SetSize(277.0f, 48.0f);
				Label_1.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				Label_1.Visible = (true);
				
				HighScorePanel.SetPosition(53.0f, 72.0f);
				HighScorePanel.SetSize(854.0f, 400.0f);
				HighScorePanel.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				HighScorePanel.Visible = (true);

				NextScoreList.SetPosition(610.0f, 480.0f);
				NextScoreList.SetSize(86.0f, 56.0f);
				NextScoreList.Anchors = Sce.PlayStation.HighLevel.UI.Anchors.None;
				NextScoreList.Visible = (true);
				break;
			}
			_currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			ReturnButton.Text = "Return";
			Label_1.Text = "High Scores:";
			NextScoreList.Text = "->";
		}

	
		private void onShowing(object sender, EventArgs e)
		{
			// Both branches hide the panel, so the fade started in onShown begins from an
			// invisible panel.
			switch(_currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				HighScorePanel.Visible = (false);
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				HighScorePanel.Visible = (false);
				break;
			}
		}

		private void onShown(object sender ,EventArgs e)
		{
			switch(_currentLayoutOrientation) {
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Vertical:
				{
					// A new effect is made on each showing, so every visit fades the list in
					// again.
					FadeInEffect FadeIning = new FadeInEffect ();
					FadeIning.Widget = HighScorePanel;
					FadeIning.Start ();
				}
				break;
			case Sce.PlayStation.HighLevel.UI.LayoutOrientation.Horizontal:
				{
					FadeInEffect FadeIning = new FadeInEffect ();
					FadeIning.Widget = HighScorePanel;
					FadeIning.Start ();
				}
				break;
			}
		}
	
		public HighScoreTable()
		{
			// Must run first, because it creates the buttons and the panel that are wired below.
			InitializeWidget();
			NextScoreList.TouchEventReceived += AppMain.HighNextAction;
			ReturnButton.TouchEventReceived += AppMain.ReturnAction;

			HighScorePanel.BackgroundColor = new Sce.PlayStation.HighLevel.UI.UIColor(0.1f,0.1f,0.1f,1f);
			HighScorePanel.SetListItemCreator(new Sce.PlayStation.HighLevel.UI.ListItemCreator(this.ListItemCreator));
			HighScorePanel.SetListItemUpdater(new Sce.PlayStation.HighLevel.UI.ListItemUpdater(this.ListItemUpdater));
			// The static constructor has already run before any instance is built, so section is
			// set by this point.
			HighScorePanel.Sections = section;
		}
	
		private ListPanelItem ListItemCreator()
		{
			return new HighScore();
		}
	
		private void ListItemUpdater(ListPanelItem item)
		{
			// Skips any item that is not a HighScore row.
			if (item is HighScore)
			{
				HighScore w = item as HighScore;
			
				// Reading the name holds the lock on AppMain.ball, so it waits for any other code
				// holding that same lock; the score read below takes place outside the lock.
				lock (AppMain.ball)
				{
					// Index modulo 10 maps rows onto ranking slots 0 to 9. With the single
					// ten-item section the index already stays in that range, so row 3 shows
					// rankingNames[3].
					w.NameWidget.Text = AppMain.highscores.rankingNames[item.Index % 10];
				}
				w.Label_1.Text = AppMain.highscores.ranking[item.Index % 10].ToString();
			}
		}

	static HighScoreTable()
	{
		// A single section titled "Top Ten:" with ten items sets how many rows the panel requests.
		section = new ListSectionCollection();
		section.Add(new ListSection("Top Ten:", 10));
	}
}
}
