using System;
using System.Collections;

namespace Stockman.Datos
{
  public class TEmpresa
  {
    public string sEMPCOD = "";
    public string sEMPNOM = "";
    public string sEMPEJE = "";
    public string sEMPFAC = "0"; // Último mes cerrado a facturación (0 ninguno)
    public string sLOTTIP = "";
    public string sPEDCAR = "P"; // P pedidos, C hojas de carga
    public string sMODFAB = "N";
  }

  public class CEmpresa
  {
    // Propiedades
    public TEmpresa tEMP;
    public ArrayList LstEMP;
    public bool bFIN;

    // Constructor
    public CEmpresa()
    {
      bFIN = false;
      tEMP = new TEmpresa();
      LstEMP = new ArrayList();
    }

    public void ClearSel()
    {
      tEMP = new TEmpresa();
    }

    /// <summary>
    /// Empties the list and marks it as not finished, so a new list can be received.
    /// </summary>
    public void Clear()
    {
      bFIN = false;
      LstEMP.Clear();
    }

    public bool Selected(string sCOD)
    {
      bool bSEL = false;
      foreach (TEmpresa tTMP in LstEMP)
        if (sCOD == tTMP.sEMPCOD)
        {
          tEMP = tTMP;
          bSEL = true;
          break;
        }

      if (!bSEL) tEMP = new TEmpresa();

      return bSEL;
    }

    /// <summary>
    /// The list's version number, which nothing here keeps.
    /// </summary>
    public void Version(int iNUM)
    {
    }

    public void Add(string sEMP)
    {
      TEmpresa tTMP = new TEmpresa();

      try
      {
        // EMPCOD#EMPNOM#EMPEJE#EMPFAC#LOTTIP#PEDCAR#MODFAB
        string[] sEMPDAT = sEMP.Split('#');
        tTMP.sEMPCOD = sEMPDAT[0].Trim();
        tTMP.sEMPNOM = sEMPDAT[1].Trim();
        tTMP.sEMPEJE = sEMPDAT[2].Trim();
        tTMP.sEMPFAC = sEMPDAT[3].Trim();
        tTMP.sLOTTIP = sEMPDAT[4].Trim();
        tTMP.sPEDCAR = sEMPDAT[5].Trim();
        tTMP.sMODFAB = sEMPDAT[6].Trim();
        LstEMP.Add(tTMP);
      }
      catch
      {
      }
    }
  }
}
