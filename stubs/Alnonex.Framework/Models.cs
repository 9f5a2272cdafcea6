// 替身：终端数据模型库 Alnonex.Framework.Models 的替身。只有插件读到的字段。
namespace Alnonex.Framework.Models
{
    /// <summary>
    /// 数据中心的资金流水记录
    /// </summary>
    public class StpMFundFlowModel
    {
        public int OccurDate { get; set; }
        public int SerialNo { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public string FundName { get; set; }
        public string AssetName { get; set; }
        public string CombiName { get; set; }
        public string StockCode { get; set; }
        public string StockName { get; set; }
        public double OccurBalance { get; set; }
        public double PostBalance { get; set; }
        public string EntrustDirection { get; set; }
        public double EntrustPrice { get; set; }
        public double EntrustAmount { get; set; }
        public string BusinCaption { get; set; }
        public double FeeJy { get; set; }
        public double FeeNbjy { get; set; }
        public double FeeYh { get; set; }
        public double FeeGh { get; set; }
        public double FeeCommission { get; set; }
        public double FeeJs { get; set; }
        public double FeeZg { get; set; }
        public double FeeQt { get; set; }
        public double FeeJsfw { get; set; }
        public double FeeJg { get; set; }
        public double FeeRisk { get; set; }
        public double FeeQegh { get; set; }
        public double TotalFee { get; set; }
        public double SubjectOccurBalance { get; set; }
        public double SubjectNo { get; set; }
        public string SubjectName { get; set; }
        public double SubjectPostBalance { get; set; }
        public int ClearSpeed { get; set; }
        public string CurrencyName { get; set; }
        public string MarketNo { get; set; }
        public int OccurTime { get; set; }
        public double OccurAmount { get; set; }
    }

    /// <summary>
    /// 投资单元：基金、资产单元
    /// </summary>
    public class MInvestUnit
    {
        public int FundId { get; set; }
        public string FundName { get; set; }
        public int AssetId { get; set; }
        public string AssetName { get; set; }
        public int InvestunitId { get; set; }
    }

    /// <summary>
    /// 系统信息，交易日为 yyyyMMdd
    /// </summary>
    public class MSystemInfo
    {
        public int TradeDate { get; set; }
    }

    /// <summary>
    /// 操作员实例
    /// </summary>
    public class MOpInstance
    {
    }
}
