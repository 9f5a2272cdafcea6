// 替身：终端公共库的替身（字典、导出、日志、提示框、证券类型）。只有插件调用的成员。
using Alnonex.Framework.DataCenter.Common;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace Alnonex.Framework.DataCenter.Common
{
    /// <summary>
    /// 数据字典：代码转名称，不认识的代码为空串
    /// </summary>
    public static class Dictionary
    {
        /// <summary>
        /// 导出结果
        /// </summary>
        public enum ExcelStatus
        {
            Success,
            DefaultExportFailed,
            ExportError
        }

        /// <summary>
        /// 交易市场名称
        /// </summary>
        public static string GetMarketDirection(string marketNo)
        {
            switch (marketNo)
            {
                case "1": return "上交所";
                case "2": return "深交所";
                case "5": return "银行间";
                default: return "";
            }
        }

        /// <summary>
        /// 委托方向名称
        /// </summary>
        public static string GetEntrustDirection(string entrustDirection)
        {
            switch (entrustDirection)
            {
                case "1": return "买入";
                case "2": return "卖出";
                case "3": return "债券买入";
                case "4": return "债券卖出";
                default: return "";
            }
        }
    }
}

namespace Alnonex.Framework.DataCenter.Utility
{
    /// <summary>
    /// 导入导出
    /// </summary>
    public static class ImportAndExportedUtil
    {
        /// <summary>
        /// 把表写成 CSV（UTF-8）：withHeader 时首行是列名，其后一行一条记录。文件名为空时写到“我的文档”下的 export.csv。
        /// 文件被占用答 DefaultExportFailed，其他失败答 ExportError
        /// </summary>
        public static Dictionary.ExcelStatus DataTableToExcelWithCsv(DataTable table, string fileName, bool withHeader)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "export.csv");
            }
            var lines = table.Rows.Cast<DataRow>().Select(row => row.ItemArray).ToList();
            if (withHeader)
            {
                lines.Insert(0, table.Columns.Cast<DataColumn>().Select(column => (object)column.ColumnName).ToArray());
            }
            try
            {
                File.WriteAllLines(fileName, lines.Select(cells => string.Join(",", cells.Select(Quote))), Encoding.UTF8);
                return Dictionary.ExcelStatus.Success;
            }
            catch (IOException e) when ((e.HResult & 0xFFFF) == 32) // ERROR_SHARING_VIOLATION：文件正被打开
            {
                return Dictionary.ExcelStatus.DefaultExportFailed;
            }
            catch (Exception)
            {
                return Dictionary.ExcelStatus.ExportError;
            }
        }

        private static string Quote(object value)
        {
            return "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
        }
    }
}

namespace Alnonex.Framework.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class LoggerHelper
    {
        public static readonly Logger DefaultLogger = new Logger();
    }

    /// <summary>
    /// 写到 Trace 的日志
    /// </summary>
    public class Logger
    {
        public void Error(string message, Exception exception)
        {
            Trace.TraceError("{0}: {1}", message, exception);
        }
    }
}

namespace Alnonex.Framework.Common.Controls
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class MessageLightDialog
    {
        public static void ShowTip(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}

namespace Alnonex.PluginsFrame.Core.Common
{
    /// <summary>
    /// 插件框架的公共方法
    /// </summary>
    public static class PluginsCommon
    {
        /// <summary>
        /// 按市场和代码前缀得出证券类型：1 股票，2 基金，3 债券，0 其他
        /// </summary>
        public static int GetStockType(string marketNo, string stockCode)
        {
            if (marketNo == "1")
                return stockCode.StartsWith("6") ? 1 : stockCode.StartsWith("5") ? 2 : 3;
            if (marketNo == "2")
                return stockCode.StartsWith("0") || stockCode.StartsWith("3") ? 1 : stockCode.StartsWith("15") || stockCode.StartsWith("16") ? 2 : 3;
            return 0;
        }
    }
}
