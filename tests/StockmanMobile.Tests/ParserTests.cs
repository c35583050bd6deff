using System;
using System.Linq;
using Stockman.Datos;
using Stockman.Tablas;
using Xunit;

namespace StockmanMobile.Tests
{
	public class TablaTests
	{
		/// <summary>
		/// Twenty fields, A1 first.
		/// </summary>
		const string Art = "A1#Tomate#K#6#1250#10#100#900#P7#REF#Huerta#A#N#30#20#LU#C#F-01#I-02#S";

		[Fact]
		public void ArticuloAddParsesTwentyFieldsAndKeepsFirst()
		{
			var tb = new TBArticulo();
			tb.Add(Art);
			// A duplicate key keeps the first record; a short record is dropped.
			tb.Add(Art.Replace("Tomate", "Otro"));
			tb.Add("A2#Corto#U");
			Assert.Equal(1, tb.Count);
			var a = tb.Leer("A1");
			Assert.Equal(new[] { "Tomate", "P7", "LU", "I-02" }, new[] { a.sARTDES, a.sPROCOD, a.sARTLOTU, a.vARTUBI[1] });
			// Weight 1250 → 12.5 and field 900 → 9, both divided by 100.
			Assert.Equal(new[] { 12.5f, 9f }, new[] { a.fARTPESO, a.fARTMAXP });
			Assert.Equal(new[] { false, true }, new[] { a.bUNI, a.bPESUNI });
		}

		[Fact]
		public void ArticuloAddStockScalesKilosAndSkipsUnknown()
		{
			var tb = new TBArticulo();
			tb.Add(Art);
			// Kilos are divided by 100: 1234 → 12.34, 50 → 0.5.
			tb.AddStock("A1#5#1234#2#50");
			// An unknown article is skipped without error.
			tb.AddStock("ZZ#1#1#1#1");
			var a = tb.Leer("A1");
			Assert.Equal(new[] { 5, 2 }, new[] { a.iUNICOM, a.iUNIDEP });
			Assert.Equal(new[] { 12.34m, 0.5m }, new[] { a.dKILCOM, a.dKILDEP });
			// Non-numeric units throw, so callers must catch.
			Assert.ThrowsAny<Exception>(() => tb.AddStock("A1#x#0#0#0"));
		}

		[Fact]
		public void EanAddScalesAndReadsOptionalFlags()
		{
			var tb = new TBEan();
			// 250 → 2 units (divided by 100, truncated); 1500 → 1.5 kilos (divided by 1000);
			// trailing S/N give the flags.
			tb.Add("A1#8412345678905#1#250#1500#0#0#0#S#N#S#N");
			// A non-numeric field drops the record.
			tb.Add("A1#8400000000001#1#x#0#0#0#0");
			// The flags are optional; a trailing empty field is accepted.
			tb.Add("A2#8400000000002#1#100#0#0#0#0#");
			Assert.NotNull(tb.Leer("8400000000002"));
			var e = tb.Leer("8412345678905");
			Assert.Equal(2, e.iEANUNI);
			Assert.Equal(1.5f, e.fEANKIL);
			Assert.Equal(new[] { true, false, true, false }, new[] { e.bLOTOBL, e.bBULOBL, e.bUNIOBL, e.bKILOBL });
			Assert.Null(tb.Leer("8400000000001"));
		}

		[Theory]
		[InlineData("PESO 732", "2123456012349", "2123456", 7, 2)]
		[InlineData("PESO 723", "2123456012349", "2123456", 7, 3)]
		[InlineData("PESO 822", "2812345601234", "28123456", 8, 2)]
		public void EanInsertarWeightCodeKeepsPrefix(string tip, string ean, string key, int gs1, int gs2)
		{
			var tb = new TBEan();
			tb.Insertar("A1", ean, tip, "");
			var e = tb.Leer(key);
			Assert.Equal("A1", e.sARTCOD);
			Assert.Equal(new[] { gs1, gs2 }, new[] { e.iEANGS1, e.iEANGS2 });
		}

