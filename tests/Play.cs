using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Sce.PlayStation.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bounce.Tests
{
	/// <summary>Runs the built game with a device script on standard input.</summary>
	static class Play
	{
		public static string Run(string script, bool freshSave = true)
		{
			if (freshSave)
				World.CleanSave();
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "Bounce.dll") {
				WorkingDirectory = System.AppContext.BaseDirectory,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (Process game = Process.Start(start)) {
				game.StandardInput.Write(script);
				game.StandardInput.Close();
				string output = game.StandardOutput.ReadToEnd();
				game.WaitForExit();
				Assert.Equal(0, game.ExitCode);
				return output;
			}
		}

		/// <summary>The screens printed, one string each, each ending with its music line.</summary>
		public static List<string> Screens(string script, bool freshSave = true)
		{
			List<string> screens = new List<string>();
			string screen = "";
			foreach (string line in Run(script, freshSave).Split('\n')) {
				screen += line + "\n";
				if (line.StartsWith("music ")) {
					screens.Add(screen);
					screen = "";
				}
			}
			return screens;
		}

		/// <summary>The position of the first field sprite of this class on a screen.</summary>
		public static Vector2 Field(string screen, string name)
		{
			Match at = Regex.Match(screen, "^field " + name + " (\\S+),(\\S+)$", RegexOptions.Multiline);
			Assert.True(at.Success, name + " not on the field:\n" + screen);
			return new Vector2(float.Parse(at.Groups[1].Value, CultureInfo.InvariantCulture),
				float.Parse(at.Groups[2].Value, CultureInfo.InvariantCulture));
		}
	}
}
