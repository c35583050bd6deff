/*
 * Holds the supplier list the server sends, one 'PROCOD#PRODES' line per Add, and the supplier
 * that Selected picks from it by code in tPRO. ClearSel starts a round with a default service
 * date. bERR and sINF keep the last line that failed to parse.
 */
using System;
using System.Collections;

namespace Stockman.Datos
{
  public class TProveedor
  {
    public string sPROCOD = "";
    public string sPRODES = "";
  }

  public class CProveedor
  {
    // Propiedades
    public TProveedor tPRO;
    public ArrayList LstPRO;
    public string sFECSER; // Fecha de servicio por defecto (AAAAMMDD)
    public bool bERR;
    public string sINF;

    // Constructor
    public CProveedor()
    {
      sINF = "";
      bERR = false;
      sFECSER = "";
      tPRO = new TProveedor();
      LstPRO = new ArrayList();
    }

    /// <summary>
    /// Starts a new round: no supplier selected, and sFECDEF as the default service date.
    /// </summary>
    public void ClearSel(string sFECDEF)
    {
      tPRO = new TProveedor();
      sFECSER = sFECDEF;
    }

    public void Clear()
    {
      sINF = "";
      bERR = false;
      LstPRO.Clear();
    }

    /// <summary>
    /// The first code match wins; a miss leaves tPRO as a new, empty supplier.
    /// </summary>
    public bool Selected(string sCOD)
    {
      bool bSEL = false;
      foreach (TProveedor tTMP in LstPRO)
        if (sCOD == tTMP.sPROCOD)
        {
          tPRO = tTMP;
          bSEL = true;
          break;
        }

      if (!bSEL) tPRO = new TProveedor();

      return bSEL;
    }

    public void Add(string sPRO)
    {
      TProveedor tTMP = new TProveedor();

      try
      {
        // PROCOD#PRODES
        string[] sPRODAT = sPRO.Split('#');
        tTMP.sPROCOD = sPRODAT[0].Trim();
        tTMP.sPRODES = sPRODAT[1].Trim();
        // Fields after the second are ignored; a line with no '#' throws before this and goes to
        // the catch.
        LstPRO.Add(tTMP);
      }
      catch
      {
        bERR = true;
        sINF = "Fallo en el Proveedor: " + tTMP.sPROCOD;
      }
    }
  }
}