		[Fact]
		public void EanInsertarBoxTakesUnitsAndSwallowsBadCodes()
		{
			var tb = new TBEan();
			tb.Insertar("A1", "8412345678905", "CAJA", "12");
			// A code already present keeps its first article.
			tb.Insertar("A2", "8412345678905", "CAJA", "6");
			// A code too short for its weight type is dropped without an exception.
			tb.Insertar("A3", "123", "PESO 732", "");
			var e = tb.Leer("8412345678905");
			Assert.Equal(new[] { 1, 12 }, new[] { e.iEANBUL, e.iEANUNI });
			Assert.Equal("A1", e.sARTCOD);
			Assert.Empty(tb.Listado("A3"));
		}

		[Fact]
		public void FormatKeepsPositiveSizesAndDropsBadRecord()
		{
			var tb = new TBFormat();
			// Sizes are trimmed (" 012 " → "12"); empty, 0 and -3 are dropped; a later A1 record
			// adds nothing.
			tb.Add("A1# 012 ##0#-3#6");
			tb.Add("A1#24");
			// One non-numeric size drops the whole record.
			tb.Add("A2#6#x");
			Assert.Equal(new[] { "12", "6" }, tb.Leer("A1"));
			Assert.Empty(tb.Leer("A2"));
		}

		[Fact]
		public void SeccionAppendsAfterSeedsAndDropsShortRecord()
		{
			var tb = new TBSeccion();
			tb.Add("S1#Frutas");
			tb.Add("S2");
			// The seeds "all" and "" always come first; the short record is dropped.
			Assert.Equal(new[] { "all", "", "S1" }, tb.LstSEC.Cast<TSECCION>().Select(s => s.sSECCOD));
			Assert.True(tb.Selected(""));
			Assert.Equal("Sin Asignar", tb.tSEC.sSECDES);
		}

		[Fact]
		public void LoteSkipsLotultKeepsFirstAndDropsShortRecord()
		{
			var tb = new TBLote();
			tb.Add("A1#L1#X#240101#240301");
			// The same article and lot keep the first record.
			tb.Add("A1#L1#X#250101#250301");
			// A short record is dropped.
			tb.Add("A1#L2#X#240101");
			var l = tb.Leer("A1", "L1");
			Assert.Equal(new[] { "240101", "240301" }, new[] { l.sLOTMAX, l.sLOTCAD });
			Assert.Single(tb.Listado("A1"));
		}
	}

	public class HolderTests
	{
		[Fact]
		public void CargaAddsFiveFieldsAndFlagsShortRecord()
		{
			var c = new CCarga();
			// An extra field is ignored; a short record sets bERR and names the record in sINF.
			c.Add("C1#20240101#20240102#R1#A#extra");
			c.Add("C2#20240101");
			var t = (TCarga)Assert.Single(c.LstCAR);
			Assert.Equal(new[] { "C1", "20240102", "R1", "A" }, new[] { t.sCARNUM, t.sFECSER, t.sREPCOD, t.sCAREST });
			Assert.True(c.bERR);
			Assert.Equal("Fallo en el Carga: C2", c.sINF);
		}

		[Fact]
		public void RutaPedidoShortRecordKeepsWhatWasRead()
		{
			var c = new CRutaPedido();
			// Unlike the other holders, a short record is still added, with the missing fields
			// empty.
			c.Add("R1#Norte#12#3");
			c.Add("R2#Sur");
			Assert.Equal("3", ((TRutaPedido)c.LstRPD[0]).sPEDPEN);
			var t = (TRutaPedido)c.LstRPD[1];
			Assert.Equal(new[] { "R2", "Sur", "" }, new[] { t.sRUTCOD, t.sRUTNOM, t.sPEDTOT });
		}

