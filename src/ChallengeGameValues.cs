/*
 * Runs one challenge round by swapping prebuilt level node sets in and out of the scene and
 * tracking the current level, remaining enemies and levels played. UpdateLevel builds the level
 * dictionary from the ball on first use. It then unschedules and removes the current level's
 * nodes, and adds and schedules the requested level's nodes. After ten loads it calls CleanUp and
 * shows the submit screen instead. CleanUp discards the dictionary, so the next UpdateLevel
 * rebuilds it.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Scene = Sce.PlayStation.HighLevel.GameEngine2D.Scene;

namespace Bounce
{
	public class ChallengeGameValues
	{
		public bool waitForButton = false;
		public int deaths = 0;
		public bool isChallengeRunning = false;
		public int levelsPlayedThisRound = 0;
		public int level = 0;
		public int enemiesleft = 0;
		private Scene scene;
		public Dictionary<int, List<Node>> levelDictionary = null;
		
		public ChallengeGameValues (Scene scene)
		{
			this.scene = scene;
		}
		
		public void UpdateLevel(int requestedLevel)
		{
			if(levelDictionary == null)
			{
				levelDictionary = LevelConstructor.DictionaryGet(AppMain.ball);
			}
			
			// levelsPlayedThisRound rises by one per loaded level, so the call made after the
			// tenth load ends the round instead of loading another.
			if (levelsPlayedThisRound == 10)
			{
				this.CleanUp();
				if(AppMain.challengeSubmitScreen == null)
				{
					AppMain.challengeSubmitScreen = new ChallengeSubmit();
				}
				AppMain.challengeSubmitScreen.UpdateLanguage();
				AppMain.TryPlaySong("end2.mp3");
				UISystem.PushScene(AppMain.challengeSubmitScreen);	
			}
			else
			{
				List<Node> currentChildren = new List<Node>();
		        // TryGetValue leaves the list null when the key is absent, for example level 0 at
		        // the start, so the check below swaps in an empty list.
		        levelDictionary.TryGetValue(level, out currentChildren);
				if(currentChildren == null)
				{
					currentChildren = new List<Node>();
				}
				foreach (Node thing in currentChildren)
				{
					Scheduler.Instance.UnscheduleUpdateForTarget(thing);
					if (thing is SpriteList)
					{
						var thingi = thing as SpriteList;
						foreach (Node item in thingi.Children)
						{
							Scheduler.Instance.UnscheduleUpdateForTarget(item);
						}
					}
					scene.RemoveChild(thing, true);
				}
				enemiesleft = 0;
		        List<Node> newChildren = new List<Node>();
		        levelDictionary.TryGetValue(requestedLevel, out newChildren);
		        foreach (Node thing in newChildren)
				{
					// Nodes nested in a SpriteList are scheduled and counted one by one as well,
					// so a ChallengeGrandma adds to enemiesleft at either depth.
					Scheduler.Instance.ScheduleUpdateForTarget(thing, 2, false);
					scene.AddChild(thing);
					if (thing is ChallengeGrandma)
					{
						enemiesleft++;
					}
					if (thing is SpriteList)
					{
						var thingi = thing as SpriteList;
						foreach (Node item in thingi.Children)
						{
							if (item is ChallengeGrandma)
							{
								enemiesleft++;
							}
							Scheduler.Instance.ScheduleUpdateForTarget(item, 2, false);
						}
					}
				}
				this.level = requestedLevel;
	            levelsPlayedThisRound ++;
				
				// Removing and re-adding both labels places them after the level nodes just added,
				// so they draw above them.
				scene.RemoveChild(AppMain.label1, false);
				scene.RemoveChild(AppMain.label2, false);
				scene.AddChild(AppMain.label1);
				scene.AddChild(AppMain.label2);
			}
			
		}
		
		public void CleanUp()
		{
			enemiesleft = 0;
			// Level 0 means nothing has been loaded yet, so there are no nodes to remove.
			if (this.level != 0)
			{
				List<Node> currentChildren = new List<Node>();
		        levelDictionary.TryGetValue(this.level, out currentChildren);
				if(currentChildren == null)
				{
					currentChildren = new List<Node>();
				}
				foreach (Node thing in currentChildren)
				{
					Scheduler.Instance.UnscheduleUpdateForTarget(thing);
					if (thing is SpriteList)
					{
						var thingi = thing as SpriteList;
						foreach (Node item in thingi.Children)
						{
							Scheduler.Instance.UnscheduleUpdateForTarget(item);
						}
					}
					scene.RemoveChild(thing, true);
				}
			}
			
			
			
			this.isChallengeRunning = false;
			if(levelDictionary != null)
			{
				levelDictionary.Clear();
			}
			// With the dictionary null, the next UpdateLevel builds fresh level nodes for a new
			// round.
			levelDictionary = null;
	        this.levelsPlayedThisRound = 0;
		}
	}
}
