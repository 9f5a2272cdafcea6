/*
 * Runs a paged fund-flow query screen. On first load it fills the fund list, and picking funds
 * narrows which asset units can be selected. A query fetches flow records in batches on a
 * background worker. The worker turns the selected funds and assets into investment units, pulls
 * every batch, then converts and filters the rows into _listFundDataAllTmp, reporting progress so
 * the UI thread can disable the button, show a wait message and finally display one page.
 * UpdateData cuts that shared list into the bound FundDataList by CurrentPageIndex and PageSize,
 * and ExportFile writes the rows currently in FundDataList to a spreadsheet.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Alnonex.Framework.BaseControls;
using Alnonex.Framework.Common;
using Alnonex.Framework.Common.Controls;
using Alnonex.Framework.DataCenter;
using Alnonex.Framework.DataCenter.Common;
using Alnonex.Framework.DataCenter.Service;
using Alnonex.Framework.DataCenter.Utility;
using Alnonex.Framework.Models;
using Alnonex.PluginsFrame.Core.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Alnonex.Plugins.FundFlow.View;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Alnonex.Plugins.FundFlow.Model;

namespace Alnonex.Plugins.FundFlow.ViewModel
{
    /// <summary>
    /// 基金流水 ViewModel类
    /// </summary>
    public class FundViewModel : ViewModelBase
    {
        #region 定义字段

        private Dispatcher _uiDispatcher;
        private FundView _fundView;
        /// <summary>
        /// Guards the one-time setup in LoadedCommandHandler, so the worker's event handlers are
        /// attached only once even if the view raises Loaded again.
        /// </summary>
        private bool _isFirstLoad = true;
        private object _lockObject = new object();

        /// <summary>
        /// Holds only the slice of rows for the current page, rebuilt by each UpdateData call.
        /// </summary>
        private List<FundModel> _listFundData = new List<FundModel>();
        private readonly List<FundModel> _listFundDataAll = new List<FundModel>();
        /// <summary>
        /// Full converted and filtered query result. It is written on the worker thread by
        /// DataQuery and read on the UI thread by UpdateData, which pages through it.
        /// </summary>
        private List<FundModel> _listFundDataAllTmp = new List<FundModel>();
        private List<FundModel> _listDataAll = new List<FundModel>();
        private List<MOpInstance> _listInstances = new List<MOpInstance>();
        /// <summary>
        /// Single worker shared by Refresh, AbortWork and the progress handler; its IsBusy flag is
        /// what stops overlapping queries.
        /// </summary>
        private readonly BackgroundWorker _wokerQuery = new BackgroundWorker();

        #endregion 定义字段

        #region 属性变量setget

        private ObservableCollection<FundModel> fundDataList = new ObservableCollection<FundModel>();

        private ObservableCollection<MInvestUnit> _fundUnit = new ObservableCollection<MInvestUnit>();

        private ObservableCollection<MInvestUnit> selectedFunds = new ObservableCollection<MInvestUnit>();

        private ObservableCollection<MInvestUnit> _fundUnitAsset = new ObservableCollection<MInvestUnit>();

        private ObservableCollection<MInvestUnit> selectedAssets = new ObservableCollection<MInvestUnit>();
        /// <summary>
        /// These starting values are replaced on first load, which sets the page index to 1, the
        /// page size to 100 and the record count to 0.
        /// </summary>
        private int recordCount = 100;
        private int currentPageIndex = 1;
        private int pageSize = 1;


        /// <summary>
        ///文本框信息
        /// </summary>
        private string txtValue;
        public string TxtValue
        {
            get
            {
                return txtValue;
            }
            set
            {
                // Raises PropertyChanged only when the value really changes; the other scalar
                // properties below follow the same pattern.
                if (txtValue != value)
                {
                    txtValue = value;
                    RaisePropertyChanged(() => TxtValue);
                }
            }
        }

        /// <summary>
        /// 文本框是否可见
        /// </summary>
        private Visibility txtVisibility;
        public Visibility TxtVisibility
        {
            get
            {
                return txtVisibility;
            }
            set
            {
                if (txtVisibility != value)
                {
                    txtVisibility = value;
                    RaisePropertyChanged(() => TxtVisibility);
                }
            }
        }
        /// <summary>
        /// 按钮是否可用
        /// </summary>
        private bool btnIsEnabled;
        public bool BtnIsEnabled
        {
            get
            {
                return btnIsEnabled;
            }
            set
            {
                if (btnIsEnabled != value)
                {
                    btnIsEnabled = value;
                    RaisePropertyChanged(() => BtnIsEnabled);
                }
            }
        }


        /// <summary>
        /// Bound grid source. UpdateData clears and refills this same instance rather than
        /// assigning a new collection, so the binding keeps pointing at it.
        /// </summary>
        public ObservableCollection<FundModel> FundDataList
        {
            get
            {
                return fundDataList;
            }
            set
            {
                if (fundDataList != value)
                {
                    fundDataList = value;
                    RaisePropertyChanged(() => FundDataList);
                }
            }
        }


        /// <summary>
        /// Unlike the scalar properties, this setter and the three collection setters below raise
        /// PropertyChanged even when the same instance is assigned again.
        /// </summary>
        public ObservableCollection<MInvestUnit> FundUnit
        {
            get
            {
                return _fundUnit;
            }
            set
            {
                _fundUnit = value;
                RaisePropertyChanged(() => FundUnit);
            }
        }
        /// <summary>
        /// Filled by the view's fund selection; both the asset list and the query filter are
        /// derived from it.
        /// </summary>
        public ObservableCollection<MInvestUnit> SelectedFunds
        {
            get
            {
                return selectedFunds;
            }
            set
            {
                selectedFunds = value;
                RaisePropertyChanged(nameof(SelectedFunds));
            }
        }

        public ObservableCollection<MInvestUnit> FundUnitAsset
        {
            get
            {
                return _fundUnitAsset;
            }
            set
            {
                _fundUnitAsset = value;
                RaisePropertyChanged(() => FundUnitAsset);
            }
        }

        public ObservableCollection<MInvestUnit> SelectedAssets
        {
            get
            {
                return selectedAssets;
            }
            set
            {
                selectedAssets = value;
                RaisePropertyChanged(nameof(SelectedAssets));
            }

        }
        /// <summary>
        /// 当前总记录数
        /// </summary>
        public int RecordCount
        {
            get
            {
                return this.recordCount;
            }
            set
            {
                if (this.recordCount != value)
                {
                    this.recordCount = value;
                    base.RaisePropertyChanged(() => this.RecordCount);
                }
            }
        }

        /// <summary>
        /// 当前页索引
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return currentPageIndex;
            }
            set
            {
                if (currentPageIndex != value)
                {
                    currentPageIndex = value;
                    RaisePropertyChanged(() => CurrentPageIndex);
                }
            }
        }

        /// <summary>
        /// 每页显示的记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                if (this.pageSize != value)
                {
                    this.pageSize = value;
                    base.RaisePropertyChanged(() => this.PageSize);
                }
            }
        }



        #endregion

        #region 页面事件命令的定义

        /// <summary>
        /// 页面加载命令
        /// </summary>
        public RelayCommand LoadedCommand { get; set; }
        /// <summary>
        /// 查询命令
        /// </summary>
        public RelayCommand QueryCommand { get; set; }
        /// <summary>
        /// 导出命令
        /// </summary>
        public RelayCommand ExportCommand { get; set; }

        /// <summary>
        /// 基金单元TreeView的数据选中
        /// </summary>
        public RelayCommand FundUnitCheckedCommand { get; set; }

        #endregion

        #region 构造函数

        /// <summary>
        /// The view is kept because the worker later reads the query parameters from it through
        /// GetParams.
        /// </summary>
        public FundViewModel(FundView fundView, Dispatcher dispatcher)
        {
            _uiDispatcher = dispatcher;
            _fundView = fundView;
            LoadedCommand = new RelayCommand(LoadedCommandHandler);
            FundUnitCheckedCommand = new RelayCommand(FundUnitCheckedCommandHandler);
            QueryCommand = new RelayCommand(QueryCommandHandler);
            ExportCommand = new RelayCommand(ExportCommandHandler);
        }

        #endregion

        #region  相应事件命令


        /// <summary>
        /// 加载页面后命令的初始化
        /// </summary>
        private void LoadedCommandHandler()
        {

            // Everything in this block runs once; later Loaded events do nothing.
            if (_isFirstLoad)
            {
                // Must come before any query, since RunWorkerAsync does nothing useful until
                // DoWork has a handler attached.
                InitWorker();
                // Queues the fund list fill on the dispatcher, so FundUnit may still be empty when
                // this handler returns.
                InitInvestunit();
                CurrentPageIndex = 1;
                PageSize = 100;
                // Clearing here and zeroing RecordCount makes the grid and pager start empty until
                // the first query completes.
                FundDataList.Clear();
                RecordCount = 0;
                BtnIsEnabled = true;
                _isFirstLoad = false;
            }
        }

        /// <summary>
        /// 基金单元TreeView的数据选中
        /// </summary>
        private void FundUnitCheckedCommandHandler()
        {
            // Copies the selection into a plain list before rebuilding the asset choices; an empty
            // selection just empties the asset list.
            if (SelectedFunds.Count != 0)
            {
                List<MInvestUnit> listInvestUnit = new List<MInvestUnit>();
                foreach (MInvestUnit m in SelectedFunds)
                {
                    listInvestUnit.Add(m);
                }
                UpdateFundUnitAsset(listInvestUnit);
            }
            else
                FundUnitAsset.Clear();
        }

        /// <summary>
        /// 加载数据处理函数调用
        /// </summary>
        private void QueryCommandHandler()
        {
            Refresh();
        }
        /// <summary>
        /// 导出文件函数
        /// </summary>
        private void ExportCommandHandler()
        {
            ExportFile();
        }

        #endregion

        #region 获取数据
        /// <summary>
        /// 当控件关闭的时候调用的释放资源函数
        /// </summary>
        public void AbortWork()
        {
            // CancelAsync only sets CancellationPending, so a batch request already under way
            // still finishes. The loader then stops asking for more batches but still converts and
            // reports what it has so far.
            if (_wokerQuery.IsBusy)
                _wokerQuery.CancelAsync();
        }
        /// <summary>
        /// 加载数据线程实例化
        /// </summary>
        private void InitWorker()
        {
            // Cancellation support is what lets AbortWork end the batch loop, and progress
            // reporting is the only way results get back to the UI, since no RunWorkerCompleted
            // handler is attached.
            _wokerQuery.WorkerReportsProgress = true;
            _wokerQuery.WorkerSupportsCancellation = true;
            _wokerQuery.ProgressChanged += new ProgressChangedEventHandler(WorkerQueryProgressChanged);
            _wokerQuery.DoWork += new DoWorkEventHandler(DoWokerQuery);
        }


        /// <summary>
        /// 加载数据线程更新参数
        /// </summary>
        private void WorkerQueryProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker always passes a string message, so UserState is not null for the two
            // states used here.
            int state = e.ProgressPercentage;
            string msg = e.UserState.ToString();
            // State 1 marks the start of a query: the button is locked and the wait message shown
            // so a second query cannot be started from the UI.
            if (state == 1)
            {
                BtnIsEnabled = false;
                TxtValue = msg;
                TxtVisibility = Visibility.Visible;
                return;
            }
            // State 3 marks the end, even after a failed or cancelled load, so the button is
            // always unlocked again. Other state values are ignored.
            if (state == 3)
            {
                BtnIsEnabled = true;
                TxtValue = "" ;
                TxtVisibility = Visibility.Hidden;
                // Shows the first page, because Refresh reset CurrentPageIndex to 1 before
                // starting the worker.
                UpdateData();
            }

        }

        /// <summary>
        /// 加载数据线程函数
        /// </summary>
        private void DoWokerQuery(object sender, DoWorkEventArgs e)
        {
            // Sent before the load so the UI is locked for the whole fetch.
            _wokerQuery.ReportProgress(1, "正在查询中，请稍候...");
            try
            {
                UpdateEntrustLoader();
            }
            catch (Exception exception)
            {
                // Errors are only logged; the grid then shows whatever DataQuery produced, or the
                // previous result if DataQuery was never reached.
                LoggerHelper.DefaultLogger.Error("资金流水查询失败", exception);
            }
            // Sent whether or not the load threw, so the UI always leaves its busy state.
            _wokerQuery.ReportProgress(3, "查询完毕");

        }

        /// <summary>
        /// 刷新加载数据
        /// </summary>
        public void Refresh()
        {
            // A query requested while one is running is dropped, not queued.
            if (!_wokerQuery.IsBusy)
            {
                _listDataAll.Clear();
                // Resets paging before the run so the finished query opens on page 1.
                CurrentPageIndex = 1;
                _wokerQuery.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 基金单元，基金资产加载
        /// </summary>
        private void InitInvestunit()
        {
            // Runs asynchronously on the application dispatcher because FundUnit is a bound
            // collection.
            Application.Current.Dispatcher.BeginInvoke(new Action(
                       () =>
                       {
                           List<MInvestUnit> list = DataCenter.BaseDataManager.InvestUnitInfo.Value as List<MInvestUnit>;
                           if (list != null)
                           {
                               // Walking the units in FundId order and skipping any fund already
                               // in FundUnit leaves one entry per fund. For units with fund ids 2,
                               // 1, 1, this adds the first unit with id 1 and then the unit with
                               // id 2.
                               foreach (var investUnit in list.OrderBy(x => x.FundId))
                               {
                                   var curr = (from s in FundUnit
                                               where s.FundId == investUnit.FundId
                                               select s).FirstOrDefault();
                                   // Units already in FundUnit are kept, so calling this again
                                   // adds only funds that are not yet listed.
                                   if (curr == null)
                                       this.FundUnit.Add(investUnit);
                               }
                           }
                       }));
        }

        /// <summary>
        /// 基金资产加载
        /// </summary>
        /// <param name="MInvestUnitList"></param>
        public void UpdateFundUnitAsset(List<MInvestUnit> MInvestUnitList)
        {
            // Rebuilt from scratch, so assets of funds that were unselected disappear.
            FundUnitAsset.Clear();
            List<MInvestUnit> list = DataCenter.BaseDataManager.InvestUnitInfo.Value as List<MInvestUnit>;

            if (list != null)
            {
                // Keeps every unit whose fund is among the given units, then removes duplicates by
                // AssetId. Two units of one fund sharing an asset produce a single asset entry,
                // the first one in FundId order.
                foreach (var investUnit in list.OrderBy(x => x.FundId))
                {
                    var curr = (from s in MInvestUnitList
                                where s.FundId == investUnit.FundId
                                select s).FirstOrDefault();

                    if (curr != null)
                    {
                        var curr1 = (from q in FundUnitAsset
                                     where q.AssetId == investUnit.AssetId
                                     select q).FirstOrDefault();
                        if (curr1 == null)
                            FundUnitAsset.Add(investUnit);
                    }
                }


            }

        }


        /// <summary>
        /// 资金流水查询
        /// </summary>
        private void UpdateEntrustLoader()
        {

            //获取界面上的初始值
            List<string> listQueryParams = _fundView.GetParams();
            // GetParams is expected to return at least four values in this order: begin date, end
            // date, stock code and query code.
            string beginDate = listQueryParams[0];
            string endDate = listQueryParams[1];
            string stockCode = listQueryParams[2];
            string queryCode = listQueryParams[3];
            _listDataAll.Clear();

            // Uses the selection at the moment the query runs, not at the moment it was started.
            List<MInvestUnit> filterInvestUnitList = GetParamInvestUnit();

            List<StpMFundFlowModel> dataAll = new List<StpMFundFlowModel>();
            List<StpMFundFlowModel> temp = new List<StpMFundFlowModel>();

            // Offset of the next batch, advanced by the rows actually returned rather than by the
            // requested batch size.
            int position = 0;
            do
            {
                // Fetches one batch starting at position, with the batch size passed as the string
                // 10000.
                List<StpMFundFlowModel> items = CommonService.GetFundFlowByPage(beginDate, endDate, stockCode, "10000", position.ToString(), filterInvestUnitList, queryCode);

                if ((items != null) && (items.Count > 0))
                {
                    dataAll.AddRange(items);
                    position += items.Count;
                }
                // The loop ends on a null or empty batch, or when cancellation is pending. With
                // 25000 matching rows returned in batches of 10000, the calls use offsets 0, 10000
                // and 20000, which returns 5000, then 25000, which returns nothing and stops the
                // loop.
                temp = items;

            } while ((temp != null) && (temp.Count > 0) && !_wokerQuery.CancellationPending);

            // Converts and filters all collected rows in a single pass after fetching ends,
            // including partial data after a cancellation.
            DataQuery(dataAll);
        }

        /// <summary>
        /// 转换投资单元
        /// </summary>
        /// <returns></returns>
        private List<MInvestUnit> GetParamInvestUnit()
        {
            // Builds the investment units sent to the query, with no duplicate InvestunitId.
            // Selected assets take priority; the selected funds are used only when the assets give
            // nothing.
            List<MInvestUnit> filterInvestUnitList = new List<MInvestUnit>();
            List<MInvestUnit> AllInvestUnitList = DataCenter.BaseDataManager.InvestUnitInfo.Value as List<MInvestUnit>;

            if (SelectedFunds != null)
            {
                // Each selected asset brings in every unit that carries its AssetId, whichever
                // fund the unit belongs to.
                foreach (var q in SelectedAssets)
                {
                    foreach (MInvestUnit investUnit in AllInvestUnitList)
                    {
                        if (investUnit.AssetId == q.AssetId)
                        {
                            if (!filterInvestUnitList.Any(x => x.InvestunitId == investUnit.InvestunitId))
                                filterInvestUnitList.Add(investUnit);
                        }

                    }
                }

                // Fallback reached when no asset is selected or no unit matches: every unit of
                // each selected fund is used. With no funds and no assets selected, the list stays
                // empty.
                if (filterInvestUnitList?.Count == 0)
                {

                    foreach (var investUnit in SelectedFunds)
                    {
                        var list = (from x in AllInvestUnitList where x.FundId == investUnit.FundId select x).ToList();

                        if (list.Count > 0)
                        {
                            foreach (var invest in list)
                            {
                                var curr = (from x in filterInvestUnitList where x.InvestunitId == invest.InvestunitId select x).FirstOrDefault();
                                if (curr == null)
                                    filterInvestUnitList.Add(invest);
                            }
                        }
                    }
                }


            }

            return filterInvestUnitList;
        }

        /// <summary>
        /// Turns raw records into display models, narrows them to the selected funds and assets,
        /// and publishes the count. It runs on the worker thread, so only RecordCount is pushed to
        /// the UI thread here; the grid is filled later by UpdateData.
        /// </summary>
        public void DataQuery(List<StpMFundFlowModel> DataAll)
        {
            _listFundDataAllTmp.Clear();
            if (DataAll == null)
            {
                return;
            }

            List<int> listFundId = new List<int>();
            List<int> listAssetId = new List<int>();

            // Collects the selected ids first so that each row's check below is a simple list
            // lookup.
            if (SelectedFunds != null && SelectedFunds.Count != 0)
            {
                foreach (var q in SelectedFunds)
                {
                    listFundId.Add(q.FundId);
                }
            }

            if (SelectedAssets != null && selectedAssets.Count != 0)
            {
                foreach (var s in selectedAssets)
                {
                    listAssetId.Add(s.AssetId);
                }
            }
           

            // Every record is converted before any filtering, including records that are discarded
            // later.
            foreach (var data in DataAll)
            {
                var fundData = new FundModel();
                fundData.SetValue(data);

                // Derived display fields: the formatted time, the T+n settlement text, market and
                // direction names, and the stock type.
                fundData.OccurTimeCovert = GetOccurTime(fundData.OccurTime);
                fundData.ClearSpeedName = GetClearSpead(fundData.ClearSpeed);
                fundData.MarketNoName = Dictionary.GetMarketDirection(fundData.MarketNo);
                fundData.EntrustDirectionDisc = GetEntrustDirectionDisc(fundData.EntrustDirection);

                // Stock type is looked up only when both code and market are present; otherwise
                // StockType keeps its default.
                if (!string.IsNullOrEmpty(fundData.StockCode) && !string.IsNullOrEmpty(fundData.MarketNo))
                {
                    int type = PluginsCommon.GetStockType(data.MarketNo, data.StockCode);
                    fundData.StockType = type;
                }
                _listFundDataAllTmp.Add(fundData);
            }

            List<FundModel> listFund = new List<FundModel>();
            List<FundModel> listAsset = new List<FundModel>();
            // Fund filter: keeps rows whose FundId is among the selected funds, and only when at
            // least one fund is selected.
            if (SelectedFunds != null && SelectedFunds.Count != 0)
            {
                foreach (var c in _listFundDataAllTmp)
                {
                    if (listFundId.Contains(c.FundId))
                        listFund.Add(c);
                }
            }

            // Asset filtering works only on rows that already passed the fund filter, so selecting
            // assets without funds has no effect here.
            if (SelectedAssets != null && SelectedAssets.Count != 0)
            {
                foreach (var data in listFund)
                {
                    if (listAssetId.Contains(data.AssetId))
                        listAsset.Add(data);
                }
            }



            // Choice of result: fund-and-asset matches if there are any, otherwise fund matches if
            // there are any, otherwise every converted row. With funds A and B selected, asset X
            // selected and no A or B rows for X, the rows of A and B are shown.
            if (listAsset.Count != 0)
            {
                _listFundDataAllTmp.Clear();
                _listFundDataAllTmp = listAsset;
            }
            else if (listAsset.Count == 0 && listFund.Count != 0)
            {
                _listFundDataAllTmp.Clear();
                _listFundDataAllTmp = listFund;
            }

            // Queued to the UI thread because RecordCount is bound to the pager.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
           {
               RecordCount = _listFundDataAllTmp.Count;
           }));

        }

        /// <summary>
        /// 转换清算时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetClearSpead(int value)
        {
            // Settlement speeds 0, 1 and 2 map to T+0, T+1 and T+2; any other value gives an empty
            // string.
            switch (value.ToString())
            {
                case "0":
                    return "T+0";
                case "1":
                    return "T+1";
                case "2":
                    return "T+2";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 转换发生时间
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetOccurTime(int value)
        {
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return value.ToString();
            }
            // Left-pads the HHMMSS integer to six digits, so 93015 becomes "093015" and then
            // "09:30:15". Digits beyond the sixth are dropped.
            string str = "000000";
            string str2 = value.ToString();
            if (str2.Length < 6)
            {
                str2 = str.Substring(0, 6 - str2.Length) + str2;
            }
            return $"{str2.Substring(0, 2)}:{str2.Substring(2, 2)}:{str2.Substring(4, 2)}";
        }

        /// <summary>
        /// 转换委托方向
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetEntrustDirectionDisc(string value)
        {
            return Dictionary.GetEntrustDirection(value);
        }



        /// <summary>
        /// 更新表格数据
        /// </summary>
        public void UpdateData()
        {
            _listFundData.Clear();
            // Zero-based offset of the page: page 3 with a page size of 100 skips 200 rows and
            // shows rows 201 to 300. A page past the end yields an empty grid.
            var skipNum = PageSize * (CurrentPageIndex - 1);
            var takeNum = PageSize;
            // Skip and Take clamp at the end of the list, so the last page may hold fewer rows.
            _listFundData = _listFundDataAllTmp.Skip(skipNum).Take(takeNum).ToList();

            // Cleared and refilled item by item, so the bound collection raises change
            // notifications for each row.
            FundDataList.Clear();
            if (_listFundData != null && _listFundData.Count != 0)
            {
                foreach (FundModel data in _listFundData)
                {
                    FundDataList.Add(data);
                }

            }
        }
        /// <summary>
        /// 导出文件
        /// </summary>
        public void ExportFile()
        {
            // Exports only the rows of the page currently shown in the grid, not the whole
            // filtered result.
            if (FundDataList == null || FundDataList.Count == 0)
            {
                MessageLightDialog.ShowTip("没有数据无需导出！");
                return;
            }
            // Thirty-five text columns. Their names are also the keys used when filling each row
            // below, so a name must change in both places.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("发生日期");
            dataTable.Columns.Add("流水序号");
            dataTable.Columns.Add("基金");
            dataTable.Columns.Add("单元");
            dataTable.Columns.Add("组合");

            dataTable.Columns.Add("证券代码");
            dataTable.Columns.Add("证券名称");
            dataTable.Columns.Add("发生金额");
            dataTable.Columns.Add("发生后余额");
            dataTable.Columns.Add("委托方向");

            dataTable.Columns.Add("委托价格");
            dataTable.Columns.Add("委托数量");
            dataTable.Columns.Add("发生业务");
            dataTable.Columns.Add("交易费用");
            dataTable.Columns.Add("实际交易费用");

            dataTable.Columns.Add("印花税");
            dataTable.Columns.Add("过户费");
            dataTable.Columns.Add("佣金");
            dataTable.Columns.Add("经手费");
            dataTable.Columns.Add("征管费");

            dataTable.Columns.Add("其他费");
            dataTable.Columns.Add("结算费");
            dataTable.Columns.Add("交割费");
            dataTable.Columns.Add("结算风险金");
            dataTable.Columns.Add("全额过户费");

            dataTable.Columns.Add("总费用");
            dataTable.Columns.Add("科目发生额");
            dataTable.Columns.Add("科目相关编号");
            dataTable.Columns.Add("科目名称");
            dataTable.Columns.Add("科目发生后余额");

            dataTable.Columns.Add("清算速度");
            dataTable.Columns.Add("币种");
            dataTable.Columns.Add("发生时间");
            dataTable.Columns.Add("发生数量");
            dataTable.Columns.Add("交易市场");


            // Rows follow the grid order and use the display-converted values, such as the
            // formatted time and the direction text.
            foreach (FundModel fund in FundDataList)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["发生日期"] = fund.OccurDate;
                dataRow["流水序号"] = fund.SerialNo;
                dataRow["基金"] = fund.FundName;
                dataRow["单元"] = fund.AssetName;
                dataRow["组合"] = fund.CombiName;

                dataRow["证券代码"] = fund.StockCode;
                dataRow["证券名称"] = fund.StockName;
                dataRow["发生金额"] = fund.OccurBalance;
                dataRow["发生后余额"] = fund.PostBalance;
                dataRow["委托方向"] = fund.EntrustDirectionDisc;

                dataRow["委托价格"] = fund.EntrustPrice;
                dataRow["委托数量"] = fund.EntrustAmount;
                dataRow["发生业务"] = fund.BusinCaption;
                dataRow["交易费用"] = fund.FeeJy;
                dataRow["实际交易费用"] = fund.FeeNbjy;

                dataRow["印花税"] = fund.FeeYh;
                dataRow["过户费"] = fund.FeeGh;
                dataRow["佣金"] = fund.FeeCommission;
                dataRow["经手费"] = fund.FeeJs;
                dataRow["征管费"] = fund.FeeZg;

                dataRow["其他费"] = fund.FeeQt;
                dataRow["结算费"] = fund.FeeJsfw;
                dataRow["交割费"] = fund.FeeJg;
                dataRow["结算风险金"] = fund.FeeRisk;
                dataRow["全额过户费"] = fund.FeeQegh;

                dataRow["总费用"] = fund.TotalFee;
                dataRow["科目发生额"] = fund.SubjectOccurBalance;
                dataRow["科目相关编号"] = fund.SubjectNo;
                dataRow["科目名称"] = fund.SubjectName;
                dataRow["科目发生后余额"] = fund.SubjectPostBalance;

                dataRow["清算速度"] = fund.ClearSpeedName;
                dataRow["币种"] = fund.CurrencyName;
                dataRow["发生时间"] = fund.OccurTimeCovert;
                dataRow["发生数量"] = fund.OccurAmount;
                dataRow["交易市场"] = fund.MarketNoName;

                dataTable.Rows.Add(dataRow);
            }

            // The returned status decides which message, if any, the user sees.
            Dictionary.ExcelStatus excelStatus = ImportAndExportedUtil.DataTableToExcelWithCsv(dataTable, "", true);
            // A failed default export is reported as the file probably being open elsewhere.
            if (excelStatus.Equals(Dictionary.ExcelStatus.DefaultExportFailed))
            {
                MessageLightDialog.ShowTip("操作无法完成，文件可能正被打开，请检查后再试！");
                return;
            }
            // Any status other than the two checked here ends the export without a message.
            if (excelStatus.Equals(Dictionary.ExcelStatus.ExportError))
            {
                MessageLightDialog.ShowError("导出文件时出错！");
            }
        }

        #endregion

    }
}