		[Fact]
		public void ArticuloProveedorLooksUpCodeByDescription()
		{
			var c = new CArticuloProveedor();
			c.Add("A1#P7#Huerta");
			c.Add("A1");
			// A short record gets provider "00000".
			Assert.Equal("00000", ((TArticuloProveedor)c.LstAPR[1]).sPROCOD);
			Assert.Equal("P7", c.GetCodigo("Huerta"));
			// An unknown description also gives "00000" and leaves tAPR's description empty.
			Assert.Equal("00000", c.GetCodigo("Nadie"));
			Assert.Equal("", c.tAPR.sPRODES);
		}

		static string[] Pis()
		{
			// Thirty-three fields.
			return ("8412345678905#2#1200#2500#L24#000000#240601#240701#S#N#S#N#A1#Tomate#K#6#150#10#0#0" +
					"#REF#LU#Huerta#A#N#30#20#C#S#F-01#I-02#N#N").Split('#');
		}

		[Theory]
		[InlineData("N", 2, 12)]
		[InlineData("S", 12, 0)]
		public void PistolaAssignsThirtyThreeFields(string pal, int bul, int uni)
		{
			var f = Pis();
			// With "S" the 12 units (1200 divided by 100) go to iEANBUL and iEANUNI is 0.
			f[32] = pal;
			var c = new CPistola();
			c.Add(string.Join("#", f));
			var t = c.tPIS;
			Assert.Equal(new[] { bul, uni, 6, 30 }, new[] { t.iEANBUL, t.iEANUNI, t.iARTUCJ, t.iDIAMAXC });
			// 2500 → 2.5 (divided by 1000); 150 → 1.5 (divided by 100).
			Assert.Equal(new[] { 2.5f, 1.5f }, new[] { t.fEANKIL, t.fARTPESO });
			Assert.Equal(new[] { "L24", "", "240601", "A1", "C", "F-01", "I-02" },
				new[] { t.sEANLOT, t.sEANFAB, t.sEANMAX, t.sARTCOD, t.sFEC, t.vARTUBI[0], t.vARTUBI[1] });
			Assert.Equal(new[] { true, false, false, true }, new[] { t.bLOTOBL, t.bBULOBL, t.bUNI, t.bPESUNI });
		}

		[Fact]
		public void PistolaShortRecordKeepsFieldsBeforeTheGap()
		{
			var c = new CPistola();
			c.Add("8412345678905#2#1200#2500#L24");
			Assert.Equal(new[] { "8412345678905", "L24", "" }, new[] { c.tPIS.sEANCOD, c.tPIS.sEANLOT, c.tPIS.sARTCOD });
			Assert.Equal(2.5, c.tPIS.fEANKIL, 3);
			// Units stay 0 in a short record even though 1200 is present.
			Assert.Equal(0, c.tPIS.iEANUNI);
		}

		[Fact]
		public void PistolaSameCodeMergesOtherArticleReplaces()
		{
			var c = new CPistola();
			c.Add(string.Join("#", Pis()));
			var f = Pis();
			f[2] = "0"; f[4] = "L25"; f[13] = "Nuevo";
			c.Add(string.Join("#", f));
			// The same code with the same article takes the new lot and description but keeps its
			// 12 units.
			Assert.Equal(new[] { "L25", "Nuevo" }, new[] { c.tPIS.sEANLOT, c.tPIS.sARTDES });
			Assert.Equal(12, c.tPIS.iEANUNI);

			f = Pis();
			f[2] = "0"; f[12] = "B9";
			c.Add(string.Join("#", f));
			Assert.Equal("B9", c.tPIS.sARTCOD);
			// Another article replaces the reading, 0 units included.
			Assert.Equal(0, c.tPIS.iEANUNI);
		}

