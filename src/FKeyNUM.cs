using System;
using System.Windows.Forms;

namespace Stockman
{
	public class FKeyNUM : System.Windows.Forms.Form
	{
		public FKeyNUM()
		{
		}

		public void Entrada(System.Windows.Forms.Control cTXT, string sTIT, bool bNUM, int iLEN, int iDEC)
		{
		}
	}
}
