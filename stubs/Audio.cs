// Stand-in for the console SDK (Sce.PlayStation.Core.Audio): nothing is decoded or heard; the
// stand-in device remembers which music file is playing.
using System;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.Core.Audio
{
	public enum BgmStatus { Stopped, Playing }

	public class Sound
	{
		public Sound(string fileName) { ApplicationFiles.Resolve(fileName); }
		public SoundPlayer CreatePlayer() { return new SoundPlayer(); }
	}

	public class SoundPlayer
	{
		/// <summary>
		/// Play makes no sound in this stub, whereas the SDK's player plays the loaded sound.
		/// </summary>
		public void Play() { }
	}

	public class Bgm : IDisposable
	{
		internal readonly string Name;

		public Bgm(string fileName)
		{
			ApplicationFiles.Resolve(fileName);
			Name = System.IO.Path.GetFileName(fileName);
		}

		public BgmPlayer CreatePlayer() { return new BgmPlayer(Name); }
		public void Dispose() { }
	}

	public class BgmPlayer : IDisposable
	{
		internal readonly string Name;

		internal BgmPlayer(string name) { Name = name; }

		public BgmStatus Status { get; internal set; }

		public void Play()
		{
			Status = BgmStatus.Playing;
			Device.Music = this;
		}

		public void Dispose()
		{
			Status = BgmStatus.Stopped;
			if (Device.Music == this)
				Device.Music = null;
		}
	}
}
