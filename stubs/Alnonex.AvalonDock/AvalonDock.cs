// 替身：终端所用停靠库 Alnonex.AvalonDock 的替身。只有插件调用的成员，每个都是显示内容的普通容器，不做停靠。
using System;
using System.Windows.Controls;

namespace Alnonex.AvalonDock
{
    /// <summary>
    /// 停靠管理器
    /// </summary>
    public class DockingManager : ContentControl
    {
    }
}

namespace Alnonex.AvalonDock.Layout
{
    /// <summary>
    /// 布局根
    /// </summary>
    public class LayoutRoot : ContentControl
    {
    }

    /// <summary>
    /// 布局面板
    /// </summary>
    public class LayoutPanel : ContentControl
    {
        public Orientation Orientation { get; set; }
    }

    /// <summary>
    /// 可停靠窗格
    /// </summary>
    public class LayoutAnchorablePane : ContentControl
    {
    }

    /// <summary>
    /// 可停靠窗口，标题显示在内容之上
    /// </summary>
    public class LayoutAnchorable : GroupBox
    {
        public string Title
        {
            get { return (string)Header; }
            set { Header = value; }
        }
    }

    /// <summary>
    /// 文档，由终端打开、关闭
    /// </summary>
    public class LayoutDocument : ContentControl
    {
        public event EventHandler Closed;

        /// <summary>
        /// 关闭文档，引发 Closed
        /// </summary>
        public void Close()
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
