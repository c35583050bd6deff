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

		public CSound()
		{
			sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
		}

		public void Play(string sFIL)
		{
			try
			{
				new SoundPlayer(sPath + sFIL).Play();
			}
			catch { }
		}
	}
}
