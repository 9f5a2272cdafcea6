/*
 * Holds one fund flow row for display, filled field by field from a StpMFundFlowModel through
 * SetValue. Most properties keep a private backing field and call OnPropertyChanged on every set,
 * so bound listeners refresh. FundId, AssetId, EntrustDirection, ClearSpeed and OccurTime are
 * auto-properties that raise nothing. SetValue leaves MarketNoName, EntrustDirectionDisc,
 * ClearSpeedName, OccurTimeCovert and StockType untouched, so they keep whatever they held unless
 * other code assigns them. No property validates its input or derives another; each value is
 * stored exactly as given.
 */
using Alnonex.Framework.Models;
using System.ComponentModel;

namespace Alnonex.Plugins.FundFlow.Model
{
    /// <summary>
    /// 当前资金流水(对应实体类StpMFundFlowModel)
    /// </summary>
    public class FundModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 发生日期
        /// </summary>
        private int occurDate;
        /// <summary>
        /// Kept as a plain integer; when bound through DateToStringConvert, zero shows as empty
        /// text and other values are padded to eight digits and split with dashes.
        /// </summary>
        public int OccurDate
        {
            get { return occurDate; }
            set
            {
                occurDate = value;
                // Raised after the field is assigned, so a handler that reads OccurDate sees the
                // new value; the event fires even when the value did not change.
                OnPropertyChanged("OccurDate");
            }

        }

        /// <summary>
        /// 流水编号（发生日期已OccurDate为准）
        /// </summary>
        private int serialNo;
        /// <summary>
        /// Nothing here checks that SerialNo is unique; it is stored as received.
        /// </summary>
        public int SerialNo
        {
            get { return serialNo; }
            set
            {
                serialNo = value;
                OnPropertyChanged("SerialNo");
            }

        }

        /// <summary>
        /// 基金内码
        /// </summary>
        public int FundId
        {
            // Auto-property without notification: a later change to FundId is not announced to
            // listeners, unlike the change to FundName.
            get;
            set;
        }

        /// <summary>
        /// 基金名称
        /// </summary>
        private string fundName;
        public string FundName
        {
            get { return fundName; }
            set { fundName = value; OnPropertyChanged("FundName"); }
        }

        /// <summary>
        /// 单元内码
        /// </summary>
        public int AssetId
        {
            // Like FundId, assigning AssetId raises no PropertyChanged event.
            get;
            set;
        }

        /// <summary>
        /// 单元名称
        /// </summary>
        private string assetName;
        public string AssetName
        {
            get { return assetName; }
            set { assetName = value; OnPropertyChanged("AssetName"); }
        }

        /// <summary>
        /// 组合名称
        /// </summary>
        private string combiName;
        public string CombiName
        {
            get { return combiName; }
            set { combiName = value; OnPropertyChanged("CombiName"); }
        }

        /// <summary>
        /// 股票代码
        /// </summary>
        private string stockCode;
        public string StockCode
        {
            get { return stockCode; }
            set { stockCode = value; OnPropertyChanged("StockCode"); }
        }

        /// <summary>
        /// 股票名称
        /// </summary>
        private string stockName;
        public string StockName
        {
            get { return stockName; }
            set { stockName = value; OnPropertyChanged("StockName"); }
        }

        /// <summary>
        /// 市场编号
        /// </summary>
        private string marketNo;
        public string MarketNo
        {
            get { return marketNo; }
            set { marketNo = value; OnPropertyChanged("MarketNo"); }
        }

        /// <summary>
        /// 市场名称
        /// </summary>
        private string marketNoName;
        public string MarketNoName
        {
            get { return marketNoName; }
            set { marketNoName = value; OnPropertyChanged("MarketNoName"); }
        }

        /// <summary>
        /// 发生金额
        /// </summary>
        private double occurBalance;
        /// <summary>
        /// OccurBalance and PostBalance are independent fields; setting one does not recompute the
        /// other.
        /// </summary>
        public double OccurBalance
        {
            get { return occurBalance; }
            set { occurBalance = value; OnPropertyChanged("OccurBalance"); }
        }

        /// <summary>
        /// 发生后金额
        /// </summary>
        private double postBalance;
        public double PostBalance
        {
            get { return postBalance; }
            set { postBalance = value; OnPropertyChanged("PostBalance"); }
        }

        /// <summary>
        /// 委托方向
        /// </summary>
        public string EntrustDirection
        {
            // As an auto-property, changes to EntrustDirection are invisible to listeners, and
            // EntrustDirectionDisc below is a separate value with no link to it in this class.
            get;
            set;
        }

        /// <summary>
        /// 委托方向中文
        /// </summary>
        private string entrustDirectionDisc;
        public string EntrustDirectionDisc
        {
            get { return entrustDirectionDisc; }
            set { entrustDirectionDisc = value; OnPropertyChanged("EntrustDirectionDisc"); }
        }

        /// <summary>
        /// 委托价格
        /// </summary>
        private double _entrustPrice;
        public double EntrustPrice
        {
            get { return _entrustPrice; }
            set { _entrustPrice = value; OnPropertyChanged("EntrustPrice"); }
        }

