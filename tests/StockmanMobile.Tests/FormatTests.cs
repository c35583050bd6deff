/*
 * Unit tests for CFormat's fixed-width text, number and date conversions and for Barcode's check
 * digits and code types, each case a literal input against its expected output.
 */
using System;
using Stockman.Pistola;
using Stockman.Util;
using Xunit;

namespace StockmanMobile.Tests
{
	public class FormatTests
	{
		readonly CFormat f = new CFormat();

		[Fact]
		public void TextFieldsPadToWidth()
		{
			Assert.Equal("AB   ", f.StrToStr("AB", 5));
			Assert.Equal("00042", f.StrToCeros("42", 5));
			// An empty date becomes as many zeros as the width.
			Assert.Equal("000000", f.FecToStr("", 6));
			Assert.Equal("20240215", f.FecToStr("20240215", 8));
		}

		[Theory]
		[InlineData(42, 5, false, "00042")]
		[InlineData(-42, 5, false, "-0042")]
		[InlineData(42, 4, true, "+042")]
		[InlineData(12345, 5, false, "12345")]
		public void IntToStrZeroPadsWithSign(long n, int dig, bool sig, string s)
		{
			Assert.Equal(s, f.IntToStr(n, dig, sig));
		}

		[Theory]
		[InlineData(12.5, 5, 2, false, "0001250")]
		[InlineData(-1.25, 3, 2, false, "-0125")]
		[InlineData(2.5, 3, 2, true, "+0250")]
		public void DblToStrScalesToFixedDecimals(double d, int ent, int dec, bool sig, string s)
		{
			Assert.Equal(s, f.DblToStr(d, ent, dec, sig));
		}

		[Theory]
		[InlineData("15/02/24", "20240215")]
		[InlineData("15/02/2024", "20240215")]
		[InlineData("", "")]
		public void FechaAMDFromDayMonthYear(string dma, string amd)
		{
			Assert.Equal(amd, f.FechaAMD(dma));
		}

		[Theory]
		[InlineData("20240215", "15/02/2024")]
		[InlineData("240215", "15/02/2024")]
		public void FechaDMAFromYearMonthDay(string amd, string dma)
		{
			Assert.Equal(dma, f.FechaDMA(amd));
		}

		[Theory]
		[InlineData("20240215", "20240215")]
		[InlineData("240215", "240215")]
		[InlineData("2024.02.15", "20240215")]
		[InlineData("2023/04", "20230430")]
		[InlineData("20230229", "")]
		[InlineData("2402xx", "")]
		public void FechaOkAMDValidatesAndFillsLastDay(string amd, string ok)
		{
			Assert.Equal(ok, f.FechaOkAMD(amd));
		}

		/// <summary>
		/// Day 00 in a long date becomes the month's last day, here 30 April.
		/// </summary>
		[Theory]
		[InlineData("240215", 2024, 2, 15)]
		[InlineData("20240400", 2024, 4, 30)]
		public void FechaParsesShortAndLongDates(string s, int y, int m, int d)
		{
			Assert.Equal(new DateTime(y, m, d), f.Fecha(s));
		}

		[Fact]
		public void FechaDtAMDReadsAShortDateInThisCentury()
		{
			Assert.Equal(new DateTime(2024, 2, 15), f.FechaDtAMD("240215"));
		}

		[Fact]
		public void FechaFallsBackToWorkingDate()
		{
			// Text that is not a date falls back to dtTRA, which FechaTrabajo and
			// FechaTrabajoShort also format in long and short form.
			var c = new CFormat { dtTRA = new DateTime(2024, 3, 5) };
			Assert.Equal(c.dtTRA, c.Fecha("xx"));
			Assert.Equal("20240305", c.FechaTrabajo());
			Assert.Equal("240305", c.FechaTrabajoShort());
		}

		[Fact]
		public void CheckDigits()
		{
			// A non-digit gives "-1". DigitoEan zero-pads "123456789" to 12 digits and appends its
			// check digit 5.
			Assert.Equal("1", Barcode.DigitoEan13("400638133393"));
			Assert.Equal("4", Barcode.DigitoEan8("9638507"));
			Assert.Equal("2", Barcode.DigitoEan8("1001234567890"));
			Assert.Equal("-1", Barcode.DigitoEan13("40063813339x"));
			Assert.Equal("0001234567895", Barcode.DigitoEan("123456789"));
		}

		[Theory]
		[InlineData("96385074", Barcode.BAR_EAN8)]
		[InlineData("4006381333931", Barcode.BAR_EAN13)]
		[InlineData("10012345678902", Barcode.BAR_EAN14)]
		[InlineData("4006381333932", Barcode.BAR_EAN128)]
		[InlineData("12345", Barcode.BAR_EAN5)]
		[InlineData("ABC", Barcode.BAR_EAN128)]
		public void GetBarTypeChecksLengthAndCheckDigit(string cod, string tipo)
		{
			Assert.Equal(tipo, Barcode.GetBarType(cod));
		}
	}
}
