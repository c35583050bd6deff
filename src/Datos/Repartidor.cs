using System;
using System.Collections;

namespace Stockman.Datos
{
  public class TRepartidor
  {
    public string sREPCOD = "";
    public string sREPNOM = "";
    public int iULTORD = 0; // Última secuencia de pedido usada
    public int iULTIMP = 0; // Última secuencia impresa
  }

  public class CRepartidor
  {
    // Propiedades
    public TRepartidor tREP;
    public ArrayList LstREP;

    // Constructor
    public CRepartidor()
    {
      tREP = new TRepartidor();
      LstREP = new ArrayList();
    }

    public void ClearSel()
    {
      tREP = new TRepartidor();
    }

    public void Clear()
    {
      LstREP.Clear();
    }

    public bool Selected(string sCOD)
    {
      bool bSEL = false;
      foreach (TRepartidor tTMP in LstREP)
        if (sCOD == tTMP.sREPCOD)
        {
          tREP = tTMP;
          bSEL = true;
          break;
        }

      if (!bSEL) tREP = new TRepartidor();

      return bSEL;
    }

    public void Add(string sREP)
    {
      TRepartidor tTMP = new TRepartidor();

      try
      {
        // REPCOD#REPNOM[#ULTORD#ULTIMP]
        string[] sREPDAT = sREP.Split('#');
        tTMP.sREPCOD = sREPDAT[0].Trim();
        tTMP.sREPNOM = sREPDAT[1].Trim();
        // The last two fields are optional and stay 0 when absent, so "R1#Ana" gives 0 and 0. A
        // record that fails to parse is dropped without a flag.
        if (sREPDAT.Length > 2) tTMP.iULTORD = int.Parse(sREPDAT[2]);
        if (sREPDAT.Length > 3) tTMP.iULTIMP = int.Parse(sREPDAT[3]);
        LstREP.Add(tTMP);
      }
      catch
      {
      }
    }

    /// <summary>
    /// REPCOD#ULTORD: the last order sequence that rep used.
    /// </summary>
    public void AsignarOrden(string sORD)
    {
      try
      {
        string[] sORDDAT = sORD.Split('#');
        string sCOD = sORDDAT[0].Trim();
        int iORD = int.Parse(sORDDAT[1]);
        // Every entry with the code is updated, not only the first one that Selected would pick.
        foreach (TRepartidor tTMP in LstREP)
          if (sCOD == tTMP.sREPCOD) tTMP.iULTORD = iORD;
        // tREP can outlive the list, since Clear leaves it, so it is updated on its own as well.
        if (sCOD == tREP.sREPCOD) tREP.iULTORD = iORD;
      }
      catch
      {
      }
    }
  }
}