		[Fact]
		public void EmpresaAddsSevenFieldsAndSkipsAShortRecord()
		{
			var c = new CEmpresa();
			c.Add("01#Frutas SA#2024#3#A#C#S");
			// A short record is skipped.
			c.Add("02#Corta#2024");
			var t = (TEmpresa)Assert.Single(c.LstEMP);
			Assert.Equal("01|Frutas SA|2024|3|A|C|S", string.Join("|", t.sEMPCOD, t.sEMPNOM, t.sEMPEJE, t.sEMPFAC, t.sLOTTIP, t.sPEDCAR, t.sMODFAB));
		}

		[Fact]
		public void RepartidorOptionalSequencesAndAsignarOrden()
		{
			var c = new CRepartidor();
			c.Add("R1#Juan#5#4");
			c.Add("R2#Ana");
			c.Selected("R1");
			c.AsignarOrden("R1#17");
			var r = c.LstREP.Cast<TRepartidor>().ToArray();
			// Missing sequences default to 0; AsignarOrden updates both the list entry and the
			// selected tREP.
			Assert.Equal(new[] { 17, 4, 0, 17 }, new[] { r[0].iULTORD, r[0].iULTIMP, r[1].iULTORD, c.tREP.iULTORD });
			c.AsignarOrden("R2#x");
			// A non-numeric order leaves the value unchanged.
			Assert.Equal(0, r[1].iULTORD);
			c.Add("R3#Luis#x#1");
			// A non-numeric sequence drops the record.
			Assert.Equal(2, c.LstREP.Count);
		}

		[Fact]
		public void ProveedorSkipsAShortRecord()
		{
			var c = new CProveedor();
			c.Add("P7#Huerta");
			c.Add("P8");
			Assert.Single(c.LstPRO);
			Assert.Equal("Fallo en el Proveedor: P8", c.sINF);
		}

		[Fact]
		public void PedidoAddSalidaReadsTwentyFiveFields()
		{
			var c = new CPedido();
			c.AddSalida("R1#3#C9#Bar Pepe#Pepe#Mayor 1#Soria#SO#1234#20240301#20240302#P#R2#Ana#7#4#obs#Dis#S#20240303#S#S1#F#G1#G2");
			// A non-numeric sequence drops the order; sINF names it.
			c.AddSalida("R1#3#C9#Bar Pepe#Pepe#Mayor 1#Soria#SO#1235#20240301#20240302#P#R2#Ana#x#4");
			var t = (TPedido)Assert.Single(c.LstPED);
			Assert.Equal(new[] { 7, 4 }, new[] { t.iPEDORD, t.iPEDBUL });
			Assert.Equal(new[] { "R1", "1234", "20240302", "20240303", "S1", "F", "G2" },
				new[] { t.sRUTCOD, t.sPEDNUM, t.sFECSER, t.sFECREC, t.sPEDSEC, t.sPEDTIP, t.sCLIGR2 });
			Assert.Equal("Fallo en el Pedido: 1235", c.sINF);
		}

		[Fact]
		public void PedidoAddEntradaScalesPorimp()
		{
			var c = new CPedido();
			c.AddEntrada("E5#20240301#20240305#P#3#obs#88#2150#N");
			c.AddEntrada("E6#20240301#20240305#P#3#obs#88");
			var t = (TPedido)Assert.Single(c.LstPED);
			Assert.Equal(new[] { 3, 88 }, new[] { t.iPEDBUL, t.iALBNUM });
			// 2150 → 21.5, divided by 100.
			Assert.Equal(21.5f, t.fPORIMP);
			Assert.Equal("N", t.sRESSN);
			// The short second record is dropped and sets bERR.
			Assert.True(c.bERR);
		}

		[Fact]
		public void RutaAddsAndFlagsShortRecord()
		{
			var c = new CRuta();
			c.Add("R1#Norte");
			c.Add("R2");
			Assert.Equal("Norte", ((TRuta)Assert.Single(c.LstRUT)).sRUTNOM);
			Assert.Equal("Fallo en la Ruta: R2", c.sINF);
		}
	}
}
