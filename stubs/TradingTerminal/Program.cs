// 替身：Alnonex 交易终端的替身，也是启动入口。只做终端对插件做的事：在窗口里打开 MainPanel，窗口关闭时关闭它。
using Alnonex.Plugins.FundFlow;
using System;
using System.Windows;

namespace TradingTerminal
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            MainPanel panel = new MainPanel();
            Window window = new Window { Title = "Alnonex 交易终端", Content = panel, Width = 1200, Height = 700 };
            window.Closed += (sender, e) => panel.Close();
            application.Run(window);
        }
    }
}
