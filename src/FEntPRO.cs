using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FEntPRO : System.Windows.Forms.Form
	{
		private Global csGLO;
		public DelegateArrayList ListViewPROLoad;
		public FEntPRO(Global csGLO)
		{
			this.csGLO = csGLO;
			ListViewPROLoad = new DelegateArrayList(ListLoad);
		}

		public void Inicio()
		{
		}

		private void ListLoad(ArrayList LstDAT)
		{
		}
	}
}
