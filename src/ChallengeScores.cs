/*
 * Builds the challenge high-score screen: the designer widgets are wired to AppMain touch
 * handlers, and the list panel is filled through a creator and an updater that read the ranking
 * arrays in AppMain.highscores.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public partial class ChallengeScores : Scene
	{
		public ChallengeScores ()
		{
			// Must run first, since the handlers and list setup below attach to widgets it
			// creates.
			InitializeWidget ();
			ReturnButton.TouchEventReceived += new EventHandler<TouchEventArgs>(AppMain.ChallengeReturnAction);
			LastScoreList.TouchEventReceived += new EventHandler<TouchEventArgs>(AppMain.HighBackAction);
			
			HighScorePanel.BackgroundColor = new UIColor(0.1f,0.1f,0.1f,1.0f);
			
		    HighScorePanel.SetListItemCreator(new ListItemCreator(ListItemCreator));
		    HighScorePanel.SetListItemUpdater(new ListItemUpdater(ListItemUpdater));
			
			HighScorePanel.Sections = section;
		}
		
		private ListPanelItem ListItemCreator()
		{
		 	return new HighScore();
		}
		
		private void ListItemUpdater(ListPanelItem item)
		{
			if (item is HighScore) {
				HighScore sampleListItem = item as HighScore;
				// Only the name read is held under the lock on AppMain.ball; the score read below
				// is not.
				lock(AppMain.ball)
				{
				    sampleListItem.NameWidget.Text = AppMain.highscores.challengeRankingNames[item.Index];
				}
				sampleListItem.Label_1.Text = AppMain.highscores.challengeRanking[item.Index].ToString();
			}
		}
		
		/// <summary>
		/// Eight sections of five rows each; the updater indexes challengeRankingNames and
		/// challengeRanking by item.Index, so both arrays need an entry for every index the panel
		/// hands out.
		/// </summary>
		static ListSectionCollection section  = new ListSectionCollection{
		new ListSection ("Level 1-10 Deaths:",5),
		new ListSection ("Level 11-20 Deaths:",5),
		new ListSection ("Level 21-30 Deaths:",5),
		new ListSection ("Level 31-40 Deaths:",5),
		new ListSection ("Level 41-50 Deaths:",5),
		new ListSection ("Level 51-60 Deaths:",5),
		new ListSection ("Level 61-70 Deaths:",5),
		new ListSection ("Level 71-80 Deaths:",5)};
		
	}
}
