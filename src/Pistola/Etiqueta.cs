/*
 * Fills label templates read from disk with order or product data and sends the result over the
 * client socket for printing. Imprimir loads the template named by sETI and replaces a set of #%
 * placeholders chosen by label type. For product and pallet labels it calls CodigoEan128 and
 * CodigoEanPAL to build GS1 barcode texts. Those builders read the product state in
 * csGLO.csPIS.tPIS, which must be filled before printing; order labels instead read csCAR or
 * csPED, chosen by the company setting sPEDCAR. The zero-padding helpers fix the digit counts of
 * GS1 fields.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace Stockman.Pistola
{
    public class Etiqueta
    {
        /// <summary>
        /// Shared application state; every printed value and setting is read from its sub-objects
        /// rather than passed in as parameters.
        /// </summary>
        private Global csGLO;
        public Etiqueta(Global csGLO)
        {
            this.csGLO = csGLO;
        }

        /// <summary>
        /// Left-pads with zeros to iLON characters, e.g. ("123", 5) gives "00123"; a code already
        /// iLON long or longer is returned unchanged, so longer codes are not cut.
        /// </summary>
        private string CerosAntes(string sCOD, int iLON)
        {
            string sDEV = "";
            for (int q = sCOD.Length; q < iLON; q++)
            {
                sDEV += "0";
            }
            sDEV += sCOD;
            return sDEV;
        }

        /// <summary>
        /// Right-pads with zeros to iLON characters, e.g. ("5", 3) gives "500", and cuts what is
        /// longer, e.g. ("2345", 3) gives "234". This turns a decimal fraction into a fixed count
        /// of decimal digits.
        /// </summary>
        private string CerosDespues(string sCOD, int iLON)
        {
            string sDEV = sCOD;
            for (int q = sCOD.Length; q < iLON; q++)
            {
                sDEV += "0";
            }
            return sDEV.Substring(0, iLON);
        }

        /// <summary>
        /// Builds the human-readable GS1-128 text, each field an application identifier in
        /// parentheses followed by its data, appended in a fixed order: item, production date,
        /// expiry or best-before, weight, count, lot. bPal true gives AI (02) and a (37) box count
        /// from iEANBUL; false gives (01) and a (30) count from iEANUNI. Fields with empty or
        /// unusable values are left out, so the result can be an empty string.
        /// </summary>
        public string CodigoEan128(bool bPal)
        {
            string sAUX = "";

            if (csGLO.csPIS.tPIS.sEANCOD != "")
            {
                if (bPal)
                    sAUX += "(02)" + CerosAntes(csGLO.csPIS.tPIS.sEANCOD, 14);
                else
                    sAUX += "(01)" + CerosAntes(csGLO.csPIS.tPIS.sEANCOD, 14);
            }
            // Dates must be exactly six characters to be added; any other length is dropped
            // without notice.
            if (csGLO.csPIS.tPIS.sEANFAB != "" && csGLO.csPIS.tPIS.sEANFAB.Length == 6)
            {
                sAUX += "(11)" + csGLO.csPIS.tPIS.sEANFAB;
            }
            // Only one of expiry (17) and best-before (15) is written, and expiry wins when both
            // are six characters.
            if (csGLO.csPIS.tPIS.sEANCAD != "" && csGLO.csPIS.tPIS.sEANCAD.Length == 6)
            {
                sAUX += "(17)" + csGLO.csPIS.tPIS.sEANCAD;
            }
            else if (csGLO.csPIS.tPIS.sEANMAX != "" && csGLO.csPIS.tPIS.sEANMAX.Length == 6)
            {
                sAUX += "(15)" + csGLO.csPIS.tPIS.sEANMAX;
            }
            string sFloat = "";
            try
            {
                if (!csGLO.csPIS.tPIS.fEANKIL.Equals(0))
                {
                    sFloat = csGLO.csPIS.tPIS.fEANKIL.ToString();
                }
            }
            catch { }
            if (sFloat != "")
            {
                // The decimal separator depends on the device culture, so both comma and dot are
                // looked for. Its position picks the 310n variant so that the integer and decimal
                // digits always total six. For example, 12,5 gives (3103)012500, 1234,5 gives
                // (3102)123450, a whole 7 gives (3103)007000 and a whole 1500 (3102)150000. A
                // separator past position 5 adds no weight.
                int iPos = sFloat.IndexOf(',');
                if (iPos < 0) { iPos = sFloat.IndexOf('.'); }
                // A whole number longer than three digits gets a trailing comma so it reaches the
                // 3102 or 3101 branch instead of case -1.
                if (iPos < 0 && sFloat.Length > 3) { sFloat += ","; iPos = sFloat.Length - 1; }
                switch (iPos)
                {
                    case -1: sAUX += "(3103)" + CerosAntes(sFloat, 3) + "000"; break;
                    case 0: sAUX += "(3103)" + CerosAntes(sFloat.Substring(1), 3) + "000"; break;
                    case 1:
                    case 2:
                    case 3: sAUX += "(3103)" + CerosAntes(sFloat.Substring(0, iPos), 3) + CerosDespues(sFloat.Substring(iPos + 1), 3); break;
                    case 4: sAUX += "(3102)" + CerosAntes(sFloat.Substring(0, iPos), 4) + CerosDespues(sFloat.Substring(iPos + 1), 2); break;
                    case 5: sAUX += "(3101)" + CerosAntes(sFloat.Substring(0, iPos), 5) + CerosDespues(sFloat.Substring(iPos + 1), 1); break;
                    default: break;
                }
            }
            string sUNI = "";
            string sBUL = "";
            if (bPal)
            {
                if (csGLO.csPIS.tPIS.iEANBUL != 0)
                {
                    sBUL = csGLO.csPIS.tPIS.iEANBUL.ToString();
                    // Counts are left-padded to an even number of digits, e.g. 5 becomes 05 and
                    // 120 becomes 0120.
                    if (sBUL.Length % 2 != 0)
                    {
                        sBUL = "0" + sBUL;
                    }
                    sAUX += "(37)" + sBUL;
                }
            }
            else
            {
                if (csGLO.csPIS.tPIS.iEANUNI != 0)
                {
                    sUNI = csGLO.csPIS.tPIS.iEANUNI.ToString();
                    if (sUNI.Length % 2 != 0)
                    {
                        sUNI = "0" + sUNI;
                    }
                    sAUX += "(30)" + sUNI;
                }
            }
            if (csGLO.csPIS.tPIS.sEANLOT != "")
            {
                // The ']' goes before the lot only when a count field was appended right before
                // it; with no count the lot follows directly.
                if (sUNI != "" || sBUL != "")
                {
                    sAUX += "](10)" + csGLO.csPIS.tPIS.sEANLOT;
                }
                else
                {
                    sAUX += "(10)" + csGLO.csPIS.tPIS.sEANLOT;
                }
            }

            return sAUX;
        }

        /// <summary>
        /// Builds an SSCC (00) text from the first 8 of the 14 padded product digits plus a
        /// 9-digit timestamp (MMddHHmm and the tens of the seconds), then its check digit. Without
        /// a product code it returns "". Two pallets labelled within the same timestamp value get
        /// the same code.
        /// </summary>
        public string CodigoEanPAL()
        {
            string sAUX = "";

            if (csGLO.csPIS.tPIS.sEANCOD != "")
            {
                // Product digits and timestamp give 17 digits: a code is padded to 14 and its
                // first 8 kept, then the first 9 characters of the 10-digit MMddHHmmss text are
                // added.
                string sDIG = CerosAntes(csGLO.csPIS.tPIS.sEANCOD, 14).Substring(0, 8) + DateTime.Now.ToString("MMddHHmmss").Substring(0, 9);
                // The 17 digits are weighted 3,1,3… from the left, as for every GS1 code of odd
                // length, so the check digit is the one DigitoEan8 computes.
                sAUX = "(00)" + sDIG + Barcode.DigitoEan8(sDIG);
            }

            return sAUX;
        }

        /// <summary>
        /// Prints iCTD copies of template sETI as label type sTIP: "ASO" or "REP" for order labels,
        /// "EAN" for a product label, "PAL" for a pallet label. Returns true only when a payload
        /// was built and handed to Enviar; a missing or unreadable template, an unknown type, or an
        /// empty product code for EAN and PAL gives false. The outcome of the send itself is not
        /// reflected in the result.
        /// </summary>
        public bool Imprimir(int iCTD, string sETI, string sTIP)
        {
            string sPLA = "";
            Byte[] btArr = null;
            FileInfo fiFIL = new FileInfo(csGLO.csCFG.sPathETI + sETI);
            // A missing template is reported to the user and stops here; a read failure below
            // instead leaves sPLA empty and ends in false without a message.
            if (!fiFIL.Exists)
            {
                MessageBox.Show("NO Existe la Etiqueta");
                return false;
            }

            FileStream fsFIL = null;
            StreamReader srFIL = null;
            try
            {
                fsFIL = new FileStream(fiFIL.FullName, FileMode.Open, FileAccess.Read);
                srFIL = new StreamReader(fsFIL);
                sPLA = srFIL.ReadToEnd();
            }
            catch
            {
                sPLA = "";
            }
            finally
            {
                // Reader and stream are closed in finally so the template file is released even
                // when reading fails.
                if (srFIL != null)
                    srFIL.Close();
                if (fsFIL != null)
                    fsFIL.Close();
            }

            if (sPLA.Length > 0)
            {
                switch (sTIP)
                {
                    case "ASO":
                    case "REP":
                        // sPEDCAR equal to "C" takes order numbers and names from csCAR and blanks
                        // the client fields; any other value uses csPED and fills them.
                        if (csGLO.csEMP.tEMP.sPEDCAR == "C")
                        {
                            String sPLU = "";
                            // The "+" after the box total marks a print of fewer copies than the
                            // box count, unless the bETIPAL setting is on.
                            if (iCTD >= csGLO.csCAR.tCAR.iCARBUL || csGLO.csCFG.bETIPAL)
                            {
                                sPLU = "";
                            }
                            else
                            {
                                sPLU = "+";
                            }
                            sPLA = sPLA.Replace("#%ENOM", csGLO.csEMP.tEMP.sEMPNOM);
                            sPLA = sPLA.Replace("#%OR", csGLO.csCAR.tCAR.iCARORD.ToString());
                            sPLA = sPLA.Replace("#%BT", csGLO.csCAR.tCAR.iCARBUL.ToString() + sPLU);
                            // This branch has no client data, so client placeholders are replaced
                            // with empty text rather than left visible on the label.
                            sPLA = sPLA.Replace("#%CLI", "");
                            sPLA = sPLA.Replace("#%COD", "");
                            sPLA = sPLA.Replace("#%DIR", "");
                            sPLA = sPLA.Replace("#%POB", "");
                            sPLA = sPLA.Replace("#%PRO", "");
                            sPLA = sPLA.Replace("#%USER", csGLO.csCFG.sUSUCOD);
                            sPLA = sPLA.Replace("#%DATE", csGLO.csFOR.FechaDMA(csGLO.csFOR.FechaTrabajo()));
                            sPLA = sPLA.Replace("#%REP", csGLO.csCAR.tCAR.sREPCOD);
                            sPLA = sPLA.Replace("#%NREP", csGLO.csCAR.tCAR.sREPNOM);
                            sPLA = sPLA.Replace("#%NPED", csGLO.csCAR.tCAR.sCARNUM);
                        }
                        else
                        {
                            String sPLU = "";
                            if (iCTD >= csGLO.csPED.tPED.iPEDBUL || csGLO.csCFG.bETIPAL)
                            {
                                sPLU = "";
                            }
                            else
                            {
                                sPLU = "+";
                            }
                            sPLA = sPLA.Replace("#%ENOM", csGLO.csEMP.tEMP.sEMPNOM);
                            sPLA = sPLA.Replace("#%OR", csGLO.csPED.tPED.iPEDORD.ToString());
                            sPLA = sPLA.Replace("#%BT", csGLO.csPED.tPED.iPEDBUL.ToString() + sPLU);
                            sPLA = sPLA.Replace("#%CLI", csGLO.csPED.tPED.sCLINOM);
                            sPLA = sPLA.Replace("#%COD", csGLO.csPED.tPED.sCLICOD);
                            sPLA = sPLA.Replace("#%DIR", csGLO.csPED.tPED.sCLIDOM);
                            sPLA = sPLA.Replace("#%POB", csGLO.csPED.tPED.sCLIPOB);
                            sPLA = sPLA.Replace("#%PRO", csGLO.csPED.tPED.sCLIPRO);
                            sPLA = sPLA.Replace("#%USER", csGLO.csCFG.sUSUCOD);
                            sPLA = sPLA.Replace("#%DATE", csGLO.csFOR.FechaDMA(csGLO.csFOR.FechaTrabajo()));
                            sPLA = sPLA.Replace("#%REP", csGLO.csPED.tPED.sREPCOD);
                            sPLA = sPLA.Replace("#%NREP", csGLO.csPED.tPED.sREPNOM);
                            sPLA = sPLA.Replace("#%NPED", csGLO.csPED.tPED.sPEDNUM);
                        }
                        btArr = Encoding.UTF8.GetBytes(sPLA);

                        // The header carries the printer code, a file name built from the user
                        // code, the current ticks and .SVG, and the copy count; the ticks make
                        // names differ between sends.
                        csGLO.SckCLI.Enviar("@DOC>©USU÷" + this.csGLO.csCFG.sIMPCOD + "©NOM÷" + this.csGLO.csCFG.sUSUCOD + DateTime.Now.Ticks.ToString() + ".SVG" + "©CTD÷" + iCTD.ToString(), btArr);

                        break;
                    case "EAN":
                        if (csGLO.csPIS.tPIS.sEANCOD != "")
                        {
                            string sEAN14 = csGLO.csPIS.tPIS.sEANCOD;
                            // A code of 14 or more characters is used as is; shorter ones go
                            // through Barcode.DigitoEan.
                            if (csGLO.csPIS.tPIS.sEANCOD.Length < 14)
                            {
                                sEAN14 = Barcode.DigitoEan(csGLO.csPIS.tPIS.sEANCOD);
                            }
                            string sFloat = "";
                            // sFloat stays empty when the weight check leaves it unset or ToString
                            // throws, so #%KIL is then replaced with nothing.
                            try
                            {
                                if (!csGLO.csPIS.tPIS.fEANKIL.Equals(0))
                                {
                                    sFloat = csGLO.csPIS.tPIS.fEANKIL.ToString();
                                }
                            }
                            catch { }
                            sPLA = sPLA.Replace("#%ENOM", csGLO.csEMP.tEMP.sEMPNOM);
                            sPLA = sPLA.Replace("#%COD", csGLO.csPIS.tPIS.sARTCOD);
                            sPLA = sPLA.Replace("#%DES", csGLO.csPIS.tPIS.sARTDES);
                            sPLA = sPLA.Replace("#%REF", csGLO.csPIS.tPIS.sARTREF);
                            sPLA = sPLA.Replace("#%PROV", csGLO.csPIS.tPIS.sPRODES);
                            sPLA = sPLA.Replace("#%UNI", csGLO.csPIS.tPIS.iEANUNI.ToString());
                            sPLA = sPLA.Replace("#%KIL", sFloat);
                            sPLA = sPLA.Replace("#%LOT", csGLO.csPIS.tPIS.sEANLOT);
                            sPLA = sPLA.Replace("#%EAN14", sEAN14);
                            sPLA = sPLA.Replace("#%EAN128", CodigoEan128(false));
                            sPLA = sPLA.Replace("#%FMAX", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANMAX));
                            sPLA = sPLA.Replace("#%FVEN", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANCAD));
                            sPLA = sPLA.Replace("#%FFAB", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANFAB));
                            // The production-date caption appears only when a production date
                            // exists, so an empty date leaves no caption without a value.
                            if (csGLO.csPIS.tPIS.sEANFAB != "")
                                sPLA = sPLA.Replace("#%TFAB", "Fabricacion:");
                            else
                                sPLA = sPLA.Replace("#%TFAB", "");

                            btArr = Encoding.UTF8.GetBytes(sPLA);
                            csGLO.SckCLI.Enviar("@DOC>©USU÷" + this.csGLO.csCFG.sIMPCOD + "©NOM÷" + this.csGLO.csCFG.sUSUCOD + DateTime.Now.Ticks.ToString() + ".SVG" + "©CTD÷" + iCTD.ToString(), btArr);
                        }
                        break;
                    case "PAL":
                        if (csGLO.csPIS.tPIS.sEANCOD != "")
                        {
                            string sEAN14 = csGLO.csPIS.tPIS.sEANCOD;
                            if (csGLO.csPIS.tPIS.sEANCOD.Length < 14)
                            {
                                sEAN14 = Barcode.DigitoEan(csGLO.csPIS.tPIS.sEANCOD);
                            }
                            string sFloat = "";
                            try
                            {
                                if (!csGLO.csPIS.tPIS.fEANKIL.Equals(0))
                                {
                                    sFloat = csGLO.csPIS.tPIS.fEANKIL.ToString();
                                }
                            }
                            catch { }

                            // Computed once and reused for #%SSCC and #%EANPAL, so both show the
                            // same code even if the clock moves on between replacements. It is
                            // never empty here because this branch already required sEANCOD, so
                            // Substring(4) has the "(00)" prefix to strip.
                            string sSSCC = CodigoEanPAL();
                            sPLA = sPLA.Replace("#%ENOM", csGLO.csEMP.tEMP.sEMPNOM);
                            sPLA = sPLA.Replace("#%SSCC", sSSCC.Substring(4));
                            sPLA = sPLA.Replace("#%DES", csGLO.csPIS.tPIS.sARTDES);
                            sPLA = sPLA.Replace("#%REF", csGLO.csPIS.tPIS.sARTREF);
                            sPLA = sPLA.Replace("#%PROV", csGLO.csPIS.tPIS.sPRODES);
                            // The caption is rewritten before #%UNI receives the box count
                            // iEANBUL, letting a template laid out for units serve pallets.
                            sPLA = sPLA.Replace("UNIDADES:", "CAJAS:");
                            sPLA = sPLA.Replace("#%UNI", csGLO.csPIS.tPIS.iEANBUL.ToString());
                            sPLA = sPLA.Replace("#%KIL", sFloat);
                            sPLA = sPLA.Replace("#%LOT", csGLO.csPIS.tPIS.sEANLOT);
                            sPLA = sPLA.Replace("#%EAN14", sEAN14);
                            sPLA = sPLA.Replace("#%EAN128", CodigoEan128(true));
                            sPLA = sPLA.Replace("#%EANPAL", sSSCC);
                            sPLA = sPLA.Replace("#%FMAX", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANMAX));
                            sPLA = sPLA.Replace("#%FVEN", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANCAD));
                            sPLA = sPLA.Replace("#%FFAB", csGLO.csFOR.FechaDMA(csGLO.csPIS.tPIS.sEANFAB));

                            btArr = Encoding.UTF8.GetBytes(sPLA);
                            // Pallet labels go to the printer code in sIMPPAL instead of sIMPCOD.
                            csGLO.SckCLI.Enviar("@DOC>©USU÷" + this.csGLO.csCFG.sIMPPAL + "©NOM÷" + this.csGLO.csCFG.sUSUCOD + DateTime.Now.Ticks.ToString() + ".SVG" + "©CTD÷" + iCTD.ToString(), btArr);
                        }
                        break;
                    default: break;
                }

            }

            // btArr is set only right before a send, so it tells whether any label was handed to
            // Enviar.
            if (btArr != null)
                return true;
            else
                return false;
        }
    }
}
