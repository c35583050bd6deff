namespace Stockman.Datos {
	/// <summary>
	/// Callback reporting a single integer value to the subscriber.
	/// </summary>
	public delegate void DelegateValue( int iDLG );

} // NM Datos
