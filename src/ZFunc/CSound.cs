using System;
using System.IO;
using System.Media;
using System.Reflection;

namespace Stockman.ZFunc
{
	/// <summary>
	/// Plays the program's sounds, wav files beside the executable (Global.SND_*). Where no sound
	/// can be played it stays quiet.
	/// </summary>
	public class CSound
	{
		private string sPath;
		// Mono's SoundPlayer keeps a thread spinning where there is no sound device.
		private bool bDEV;

		public CSound()
		{
			sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
			bDEV = Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd");
		}

		public void Play(string sFIL)
		{
			if (!bDEV) return;
			try
			{
				new SoundPlayer(sPath + sFIL).Play();
			}
			catch { }
		}
	}
}
