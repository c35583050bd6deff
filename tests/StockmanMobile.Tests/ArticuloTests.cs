/*
 * Unit tests for CArticulo, the list of order lines. They cover reading goods-out and goods-in
 * records, the colour state of a line, matching a reading against the list (VerLista), booking it
 * (Guardar, GuardarStock), and splitting or merging lines. Lin, Scan and Lista build lines,
 * scanner readings and lists directly, so each test runs without a server or a screen. Book runs
 * VerLista on a reading before Guardar books that same reading.
 */
using System.Linq;
using Stockman.Datos;
using Xunit;

namespace StockmanMobile.Tests
{
	public class ArticuloTests
	{
		static TArticulo Lin(string art, int ped, int ser, float pre = 0, string lot = "", string lin = "1")
		{
			return new TArticulo { sPEDLIN = lin, sARTCOD = art, iUNIPED = ped, iUNISER = ser, fPEDPRE = pre, sARTLOT = lot };
		}

		static TPistola Scan(string art, int uni, string lot = "")
		{
			return new TPistola { sARTCOD = art, iEANUNI = uni, sEANLOT = lot };
		}

		static CArticulo Lista(params TArticulo[] lin)
		{
			var c = new CArticulo();
			c.LstART.AddRange(lin);
			return c;
		}

		/// <summary>
		/// A goods-out record split on '#': 24 required fields and then an optional tail. The
		/// assertions show fixed decimals being applied, e.g. field "12345" is read as price 12.345
		/// and "550" as discount 5.5.
		/// </summary>
		static readonly string[] Salida = ("P1#1#A1#Tomate#K#3#0#250#0#1250#0#N#L1#N#20240215##12345#0#550#0###T#300" +
			"#X#6#R1#12#2#-#S#P#LP#S").Split('#');

		[Fact]
		public void AddSalidaScalesFieldsAndReadsOptionalTail()
		{
			var c = new CArticulo();
			c.AddSalida(string.Join("#", Salida.Take(24)));
			c.AddSalida(string.Join("#", Salida));
			Assert.False(c.bERR);
			var t = (TArticulo)c.LstART[0];
			Assert.Equal("", t.sCLASIF);
			Assert.Equal(new[] { "P1", "1", "A1", "L1" }, new[] { t.sPEDNUM, t.sPEDLIN, t.sARTCOD, t.sARTLOT });
			Assert.Equal(2, t.iUNIPED);
			Assert.Equal(new[] { 12.5f, 12.345f, 5.5f, 3f }, new[] { t.fKILPED, t.fPEDPRE, t.fPEDDTO1, t.fPROCTD });

			t = (TArticulo)c.LstART[1];
			Assert.Equal(new[] { 6, 2 }, new[] { t.iARTUCJ, t.iREFLIN });
			Assert.Equal(new[] { "X", "R1", "S", "P", "LP", "S" }, new[] { t.sCLASIF, t.sREFCOD, t.sAUTOSN, t.sPEDPROM, t.sLOTPUN, t.sLOTOBL });
		}

		[Theory]
		[InlineData(23)]   // a required field missing
		[InlineData(26)]   // 25 to 28 only partly present
		public void AddSalidaRejectsIncompleteLine(int fields)
		{
			var c = new CArticulo();
			// Either incomplete line adds nothing and leaves the error flag and the message on the
			// list.
			c.AddSalida(string.Join("#", Salida.Take(fields)));
			Assert.Empty(c.LstART);
			Assert.True(c.bERR);
			Assert.Equal("Linea de Articulo Erronea", c.sINF);
		}

		[Fact]
		public void AddEntradaReadsLotBeforePrice()
		{
			const string rec = "E1#2#A1#Leche#2#0#1000#0#0#0#L9#2500#0#0#0#U#N#20240301##S#";
			var c = new CArticulo();
			c.AddEntrada(rec);
			var t = (TArticulo)c.LstART[0];
			Assert.Equal(new[] { "L9", "20240301", "S", "U" }, new[] { t.sARTLOT, t.sFECSER, t.sDEPOSN, t.sARTUK });
			Assert.Equal(10, t.iUNIPED);
			Assert.Equal(2.5f, t.fPEDPRE);

			// Dropping the final empty field leaves the record one field short, so the earlier
			// line stays alone and bERR is set.
			c.AddEntrada(rec.Substring(0, rec.LastIndexOf('#')));
			Assert.Single(c.LstART);
			Assert.True(c.bERR);
		}

		[Theory]
		[InlineData("", true, 5, 0, 0, 0, CArticulo.EST_TEXTO)]
		[InlineData("A", false, 5, 0, 0, 0, CArticulo.EST_AZUL)]
		[InlineData("A", true, 0, 0, 0, 0, CArticulo.EST_ROJO)]
		[InlineData("A", true, 5, 2, 0, 0, CArticulo.EST_VERDE)]
		[InlineData("A", true, 5, 5, 2f, 1f, CArticulo.EST_VERDE)]
		[InlineData("A", true, 5, 5, 0, 0, CArticulo.EST_AMARILLO)]
		public void VerEstadoColours(string art, bool oki, int ped, int ser, float kped, float kser, int est)
		{
			var t = Lin(art, ped, ser);
			t.bARTOKI = oki; t.fKILPED = kped; t.fKILSER = kser;
			Assert.Equal(est, new CArticulo().VerEstado(t));
		}