        /// <summary>
        /// 委托数量
        /// </summary>
        private double entrustAmount;
        public double EntrustAmount
        {
            get { return entrustAmount; }
            set { entrustAmount = value; OnPropertyChanged("EntrustAmount"); }
        }

        /// <summary>
        /// 业务名称
        /// </summary>
        private string businCaption;
        public string BusinCaption
        {
            get { return businCaption; }
            set { businCaption = value; OnPropertyChanged("BusinCaption"); }
        }

        /// <summary>
        /// 交易费用
        /// </summary>
        private double feeJy;
        /// <summary>
        /// Each fee below is a separate double with its own notification, and none of them feeds
        /// TotalFee automatically.
        /// </summary>
        public double FeeJy
        {
            get { return feeJy; }
            set { feeJy = value; OnPropertyChanged("FeeJy"); }
        }

        /// <summary>
        /// 内部交易费
        /// </summary>
        private double feeNbjy;
        public double FeeNbjy
        {
            get { return feeNbjy; }
            set { feeNbjy = value; OnPropertyChanged("FeeNbjy"); }
        }

        /// <summary>
        /// 印花税
        /// </summary>
        private double feeYh;
        public double FeeYh
        {
            get { return feeYh; }
            set { feeYh = value; OnPropertyChanged("FeeYh"); }
        }

        /// <summary>
        /// 过户费
        /// </summary>
        private double feeGh;
        public double FeeGh
        {
            get { return feeGh; }
            set { feeGh = value; OnPropertyChanged("FeeGh"); }
        }

        /// <summary>
        /// 佣金
        /// </summary>
        private double feeCommission;
        public double FeeCommission
        {
            get { return feeCommission; }
            set { feeCommission = value; OnPropertyChanged("FeeCommission"); }
        }

        /// <summary>
        /// 结算费
        /// </summary>
        private double feeJs;
        public double FeeJs
        {
            get { return feeJs; }
            set { feeJs = value; OnPropertyChanged("FeeJs"); }
        }

        /// <summary>
        /// 证管费
        /// </summary>
        private double feeZg;
        public double FeeZg
        {
            get { return feeZg; }
            set { feeZg = value; OnPropertyChanged("FeeZg"); }
        }

        /// <summary>
        /// 其他费用
        /// </summary>
        private double feeQt;
        public double FeeQt
        {
            get { return feeQt; }
            set { feeQt = value; OnPropertyChanged("FeeQt"); }
        }

        /// <summary>
        /// 经手费用
        /// </summary>
        private double feeJsfw;
        public double FeeJsfw
        {
            get { return feeJsfw; }
            set { feeJsfw = value; OnPropertyChanged("FeeJsfw"); }
        }

        /// <summary>
        /// 风险金
        /// </summary>
        private double feeJg;
        public double FeeJg
        {
            get { return feeJg; }
            set { feeJg = value; OnPropertyChanged("FeeJg"); }
        }

        /// <summary>
        /// 证监会监管费
        /// </summary>
        private double feeRisk;
        public double FeeRisk
        {
            get { return feeRisk; }
            set { feeRisk = value; OnPropertyChanged("FeeRisk"); }
        }

        /// <summary>
        /// 期权合约费
        /// </summary>
        private double feeQegh;
        public double FeeQegh
        {
            get { return feeQegh; }
            set { feeQegh = value; OnPropertyChanged("FeeQegh"); }
        }

        /// <summary>
        /// 费用合计
        /// </summary>
        private double totalFee;
        /// <summary>
        /// TotalFee is taken as given, not summed from the fee properties, so editing one fee
        /// leaves it unchanged.
        /// </summary>
        public double TotalFee
        {
            get { return totalFee; }
            set { totalFee = value; OnPropertyChanged("TotalFee"); }
        }

        /// <summary>
        /// 科目发生金额
        /// </summary>
        private double subjectOccurBalance;
        public double SubjectOccurBalance
        {
            get { return subjectOccurBalance; }
            set { subjectOccurBalance = value; OnPropertyChanged("SubjectOccurBalance"); }
        }

        /// <summary>
        /// 科目代码
        /// </summary>
        private double subjectNo;
        public double SubjectNo
        {
            get { return subjectNo; }
            set { subjectNo = value; OnPropertyChanged("SubjectNo"); }
        }

        /// <summary>
        /// 科目名称
        /// </summary>
        private string subjectName;
        public string SubjectName
        {
            get { return subjectName; }
            set { subjectName = value; OnPropertyChanged("SubjectName"); }
        }

        /// <summary>
        /// 科目发生后余额
        /// </summary>
        private double subjectPostBalance;
        public double SubjectPostBalance
        {
            get { return subjectPostBalance; }
            set { subjectPostBalance = value; OnPropertyChanged("SubjectPostBalance"); }
        }

        /// <summary>
        /// 清算速度
        /// </summary>
        public int ClearSpeed
        {
            // ClearSpeed raises no notification, and ClearSpeedName is a separate value that
            // nothing here derives from it.
            get;
            set;
        }

