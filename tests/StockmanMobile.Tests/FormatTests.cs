using Stockman.Util;
using Xunit;

namespace StockmanMobile.Tests
{
    public class FormatTests
    {
        [Fact]
        public void StrToStrPadsToWidth()
        {
            Assert.Equal("AB   ", new CFormat().StrToStr("AB", 5));
        }
    }
}
