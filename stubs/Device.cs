// Stand-in for the console SDK (Sce.PlayStation.Core.Environment) and for the console itself: a
// scripted device. Each frame (SystemEvents.CheckEvents) it reads commands from its script,
// standard input by default, until a "wait" or the end of the script, which closes the app.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.UI;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		public static void CheckEvents() { Device.Frame(); }
	}

	/// <summary>
	/// Commands: wait N, tap X Y, touch X Y, touch2 X Y, lift, press B..., release, stick LX RX,
	/// type TEXT, songend, screen. Points are pixels of the 960x544 screen, origin top-left.
	/// </summary>
	public static class Device
	{
		struct Finger
		{
			public TouchStatus Status;
			public float X, Y;
			public bool Tap;
		}

		public static TextReader Script = Console.In;
		internal static GamePadData Pad;
		internal static BgmPlayer Music;
		static readonly Finger[] fingers = new Finger[2];
		static int waiting;

		public static void Frame()
		{
			for (int i = 0; i < fingers.Length; i++) {
				if (fingers[i].Status == TouchStatus.Up)
					fingers[i].Status = TouchStatus.None;
				else if (fingers[i].Status == TouchStatus.Down)
					fingers[i].Status = fingers[i].Tap ? TouchStatus.Up : TouchStatus.Move;
			}
			if (waiting > 0) {
				waiting--;
				return;
			}
			// The time a player takes between inputs: the game's worker threads (music, score
			// loading) get to finish their work.
			Thread.Sleep(20);
			string line;
			while ((line = Script.ReadLine()) != null) {
				if (Run(line))
					return;
			}
			System.Environment.Exit(0);
		}

		/// <summary>Runs one script line; true when it is a wait that ends this frame's reading.</summary>
		public static bool Run(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				return false;
			switch (words[0]) {
			case "wait":
				int frames = int.Parse(words[1]);
				waiting = Math.Max(frames - 1, 0);
				return frames > 0;
			case "tap":
				Put(0, words, true);
				break;
			case "touch":
				Put(0, words, false);
				break;
			case "touch2":
				Put(1, words, false);
				break;
			case "lift":
				for (int i = 0; i < fingers.Length; i++)
					if (fingers[i].Status != TouchStatus.None)
						fingers[i].Status = TouchStatus.Up;
				break;
			case "press":
				for (int i = 1; i < words.Length; i++)
					Pad.Buttons |= Enum.Parse<GamePadButtons>(words[i]);
				break;
			case "release":
				Pad.Buttons = 0;
				break;
			case "stick":
				Pad.AnalogLeftX = float.Parse(words[1], CultureInfo.InvariantCulture);
				Pad.AnalogRightX = float.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "type":
				if (UISystem.Focused != null)
					UISystem.Focused.Text = line.Trim().Substring(4).Trim();
				break;
			case "songend":
				if (Music != null) {
					Music.Status = BgmStatus.Stopped;
					Music = null;
				}
				break;
			case "screen":
				Console.Write(Screen());
				break;
			default:
				throw new ArgumentException("Unknown device command: " + line);
			}
			return false;
		}

		static void Put(int id, string[] words, bool tap)
		{
			if (fingers[id].Status == TouchStatus.None || fingers[id].Status == TouchStatus.Up)
				fingers[id].Status = TouchStatus.Down;
			fingers[id].X = float.Parse(words[1], CultureInfo.InvariantCulture);
			fingers[id].Y = float.Parse(words[2], CultureInfo.InvariantCulture);
			fingers[id].Tap = tap;
		}

		internal static List<TouchData> Touches()
		{
			List<TouchData> touches = new List<TouchData>();
			for (int i = 0; i < fingers.Length; i++) {
				if (fingers[i].Status != TouchStatus.None) {
					touches.Add(new TouchData {
						ID = i,
						Status = fingers[i].Status,
						X = fingers[i].X / Graphics.GraphicsContext.ScreenWidth - 0.5f,
						Y = fingers[i].Y / Graphics.GraphicsContext.ScreenHeight - 0.5f
					});
				}
			}
			return touches;
		}

		/// <summary>What the screen shows: the UI scene, its widgets, the game field, the music.</summary>
		public static string Screen()
		{
			StringBuilder text = new StringBuilder();
			UISystem.Describe(text);
			Director.Describe(text);
			text.Append("music ").Append(Music == null ? "none" : Music.Name).Append('\n');
			return text.ToString();
		}

		/// <summary>A screen line's point: "X,Y", each rounded to a tenth.</summary>
		internal static string Point(float x, float y)
		{
			return Math.Round(x, 1).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(y, 1).ToString(CultureInfo.InvariantCulture);
		}
	}
}
