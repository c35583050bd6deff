using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FSalRUT : System.Windows.Forms.Form
	{
		private Global csGLO;
		public DateTimePicker dateTimePickerH = new DateTimePicker();
		public DelegateArrayList ListViewRUTLoad;
		public DelegateArrayList ComboBoxRUTLoad;
		public FSalRUT(Global csGLO)
		{
			this.csGLO = csGLO;
			ListViewRUTLoad = new DelegateArrayList(ListLoad);
			ComboBoxRUTLoad = new DelegateArrayList(ListLoad);
		}

		public void Inicio()
		{
		}

		private void ListLoad(ArrayList LstDAT)
		{
		}
	}
}
