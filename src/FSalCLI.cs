using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FSalCLI : System.Windows.Forms.Form
	{
		private Global csGLO;

		public FSalCLI(Global csGLO)
		{
			this.csGLO = csGLO;

		}

		public void Inicio()
		{
		}

	}
}
