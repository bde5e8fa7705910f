namespace Shared.ConnSQL.Table
{
    /// <summary>The offline copy of facilities: the same columns as PREMISE, in a table of its own.</summary>
    public class FACILITY : PREMISE
    {
    }
}
