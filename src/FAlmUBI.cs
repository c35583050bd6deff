using System;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	public class FAlmUBI : System.Windows.Forms.Form
	{
		private Global csGLO;
		public ToolBarButton toolBarButtonOKI = new ToolBarButton();
		public ToolBarButton toolBarButtonCNX = new ToolBarButton();
		public DelegateUnix EnvioUnix;
		public FAlmUBI(Global csGLO)
		{
			this.csGLO = csGLO;
			EnvioUnix = new DelegateUnix(Envio_Unix);
		}

		public void Inicio()
		{
		}

		private void Envio_Unix(bool bOK)
		{
		}
	}
}
