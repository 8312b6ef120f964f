using Velmetec.Model.Extensions;

namespace Velmetec.Tests;

public class ModelTests
{
    [Theory]
    [InlineData(3, 3, false, true)]
    [InlineData(5, 3, false, true)]
    [InlineData(1, 4, false, false)]
    // Raw index values are compared: ^5..^2 counts as empty although it holds three elements.
    [InlineData(5, 2, true, true)]
    public void RangeIsEmptyWhenItsEndIsNotPastItsStart(int start, int end, bool fromEnd, bool empty) =>
        Assert.Equal(empty, new Range(new Index(start, fromEnd), new Index(end, fromEnd)).IsEmpty());
}
