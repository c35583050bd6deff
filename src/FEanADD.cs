using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FEanADD : System.Windows.Forms.Form
	{
		private Global csGLO;
		public ToolBarButton toolBarButtonOKI = new ToolBarButton();
		public ToolBarButton toolBarButtonCNX = new ToolBarButton();
		public DelegateUnix EnvioUnix;
		public TextBox textBoxEANCOD = new TextBox();
		public DelegateArrayList ComboBoxPROLoad;
		public FEanADD(Global csGLO)
		{
			this.csGLO = csGLO;
			EnvioUnix = new DelegateUnix(Envio_Unix);
			ComboBoxPROLoad = new DelegateArrayList(ListLoad);
		}

		public void Inicio(int iFRM)
		{
		}

		private void Envio_Unix(bool bOK)
		{
		}

		private void ListLoad(ArrayList LstDAT)
		{
		}
	}
}
