using sysOpenSet.Models.Other;
using Xunit;

namespace sysOpenSet.Tests
{
    public class StringConversionTests
    {
        [Fact]
        public void KnownCodeGivesItsTextUnknownStaysAndNullFallsBack()
        {
            // Known codes map to text, unknown codes come back unchanged, null gets a fallback
            // message.
            Assert.Equal("本場次無試卷!!!", StringConversion.GetStudentCalssType("WITHOUT_EXAM"));
            Assert.Equal("SOMETHING_ELSE", StringConversion.GetStudentCalssType("SOMETHING_ELSE"));
            Assert.Equal("伺服器沒有回傳錯誤的訊息!!!", StringConversion.GetStudentCalssType(null));
        }
    }
}
