/*
 * Builds every level of the game as a table from level number to the scene nodes that make it up.
 * Those nodes are warp targets, angled walls, crosses, grandmas, teleporter entrance and exit
 * pairs, and text labels, all built against the one Ball passed in. A single static method creates
 * all eighty levels on each call and returns them keyed 1 to 80, so the caller takes a level's
 * node list by its number. Several nodes are built once and placed in more than one level's list,
 * so those levels share the same objects rather than copies. Level 45 takes its layout from a
 * Random created without a seed, so it generally changes from call to call.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Math = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;

namespace Bounce
{
	/// <summary>
	/// Holds no state of its own. All level data lives in the dictionary that DictionaryGet
	/// returns, and each call rebuilds it from scratch.
	/// </summary>
	public static class LevelConstructor
	{
		/// <summary>
		/// Returns keys 1 through 80 with no gaps. Each value lists that level's nodes in the order
		/// they were added. Every interactive node is handed the same ball, so the result belongs
		/// to that ball. Local variable numbers (list29, warper2 and so on) skip and reorder freely
		/// and have nothing to do with the key a list is stored under.
		/// </summary>
		public static Dictionary <int, List<Node>> DictionaryGet (Ball ball)
		{
			// Keys are level numbers. Dictionary.Add throws ArgumentException on a repeated key,
			// so a new level needs a number not already used below.
			Dictionary <int, List<Node>> dictionary = new Dictionary <int, List<Node> > ();

			// Level 1. Later levels put these same angledWall1 and warper2 objects back into their
			// lists, so any change made to them here shows up in every level that shares them.
			AngledWall angledWall1 = new AngledWall(new Vector2(350, 350), -3f, ball, false, 1f);
			// Labels are all drawn with the shared AppMain.fontMap and are placed by setting
			// Position after construction.
			Label label1 = new Label("Get to the Warp Point", AppMain.fontMap);
			Label label2 = new Label("Release the ball by tapping it or press X", AppMain.fontMap);
			label1.Position = new Vector2(300, 130);
			label2.Position = new Vector2(150, 170);
			// warper2 is reused by levels 41, 43, 46, 47, 48, 65, 66, 68, 69, 70, 71 and 80. Its y
			// is measured from AppMain.height, so it follows the screen height rather than a fixed
			// coordinate.
			Warper warper2 = new Warper(new Vector2(200, AppMain.height - 100), ball);
			List<Node> list1 = new List<Node>();
			list1.Add(label1);
			list1.Add(label2);
			list1.Add(warper2);
			list1.Add(angledWall1);
			// Add rather than the indexer, so a duplicate level number fails loudly instead of
			// silently replacing an earlier level.
			dictionary.Add(1, list1);

			// Level 2 starts from level 1's wall, moved 30 units left and built as a new object.
			AngledWall angledWall2 = new AngledWall(new Vector2(320, 350), -3f, ball, false, 1f);
			// Adding Math.HalfPi to the -3 angle turns this wall a quarter turn from angledWall2.
			// Math here is the GameEngine2D alias from the using directive, not System.Math.
			AngledWall angledWall3 = new AngledWall(new Vector2(350, 120), -3f + Math.HalfPi, ball, false, 0.7f);
			angledWall3.CenterSprite();
			Warper warper4 = new Warper(new Vector2(200, AppMain.height - 100), ball);
			List<Node> list2 = new List<Node>();
			list2.Add(warper4);
			list2.Add(angledWall2);
			list2.Add(angledWall3);
			dictionary.Add(2, list2);

			// Level 3. Positions given as a fraction of AppMain.width (0.7 here) scale with the
			// screen width, unlike the fixed positions used in most levels.
			AngledWall angledWall4 = new AngledWall(new Vector2(0.7f * AppMain.width, 200), 
			                                        Math.HalfPi, ball, false, 0.8f);
			Warper warper5 = new Warper(new Vector2(0.7f * AppMain.width, AppMain.height - 100), ball);
			List<Node> list3 = new List<Node>();
			list3.Add(warper5);
			list3.Add(angledWall4);
			dictionary.Add(3, list3);

			// Level 4 puts two quarter-turned walls at 30% and 60% of the width, with the warper
			// between them at 50%.
			AngledWall angledWall5 = new AngledWall(new Vector2(0.3f * AppMain.width, 200), 
			                                        Math.HalfPi, ball, false, 0.8f);
			AngledWall angledWall6 = new AngledWall(new Vector2(0.6f * AppMain.width, 200), 
			                                        Math.HalfPi, ball, false, 0.8f);
			Warper warper6 = new Warper(new Vector2(0.5f * AppMain.width, AppMain.height - 100), ball);
			List<Node> list4 = new List<Node>();
			list4.Add(warper6);
			list4.Add(angledWall5);
			list4.Add(angledWall6);
			dictionary.Add(4, list4);

			// Level 5 repeats level 1's wall position and angle with new objects, but with the
			// AngledWall boolean argument set to true.
			AngledWall angledWall7 = new AngledWall(new Vector2(350, 350), -3f, ball, true, 1f);
			Warper warper7 = new Warper(new Vector2(200, AppMain.height - 100), ball);
			List<Node> list5 = new List<Node>();
			list5.Add(warper7);
			list5.Add(angledWall7);
			dictionary.Add(5, list5);

			// Level 6. warper8, angledWall8 and angledWall9 are placed again in level 42 as the
			// same objects.
			AngledWall angledWall8 = new AngledWall(new Vector2(300, 350), -3f, ball, true, 0.7f);
			AngledWall angledWall9 = new AngledWall(new Vector2(660, 350), -3f, ball, true, 0.7f);
			Warper warper8 = new Warper(new Vector2(200, AppMain.height - 100), ball);
			List<Node> list6 = new List<Node>();
			list6.Add(warper8);
			list6.Add(angledWall8);
			list6.Add(angledWall9);
			dictionary.Add(6, list6);

			// Level 7 is a 2 by 2 grid of small walls at x 350 and 600, y 350 and 450.
			AngledWall angledWall10 = new AngledWall(new Vector2(350, 350), -3f, ball, true, 0.5f);
			AngledWall angledWall11 = new AngledWall(new Vector2(600, 350), -3f, ball, true, 0.5f);
			AngledWall angledWall12 = new AngledWall(new Vector2(350, 450), -3f, ball, true, 0.5f);
			AngledWall angledWall13 = new AngledWall(new Vector2(600, 450), -3f, ball, true, 0.5f);
			Warper warper9 = new Warper(new Vector2(400, AppMain.height - 100), ball);
			List<Node> list7 = new List<Node>();
			list7.Add(warper9);
			list7.Add(angledWall10);
			list7.Add(angledWall11);
			list7.Add(angledWall12);
			list7.Add(angledWall13);
			dictionary.Add(7, list7);

			// Level 8 copies level 7's grid positions but gives the four walls angles -2, -3, -4
			// and -5.
			AngledWall angledWall14 = new AngledWall(new Vector2(350, 350), -2f, ball, true, 0.5f);
			AngledWall angledWall15 = new AngledWall(new Vector2(600, 350), -3f, ball, true, 0.5f);
			AngledWall angledWall16 = new AngledWall(new Vector2(350, 450), -4f, ball, true, 0.5f);
			AngledWall angledWall17 = new AngledWall(new Vector2(600, 450), -5f, ball, true, 0.5f);
			Warper warper11 = new Warper(new Vector2(500, AppMain.height - 100), ball);
			List<Node> list9 = new List<Node>();
			list9.Add(warper11);
			list9.Add(angledWall14);
			list9.Add(angledWall15);
			list9.Add(angledWall16);
			list9.Add(angledWall17);
			dictionary.Add(8, list9);

			// Level 9: two walls with the same angle 2.3, 340 units apart in x.
			AngledWall angledWall18 = new AngledWall(new Vector2(510, 350), 2.3f, ball, false, 0.8f);
			AngledWall angledWall19 = new AngledWall(new Vector2(170, 350), 2.3f, ball, false, 0.8f);
			Warper warper12 = new Warper(new Vector2(240, AppMain.height - 100), ball);
			List<Node> list10 = new List<Node>();
			list10.Add(warper12);
			list10.Add(angledWall18);
			list10.Add(angledWall19);
			dictionary.Add(9, list10);

			// Level 10 passes the angle as the integer 2, which converts to the float parameter.
			AngledWall angledWall20 = new AngledWall(new Vector2(320, 370), 2, ball, false, 0.8f);
			AngledWall angledWall21 = new AngledWall(new Vector2(120, 370), 2, ball, false, 0.8f);
			Warper warper13 = new Warper(new Vector2(190, AppMain.height - 100), ball);
			List<Node> list11 = new List<Node>();
			list11.Add(warper13);
			list11.Add(angledWall20);
			list11.Add(angledWall21);
			dictionary.Add(10, list11);

			// Level 11 mixes walls at angle 0 and FMath.PI / 2. FMath.PI / 2 is the same quarter
			// turn as the Math.HalfPi used in level 2.
			AngledWall angledWall23 = new AngledWall(new Vector2(370, 285), 0f, ball, false, 0.5f);
			AngledWall angledWall24 = new AngledWall(new Vector2(120, 250), FMath.PI / 2, ball, false, 0.5f);
			AngledWall angledWall25 = new AngledWall(new Vector2(200, 130), 0f, ball, false, 0.5f);
			AngledWall angledWall26 = new AngledWall(new Vector2(250, 370), FMath.PI / 2, ball, false, 0.5f);
			Warper warper14 = new Warper(new Vector2(190, AppMain.height - 100), ball);
			List<Node> list12 = new List<Node>();
			list12.Add(warper14);
			list12.Add(angledWall23);
			list12.Add(angledWall24);
			list12.Add(angledWall25);
			list12.Add(angledWall26);
			dictionary.Add(11, list12);

			// Level 12: angles -2.5 and 2.5 make the two walls mirror images of each other.
			AngledWall angledWall27 = new AngledWall(new Vector2(420, 285), -2.5f, ball, false, 0.7f);
			AngledWall angledWall28 = new AngledWall(new Vector2(600, 285), 2.5f, ball, false, 0.7f);
			Warper warper15 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list14 = new List<Node>();
			list14.Add(warper15);
			list14.Add(angledWall27);
			list14.Add(angledWall28);
			dictionary.Add(12, list14);

			// Level 13 introduces ChallengeCross.
			Label label3 = new Label("Don't Hit the Cross", AppMain.fontMap);
			label3.Position = new Vector2(400, 200);
			Warper warper16 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list15 = new List<Node>();
			// The cross sits at width / 2, in line with the warper and 50 units from it in y
			// (height − 150 against height − 100).
			ChallengeCross challengeCross1 = new ChallengeCross(new Vector2(AppMain.width/2, AppMain.height - 150), ball);
			list15.Add(warper16);
			list15.Add(label3);
			list15.Add(challengeCross1);
			dictionary.Add(13, list15);

			// Level 14. This cross shares the warper's x and sits 50 units beyond it in y (height
			// − 50).
			Warper warper17 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list16 = new List<Node>();
			ChallengeCross challengeCross2 = new ChallengeCross(new Vector2(AppMain.width/2, AppMain.height - 50), ball);
			ChallengeCross challengeCross3 = new ChallengeCross(new Vector2(200, AppMain.height - 300), ball);
			AngledWall angledWall46 = new AngledWall(new Vector2(400, 345), 0, ball, false, 0.8f);
			AngledWall angledWall47 = new AngledWall(new Vector2(400, 445), FMath.PI / 2, ball, false, 0.8f);
			list16.Add(warper17);
			list16.Add(angledWall46);
			list16.Add(angledWall47);
			list16.Add(challengeCross2);
			list16.Add(challengeCross3);
			dictionary.Add(14, list16);

			// Level 15. A SpriteList draws its children with one texture, so crosses are grouped
			// into a list built from ChallengeCross.textureInfo, and the list, not each cross,
			// goes into the level. Seven crosses run along y 300 at x 0, 100, … 600.
			SpriteList wallList1 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(100f*i, 300), 
					ball
					);
				wallList1.AddChild(challengeCross);
			}
			Warper warper18 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list17 = new List<Node>();
			list17.Add(warper18);
			list17.Add(wallList1);
			dictionary.Add(15, list17);

			// Level 16: two columns of seven crosses at x 350 and x 650, y 0 to 480 in steps of
			// 80, built in pairs in one loop.
			SpriteList wallList2 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(350, i*80), 
					ball
					);
				wallList2.AddChild(challengeCross);
				ChallengeCross pairedCross = new ChallengeCross(
					new Vector2(650, i*80), 
					ball
					);
				wallList2.AddChild(pairedCross);
			}
			Warper warper19 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list18 = new List<Node>();
			list18.Add(warper19);
			list18.Add(wallList2);
			dictionary.Add(16, list18);

			// Level 17: one column of seven crosses at x 350, y 0 to 360 in steps of 60.
			SpriteList wallList3 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(350, i*60), 
					ball
					);
				wallList3.AddChild(challengeCross);
			}
			// The wall is a separate node next to the SpriteList, because its texture differs from
			// the crosses' texture.
			AngledWall angledWall48 = new AngledWall(new Vector2(400, 345), 0, ball, false, 0.8f);
			Warper warper20 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list19 = new List<Node>();
			list19.Add(warper20);
			list19.Add(wallList3);
			list19.Add(angledWall48);
			dictionary.Add(17, list19);

			// Level 18: a diagonal of crosses from (570, 200) to (750, 560), with x growing 30 and
			// y growing 60 per step.
			SpriteList wallList4 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(570+i*30, 200+i*60), 
					ball
					);
				wallList4.AddChild(challengeCross);
			}
			// An angle of 3 here, against the 0 used by the similar walls in levels 17 and 19.
			AngledWall angledWall49 = new AngledWall(new Vector2(400, 345), 3, ball, false, 1f);
			Label label4 = new Label("You are rad as soup.", AppMain.fontMap);
			label4.Position = new Vector2(400, 200);
			Warper warper21 = new Warper(new Vector2(200, AppMain.height - 100), ball);
			List<Node> list20 = new List<Node>();
			list20.Add(warper21);
			list20.Add(wallList4); 
			list20.Add(angledWall49);
			list20.Add(label4);
			dictionary.Add(18, list20);

			// Level 19: two columns with different spacing. The x 350 column steps 40 in y (0 to
			// 240) and the x 900 column steps 30 (0 to 180).
			SpriteList wallList5 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(350, i*40), 
					ball
					);
				wallList5.AddChild(challengeCross);
				ChallengeCross pairedCross = new ChallengeCross(
					new Vector2(900, i*30), 
					ball
					);
				wallList5.AddChild(pairedCross);
			}
			AngledWall angledWall50 = new AngledWall(new Vector2(400, 345), 0, ball, false, 0.8f);
			Warper warper22 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list21 = new List<Node>();
			list21.Add(warper22);
			list21.Add(wallList5);
			list21.Add(angledWall50);
			dictionary.Add(19, list21);

			// Level 20: two lines of crosses that close in on each other in x as y grows. The left
			// runs 340 + 70i and the right 750 − 70i, so at i = 3 they are at x 550 and 540, both
			// at y 410, almost on top of each other.
			SpriteList wallList6 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(340 + i*70, 320 + i*30), 
					ball
					);
				ChallengeCross pairedCross = new ChallengeCross(
					new Vector2(750 - i*70, 320 + i*30), 
					ball
					);
				wallList6.AddChild(challengeCross);
				wallList6.AddChild(pairedCross);
			}
			// Two extra crosses at y 270 join the same list. Anything added to this SpriteList
			// uses ChallengeCross.textureInfo, like the list itself.
			ChallengeCross challengeCross11 = new ChallengeCross(new Vector2(770, 270), ball);
			ChallengeCross challengeCross12 = new ChallengeCross(new Vector2(50, 270), ball);
			wallList6.AddChild(challengeCross11);
			wallList6.AddChild(challengeCross12);
			// Placed at a fixed (200, 400) instead of relative to the screen height like most
			// warpers.
			Warper warper23 = new Warper(new Vector2(200, 400), ball);
			List<Node> list22 = new List<Node>();
			list22.Add(warper23);
			list22.Add(wallList6);
			dictionary.Add(20, list22);

			// Level 21. wallList7 and angledWall51 are placed again in level 58 as the same
			// objects.
			SpriteList wallList7 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(350, i*60), 
					ball
					);
				wallList7.AddChild(challengeCross);
			}
			AngledWall angledWall51 = new AngledWall(new Vector2(400, 345), 0, ball, true, 0.8f);
			Label label5 = new Label("You're still pretty cool, yo.", AppMain.fontMap);
			label5.Position = new Vector2(400, 200);
			Warper warper24 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list23 = new List<Node>();
			list23.Add(warper24);
			list23.Add(wallList7);
			list23.Add(angledWall51);
			list23.Add(label5);
			dictionary.Add(21, list23);

			// Level 22: walls are batched by AngledWall.textureInfo. Two diagonals start at (200,
			// 200) and (900, 200) and close by 80 each in x per step, while both drop 80 in y. At
			// i = 4 they are at x 520 and 580, y 520.
			SpriteList wallList8 = new SpriteList (AngledWall.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				AngledWall angledWall52 = new AngledWall(new Vector2(200+80*i, 200+80*i), 0, ball, true, 0.3f);
				AngledWall angledWall53 = new AngledWall(new Vector2(900-80*i, 200+80*i), 0, ball, true, 0.3f);
				wallList8.AddChild(angledWall53);
				wallList8.AddChild(angledWall52);
			}
			Warper warper25 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list24 = new List<Node>();
			list24.Add(warper25);
			list24.Add(wallList8);
			dictionary.Add(22, list24);

			// Level 23: a single diagonal of seven walls stepping 100 in x and 60 in y from (150,
			// 100).
			SpriteList wallList9 = new SpriteList (AngledWall.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				AngledWall angledWall54 = new AngledWall(new Vector2(150+100*i, 100+60*i), 0, ball, true, 0.3f);
				wallList9.AddChild(angledWall54);
			}
			Warper warper26 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list25 = new List<Node>();
			list25.Add(warper26);
			list25.Add(wallList9);
			dictionary.Add(23, list25);

			// Level 24. A grandma outside any SpriteList gets null as its last argument. Each
			// grandma in the loop below gets the list that the following AddChild puts it in.
			ChallengeGrandma challengeGrandma2 = new ChallengeGrandma(new Vector2(300, 350), ball, 1f, null);
			SpriteList grandmaList1 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				// % binds as tightly as * and runs left to right, so x = 150 + (120·i³ mod 700)
				// and y = 150 + (120·i mod 350). For i = 2: 960 mod 700 = 260, giving (410, 390).
				// For i = 3: 3240 mod 700 = 440 and 360 mod 350 = 10, giving (590, 160).
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(150 + 120*i*i*i % 700, 150 + 120*i%350), 
					ball,
					0.7f,
					grandmaList1
				);
				grandmaList1.AddChild(challengeGrandma);
			}
			Label label11 = new Label("Collect Grandmas then Warp Away.", AppMain.fontMap);
			label11.Position = new Vector2(400, 200);
			Warper warper27 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list26 = new List<Node>();
			list26.Add(warper27);
			list26.Add(label11);
			list26.Add(grandmaList1);
			list26.Add(challengeGrandma2);
			dictionary.Add(24, list26);

			// Level 25: seven walls on a diagonal stepping 110 in x and 60 in y from (200, 100).
			SpriteList wallList10 = new SpriteList (AngledWall.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				AngledWall angledWall55 = new AngledWall(new Vector2(200+110*i, 100+60*i), 0, ball, true, 0.3f);
				wallList10.AddChild(angledWall55);
			}
			Label label12 = new Label("That was Grantastic.", AppMain.fontMap);
			label12.Position = new Vector2(400, 200);
			Warper warper28 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list27 = new List<Node>();
			list27.Add(warper28);
			list27.Add(wallList10);
			list27.Add(label12);
			dictionary.Add(25, list27);

			SpriteList grandmaList2 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				// Level 26: x = 170 + (120·i² mod 700), so i = 3 gives 170 + 380 = 550. The last
				// float is 0.4 plus the float remainder of 0.6·i by 0.6. That remainder is zero
				// mathematically but can come out just under 0.6 through float rounding, so each
				// value lies in [0.4, 1.0).
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(170 + 120*i*i % 700, 150 + 120*i%350), 
					ball,
					0.4f + 0.6f*i%0.6f,
					grandmaList2
				);
				grandmaList2.AddChild(challengeGrandma);
			}
			// The wall sits at (400, 300), inside the grandmas' spread.
			AngledWall angledWall71 = new AngledWall(new Vector2(400, 300), 0, ball, true, 0.7f);
			Warper warper29 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list30 = new List<Node>();
			list30.Add(warper29);
			list30.Add(angledWall71);
			list30.Add(grandmaList2);
			dictionary.Add(26, list30);

			// Level 27 needs two SpriteLists because grandmas and crosses use different textures.
			SpriteList grandmaList3 = new SpriteList(ChallengeGrandma.textureInfo);
			SpriteList wallList11 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				// Here x = 150 + (120·i mod 700) and y = 150 + (120·i² mod 350). So i = 2 gives
				// (390, 280), and i = 6 gives (170, 270). The float is 0.5 + (0.6·i mod 0.5):
				// about 0.6, 0.7, 0.8 and 0.9 for i = 1 to 4.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(150 + 120*i%700, 150 + 120*i*i%350), 
					ball,
					0.5f + 0.6f*i%0.5f,
					grandmaList3
				);
				// Crosses use the same remainders with other offsets and moduli: x = 30 + (120·i
				// mod 700), y = 200 + (120·i² mod 450). For example, i = 2 gives (270, 230).
				ChallengeCross challengeCross = new ChallengeCross(new Vector2(30 + 120*i%700, 200 + 120*i*i%450), ball);
				grandmaList3.AddChild(challengeGrandma);
				wallList11.AddChild(challengeCross);
			}
			// warper30 is placed again in level 59 as the same object.
			Warper warper30 = new Warper(new Vector2(AppMain.width/2 + 100, AppMain.height - 100), ball);
			List<Node> list31 = new List<Node>();
			list31.Add(warper30);
			list31.Add(grandmaList3);
			list31.Add(wallList11);
			dictionary.Add(27, list31);

			SpriteList grandmaList4 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				// Level 28: seven grandmas on a circle of radius 180 around (400, 300). The angle
				// is i itself in radians, 0 to 6, so they do not quite close the circle; i = 0
				// lands at (580, 300). System.Math is written out because Math names the
				// GameEngine2D alias in this file.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(400f+180*(float)System.Math.Cos(i), 300+180*(float)System.Math.Sin(i)),
					ball,
					0.5f,
					grandmaList4
				);
				grandmaList4.AddChild(challengeGrandma);
			}
			// The wall sits at the ring's centre.
			AngledWall angledWall72 = new AngledWall(new Vector2(400, 300), 0, ball, true, 0.7f);
			Warper warper31 = new Warper(new Vector2(AppMain.width - 100, AppMain.height - 100), ball);
			List<Node> list32 = new List<Node>();
			list32.Add(warper31);
			list32.Add(angledWall72);
			list32.Add(grandmaList4);
			dictionary.Add(28, list32);

			SpriteList grandmaList5 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				// Level 29 builds level 28's grandma ring again as new objects rather than reusing
				// grandmaList4. The centre wall's last float is 1 instead of 0.7.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(400f+180*(float)System.Math.Cos(i), 300+180*(float)System.Math.Sin(i)), 
					ball,
					0.5f,
					grandmaList5
				);
				grandmaList5.AddChild(challengeGrandma);
			}
			AngledWall angledWall73 = new AngledWall(new Vector2(400, 300), 0, ball, true, 1f);
			Warper warper32 = new Warper(new Vector2(AppMain.width - 100, AppMain.height - 100), ball);
			List<Node> list33 = new List<Node>();
			list33.Add(warper32);
			list33.Add(angledWall73);
			list33.Add(grandmaList5);
			dictionary.Add(29, list33);

			// Level 30: two walls on one centre with angles 0 and FMath.PI / 2, a quarter turn
			// apart, so they cross.
			AngledWall angledWall74 = new AngledWall(new Vector2(400, 300), 0, ball, true, 1f);
			AngledWall angledWall75 = new AngledWall(new Vector2(400, 300), FMath.PI / 2, ball, true, 1f);
			Warper warper33 = new Warper(new Vector2(400, AppMain.height - 120), ball);
			List<Node> list34 = new List<Node>();
			list34.Add(warper33);
			list34.Add(angledWall74);
			list34.Add(angledWall75);
			dictionary.Add(30, list34);

			SpriteList grandmaList6 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 4; i++)
			{
				// Level 31. Angles i·π/2 for i = 0 to 3 put four grandmas a quarter turn apart on
				// a radius 180 ring around (400, 310). Up to float rounding they land at (580,
				// 310), (400, 490), (220, 310) and (400, 130).
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(400f+180*(float)System.Math.Cos(i*FMath.PI/2), 310+180*(float)System.Math.Sin(i*FMath.PI/2)), 
					ball,
					0.5f,
					grandmaList6
				);
				grandmaList6.AddChild(challengeGrandma);
			}
			// The crossed wall pair from level 30, rebuilt at the ring's centre (400, 310).
			AngledWall angledWall76 = new AngledWall(new Vector2(400, 310), 0, ball, true, 1f);
			AngledWall angledWall77 = new AngledWall(new Vector2(400, 310), FMath.PI / 2, ball, true, 1f);
			Warper warper34 = new Warper(new Vector2(400, AppMain.height - 100), ball);
			List<Node> list35 = new List<Node>();
			list35.Add(warper34);
			list35.Add(angledWall76);
			list35.Add(angledWall77);
			list35.Add(grandmaList6);
			dictionary.Add(31, list35);

			// Level 32: a standalone grandma, so its list argument is null.
			ChallengeGrandma challengeGrandma3 = new ChallengeGrandma(new Vector2(AppMain.width - 100, AppMain.height-70), ball, 0.6f, null);
			AngledWall angledWall78 = new AngledWall(new Vector2(400, 410), FMath.PI / 2, ball, false, 1f);
			Label label13 = new Label("Keep on Truckin' y'all.", AppMain.fontMap);
			label13.Position = new Vector2(400, 200);
			Warper warper35 = new Warper(new Vector2(100, AppMain.height-140), ball);
			List<Node> list36 = new List<Node>();
			list36.Add(warper35);
			list36.Add(angledWall78);
			list36.Add(label13);
			list36.Add(challengeGrandma3);
			dictionary.Add(32, list36);

			// Level 33: four walls along y 300 at x 0, 230, 460 and 690.
			SpriteList wallList12 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 4; i++)
			{
				AngledWall angledWall79 = new AngledWall(
					new Vector2(i*230, 300), 
					0, ball, false, 0.5f);
				wallList12.AddChild(angledWall79);
			}
			Warper warper36 = new Warper(new Vector2(100, AppMain.height-100), ball);
			List<Node> list37 = new List<Node>();
			list37.Add(warper36);
			list37.Add(wallList12);
			dictionary.Add(33, list37);

			// Level 34: steps of 440 put the walls at x 0, 440, 880 and 1320.
			SpriteList wallList13 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 4; i++) 
			{
				AngledWall angledWall80 = new AngledWall(
					new Vector2(i*440, 300), 
					0, ball, false, 1f);
				wallList13.AddChild(angledWall80);
			}
			Label label14 = new Label("Use the teleporter.", AppMain.fontMap);
			label14.Position = new Vector2(440, 200);
			Warper warper37 = new Warper(new Vector2(100, AppMain.height-100), ball);
			// The Entrance constructor takes the Exit it is paired with, so the Exit is built
			// first. Both are then added to the level as separate nodes.
			Exit exit1 = new Exit(new Vector2(500, AppMain.height - 100));
			Entrance entrance1 = new Entrance (new Vector2(600, 200), ball, exit1);
			List<Node> list38 = new List<Node>();
			list38.Add(warper37);
			list38.Add(wallList13);
			list38.Add(entrance1);
			list38.Add(exit1);
			list38.Add(label14);
			dictionary.Add(34, list38);

			// Level 35. warper38, the six crosses and exit2 are shared by levels 35, 36 and 38 as
			// the same objects.
			Warper warper38 = new Warper(new Vector2(400, AppMain.height-100), ball);
			Exit exit2 = new Exit(new Vector2(500, AppMain.height - 100));
			Entrance entrance2 = new Entrance(new Vector2(200, 200), ball, exit2);
			ChallengeCross challengeCross5 = new ChallengeCross(new Vector2(250, AppMain.height - 100), ball);
			ChallengeCross challengeCross6 = new ChallengeCross(new Vector2(700, AppMain.height - 100), ball);
			ChallengeCross challengeCross7 = new ChallengeCross(new Vector2(350, AppMain.height - 200), ball);
			ChallengeCross challengeCross8 = new ChallengeCross(new Vector2(450, AppMain.height - 200), ball);
			ChallengeCross challengeCross9 = new ChallengeCross(new Vector2(550, AppMain.height - 200), ball);
			ChallengeCross challengeCross10 = new ChallengeCross(new Vector2(650, AppMain.height - 200), ball);
			List<Node> list39 = new List<Node>();
			list39.Add(warper38);
			list39.Add(challengeCross5);
			list39.Add(challengeCross6);
			list39.Add(challengeCross7);
			list39.Add(challengeCross8);
			list39.Add(challengeCross9);
			list39.Add(challengeCross10);
			list39.Add(entrance2);
			list39.Add(exit2);
			dictionary.Add(35, list39);

			// Level 36 differs from level 35 only in this entrance at (600, 200), still paired
			// with exit2.
			Entrance entrance3 = new Entrance(new Vector2(600, 200), ball, exit2);
			List<Node> list40 = new List<Node>();
			list40.Add(warper38);
			list40.Add(challengeCross5);
			list40.Add(challengeCross6);
			list40.Add(challengeCross7);
			list40.Add(challengeCross8);
			list40.Add(challengeCross9);
			list40.Add(challengeCross10);
			list40.Add(entrance3);
			list40.Add(exit2);
			dictionary.Add(36, list40);

			// Level 37 has two separate pairs: entrance4 at (150, 150) goes with exit3, and
			// entrance5 goes with exit4. exit3 and entrance5 share x 475 and are 100 apart in y.
			AngledWall angledWall81 = new AngledWall(new Vector2(350, AppMain.height - 200), FMath.PI / 2, ball, false, 0.7f);
			AngledWall angledWall82 = new AngledWall(new Vector2(600, AppMain.height - 200), FMath.PI / 2, ball, false, 0.7f);
			AngledWall angledWall83 = new AngledWall(new Vector2(150, AppMain.height - 300), 0, ball, false, 0.7f);
			AngledWall angledWall84 = new AngledWall(new Vector2(750, AppMain.height - 300), 0, ball, false, 0.7f);
			AngledWall angledWall85 = new AngledWall(new Vector2(450, AppMain.height - 300), 0, ball, false, 0.7f);
			Exit exit3 = new Exit(new Vector2(475, AppMain.height - 200));
			Entrance entrance4 = new Entrance(new Vector2(150, 150), ball, exit3);
			Exit exit4 = new Exit(new Vector2(150, 450));
			Entrance entrance5 = new Entrance(new Vector2(475, AppMain.height - 100), ball, exit4);
			Warper warper39 = new Warper(new Vector2(200, 300), ball);
			List<Node> list41 = new List<Node>();
			list41.Add(angledWall81);
			list41.Add(angledWall82);
			list41.Add(angledWall83);
			list41.Add(angledWall84);
			list41.Add(angledWall85);
			list41.Add(exit3);
			list41.Add(exit4);
			list41.Add(entrance4);
			list41.Add(entrance5);
			list41.Add(warper39);
			dictionary.Add(37, list41);

			// Level 38 reuses level 35's objects again with the entrance at (800, height − 100).
			Entrance entrance6 = new Entrance(new Vector2(800, AppMain.height - 100), ball, exit2);
			List<Node> list42 = new List<Node>();
			list42.Add(warper38);
			list42.Add(challengeCross5);
			list42.Add(challengeCross6);
			list42.Add(challengeCross7);
			list42.Add(challengeCross8);
			list42.Add(challengeCross9);
			list42.Add(challengeCross10);
			list42.Add(entrance6);
			list42.Add(exit2);
			dictionary.Add(38, list42);

			// Level 39 is level 19's layout with both columns stepping 40 in y, built as new
			// objects.
			SpriteList wallList14 = new SpriteList (ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross15 = new ChallengeCross(
					new Vector2(350, i*40), 
					ball
					);
				ChallengeCross challengeCross16 = new ChallengeCross(
					new Vector2(900, i*40), 
					ball
					);
				wallList14.AddChild(challengeCross15);
				wallList14.AddChild(challengeCross16);
			}
			AngledWall angledWall86 = new AngledWall(new Vector2(400, 345), 0, ball, false, 0.8f);
			Warper warper40 = new Warper(new Vector2(AppMain.width/2, AppMain.height - 100), ball);
			List<Node> list43 = new List<Node>();
			list43.Add(warper40);
			list43.Add(wallList14);
			list43.Add(angledWall86);
			dictionary.Add(39, list43);

			// Level 40: the lines run 340 + 70i, 340 + 30i and 550 − 50i, 310 + 30i, so they cross
			// at different rates than in level 20.
			SpriteList wallList15 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++) 
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(340 + i*70, 340 + i*30), 
					ball
				);
				ChallengeCross pairedCross = new ChallengeCross(
					new Vector2(550 - i*50, 310 + i*30), 
					ball
				);
				wallList15.AddChild(challengeCross);
				wallList15.AddChild(pairedCross);
			}
			ChallengeCross challengeCross17 = new ChallengeCross(new Vector2(770, 270), ball);
			ChallengeCross challengeCross18 = new ChallengeCross(new Vector2(100, 270), ball);
			wallList15.AddChild(challengeCross17);
			wallList15.AddChild(challengeCross18);
			Warper warper41 = new Warper(new Vector2(AppMain.width - 100, AppMain.height-100), ball);
			List<Node> list44 = new List<Node>();
			list44.Add(warper41);
			list44.Add(wallList15);
			dictionary.Add(40, list44);

			// Level 41 puts level 1's warper2 and angledWall1 objects back in with one cross at
			// (600, height − 100).
			Label label15 = new Label("Remember This One? It just got harder.", AppMain.fontMap);
			label15.Position = new Vector2(200, 130);
			ChallengeCross challengeCross19 = new ChallengeCross(new Vector2(600, AppMain.height - 100), ball);
			List<Node> list45 = new List<Node>();
			list45.Add(label15);
			list45.Add(warper2);
			list45.Add(angledWall1);
			list45.Add(challengeCross19);
			dictionary.Add(41, list45);

			// Level 42. Four grandmas sit on an ellipse with radii 300 in x and 100 in y around
			// (400, 350): (700, 350), (400, 450), (100, 350) and (400, 250). The warper and walls
			// are level 6's objects.
			SpriteList grandmaList8 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 4; i++)
			{
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(400f+300*(float)System.Math.Cos(i*FMath.PI/2), 350+100*(float)System.Math.Sin(i*FMath.PI/2)), 
					ball,
					0.5f,
					grandmaList8
				);
				grandmaList8.AddChild(challengeGrandma);
			}
			List<Node> list46 = new List<Node>();
			list46.Add(warper8);
			list46.Add(angledWall8);
			list46.Add(angledWall9);
			list46.Add(grandmaList8);
			dictionary.Add(42, list46);

			// Level 43 pairs a new exit at (400, height − 70) with an entrance at (600, 300),
			// around level 1's shared warper and wall.
			Label label16 = new Label("Well doesn't this look friendly?", AppMain.fontMap);
			label16.Position = new Vector2(200, 130);
			List<Node> list47 = new List<Node>();
			Exit exit5 = new Exit(new Vector2(400, AppMain.height - 70));
			Entrance entrance7 = new Entrance(new Vector2(600, 300), ball, exit5);
			list47.Add(label16);
			list47.Add(warper2);
			list47.Add(angledWall1);
			list47.Add(exit5);
			list47.Add(entrance7);
			dictionary.Add(43, list47);

			// Level 44. Entrances and exits are batched by their own textures. Color set on the
			// exit SpriteList to opaque red (RGBA 1, 0, 0, 1) applies to the list as a whole
			// rather than to one exit.
			SpriteList wallList16 = new SpriteList (Entrance.textureInfo);
			SpriteList wallList17 = new SpriteList (Exit.textureInfo);
			wallList17.Color = new Vector4(1, 0, 0, 1);
			for (int i = 0; i < 13; i++)
			{
				// Thirteen exits sit on a 200 by 80 ellipse around (430, 350) at angle i radians.
				// Each entrance is paired with the exit of the same i but placed on a 280 by 150
				// ellipse around (480, 350) using cos(12 + i) and sin(8 − i), which scatters where
				// each entrance sits relative to its exit. For i = 0 the exit is at (630, 350) and
				// its entrance near (716, 498).
				Exit exit16 = new Exit(
					new Vector2(430+200*(float)System.Math.Cos(i), 350+80*(float)System.Math.Sin(i))
				);
				Entrance entrance16 = new Entrance(
					new Vector2(480+280*(float)System.Math.Cos(12+i), 350+150*(float)System.Math.Sin(8-i)),
					ball,
					exit16
				);
				wallList16.AddChild(entrance16);
				wallList17.AddChild(exit16);
			}
			Warper warper60 = new Warper(new Vector2(300, 350), ball);
			List<Node> list48 = new List<Node>();
			list48.Add(wallList16);
			list48.Add(warper60);
			list48.Add(wallList17);
			dictionary.Add(44, list48);

			// Level 45. A Random constructed without a seed takes a time-based default seed, so
			// this layout generally differs each time DictionaryGet runs.
			Random random = new Random();
			SpriteList grandmaList9 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 80; i++)
			{
				// Next(200, 800) gives 200 to 799 and Next(200, 400) gives 200 to 399, since the
				// upper bound is exclusive. Lerp(0.4, 1, t) is 0.4 + 0.6t with t in [0, 1), so the
				// float lies in [0.4, 1.0); t = 0.5 gives 0.7. Eighty grandmas are placed with
				// nothing to keep them apart.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(random.Next(200,800), random.Next(200,400)), 
					ball,
					Math.Lerp(0.4f, 1f, (float)random.NextDouble()),
					grandmaList9
				);
				grandmaList9.AddChild(challengeGrandma);
			}
			List<Node> list49 = new List<Node>();
			Warper warper61 = new Warper(new Vector2(300, 300), ball);
			list49.Add(warper61);
			list49.Add(grandmaList9);
			dictionary.Add(45, list49);

			// Level 46 swaps level 43's teleporter positions: the exit is now at (600, 300) and
			// the entrance at (400, height − 70).
			Label label17 = new Label("Didn't we have this one before?", AppMain.fontMap);
			label17.Position = new Vector2(200, 130);
			List<Node> list50 = new List<Node>();
			Exit exit15 = new Exit(new Vector2(600, 300));
			Entrance entrance15 = new Entrance(new Vector2(400, AppMain.height-70), ball, exit15);
			list50.Add(label17);
			list50.Add(warper2);
			list50.Add(angledWall1);
			list50.Add(exit15);
			list50.Add(entrance15);
			dictionary.Add(46, list50);

			// Level 47: level 1's warper2 plus a second real warper at (600, height − 70).
			List<Node> list29 = new List<Node>();
			Warper warper57 = new Warper(new Vector2(600, AppMain.height-70), ball);
			Label label18 = new Label("Can I go for either?", AppMain.fontMap);
			label18.Position = new Vector2(200, 130);
			list29.Add(warper2);
			list29.Add(warper57);
			list29.Add(label18);
			dictionary.Add(47, list29);

			List<Node> list51 = new List<Node> ();
			// Level 48. FakeWarper is assignable to a Warper variable, so it is a Warper subtype.
			// This level keeps level 47's positions but makes the second warper fake.
			Warper warper58 = new FakeWarper(new Vector2(600, AppMain.height-70), ball);
			Label label19 = new Label("Oh, the same again?", AppMain.fontMap);
			label19.Position = new Vector2(200, 130);
			list51.Add (warper2);
			list51.Add (warper58);
			list51.Add (label19);
			dictionary.Add (48, list51);

			// Level 49: the real warper is at (200, height − 70) and the fake one at 600, with a
			// quarter-turned wall between them at x 350.
			List<Node> list52 = new List<Node>();
			Warper warper59 = new Warper(new Vector2(200, AppMain.height - 70), ball);
			Warper warper62 = new FakeWarper(new Vector2(600, AppMain.height - 70), ball);
			AngledWall angledWall56 = new AngledWall(new Vector2(350, 430), FMath.PI / 2, ball, false, 1f);
			Label label20 = new Label("No; Things will never be the same again.", AppMain.fontMap);
			label20.Position = new Vector2(170, 100);
			list52.Add(warper59);
			list52.Add(label20);
			list52.Add(warper62);
			list52.Add(angledWall56);
			dictionary.Add(49, list52);

			// Level 50 swaps which side is real. angledWall58 at x −50 sits partly past the left
			// edge when x 0 is the left edge. angledWall57 and angledWall58 are placed again in
			// levels 51, 52 and 64.
			List<Node> list53 = new List<Node>();
			Warper warper63 = new Warper(new Vector2(600, AppMain.height-70), ball);
			Warper warper64 = new FakeWarper(new Vector2(200, AppMain.height - 70), ball);
			AngledWall angledWall57 = new AngledWall(new Vector2(350, 460), FMath.PI / 2, ball, false, 1f);
			AngledWall angledWall58 = new AngledWall(new Vector2(-50, 300), 0, ball, false, 1f);
			Label label21 = new Label("It's just the beginning it's not the end.", AppMain.fontMap);
			label21.Position = new Vector2(200, 100);
			list53.Add(warper63);
			list53.Add(label21);
			list53.Add(warper64);
			list53.Add(angledWall57);
			list53.Add(angledWall58);
			dictionary.Add(50, list53);

			List<Node> list54 = new List<Node>();
			// Level 51 reverses level 50's roles. The warper at (600, height − 70) is now fake and
			// the one at (200, height − 70) real, and the walls are level 50's objects.
			Warper warper65 = new FakeWarper(new Vector2(600, AppMain.height-70), ball);
			Warper warper66 = new Warper(new Vector2(200, AppMain.height - 70), ball);
			Label label22 = new Label("Bounce Selecta!", AppMain.fontMap);
			label22.Position = new Vector2(350, 100);
			list54.Add(warper65);
			list54.Add(label22);
			list54.Add(warper66);
			list54.Add(angledWall57);
			list54.Add(angledWall58);
			dictionary.Add(51, list54);

			List<Node> list55 = new List<Node>();
			// Level 52. warper67, warper68, angledWall59 and angledWall60 are placed again in
			// level 64 as the same objects.
			Warper warper67 = new Warper(new Vector2(200, AppMain.height - 70), ball);
			Warper warper68 = new FakeWarper(new Vector2(760, AppMain.height-70), ball);
			AngledWall angledWall59 = new AngledWall(new Vector2(610, 460), FMath.PI / 2, ball, false, 1f);
			AngledWall angledWall60 = new AngledWall(new Vector2(1020, 300), 0, ball, false, 1f);
			list55.Add(warper67);
			list55.Add(warper68);
			list55.Add(angledWall57);
			list55.Add(angledWall58);
			list55.Add(angledWall59);
			list55.Add(angledWall60);
			dictionary.Add(52, list55);

			List<Node> list56 = new List<Node>();
			// Level 53. Eighteen fake warpers span x 25 to 875 in steps of 50 along y 460. The
			// real warper at x 275 matches fake i = 5 (25 + 5·50), so a real and a fake warper
			// occupy the same spot.
			for (int i = 0; i < 18; i++)
			{
				FakeWarper fakeWarper = new FakeWarper(new Vector2(25+50*i, 460), ball);
				list56.Add(fakeWarper);
			}
			Warper warper69 = new Warper(new Vector2(275, 460), ball);
			list56.Add(warper69);
			dictionary.Add(53, list56);

			List<Node> list57 = new List<Node>();
			for (int i = 0; i < 18; i++)
			{
				FakeWarper fakeWarper = new FakeWarper(new Vector2(25+50*i, 460), ball);
				list57.Add(fakeWarper);
			}
			SpriteList grandmaList10 = new SpriteList (ChallengeGrandma.textureInfo);
			for (int i = 0; i < 10; i++)
			{
				ChallengeGrandma challengeGrandma = new ChallengeGrandma (
					new Vector2 (200+i*50, 320), 
					ball,
					0.8f,
					grandmaList10
				);
				grandmaList10.AddChild(challengeGrandma);
			}
			// Level 54: the real warper at x 325 coincides with fake i = 6, above a row of ten
			// grandmas at y 320, x 200 to 650.
			Warper warper70 = new Warper(new Vector2(325, 460), ball);
			list57.Add(warper70);
			list57.Add(grandmaList10);
			dictionary.Add(54, list57);

			List<Node> list58 = new List<Node>();
			for (int i = 0; i < 18; i++)
			{
				FakeWarper fakeWarper = new FakeWarper(new Vector2(25+50*i, 120), ball);
				list58.Add(fakeWarper);
			}
			// Level 55: the real warper at x 625 coincides with fake i = 12, this time on the row
			// at y 120.
			Warper warper71 = new Warper(new Vector2(625, 120), ball);
			list58.Add(warper71);
			dictionary.Add(55, list58);

			List<Node> list59 = new List<Node> ();
			Warper warper72 = new Warper (new Vector2 (200, AppMain.height - 70), ball);
			Warper warper73 = new FakeWarper (new Vector2 (760, AppMain.height - 70), ball);
			// Level 56: each cross sits 60 units from a warper in y, at the same x as the warper.
			ChallengeCross challengeCross20 = new ChallengeCross (new Vector2 (200, AppMain.height -130), ball);
			ChallengeCross challengeCross21 = new ChallengeCross (new Vector2 (760, AppMain.height -130), ball);
			list59.Add (warper72);
			list59.Add (warper73);
			list59.Add (challengeCross20);
			list59.Add (challengeCross21);
			Label label23 = new Label ("I have something to tell you.", AppMain.fontMap);
			label23.Position = new Vector2 (250, 100);
			list59.Add (label23);
			dictionary.Add (56, list59);

			// Level 57 rebuilds level 6's two wall positions as new objects, among one real and
			// two fake warpers.
			AngledWall angledWall61 = new AngledWall(new Vector2(300, 350), -3f, ball, true, 0.7f);
			AngledWall angledWall62 = new AngledWall(new Vector2(660, 350), -3f, ball, true, 0.7f);
			Warper warper74 = new Warper (new Vector2 (760, AppMain.height -70), ball);
			Warper warper75 = new FakeWarper (new Vector2 (200, AppMain.height -70), ball);
			Warper warper76 = new FakeWarper (new Vector2 (480, AppMain.height -70), ball);
			List<Node> list60 = new List<Node>();
			list60.Add(warper74);
			list60.Add(warper75);
			list60.Add(warper76);
			list60.Add(angledWall61);
			list60.Add(angledWall62);
			Label label24 = new Label ("I love you.", AppMain.fontMap);
			label24.Position = new Vector2 (350, 100);
			list60.Add (label24);
			dictionary.Add(57, list60);

			// Level 58 reuses wallList7 and angledWall51 from level 21. It adds a fake warper
			// where level 21's real warper was and a real one at (200, height − 200).
			Warper warper77 = new FakeWarper (new Vector2 (AppMain.width/2, AppMain.height - 100), ball);
			Warper warper78 = new Warper (new Vector2 (200, AppMain.height - 200), ball);
			List<Node> list61 = new List<Node> ();
			list61.Add(warper77);
			list61.Add(warper78);
			list61.Add (wallList7);
			list61.Add (angledWall51);
			Label label25 = new Label ("This message will only appear for you.", AppMain.fontMap);
			label25.Position = new Vector2 (200, 100);
			list61.Add (label25);
			dictionary.Add(58, list61);

			List<Node> list62 = new List<Node>();
			SpriteList wallList20 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				// Level 59 uses the same position formulas as level 27's grandmas and crosses,
				// with fake warpers where the grandmas were. warper30 is level 27's real warper
				// object.
				FakeWarper fakeWarper = new FakeWarper(new Vector2(150 + 120*i%700, 150 + 120*i*i%350), ball);
				list62.Add(fakeWarper);
				ChallengeCross challengeCross = new ChallengeCross(new Vector2(30 + 120*i%700, 200 + 120*i*i%450), ball);
				wallList20.AddChild(challengeCross);
			}
			list62.Add(warper30);
			list62.Add(wallList20);
			Label label26 = new Label("Will you marry me?", AppMain.fontMap);
			label26.Position = new Vector2(300, 100);
			list62.Add(label26);
			dictionary.Add(59, list62);

			List<Node> list63 = new List<Node>();
			SpriteList wallList21 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				FakeWarper fakeWarper = new FakeWarper(new Vector2(150 + 120*i%700, 150 + 120*i*i%350), ball);
				list63.Add(fakeWarper);
				ChallengeCross challengeCross = new ChallengeCross(new Vector2(30 + 120*i%700, 200 + 120*i*i%450), ball);
				wallList21.AddChild(challengeCross);
			}
			// Level 60: the new real warper at (390, 280) coincides with the i = 2 fake warper,
			// which uses the same formula that gave (390, 280) above.
			Warper warper79 = new Warper(new Vector2(390, 280), ball);
			list63.Add(new ChallengeGrandma(new Vector2(700, 280), ball, 0.8f, null));
			list63.Add(warper79);
			list63.Add(wallList21);
			Label label27 = new Label("No? Please. I'm begging you.", AppMain.fontMap);
			label27.Position = new Vector2(200, 100);
			list63.Add(label27);
			dictionary.Add(60, list63);

			// Level 61: two quarter-turned walls 70 units either side of the warper's x 250.
			AngledWall angledWall63 = new AngledWall(new Vector2(180, 350), FMath.PI / 2, ball, false, 0.7f);
			AngledWall angledWall64 = new AngledWall(new Vector2(320, 350), FMath.PI / 2, ball, false, 0.7f);
			Warper warper80 = new Warper(new Vector2(250, 460), ball);
			List<Node> list64 = new List<Node>();
			list64.Add(angledWall63);
			list64.Add(angledWall64);
			list64.Add(warper80);
			Label label28 = new Label("You broke my heart.", AppMain.fontMap);
			label28.Position = new Vector2(300, 100);
			list64.Add(label28);
			dictionary.Add(61, list64);

			// Level 62 reworks level 11's four-wall arrangement with shifted positions. Level 63
			// below shifts it again and moves the warper.
			AngledWall angledWall65 = new AngledWall(new Vector2(370, 285), 0f, ball, false, 0.5f);
			AngledWall angledWall66 = new AngledWall(new Vector2(120, 290), FMath.PI / 2, ball, false, 0.5f);
			AngledWall angledWall67 = new AngledWall(new Vector2(200, 170), 0f, ball, false, 0.5f);
			AngledWall angledWall68 = new AngledWall(new Vector2(235, 370), FMath.PI / 2, ball, false, 0.5f);
			Warper warper81 = new Warper(new Vector2(180, AppMain.height - 100), ball);
			List<Node> list65 = new List<Node>();
			list65.Add(warper81);
			list65.Add(angledWall65);
			list65.Add(angledWall66);
			list65.Add(angledWall67);
			list65.Add(angledWall68);
			Label label29 = new Label("Things are gonna get hard for you now.", AppMain.fontMap);
			label29.Position = new Vector2(200, 100);
			list65.Add(label29);
			dictionary.Add(62, list65);

			AngledWall angledWall87 = new AngledWall(new Vector2(350, 265), 0f, ball, false, 0.5f);
			AngledWall angledWall88 = new AngledWall(new Vector2(120, 290), FMath.PI / 2, ball, false, 0.5f);
			AngledWall angledWall89 = new AngledWall(new Vector2(200, 170), 0f, ball, false, 0.5f);
			AngledWall angledWall90 = new AngledWall(new Vector2(215, 350), FMath.PI / 2, ball, false, 0.5f);
			Warper warper82 = new Warper(new Vector2(180, AppMain.height - 80), ball);
			List<Node> list66 = new List<Node>();
			list66.Add(warper82);
			list66.Add(angledWall87);
			list66.Add(angledWall88);
			list66.Add(angledWall89);
			list66.Add(angledWall90);
			dictionary.Add(63, list66);

			List<Node> list67 = new List<Node>();
			// Level 64 is level 52's shared layout with a grandma at exactly each warper's
			// position.
			ChallengeGrandma challengeGrandma4 = new ChallengeGrandma(new Vector2(200, AppMain.height - 70), ball, 0.7f, null);
			ChallengeGrandma challengeGrandma5 = new ChallengeGrandma(new Vector2(760, AppMain.height - 70), ball, 0.7f, null);
			list67.Add(warper67);
			list67.Add(warper68);
			list67.Add(angledWall57);
			list67.Add(angledWall58);
			list67.Add(angledWall59);
			list67.Add(angledWall60);
			list67.Add(challengeGrandma4);
			list67.Add(challengeGrandma5);
			Label label30 = new Label("What do you mean you can't marry a bat and ball?", AppMain.fontMap);
			label30.Position = new Vector2(200, 100);
			list67.Add(label30);
			dictionary.Add(64, list67);

			List<Node> list68 = new List<Node>();
			// Level 65. wallList22, five quarter-turned walls at x 50 to 850 every 200 along y
			// 350, is the same object in levels 65, 69, 70 and 79.
			SpriteList wallList22 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(50 + i*200, 350), FMath.PI / 2, ball, false, 0.6f);
				wallList22.AddChild(angledWall);
			}
			list68.Add(wallList22);
			list68.Add(warper2);
			Label label31 = new Label("Hard? Well, tough. I wanna hurt you like you hurt me.", AppMain.fontMap);
			label31.Position = new Vector2(150, 100);
			list68.Add(label31);
			dictionary.Add(65, list68);

			List<Node> list69 = new List<Node>();
			SpriteList wallList23 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 4; i++)
			{
				// Level 66: two offset rows, x 50 to 650 at y 250 and x 250 to 850 at y 370.
				AngledWall angledWall = new AngledWall(new Vector2(50 + i*200, 250), 0f, ball, false, 0.6f);
				wallList23.AddChild(angledWall);
			}
			for (int i = 0; i < 4; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(250 + i*200, 370), 0f, ball, false, 0.6f);
				wallList23.AddChild(angledWall);
			}
			list69.Add(wallList23);
			list69.Add(warper2);
			Label label32 = new Label("Why you so mean?", AppMain.fontMap);
			label32.Position = new Vector2(250, 100);
			list69.Add(label32);
			dictionary.Add(66, list69);

			List<Node> list70 = new List<Node>();
			SpriteList wallList24 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 5; i++)
			{
				// Level 67: three rows of five walls every 185 in x, with the middle row starting
				// 210 further right.
				AngledWall angledWall = new AngledWall(new Vector2(i*185, 230), 0f, ball, false, 0.4f);
				wallList24.AddChild(angledWall);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(210 + i*185, 345), 0f, ball, false, 0.4f);
				wallList24.AddChild(angledWall);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(i*185, 460), 0f, ball, false, 0.4f);
				wallList24.AddChild(angledWall);
			}
			list70.Add(wallList24);
			Warper warper83 = new Warper(new Vector2(400, 500), ball);
			list70.Add(warper83);
			Label label33 = new Label("Meanie!", AppMain.fontMap);
			label33.Position = new Vector2(350, 100);
			list70.Add(label33);
			dictionary.Add(67, list70);

			List<Node> list71 = new List<Node>();
			SpriteList wallList25 = new SpriteList(AngledWall.textureInfo);
			// Level 68: each column gets a second wall 150 lower. wallList25 is placed again in
			// level 71 as the same object.
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(50 + i*200, 350), FMath.PI / 2, ball, false, 0.6f);
				AngledWall lowerWall = new AngledWall(new Vector2(50 + i*200, 500), FMath.PI / 2, ball, false, 0.6f);
				wallList25.AddChild(angledWall);
				wallList25.AddChild(lowerWall);
			}
			list71.Add(wallList25);
			list71.Add(warper2);
			Label label34 = new Label("Fine, be like that. Not that I care.", AppMain.fontMap);
			label34.Position = new Vector2(150, 100);
			list71.Add(label34);
			dictionary.Add(68, list71);

			List<Node> list72 = new List<Node>();
			SpriteList grandmaList11 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 4; i++)
			{
				// Level 69: four grandmas along y 350 at x 350 to 950, in front of level 65's wall
				// row.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(350 + i*200, 350),
					ball,
					0.6f,
					grandmaList11
				);
				grandmaList11.AddChild(challengeGrandma);
			}
			list72.Add(grandmaList11);
			list72.Add(wallList22);
			list72.Add(warper2);
			Label label35 = new Label("Oh, be nice.", AppMain.fontMap);
			label35.Position = new Vector2(350, 100);
			list72.Add(label35);
			dictionary.Add(69, list72);

			List<Node> list73 = new List<Node>();
			list73.Add(wallList22);
			list73.Add(warper2);
			// Level 70. challengeCross22 and challengeCross23, 40 apart at y 280, are placed again
			// in levels 71 and 79 as the same objects.
			ChallengeCross challengeCross22 = new ChallengeCross(new Vector2(125, 280), ball);
			ChallengeCross challengeCross23 = new ChallengeCross(new Vector2(165, 280), ball);
			list73.Add(challengeCross22);
			list73.Add(challengeCross23);
			Label label36 = new Label("Come on. Get through this and we might work it out.", AppMain.fontMap);
			label36.Position = new Vector2(150, 100);
			list73.Add(label36);
			dictionary.Add(70, list73);

			List<Node> list74 = new List<Node>();
			list74.Add(wallList25);
			list74.Add(warper2);
			// Level 71 pairs this exit with the entrance at (715, 300), among level 68's walls and
			// level 70's crosses.
			Exit exit6 = new Exit(new Vector2(125, 380));
			Entrance entrance8 = new Entrance(new Vector2(715, 300), ball, exit6);
			list74.Add(exit6);
			list74.Add(entrance8);
			list74.Add(challengeCross22);
			list74.Add(challengeCross23);
			Label label37 = new Label("You're at the final ten. Keep it up!", AppMain.fontMap);
			label37.Position = new Vector2(250, 100);
			list74.Add(label37);
			dictionary.Add(71, list74);

			List<Node> list75 = new List<Node>();
			SpriteList wallList26 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(50 + i*200, 350), FMath.PI / 2, ball, true, 0.6f);
				wallList26.AddChild(angledWall);
				// Level 72: fake warpers at x 100 to 900 every 200 along y 400. The real warper84
				// at (300, 400) coincides with fake i = 1.
				FakeWarper fakeWarper = new FakeWarper(new Vector2(100 + i*200, 400), ball);
				list75.Add(fakeWarper);
			}
			list75.Add(wallList26);
			Warper warper84 = new Warper(new Vector2(300, 400), ball);
			list75.Add(warper84);
			Label label38 = new Label("If you finish this, I'll know you really care.", AppMain.fontMap);
			label38.Position = new Vector2(150, 100);
			list75.Add(label38);
			dictionary.Add(72, list75);

			List<Node> list76 = new List<Node>();
			SpriteList wallList27 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 20; i++)
			{
				// Level 73: x = (50 + 200·i³) mod width and y = 200 + (350·i³ mod (height − 200)).
				// The angle FMath.PI / 2 · i turns each wall a further quarter turn than the one
				// before. The largest product, 350·19³ = 2,400,650, stays well inside int range.
				AngledWall angledWall = new AngledWall(
					new Vector2((50 + i*i*i*200) % AppMain.width, 200 + 350*i*i*i % (AppMain.height - 200)),
					FMath.PI / 2 * i, ball, true, 0.4f);
				wallList27.AddChild(angledWall);
			}
			list76.Add(wallList27);
			Warper warper85 = new Warper(new Vector2(300, 400), ball);
			list76.Add(warper85);
			Label label39 = new Label("You were there to play me, and that's all that matters.", AppMain.fontMap);
			label39.Position = new Vector2(100, 100);
			list76.Add(label39);
			dictionary.Add(73, list76);

			List<Node> list77 = new List<Node>();
			SpriteList wallList28 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 20; i++)
			{
				// Level 74 uses the same scheme with 60 + 174·i⁴. At i = 19 that is 174·130,321 =
				// 22,675,854, still inside int range. warper85 is level 73's object.
				AngledWall angledWall = new AngledWall(
					new Vector2((60 + i*i*i*i*174) % AppMain.width, 200 + 350*i*i*i % (AppMain.height - 200)),
					FMath.PI / 2 * i, ball, true, 0.4f);
				wallList28.AddChild(angledWall);
			}
			list77.Add(wallList28);
			list77.Add(warper85);
			Label label40 = new Label("Even if one day you forget me, that's okay.", AppMain.fontMap);
			label40.Position = new Vector2(200, 100);
			list77.Add(label40);
			dictionary.Add(74, list77);

			List<Node> list78 = new List<Node>();
			SpriteList wallList29 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 5; i++)
			{
				// Level 75 is level 67's three-row grid shifted: the outer rows start at x 20 and
				// sit at y 260 and 460, the middle row at y 360.
				AngledWall angledWall = new AngledWall(new Vector2(20 + i*185, 260), 0f, ball, false, 0.4f);
				wallList29.AddChild(angledWall);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(210 + i*185, 360), 0f, ball, false, 0.4f);
				wallList29.AddChild(angledWall);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(20 + i*185, 460), 0f, ball, false, 0.4f);
				wallList29.AddChild(angledWall);
			}
			list78.Add(wallList29);
			Warper warper86 = new Warper(new Vector2(400, 500), ball);
			list78.Add(warper86);
			Label label41 = new Label("Because I'll remember you, always.", AppMain.fontMap);
			label41.Position = new Vector2(250, 100);
			list78.Add(label41);
			dictionary.Add(75, list78);

			List<Node> list79 = new List<Node>();
			SpriteList wallList30 = new SpriteList(AngledWall.textureInfo);
			for (int i = 0; i < 12; i++)
			{
				// Level 76: twelve positions at x = (50 + 89·i) mod width and y = 250 + (73·i mod
				// (height − 250)). Each gets two walls at angles 0 and FMath.PI / 2 on the same
				// point, forming a cross.
				AngledWall angledWall = new AngledWall(
					new Vector2((50 + i*89) % AppMain.width, 250 + 73*i % (AppMain.height - 250)),
					0f, ball, true, 0.4f);
				AngledWall crossingWall = new AngledWall(
					new Vector2((50 + i*89) % AppMain.width, 250 + 73*i % (AppMain.height - 250)),
					FMath.PI / 2, ball, true, 0.4f);
				wallList30.AddChild(angledWall);
				wallList30.AddChild(crossingWall);
			}
			list79.Add(wallList30);
			Warper warper87 = new Warper(new Vector2(750, 470), ball);
			list79.Add(warper87);
			Label label42 = new Label("The times we Bounced were the happiest moments of my life.", AppMain.fontMap);
			label42.Position = new Vector2(150, 100);
			list79.Add(label42);
			dictionary.Add(76, list79);

			List<Node> list80 = new List<Node>();
			SpriteList wallList31 = new SpriteList(AngledWall.textureInfo);
			SpriteList grandmaList12 = new SpriteList(ChallengeGrandma.textureInfo);
			for (int i = 0; i < 5; i++)
			{
				// Level 77: five grandmas along y 400 at x 60 to 800, between two rows of walls.
				ChallengeGrandma challengeGrandma = new ChallengeGrandma(
					new Vector2(60 + i*185, 400),
					ball,
					0.6f,
					grandmaList12
				);
				grandmaList12.AddChild(challengeGrandma);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(210 + i*185, 345), 0f, ball, true, 0.4f);
				wallList31.AddChild(angledWall);
			}
			for (int i = 0; i < 5; i++)
			{
				AngledWall angledWall = new AngledWall(new Vector2(i*185, 460), 0f, ball, true, 0.4f);
				wallList31.AddChild(angledWall);
			}
			list80.Add(wallList31);
			list80.Add(grandmaList12);
			Warper warper88 = new Warper(new Vector2(400, 500), ball);
			list80.Add(warper88);
			Label label43 = new Label("VitaBounce! will always love you.", AppMain.fontMap);
			label43.Position = new Vector2(350, 100);
			list80.Add(label43);
			dictionary.Add(77, list80);

			// Level 78 has the same converging lines and end crosses as level 20, built as new
			// objects, plus one more cross at (160, 290) below.
			SpriteList wallList32 = new SpriteList(ChallengeCross.textureInfo);
			for (int i = 0; i < 7; i++)
			{
				ChallengeCross challengeCross = new ChallengeCross(
					new Vector2(340 + i*70, 320 + i*30),
					ball
					);
				ChallengeCross pairedCross = new ChallengeCross(
					new Vector2(750 - i*70, 320 + i*30),
					ball
					);
				wallList32.AddChild(challengeCross);
				wallList32.AddChild(pairedCross);
			}
			ChallengeCross challengeCross24 = new ChallengeCross(new Vector2(770, 270), ball);
			ChallengeCross challengeCross25 = new ChallengeCross(new Vector2(50, 270), ball);
			ChallengeCross challengeCross26 = new ChallengeCross(new Vector2(160, 290), ball);
			wallList32.AddChild(challengeCross24);
			wallList32.AddChild(challengeCross25);
			wallList32.AddChild(challengeCross26);
			// This exit is paired with the entrance at (850, 300).
			Exit exit7 = new Exit(new Vector2(70, 480));
			Entrance entrance9 = new Entrance(new Vector2(850, 300), ball, exit7);
			Warper warper89 = new Warper(new Vector2(200, 400), ball);
			List<Node> list81 = new List<Node>();
			list81.Add(warper89);
			list81.Add(entrance9);
			list81.Add(exit7);
			list81.Add(wallList32);
			Label label44 = new Label("Xx.", AppMain.fontMap);
			label44.Position = new Vector2(420, 100);
			list81.Add(label44);
			dictionary.Add(78, list81);

			List<Node> list82 = new List<Node>();
			// Level 79 reuses wallList22 and crosses 22 and 23 from level 70. It adds an exit at
			// (125, 444) paired with an entrance at (715, 300), and one more cross at (160, 520).
			Warper warper90 = new Warper(new Vector2(125, 370), ball);
			list82.Add(wallList22);
			list82.Add(warper90);
			Exit exit8 = new Exit(new Vector2(125, 444));
			Entrance entrance10 = new Entrance(new Vector2(715, 300), ball, exit8);
			list82.Add(exit8);
			list82.Add(entrance10);
			ChallengeCross challengeCross27 = new ChallengeCross(new Vector2(160, 520), ball);
			list82.Add(challengeCross27);
			list82.Add(challengeCross22);
			list82.Add(challengeCross23);
			Label label45 = new Label("Bye for now, friend. No, soulmate.", AppMain.fontMap);
			label45.Position = new Vector2(250, 100);
			list82.Add(label45);
			dictionary.Add(79, list82);

			// Level 80, the last key, brings back level 1's warper2 and angledWall1 with a closing
			// label.
			Label label46 = new Label("Thanks for playing Bounce!", AppMain.fontMap);
			label46.Position = new Vector2(250, 100);
			List<Node> list83 = new List<Node>();
			list83.Add(label46);
			list83.Add(warper2);
			list83.Add(angledWall1);
			dictionary.Add(80, list83);

			// Nothing is cached between calls, so each call hands back a freshly built set of
			// nodes for all eighty levels.
			return dictionary;
		}
	}
}
