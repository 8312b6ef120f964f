using System;

namespace Velmetec.Model.Extensions;

public static class RangeExtensions
{
    public static bool IsEmpty(this Range range)
    {
        // Compares raw index values without resolving from-end indexes; reversed ranges like 5..3
        // also count as empty.
        return range.End.Value - range.Start.Value <= 0;
    }
}
