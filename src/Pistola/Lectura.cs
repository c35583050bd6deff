using System;

namespace Stockman.Pistola
{
	public class Lectura
	{
		private Global csGLO;
		private Infor csINF;

		public Lectura(Global csGLO, Infor csINF)
		{
			this.csGLO = csGLO;
			this.csINF = csINF;
		}

		public bool Codigo(string sCOD, int iBUL, int iUNI, int iFOR)
		{
			return false;
		}
	}
}
