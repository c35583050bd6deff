/*
 * Holds the lot records of one article. Add parses a '#'-separated line into a TLote and keeps it
 * only when its article code equals sARTCOD, so sARTCOD must be set first. Leer finds a record by
 * article and lot code, and Clear resets both the article and the list.
 */
using System;
using System.Collections;

namespace Stockman.Datos
{
public class TLote
    {
    public string sARTCOD = "";
    public string sLOTCOD = "" ;
    public string sLOTULT = "" ;
    public string sLOTMAX = "" ;
    public string sLOTCAD = "" ;
    }

public class CLote
    {
    public ArrayList LstLOT;
    public string sARTCOD = "";

    public CLote()
        {
        LstLOT = new ArrayList();
        }

    public void Clear()
        {
        sARTCOD = "";
        LstLOT.Clear();
        }

    private TLote Asignar(string sLOT)
        {
        TLote tLOT = new TLote();
        try
            {
            // Fields go by position: article, lot, last, then two optional ones. Null input, or a
            // line with too few fields, leaves the unread fields as "" because the exception is
            // swallowed.
            string[] vLOT = sLOT.Split('#');
            tLOT.sARTCOD = vLOT[0].Trim();
            tLOT.sLOTCOD = vLOT[1].Trim();
            tLOT.sLOTULT = vLOT[2].Trim();
            // With exactly four fields vLOT[4] throws; sLOTMAX is kept and sLOTCAD stays "".
            if (vLOT.Length >3)
                {
                tLOT.sLOTMAX = vLOT[3].Trim();
                tLOT.sLOTCAD = vLOT[4].Trim();
                }
            }
        catch { }
        return tLOT;
        }

    public void Add(string sLOT)
        {
        TLote tLOT = Asignar(sLOT);
        // A line that failed part way is still added when its article code matches.
        if (tLOT.sARTCOD == sARTCOD)
            LstLOT.Add(tLOT);
        }

    public TLote Leer(string sART, string sLOT)
        {
        foreach (TLote L in LstLOT )
            if (L.sARTCOD == sART && L.sLOTCOD == sLOT)
                return L;
        // The first match in insertion order wins; null means no record has that pair.
        return null;
        }
    
    public bool Articulo(string sCOD)
        {
        if (sARTCOD == sCOD) return true ; else  return false ;
        }
}
}
