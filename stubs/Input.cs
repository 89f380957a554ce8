// Stand-in for the console SDK (Sce.PlayStation.Core.Input): the pad and the touch panel report
// what the stand-in device's script holds.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Environment;

namespace Sce.PlayStation.Core.Input
{
	[Flags]
	public enum GamePadButtons
	{
		Left = 1, Up = 2, Right = 4, Down = 8, Square = 16, Cross = 32, Circle = 64, Triangle = 128, Start = 256
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
		public float AnalogLeftX;
		public float AnalogRightX;
	}

	public static class GamePad
	{
		public static GamePadData GetData(int deviceIndex) { return Device.Pad; }
	}

	public enum TouchStatus { None, Down, Up, Move }

	/// <summary>X and Y are normalised to -0.5..0.5 across the screen, Y pointing down.</summary>
	public struct TouchData
	{
		public int ID;
		public TouchStatus Status;
		public float X;
		public float Y;
	}

	public static class Touch
	{
		public static List<TouchData> GetData(int deviceIndex) { return Device.Touches(); }
	}
}