		[Theory]
		[InlineData("P", true)]
		[InlineData("C", false)]
		public void VerListaSumsPendingOfOkLinesWithTheCode(string pedcar, bool aum)
		{
			// Pending for A counts only lines still ok: 10-4 plus 5-0 gives 11, leaving out the
			// unmarked line and article B. The "S" lot flag on the second line sets bOBL, and bAUM
			// follows the order type: true for "P", false for "C".
			var off = Lin("A", 8, 0); off.bARTOKI = false;
			var obl = Lin("A", 5, 0); obl.sLOTOBL = "S";
			var c = Lista(Lin("A", 10, 4, 1), obl, off, Lin("B", 7, 0));
			var s = Scan("A", 3);
			Assert.False(c.VerLista(s, "N", pedcar));
			Assert.Equal(11, s.iUniPEN);
			Assert.True(s.bEXI && s.bREP && s.bENC && s.bOBL);
			Assert.Equal(aum, s.bAUM);
		}

		[Fact]
		public void VerListaIsOkWhenScanCompletesPricedLine()
		{
			// 7 served plus 3 read completes the 10 ordered on a priced line, so VerLista returns
			// true.
			Assert.True(Lista(Lin("A", 10, 7, 1)).VerLista(Scan("A", 3), "N", "P"));
		}

		[Theory]
		[InlineData(12, true, 10)]
		[InlineData(6, false, 0)]
		public void VerListaByBoxSizeInModFab(int ucj, bool exi, int pen)
		{
			// In the "S" mode the reading's box size must match the line's 12. A box of 6 finds no
			// line and leaves pending at 0.
			var t = Lin("A", 10, 0); t.iARTUCJ = 12;
			var s = Scan("A", 12); s.iEANUCJ = ucj;
			Lista(t).VerLista(s, "S", "P");
			Assert.Equal(exi, s.bEXI);
			Assert.Equal(pen, s.iUniPEN);
		}

		[Theory]
		[InlineData(1, 2, true)]
		[InlineData(0, 2, false)]
		[InlineData(1, 4, false)]
		public void VerListaGoodsOutChecksSelectedLineOnly(int sel, int uni, bool ok)
		{
			// The list holds B then A, and iSelART 1 picks A with 3 served. Taking 2 of A works;
			// selecting B, or taking 4 when only 3 are served, returns false.
			var c = Lista(Lin("B", 5, 3), Lin("A", 5, 3));
			c.iAccART = CArticulo.ACC_SAL; c.iSelART = sel;
			Assert.Equal(ok, c.VerLista(Scan("A", uni), "N", "P"));
		}

		static bool Book(CArticulo c, TPistola s, string pedcar)
		{
			c.VerLista(s, "N", pedcar);
			return c.Guardar(8, s, "N");
		}

		[Fact]
		public void GoodsInBooksIntoPendingLineAndSetsLot()
		{
			var c = Lista(Lin("A", 10, 0, 1));
			Assert.True(Book(c, Scan("A", 4, "L1"), "P"));
			var t = (TArticulo)Assert.Single(c.LstART);
			Assert.Equal(4, t.iUNISER);
			Assert.Equal("L1", t.sARTLOT);
		}

		[Fact]
		public void GoodsInLeftoverBecomes999LineWithLinePrice()
		{
			var c = Lista(Lin("A", 10, 0, 2));
			// 15 read against 10 ordered on a "C" order: the line fills to 10, and the other 5 go
			// to a new line numbered 999 that copies price 2. The reading is left at 0.
			var s = Scan("A", 15);
			Assert.True(Book(c, s, "C"));
			Assert.Equal(2, c.LstART.Count);
			Assert.Equal(10, ((TArticulo)c.LstART[0]).iUNISER);
			var n = (TArticulo)c.LstART[1];
			Assert.Equal("999", n.sPEDLIN);
			Assert.Equal(new[] { 5, 0 }, new[] { n.iUNISER, s.iEANUNI });
			Assert.Equal(2f, n.fPEDPRE);
		}

		[Fact]
		public void GoodsInAddableLineTakesWholeExcess()
		{
			var c = Lista(Lin("A", 10, 0, 2));
			// On a "P" order the same 15 all go to the one line.
			Assert.True(Book(c, Scan("A", 15), "P"));
			Assert.Equal(15, ((TArticulo)Assert.Single(c.LstART)).iUNISER);
		}

		[Fact]
		public void GoodsInScanOverUnitsAndKilosBooksBothAndKeepsTheRest()
		{
			// 12 units and 6 kilos are read against 10 units and 5 kilos. The line takes 10 and 5,
			// and a new line takes the remaining 2 and 1.
			var t = Lin("A", 10, 0, 1); t.fKILPED = 5; t.sARTUK = "K";
			var c = Lista(t);
			var s = Scan("A", 12); s.fEANKIL = 6;
			Assert.True(Book(c, s, "C"));
			var n = (TArticulo)c.LstART[1];
			Assert.Equal(new[] { 10, 2 }, new[] { t.iUNISER, n.iUNISER });
			Assert.Equal(new[] { 5f, 1f }, new[] { t.fKILSER, n.fKILSER });
		}

