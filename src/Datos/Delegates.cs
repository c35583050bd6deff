/*
 * Delegate types for callbacks that pass text, a flag, a progress position, a TRepartidor, a list,
 * a read result with its text, nothing, or a TPistola scan.
 */
namespace Stockman.Datos
{
    public delegate void DelegateText(string sDLG);
    public delegate void DelegateButton(bool bOK);
    public delegate void DelegateProgressBar(int iPOS);
    public delegate void DelegateEnabled(bool bDLG);
    public delegate void DelegateRepartidor(TRepartidor tREP);
    public delegate void DelegateArrayList(System.Collections.ArrayList lstDLG);
    public delegate void DelegateLectura(bool bOKI, bool bLEC, string sTXT);
    public delegate void DelegateKilos();
    public delegate void DelegatePistola(TPistola tPIS);
    public delegate void DelegateUnix(bool bOK);
}
