using System.Windows.Forms;

namespace Stockman.Datos
{
	/// <summary>
	/// Declares no members and no behavior.
	/// </summary>
	internal class CDelegate
	{
	}
}
