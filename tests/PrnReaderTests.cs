using Xunit;

namespace Tests
{
    public class PrnReaderTests
    {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