		[Fact]
		public void GoodsInOtherLotSplitsTheLine()
		{
			// A line with lot L1, 4 of 10 served, is read with lot L2. The original keeps 4
			// ordered and 4 served, and a new line with the same line number 7 gets the other 6
			// ordered and 3 served under L2.
			var c = Lista(Lin("A", 10, 4, 1, "L1", "7"));
			Assert.True(Book(c, Scan("A", 3, "L2"), "C"));
			Assert.Equal(2, c.LstART.Count);
			var a = (TArticulo)c.LstART[0];
			var b = (TArticulo)c.LstART[1];
			Assert.Equal(new[] { 4, 4, 6, 3 }, new[] { a.iUNIPED, a.iUNISER, b.iUNIPED, b.iUNISER });
			Assert.Equal(new[] { "L1", "L2", "7" }, new[] { a.sARTLOT, b.sARTLOT, b.sPEDLIN });
		}

		[Fact]
		public void GoodsOutTakesUnitsOffSelectedLine()
		{
			var a = Lin("A", 30, 30); a.iARTUCJ = 12;
			var b = Lin("A", 30, 30); b.iARTUCJ = 12;
			var c = Lista(a, b);
			c.iAccART = CArticulo.ACC_SAL; c.iSelART = 1;
			// Takes 5 off the selected second line: 30-5 = 25, which is 2 full boxes of 12. The
			// first line is untouched and the reading is used up.
			var s = Scan("A", 5);
			Assert.True(c.Guardar(2, s, "N"));
			Assert.Equal(new[] { 30, 25, 2, 0 }, new[] { a.iUNISER, b.iUNISER, b.iBULSER, s.iEANUNI });

			// 26 is more than the 25 left, so nothing changes and Guardar returns false.
			Assert.False(c.Guardar(2, Scan("A", 26), "N"));
			Assert.Equal(25, b.iUNISER);
		}

		[Fact]
		public void GoodsOutEmptiedLineLosesLotOrIsDroppedWhenUnordered()
		{
			var ord = Lin("A", 10, 2, 0, "L1");
			var add = Lin("A", 0, 2, 0, "L1", "999");
			var c = Lista(ord, add);
			c.iAccART = CArticulo.ACC_SAL;
			c.iSelART = 0;
			// Emptying an ordered line keeps it but clears its lot; emptying the 999 line, which
			// has 0 ordered, removes it.
			c.Guardar(2, Scan("A", 2), "N");
			Assert.Equal("", ord.sARTLOT);
			c.iSelART = 1;
			c.Guardar(2, Scan("A", 2), "N");
			Assert.Same(ord, Assert.Single(c.LstART));
		}

		[Fact]
		public void StockTakenBeyondTheSelectedLineDropsIt()
		{
			var a = Lin("A", 0, 3); var b = Lin("A", 0, 4);
			var c = Lista(a, b);
			c.iAccART = CArticulo.ACC_SAL; c.iSelART = 0;
			// Taking 5 from a selected line holding 3 removes that line and clears the selection
			// to -1, while the other line stays.
			Assert.True(c.GuardarStock(Scan("A", 5)));
			Assert.Same(b, Assert.Single(c.LstART));
			Assert.Equal(-1, c.iSelART);
		}

		[Fact]
		public void SegregarSplitsOffPendingPart()
		{
			var t = Lin("A", 10, 4, 1.5f);
			t.iBULPED = 5; t.iBULSER = 2; t.iARTUCJ = 2; t.fKILPED = 10; t.fKILSER = 4;
			var n = new CArticulo().Segregar(t);
			Assert.Equal(new[] { 6, 0, 3, 4, 4, 2 }, new[] { n.iUNIPED, n.iUNISER, n.iBULPED, t.iUNIPED, t.iUNISER, t.iBULPED });
			Assert.Equal(new[] { 6f, 4f, 1.5f }, new[] { n.fKILPED, t.fKILPED, n.fPEDPRE });
			Assert.Equal(t.sPEDLIN, n.sPEDLIN);
		}

		[Fact]
		public void EmpaquetarMergesSameCodeLotAndPriceOnly()
		{
			var a = Lin("A", 5, 2, 1, "L1");
			// Only the fourth line shares code, lot and price with a, so it merges in: 5+3 ordered
			// and 2+1 served, and 6 lines become 5. The L2 line, the price-2 line and the empty
			// lines stay.
			var c = Lista(a, Lin("", 0, 0), Lin("A", 4, 0, 1, "L2"), Lin("A", 3, 1, 1, "L1"), Lin("A", 1, 0, 2, "L1"), Lin("", 0, 0));
			c.Empaquetar();
			Assert.Equal(5, c.LstART.Count);
			Assert.Same(a, c.LstART[0]);
			Assert.Equal(8, a.iUNIPED);
			Assert.Equal(3, a.iUNISER);
		}
	}
}
