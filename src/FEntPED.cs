using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FEntPED : System.Windows.Forms.Form
	{
		private Global csGLO;
		public DelegateArrayList ListViewPEDLoad;
		public FEntPED(Global csGLO)
		{
			this.csGLO = csGLO;
			ListViewPEDLoad = new DelegateArrayList(ListLoad);
		}

		public void Inicio()
		{
		}

		private void ListLoad(ArrayList LstDAT)
		{
		}
	}
}
