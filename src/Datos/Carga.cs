/*
 * Keeps load records parsed from '#'-separated text, one selected record in tCAR, and an error
 * flag with message that Add sets and only Clear resets.
 */
using System;
using System.Collections;

namespace Stockman.Datos
{
  public class TCarga
  {
    public string sCARNUM = "";
    public string sCARFEC = "";
    public string sFECSER = "";
    public string sREPCOD = "";
    public string sREPNOM = "";
    public string sCAREST = "";
    public string sCARCER = "R";
    public int iCARBUL = 0;
    public int iCARORD = 0;
    public string sRUTRES = "";
    public string sBOROBS = "N";
  }

  public class CCarga
  {
    // Propiedades
    public TCarga tCAR;
    public ArrayList LstCAR;
    public bool bERR;
    public string sINF;

    // Constructor
    public CCarga()
    {
      sINF = "";
      bERR = false;
      tCAR = new TCarga();
      LstCAR = new ArrayList();
    }

    public void ClearSel()
    {
      tCAR = new TCarga();
    }

    public void Clear()
    {
      sINF = "";
      bERR = false;  
      LstCAR.Clear();
    }

    /// <summary>
    /// The first matching sCARNUM wins, and a miss leaves a blank record in tCAR. A hit shares the
    /// list entry, so edits made through tCAR change the list.
    /// </summary>
    public bool Selected(string sNUM)
    {
      bool bSEL = false;
      foreach (TCarga csTMP in LstCAR)
        if (sNUM == csTMP.sCARNUM)
        {
          tCAR = csTMP;
          bSEL = true;
          break;
        }

      if (!bSEL) tCAR = new TCarga();

      return bSEL;
    }

    /// <summary>
    /// An out-of-range position leaves tCAR unchanged.
    /// </summary>
    public bool Selected(int iPOS)
    {
      bool bSEL = false;
      if (iPOS >= 0 && iPOS < LstCAR.Count)
      {
        tCAR = (TCarga)LstCAR[iPOS];
        bSEL = true;
      }
      return bSEL;
    }

    public void Add(string sCAR)
    {
      TCarga tTMP = new TCarga();

      try
      {
        // Fields 0 to 4 are read in order and extra fields are ignored. For "A1#x", reading field
        // 2 throws, nothing is added, and sINF names "A1". A null sCAR is caught the same way,
        // with an empty number in sINF.
        string[] sCARDAT = sCAR.Split('#');
        tTMP.sCARNUM = sCARDAT[0].Trim();
        tTMP.sCARFEC = sCARDAT[1].Trim();
        tTMP.sFECSER = sCARDAT[2].Trim();
        tTMP.sREPCOD = sCARDAT[3].Trim();
        tTMP.sCAREST = sCARDAT[4].Trim();
        LstCAR.Add(tTMP);
      }
      catch
      {
        bERR = true;
        sINF = "Fallo en el Carga: " + tTMP.sCARNUM;
      }

    }

  }
}
