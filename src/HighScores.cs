/*
 * Keeps the game's high-score tables and stores them as XML with a checksum. ScoreData holds a
 * main table of ten scores, highest first, and eight challenge groups of five where lower is
 * better. HighScores.update and updateChallenge insert a result into one table and then call
 * SaveData, which stamps the checksum and writes through a temporary file. LoadData reads the file
 * back and falls back to Reset defaults when it is absent, unreadable or fails the checksum.
 */
using System;
using System.Xml.Serialization;
using System.IO;


using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using Sce.PlayStation.HighLevel.UI;

namespace Bounce
{
	public struct ScoreData
	{
				public const int sizeRanking = 10;
		public int size;
		public int[] ranking;
		public string[] rankingNames;
		public int[] challengeRanking;
		public string[] challengeRankingNames;
		public int hashvalue;
		public int maxChallengeLevel;
		public void Reset ()
		{
			size = sizeRanking;
			ranking = new int[sizeRanking];
			rankingNames = new string[sizeRanking];;
			challengeRanking = new int[40];
			challengeRankingNames = new string[40];
			hashvalue = 0;
			maxChallengeLevel = 0;
			for (int i = 0; i < sizeRanking; ++i) {
				ranking [i] = 0;
				rankingNames [i] = "Player";
			}
			for (int i = 0; i < 8; ++i) {
				for (int j = 0; j < 5; ++j) {
					// Index 5*i+j puts group i in slots 5i to 5i+4, so group 7 ends at slot 39,
					// the last of 40.
					challengeRanking [(sizeRanking / 2) * i + j] = 10000;
					challengeRankingNames [(sizeRanking / 2) * i + j] = "Player";
				}

			}
		}
		/// <summary>
		/// Only scores are summed, so names do not affect the checksum. The sum is kept in a long,
		/// so fifty int entries cannot overflow it, and GetHashCode then folds it to an int.
		/// </summary>
		public int HashValueCreator ()
		{
			long temp = 0;
			for (int i = 0; i < sizeRanking; ++i) {
				temp += ranking [i];
			}
			for (int i = 0; i < 8; ++i) {
				for (int j = 0; j < 5; ++j) {
					temp += challengeRanking [(sizeRanking / 2) * i + j];
				}
			}
			return temp.GetHashCode ();
		}
	}
	
	public static class HighScores
	{
		private const string SAVE_FILE = "/Documents/hsavedata.dat";
		private const string TEMP_FILE = "/Documents/temp.dat";
		
		public static void SaveData(ScoreData scoreData)
		{
			// The struct arrives by value, so this checksum lands on the copy being saved, not on
			// the caller's value.
			scoreData.hashvalue=scoreData.HashValueCreator();
			XmlSerializer serializer = new XmlSerializer(typeof(ScoreData));
			StreamWriter writer = new StreamWriter(TEMP_FILE);
			try
			{
				serializer.Serialize(writer, scoreData);
				writer.Close();
		
				// Serializing to the temp file first means a failed write leaves the existing save
				// untouched.
				if (File.Exists(SAVE_FILE))
			    {
			      File.Delete(SAVE_FILE);
			    }
				
				File.Move(TEMP_FILE, SAVE_FILE);
			}
			catch (Exception)
			{
				writer.Close();
			}
		}
		
		public static ScoreData LoadData()
		{
			ScoreData scoreData = new ScoreData();
			
	                // If a save was deleted but the move never ran, the temp file is promoted to
	                // the save.
	                if (!File.Exists(SAVE_FILE) && File.Exists(TEMP_FILE))
			{
			    File.Move(TEMP_FILE, SAVE_FILE);
			}
			
			if (File.Exists(SAVE_FILE))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ScoreData));
				StreamReader reader = new StreamReader(SAVE_FILE);
				try
				{
					scoreData = (ScoreData)serializer.Deserialize(reader);
				}
				catch (InvalidOperationException)
				{
					// A file that does not read as scores, such as one cut short, resets as a
					// checksum mismatch does.
					scoreData.Reset();
					return scoreData;
				}
				finally
				{
					reader.Close();
				}
				if(scoreData.HashValueCreator()==scoreData.hashvalue)
					return scoreData;
			}
			scoreData.Reset();
			
			return scoreData;
		}
		public static void update (int score,string name,ScoreData highScores)
		{
			int swap = 0; 

			string swapname;//store a temp name/score

			for (int i = 0; i < ScoreData.sizeRanking; i++) 
			{ 

				// Strict > keeps the table descending and keeps an equal earlier score ahead.
				// Inserting 500 into 900,400,100 puts 500 second and carries 400 and then 100 down
				// one slot, which drops the last entry.
				if (score > highScores.ranking[i]) 
				{ 

					swap = highScores.ranking[i]; 
					highScores.ranking[i] = score; 
					swapname = highScores.rankingNames[i];
					highScores.rankingNames[i] = name; 
					score = swap; 
					name = swapname;  

				} 
			} 
			SaveData (highScores);
		}

		public static void updateChallenge(int score,string name,int level,ScoreData highScores)
		{
			// The level is set both on AppMain.highscores and on the parameter, because the
			// parameter is the value that gets saved.
			if(level>AppMain.highscores.maxChallengeLevel)
			{
				AppMain.highscores.maxChallengeLevel=level;
				highScores.maxChallengeLevel=level;
			}
			int swap = 0; 

			string swapname;//store a temp name/score
			// Levels 1-10 use slots 0-4, 11-20 use slots 5-9, and so on up to 71-80 in slots
			// 35-39.
			int offset=((level-1)/10)*5;
			for (int i = 0; i < 5; i++) 
			{ 

				// With <=, a new score equal to a stored one goes ahead of it.
				if (score <= highScores.challengeRanking[offset+i]) 
				{ 

					swap = highScores.challengeRanking[offset+i]; 
					highScores.challengeRanking[offset+i] = score; 
					swapname = highScores.challengeRankingNames[offset+i];
					highScores.challengeRankingNames[offset+i] = name; 
					score = swap; 
					name = swapname;  

				} 
			} 
			SaveData (highScores);
		}
	}
}
