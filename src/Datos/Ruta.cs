/*
 * Collects the routes the server sends into LstRUT, one 'RUTCOD#RUTNOM' line per Add. A line with
 * fewer than two fields is dropped, which sets bERR and names it in sINF until Clear.
 */
using System;
using System.Collections;

namespace Stockman.Datos
{
  public class TRuta
  {
    public string sRUTCOD = "";
    public string sRUTNOM = "";
  }

  public class CRuta
  {
    // Propiedades
    public ArrayList LstRUT;
    public bool bERR;
    public string sINF;

    // Constructor
    public CRuta()
    {
      sINF = "";
      bERR = false;
      LstRUT = new ArrayList();
    }

    public void Clear()
    {
      sINF = "";
      bERR = false;
      LstRUT.Clear();
    }

    public void Add(string sRUT)
    {
      TRuta tTMP = new TRuta();

      try
      {
        // RUTCOD#RUTNOM
        string[] sRUTDAT = sRUT.Split('#');
        tTMP.sRUTCOD = sRUTDAT[0].Trim();
        tTMP.sRUTNOM = sRUTDAT[1].Trim();
        LstRUT.Add(tTMP);
      }
      catch
      {
        // sINF is overwritten, so only the last failure stays.
        bERR = true;
        sINF = "Fallo en la Ruta: " + tTMP.sRUTCOD;
      }
    }
  }
}
