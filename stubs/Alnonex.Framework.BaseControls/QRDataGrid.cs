// 替身：终端控件库 Alnonex.Framework.BaseControls 的表格，这里是普通 DataGrid。
using System.Windows.Controls;

namespace Alnonex.Framework.BaseControls
{
    /// <summary>
    /// 行情表格
    /// </summary>
    public class QRDataGrid : DataGrid
    {
    }
}
