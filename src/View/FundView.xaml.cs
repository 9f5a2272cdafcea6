/*
 * Hosts the fund-flow query screen: it fills the fund label, page sizes and date pickers from the
 * server's trade date, keeps the begin/end range consistent as the user edits it, and hands paging
 * events to FundViewModel. GetServiceTime runs inside initUI and sets _itradeDate, which the two
 * date handlers need before they act. GetParams turns the current control values into the string
 * list the view model queries with, reading them on the UI thread.
 */
namespace Alnonex.Plugins.FundFlow.View
{
    using Alnonex.Framework.DataCenter;
    using Alnonex.Framework.DataCenter.Service;
    using Alnonex.Framework.Models;
    using Alnonex.Plugins.FundFlow.Model;
    using Alnonex.Plugins.FundFlow.ViewModel;
    using HSUCF.WPF.Controls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.ObjectModel;

    /// <summary>
    /// FundView.xaml 的交互逻辑
    /// </summary>
    public partial class FundView : System.Windows.Controls.UserControl
    {
        string _tradeDate = string.Empty;
        public FundViewModel vm;
        public List<FundModel> _listFundDataAllTmp = new List<FundModel>(); //FundView的备份数据
        public ObservableCollection<FundModel> FundDataList = new ObservableCollection<FundModel>();

        public FundView()
        {
            InitializeComponent();
            // The view model is built before initUI runs, and DataContext is set only after the
            // controls are initialised.
            vm = new FundViewModel(this, this.Dispatcher);
            initUI();
            this.DataContext = vm;
        }

        public void initUI()
        {
            FundId.Text = string.Format("{0}：", AppConfigure.FundName);
            Pagination.PageSizeCollection = new uint[] { 100, 500, 1000, 1500 };
            // This takes the first entry of the collection, so the default page size is 100.
            Pagination.PageSize = Pagination.PageSizeCollection.FirstOrDefault();

            _serviceTime = GetServiceTime();
            // _serviceDate is the same day at midnight. DateBegin gets the full service time,
            // while DateEnd gets only the date part.
            _serviceDate = new DateTime(_serviceTime.Year, _serviceTime.Month, _serviceTime.Day);
            DateBegin.Value = _serviceTime;
            DateBegin.MaxValue = _serviceTime;
            DateEnd.Value = _serviceDate;
            DateEnd.MaxValue = _serviceDate;

        }
        /// <summary>
        /// Holds the trade date as a yyyyMMdd integer. It stays 0 when the system info is null, and
        /// the date handlers do nothing while it is 0.
        /// </summary>
        private int _itradeDate;
        private DateTime _serviceTime;
        private DateTime _serviceDate;
        public DateTime GetServiceTime()
        {
            DateTime result = DateTime.Now;
            MSystemInfo info = CommonService.GetSystemInfo();
            if (info == null)
            {
                return result;
            }
            _itradeDate = info.TradeDate;
            _tradeDate = info.TradeDate.ToString();
            // Splits the yyyyMMdd integer arithmetically: /10000 gives the year, (%10000)/100 the
            // month and %100 the day. If the info is null, the local clock is returned instead.
            return new DateTime(info.TradeDate / 10000, (info.TradeDate % 10000) / 100, info.TradeDate % 100);
        }
        private void DateBegin_TextChanged(object sender, RoutedEventArgs e)
        {
            if (_itradeDate == 0)
                return;
            DateTime beginTime = Convert.ToDateTime(DateBegin.Value);
            int beginDate = Convert.ToInt32(beginTime.ToString("yyyyMMdd"));
            DateTime endTime = Convert.ToDateTime(DateEnd.Value);
            int endDate = Convert.ToInt32(endTime.ToString("yyyyMMdd"));
            // A begin date later than the trade date makes both pickers snap to the trade date.
            if (beginDate > _itradeDate)
            {
                DateTime tradeDate = new DateTime(_itradeDate / 10000, (_itradeDate % 10000) / 100, _itradeDate % 100);
                DateBegin.Value = tradeDate;
                DateEnd.Value = tradeDate;
            }
            else if (beginDate == _itradeDate)
            {
                DateEnd.Value = new DateTime(beginTime.Year, beginTime.Month, beginTime.Day);
            }
            else if (beginTime.AddMonths(1) >= endTime)
            {
                // The range fits within one month. If the end sits on the trade date, it is moved
                // back one day so the end no longer equals the trade date.
                if (endDate == _itradeDate)
                {
                    DateEnd.Value = endTime.AddDays(-1);
                }
            }
            else
            {
                // A range longer than a month is cut so the end is exactly one month after the
                // begin.
                DateEnd.Value = beginTime.AddMonths(1);
            }
            // The values are read again because the branches above may have changed them. The end
            // is then raised to the begin's date if it is not later.
            beginTime = Convert.ToDateTime(DateBegin.Value);
            endTime = Convert.ToDateTime(DateEnd.Value);
            if (beginTime >= endTime)
            {
                DateEnd.Value = new DateTime(beginTime.Year, beginTime.Month, beginTime.Day);
            }
        }

