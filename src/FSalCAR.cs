using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FSalCAR : System.Windows.Forms.Form
	{
		private Global csGLO;
		public DateTimePicker dateTimePickerSER = new DateTimePicker();
		public DelegateArrayList ListViewCARLoad;
		public DelegateArrayList ComboBoxREPLoad;
		public FSalCAR(Global csGLO)
		{
			this.csGLO = csGLO;
			ListViewCARLoad = new DelegateArrayList(ListLoad);
			ComboBoxREPLoad = new DelegateArrayList(ListLoad);
		}

		public void Inicio()
		{
		}

		private void ListLoad(ArrayList LstDAT)
		{
		}
	}
}
