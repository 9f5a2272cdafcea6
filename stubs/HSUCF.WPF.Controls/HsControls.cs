// 替身：恒生 HSUCF.WPF.Controls 控件库的替身。只有插件用到的成员：勾选下拉框、日期选择框、分页条。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace HSUCF.WPF.Controls
{
    /// <summary>
    /// 带勾选框的下拉框：勾选的项放在视图模型给的列表 CheckedItems 中，每次勾选改变后执行 CheckedCommand
    /// </summary>
    public class HsComboBox : ComboBox
    {
        public static readonly DependencyProperty CheckedItemsProperty =
            DependencyProperty.Register("CheckedItems", typeof(IList), typeof(HsComboBox));

        public static readonly DependencyProperty CheckedCommandProperty =
            DependencyProperty.Register("CheckedCommand", typeof(ICommand), typeof(HsComboBox));

        public IList CheckedItems
        {
            get { return (IList)GetValue(CheckedItemsProperty); }
            set { SetValue(CheckedItemsProperty, value); }
        }

        public ICommand CheckedCommand
        {
            get { return (ICommand)GetValue(CheckedCommandProperty); }
            set { SetValue(CheckedCommandProperty, value); }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            CheckBox box = new CheckBox();
            box.Click += (sender, e) =>
            {
                if (box.IsChecked == true)
                    CheckedItems.Add(box.DataContext);
                else
                    CheckedItems.Remove(box.DataContext);
                CheckedCommand?.Execute(null);
            };
            return box;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ((CheckBox)element).IsChecked = CheckedItems != null && CheckedItems.Contains(item);
        }
    }

    /// <summary>
    /// 日期选择框：Value 即所选日期，MaxValue 为可选的最大日期，日期改变时引发 TextChanged
    /// </summary>
    public class HsDatePicker : DatePicker
    {
        public event RoutedEventHandler TextChanged;

        public DateTime? Value
        {
            get { return SelectedDate; }
            set { SelectedDate = value; }
        }

        public DateTime? MaxValue
        {
            get { return DisplayDateEnd; }
            set { DisplayDateEnd = value; }
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            TextChanged?.Invoke(this, new RoutedEventArgs());
        }
    }

    public delegate void PageIndexChangedEventHandler(DependencyObject sender, PageIndexChangedEventArgs e);

    /// <summary>
    /// 页码改变事件参数
    /// </summary>
    public class PageIndexChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 分页条：上一页、页码和总记录数、下一页、每页条数、刷新。新的页码、每页条数写入后才引发 PageIndexChanged
    /// </summary>
    public class HsPagination : StackPanel
    {
        public static readonly DependencyProperty PageIndexProperty = Register("PageIndex", typeof(int), 1);
        public static readonly DependencyProperty PageSizeProperty = Register("PageSize", typeof(uint), 1u);
        public static readonly DependencyProperty RecordCountProperty = Register("RecordCount", typeof(int), 0);

        private readonly TextBlock _pageText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(5, 0, 5, 0) };
        private readonly ComboBox _pageSizes = new ComboBox { Margin = new Thickness(5, 0, 5, 0) };

        public event PageIndexChangedEventHandler PageIndexChanged;
        public event RoutedEventHandler RefreshButtonClick;

        public HsPagination()
        {
            Orientation = Orientation.Horizontal;
            AddButton("上一页", (sender, e) => ChangePage(PageIndex - 1));
            Children.Add(_pageText);
            AddButton("下一页", (sender, e) => ChangePage(PageIndex + 1));
            Children.Add(_pageSizes);
            AddButton("刷新", (sender, e) => RefreshButtonClick?.Invoke(this, e));
            _pageSizes.SelectionChanged += (sender, e) =>
            {
                if (_pageSizes.SelectedItem is uint size && size != PageSize)
                {
                    PageSize = size;
                    ChangePage(1);
                }
            };
            ShowPage();
        }

        public IEnumerable<uint> PageSizeCollection
        {
            get { return (IEnumerable<uint>)_pageSizes.ItemsSource; }
            set { _pageSizes.ItemsSource = value; }
        }

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public uint PageSize
        {
            get { return (uint)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        public int RecordCount
        {
            get { return (int)GetValue(RecordCountProperty); }
            set { SetValue(RecordCountProperty, value); }
        }

        private int PageCount
        {
            get { return Math.Max(1, (int)((RecordCount + PageSize - 1) / PageSize)); }
        }

        private void ChangePage(int pageIndex)
        {
            PageIndex = Math.Min(Math.Max(pageIndex, 1), PageCount);
            PageIndexChanged?.Invoke(this, new PageIndexChangedEventArgs());
        }

        private void ShowPage()
        {
            _pageSizes.SelectedItem = PageSize;
            _pageText.Text = string.Format("第 {0}/{1} 页，共 {2} 条", PageIndex, PageCount, RecordCount);
        }

        private void AddButton(string text, RoutedEventHandler click)
        {
            Button button = new Button { Content = text, Margin = new Thickness(2, 0, 2, 0) };
            button.Click += click;
            Children.Add(button);
        }

        private static DependencyProperty Register(string name, Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(HsPagination),
                new PropertyMetadata(defaultValue, (d, e) => ((HsPagination)d).ShowPage()));
        }
    }
}