        private void DateEnd_TextChanged(object sender, RoutedEventArgs e)
        {
            if (_itradeDate == 0)
                return;
            DateTime beginTime = Convert.ToDateTime(DateBegin.Value);
            int beginDate = Convert.ToInt32(beginTime.ToString("yyyyMMdd"));
            DateTime endTime = Convert.ToDateTime(DateEnd.Value);
            int endDate = Convert.ToInt32(endTime.ToString("yyyyMMdd"));
            // An end on the trade date pulls the begin to that same day, so the range is a single
            // day.
            if (endDate == _itradeDate)
            {
                DateBegin.Value = new DateTime(endTime.Year, endTime.Month, endTime.Day);
            }
            else if (endTime.AddMonths(-1) > beginTime)
            {
                // An end more than a month after the begin pulls the begin up to one month before
                // the end.
                DateBegin.Value = endTime.AddMonths(-1);
            }
            beginTime = Convert.ToDateTime(DateBegin.Value);
            endTime = Convert.ToDateTime(DateEnd.Value);
            if (beginTime >= endTime)
            {
                DateBegin.Value = new DateTime(endTime.Year, endTime.Month, endTime.Day);
            }

        }

        /// <summary>
        /// 分页页码改变回调
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void Pagination_PageIndexChanged(DependencyObject o, PageIndexChangedEventArgs e)
        {
            // A page change only asks the view model to reload. Paging state is read there, not
            // here.
            vm.UpdateData();

        }

        private void Pagination_OnRefreshButtonClick(object sender, RoutedEventArgs e)
        {
            vm.UpdateData();
        }

        public List<string> GetParams()
        {
            List<string> paramList = new List<string>();
            // Dispatcher.Invoke is synchronous, so paramList is filled on the UI thread before it
            // is returned to a caller on any thread.
            Dispatcher.Invoke(new Action(() =>
            {
                string beginDate = Convert.ToDateTime(DateBegin.SelectedDate).ToString("yyyyMMdd");
                string endDate = Convert.ToDateTime(DateEnd.SelectedDate).ToString("yyyyMMdd");
                string stockCode = "";
                string queryCode = "0";
                // The query code is "0" when the end date equals the trade date and "1" otherwise.
                // If no system info was loaded, _tradeDate is empty and the code is always "1".
                if (endDate == _tradeDate)
                {
                    queryCode = "0";
                }
                else
                {
                    queryCode = "1";
                }
                if (StockSprite.Text != null)
                {
                    stockCode = StockSprite.Text == "" ? "" : StockSprite.Text;

                }
                // Order matters to the consumer: begin date, end date, stock code (possibly
                // empty), query code.
                paramList.Add(beginDate);
                paramList.Add(endDate);
                paramList.Add(stockCode);
                paramList.Add(queryCode);
            }));
            return paramList;
        }

    }
}
