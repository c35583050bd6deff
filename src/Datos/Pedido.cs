/*
 * Keeps the orders the server sends as text lines. AddSalida and AddEntrada each split one
 * '#'-separated line into a new TPedido and append it to LstPED. Selected then makes one of those
 * orders current in tPED. A line that fails to parse is dropped; it sets bERR and leaves sINF
 * naming it until Clear.
 */
using System;
using System.Collections;

namespace Stockman.Datos
{
  public class CPedido
  {
    // Propiedades
    public TPedido tPED;
    public ArrayList LstPED;
    public string sRESNUM; // Pedido buscado por número (STM081)
    /// <summary>
    /// Stays true after the first failed line of a batch; only the constructor and Clear reset it.
    /// </summary>
    public bool bERR;
    public string sINF;

    // Constructor
    public CPedido()
    {
      sINF = "";
      bERR = false;
      sRESNUM = "";
      tPED = new TPedido();
      LstPED = new ArrayList();
    }

    /// <summary>
    /// Empties the list and the error state, but leaves tPED and sRESNUM as they were.
    /// </summary>
    public void Clear()
    {
      sINF = "";
      bERR = false;
      LstPED.Clear();
    }

    /// <summary>
    /// Linear search on the order number; the first match becomes tPED. A miss replaces tPED with a
    /// new order, so the previous selection never survives a failed lookup.
    /// </summary>
    public bool Selected(string sNUM)
    {
      bool bSEL = false;
      foreach (TPedido tTMP in LstPED)
        if (sNUM == tTMP.sPEDNUM)
        {
          tPED = tTMP;
          bSEL = true;
          break;
        }

      if (!bSEL) tPED = new TPedido();

      return bSEL;
    }

    /// <summary>
    /// Outgoing order, 25 fields: RUTCOD#RUTORD#CLICOD#CLINOM#CLICOM#CLIDOM#CLIPOB#CLIPRO#PEDNUM#
    /// PEDFEC#FECSER#PEDEST#REPCOD#REPNOM#PEDORD#PEDBUL#PEDOBS#DISNOM#RECOSN#FECREC#EMPASO#PEDSEC#
    /// PEDTIP#CLIGR1#CLIGR2
    /// </summary>
    public void AddSalida(string sPED)
    {
      TPedido tTMP = new TPedido();

      try
      {
        string[] sPEDDAT = sPED.Split('#');
        tTMP.sRUTCOD = sPEDDAT[0].Trim();
        tTMP.sRUTORD = sPEDDAT[1].Trim();
        tTMP.sCLICOD = sPEDDAT[2].Trim();
        tTMP.sCLINOM = sPEDDAT[3].Trim();
        tTMP.sCLICOM = sPEDDAT[4].Trim();
        tTMP.sCLIDOM = sPEDDAT[5].Trim();
        tTMP.sCLIPOB = sPEDDAT[6].Trim();
        tTMP.sCLIPRO = sPEDDAT[7].Trim();
        tTMP.sPEDNUM = sPEDDAT[8].Trim();
        tTMP.sPEDFEC = sPEDDAT[9].Trim();
        tTMP.sFECSER = sPEDDAT[10].Trim();
        tTMP.sPEDEST = sPEDDAT[11].Trim();
        tTMP.sREPCOD = sPEDDAT[12].Trim();
        tTMP.sREPNOM = sPEDDAT[13].Trim();
        // The counts are parsed without Trim. A non-numeric value throws here, but fields 0 to 13
        // are already set, so sINF in the catch can name the order.
        tTMP.iPEDORD = int.Parse(sPEDDAT[14]);
        tTMP.iPEDBUL = int.Parse(sPEDDAT[15]);
        tTMP.sPEDOBS = sPEDDAT[16].Trim();
        tTMP.sDISNOM = sPEDDAT[17].Trim();
        tTMP.sRECOSN = sPEDDAT[18].Trim();
        tTMP.sFECREC = sPEDDAT[19].Trim();
        tTMP.sEMPASO = sPEDDAT[20].Trim();
        tTMP.sPEDSEC = sPEDDAT[21].Trim();
        tTMP.sPEDTIP = sPEDDAT[22].Trim();
        tTMP.sCLIGR1 = sPEDDAT[23].Trim();
        tTMP.sCLIGR2 = sPEDDAT[24].Trim();
        // Reached only when all 25 fields parsed; a shorter line throws on its first missing
        // index, and fields past the 25th are ignored.
        LstPED.Add(tTMP);
      }
      catch
      {
        // The half-filled order is not added, and sINF is overwritten, so it names only the last
        // failure.
        bERR = true;
        sINF = "Fallo en el Pedido: " + tTMP.sPEDNUM;
      }
    }

    /// <summary>
    /// Incoming order, 9 fields: PEDNUM#PEDFEC#FECSER#PEDEST#PEDBUL#PEDOBS#ALBNUM#PORIMP×100#RESSN
    /// </summary>
    public void AddEntrada(string sPED)
    {
      TPedido tTMP = new TPedido();

      try
      {
        string[] sPEDDAT = sPED.Split('#');
        tTMP.sPEDNUM = sPEDDAT[0].Trim();
        tTMP.sPEDFEC = sPEDDAT[1].Trim();
        tTMP.sFECSER = sPEDDAT[2].Trim();
        tTMP.sPEDEST = sPEDDAT[3].Trim();
        tTMP.iPEDBUL = int.Parse(sPEDDAT[4]);
        tTMP.sPEDOBS = sPEDDAT[5].Trim();
        tTMP.iALBNUM = int.Parse(sPEDDAT[6]);
        // The server sends the percentage times 100, so "1250" becomes 12.5.
        tTMP.fPORIMP = float.Parse(sPEDDAT[7]) / 100;
        tTMP.sRESSN = sPEDDAT[8].Trim();
        LstPED.Add(tTMP);
      }
      catch
      {
        bERR = true;
        sINF = "Fallo en el Pedido: " + tTMP.sPEDNUM;
      }
    }
  }
}
