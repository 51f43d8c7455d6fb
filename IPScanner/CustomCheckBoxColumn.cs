using Telerik.WinControls.UI;

namespace IPScanner
{
    /// <summary>
    /// The "Select" check column inserted at index 0 of the scan grid and the schedules grid.
    /// The grids' CellClick handlers flip its value, so it needs nothing beyond the base column.
    /// </summary>
    public class CustomCheckBoxColumn : GridViewCheckBoxColumn
    {
    }
}
