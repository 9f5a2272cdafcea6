// 替身：终端数据中心（Alnonex.Framework.DataCenter）的替身。数据来自程序旁 data 目录下的两个小文件（源在 stubs/data）。
using Alnonex.Framework.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Alnonex.Framework.DataCenter
{
    /// <summary>
    /// 终端配置
    /// </summary>
    public static class AppConfigure
    {
        /// <summary>
        /// 基金的称呼
        /// </summary>
        public static string FundName = "基金";
    }

    /// <summary>
    /// 数据中心
    /// </summary>
    public static class DataCenter
    {
        public static readonly BaseDataManager BaseDataManager = new BaseDataManager();
    }

    /// <summary>
    /// 基础数据：投资单元第一次用到时从 data/InvestUnit.csv 读入
    /// </summary>
    public class BaseDataManager
    {
        public readonly Lazy<List<MInvestUnit>> InvestUnitInfo =
            new Lazy<List<MInvestUnit>>(() => DataFile.Read<MInvestUnit>("InvestUnit.csv"));
    }

    /// <summary>
    /// 读 data 目录下的 CSV：首行是属性名，其后一行一条记录
    /// </summary>
    internal static class DataFile
    {
        public static List<T> Read<T>(string fileName) where T : new()
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", fileName));
            PropertyInfo[] properties = lines[0].Split(',').Select(name => typeof(T).GetProperty(name)).ToArray();
            List<T> items = new List<T>();
            foreach (string line in lines.Skip(1))
            {
                string[] cells = line.Split(',');
                T item = new T();
                for (int i = 0; i < properties.Length; i++)
                {
                    properties[i].SetValue(item, Convert.ChangeType(cells[i], properties[i].PropertyType, CultureInfo.InvariantCulture));
                }
                items.Add(item);
            }
            return items;
        }
    }
}

namespace Alnonex.Framework.DataCenter.Service
{
    /// <summary>
    /// 数据中心的查询服务
    /// </summary>
    public static class CommonService
    {
        private static readonly Lazy<List<StpMFundFlowModel>> FundFlows =
            new Lazy<List<StpMFundFlowModel>>(() => DataFile.Read<StpMFundFlowModel>("FundFlow.csv"));

        /// <summary>
        /// 系统信息：交易日为今天
        /// </summary>
        public static MSystemInfo GetSystemInfo()
        {
            return new MSystemInfo { TradeDate = int.Parse(DateTime.Today.ToString("yyyyMMdd")) };
        }

        /// <summary>
        /// 分页查询资金流水：发生日期在起止日期内，给了证券代码时只要该证券，投资单元不空时只要其中的单元；
        /// 再从第 position 条起取 count 条，过了末尾为空表。queryCode 0 查当日、1 查历史，这里的数据不分当日和历史
        /// </summary>
        public static List<StpMFundFlowModel> GetFundFlowByPage(string beginDate, string endDate, string stockCode, string count,
            string position, List<MInvestUnit> investUnits, string queryCode)
        {
            int begin = int.Parse(beginDate);
            int end = int.Parse(endDate);
            return FundFlows.Value
                .Where(x => x.OccurDate >= begin && x.OccurDate <= end)
                .Where(x => string.IsNullOrEmpty(stockCode) || x.StockCode == stockCode)
                .Where(x => investUnits.Count == 0 || investUnits.Any(u => u.FundId == x.FundId && u.AssetId == x.AssetId))
                .Skip(int.Parse(position))
                .Take(int.Parse(count))
                .ToList();
        }
    }
}
