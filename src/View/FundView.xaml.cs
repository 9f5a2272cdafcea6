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
            vm = new FundViewModel(this, this.Dispatcher);
            initUI();
            this.DataContext = vm;
        }

        public void initUI()
        {
            FundId.Text = string.Format("{0}：", AppConfigure.FundName);
            Pagination.PageSizeCollection = new uint[] { 100, 500, 1000, 1500 };
            Pagination.PageSize = Pagination.PageSizeCollection.FirstOrDefault();

            dateTime1 = new DateTime();
            dateTime1 = GetServiceTime();
            dateTime2 = new DateTime(dateTime1.Year, dateTime1.Month, dateTime1.Day);
            DateBegin.Value = dateTime1;
            DateBegin.MaxValue = dateTime1;
            DateEnd.Value = dateTime2;
            DateEnd.MaxValue = dateTime2;

        }
        private int _itradeDate;
        private DateTime dateTime1;
        private DateTime dateTime2;
        public DateTime GetServiceTime()
        {
            DateTime result = DateTime.Now;
            MSystemInfo info = new MSystemInfo();
            info = CommonService.GetSystemInfo();
            if (info == null)
            {
                return result;
            }
            _itradeDate = info.TradeDate;
            _tradeDate = info.TradeDate.ToString();
            return new DateTime(info.TradeDate / 10000, (info.TradeDate % 10000) / 100, info.TradeDate % 100);
        }
        private void DateBegin_TextChanged(object sender, RoutedEventArgs e)
        {
            if (_itradeDate == 0)
                return;
            DateTime dt1 = Convert.ToDateTime(DateBegin.Value);
            int date1 = Convert.ToInt32(dt1.ToString("yyyyMMdd"));
            DateTime dt2 = Convert.ToDateTime(DateEnd.Value);
            int date2 = Convert.ToInt32(dt2.ToString("yyyyMMdd"));
            if (date1 > _itradeDate)
            {
                DateTime dt3 = new DateTime(_itradeDate / 10000, (_itradeDate % 10000) / 100, _itradeDate % 100);
                DateTime dt4 = new DateTime(_itradeDate / 10000, (_itradeDate % 10000) / 100, _itradeDate % 100);
                DateBegin.Value = dt4;
                DateEnd.Value = dt3;
            }
            else if (date1 == _itradeDate)
            {
                DateTime dt5 = new DateTime(dt1.Year, (dt1.Month), dt1.Day);
                DateEnd.Value = dt5;
            }
            else if (dt1.AddMonths(1) >= dt2)
            {
                if (date2 == _itradeDate)
                {
                    DateEnd.Value = dt2.AddDays(-1);
                }
            }
            else
            {
                DateEnd.Value = dt1.AddMonths(1);
            }
            dt1 = Convert.ToDateTime(DateBegin.Value);
            dt2 = Convert.ToDateTime(DateEnd.Value);
            if (dt1 >= dt2)
            {
                DateTime dt6 = new DateTime(dt1.Year, (dt1.Month), dt1.Day);
                DateEnd.Value = dt6;
            }
        }

        private void DateEnd_TextChanged(object sender, RoutedEventArgs e)
        {
            if (_itradeDate == 0)
                return;
            DateTime dt1 = Convert.ToDateTime(DateBegin.Value);
            int date1 = Convert.ToInt32(dt1.ToString("yyyyMMdd"));
            DateTime dt2 = Convert.ToDateTime(DateEnd.Value);
            int date2 = Convert.ToInt32(dt2.ToString("yyyyMMdd"));
            if (date2 == _itradeDate)
            {
                DateTime dt5 = new DateTime(dt2.Year, (dt2.Month), dt2.Day);
                DateBegin.Value = dt5;
            }
            else if (dt2.AddMonths(-1) > dt1)
            {
                DateBegin.Value = dt2.AddMonths(-1);
            }
            dt1 = Convert.ToDateTime(DateBegin.Value);
            dt2 = Convert.ToDateTime(DateEnd.Value);
            if (dt1 >= dt2)
            {
                DateTime dt6 = new DateTime(dt2.Year, (dt2.Month), dt2.Day);
                DateBegin.Value = dt6;
            }

        }

        /// <summary>
        /// 分页页码改变回调
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void Pagination_PageIndexChanged(DependencyObject o, PageIndexChangedEventArgs e)
        {
            vm.UpdateData();

        }

        private void Pagination_OnRefreshButtonClick(object sender, RoutedEventArgs e)
        {
            vm.UpdateData();
        }

        public List<string> GetParams()
        {
            List<string> paramList = new List<string>();
            Dispatcher.Invoke(new Action(() =>
            {
                string beginDate = Convert.ToDateTime(DateBegin.SelectedDate).ToString("yyyyMMdd");
                string endDate = Convert.ToDateTime(DateEnd.SelectedDate).ToString("yyyyMMdd");
                string direction = "";
                string code = "0";
                if (endDate == _tradeDate)
                {
                    code = "0";
                }
                else
                {
                    code = "1";
                }
                if (StockSprite.Text != null)
                {
                    direction = StockSprite.Text == "" ? "" : StockSprite.Text;

                }
                paramList.Add(beginDate);
                paramList.Add(endDate);
                paramList.Add(direction);
                paramList.Add(code);
            }));
            return paramList;
        }

    }
}