        /// <summary>
        /// 清算类型名字
        /// </summary>
        private string clearSpeedName;
        public string ClearSpeedName
        {
            get { return clearSpeedName; }
            set { clearSpeedName = value; OnPropertyChanged("ClearSpeedName"); }
        }

        /// <summary>
        /// 币种名称
        /// </summary>
        private string currencyName;
        public string CurrencyName
        {
            get { return currencyName; }
            set { currencyName = value; OnPropertyChanged("CurrencyName"); }
        }

        /// <summary>
        /// 发生时间
        /// </summary>
        public int OccurTime
        {
            // OccurTime holds the raw integer time; OccurTimeCovert below is not computed from it
            // in this class, so its display text has to be assigned on its own.
            get;
            set;
        }

        /// <summary>
        /// 发生时间 WPF NET3.5转换成年日时
        /// </summary>
        private string occurTimeCovert;
        public string OccurTimeCovert
        {
            get { return occurTimeCovert; }
            set { occurTimeCovert = value; OnPropertyChanged("OccurTimeCovert"); }
        }

        /// <summary>
        /// 证券类型
        /// </summary>
        private int _stockType;
        public int StockType
        {
            get { return _stockType; }
            set { _stockType = value; OnPropertyChanged("StockType"); }
        }

        /// <summary>
        /// 发生数量
        /// </summary>
        private double occurAmount;
        /// <summary>
        /// OccurAmount is independent of EntrustAmount; the class does not relate the two.
        /// </summary>
        public double OccurAmount
        {
            get { return occurAmount; }
            set { occurAmount = value; OnPropertyChanged("OccurAmount"); }
        }

        /// <summary>
        /// UI更新
        /// </summary>
        /// <param name="v"></param>
        private void OnPropertyChanged(string v)
        {
            // The null check skips raising the event when no handler is attached; invoking a null
            // delegate would otherwise throw a NullReferenceException.
            if (PropertyChanged != null)
            {
                // The name passed must match the property name exactly, because WPF bindings
                // compare it with the property they watch. The callers pass string literals, so
                // renaming a property means editing its string too.
                PropertyChanged(this, new PropertyChangedEventArgs(v));
            }
        }

        /// <summary>
        /// 属性变更对象
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged ;

        /// <summary>
        /// 根据数据中转站的数据填充界面层的数据
        /// </summary>
        /// <param name="stp"></param>
        public void SetValue(StpMFundFlowModel stp) 
        {
            // A null stp throws a NullReferenceException here before anything is copied. Each
            // notifying setter below raises its own event, so one call produces a long run of
            // PropertyChanged events. No setter reads another property, so the order of these
            // assignments does not change the result.
            OccurDate = stp.OccurDate;
            //流水编号
            SerialNo = stp.SerialNo;
            //基金内码
            FundId = stp.FundId;
            //最新版本增加的字段
            AssetId = stp.AssetId;
            FundName = stp.FundName;
            //单元名字
            AssetName = stp.AssetName;
            CombiName = stp.CombiName;
            StockCode = stp.StockCode;
            StockName = stp.StockName;
            // Balances and fees are copied as received, with no rounding or sign checks.
            OccurBalance = stp.OccurBalance;
            PostBalance = stp.PostBalance;
            // This assignment is silent to listeners even when the value changes, because
            // EntrustDirection is an auto-property.
            EntrustDirection = stp.EntrustDirection;
            EntrustPrice = stp.EntrustPrice;
            EntrustAmount = stp.EntrustAmount;
            BusinCaption = stp.BusinCaption;
            FeeJy = stp.FeeJy;
            FeeNbjy = stp.FeeNbjy;
            FeeYh = stp.FeeYh;
            FeeGh = stp.FeeGh;
            FeeCommission = stp.FeeCommission;
            FeeJs = stp.FeeJs;
            FeeZg = stp.FeeZg;
            FeeQt = stp.FeeQt;
            FeeJsfw = stp.FeeJsfw;
            FeeJg = stp.FeeJg;
            FeeRisk = stp.FeeRisk;
            FeeQegh = stp.FeeQegh;
            // TotalFee is overwritten from stp rather than recomputed from the fees just copied,
            // so it agrees with them only if the source values do.
            TotalFee = stp.TotalFee;
            SubjectOccurBalance = stp.SubjectOccurBalance;
            SubjectNo = stp.SubjectNo;
            SubjectName = stp.SubjectName;
            SubjectPostBalance = stp.SubjectPostBalance;
            // ClearSpeed is copied while ClearSpeedName is not, so a listener bound to the name
            // sees no change from this call.
            ClearSpeed = stp.ClearSpeed;
            CurrencyName = stp.CurrencyName;
            MarketNo = stp.MarketNo;
            // The raw time goes to OccurTime only; OccurTimeCovert keeps its previous text after
            // SetValue returns.
            OccurTime = stp.OccurTime;
            //发生数量
            OccurAmount = stp.OccurAmount;
        }
    }
}
