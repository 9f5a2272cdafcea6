/*
 * Hosts ucFundFlowView in a dockable layout document, running its view model's LoadedCommand on
 * the first Loaded event and calling AbortWork when the document closes.
 */
namespace Alnonex.Plugins.FundFlow
{
    using Alnonex.AvalonDock.Layout;
    using Alnonex.Plugins.FundFlow.View;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// MainPanel.xaml 的交互逻辑
    /// </summary>
    public partial class MainPanel : LayoutDocument
    {
        private bool _isFirstLoad = true;

        private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded again whenever the element re-enters the visual tree, so this
            // flag limits the load command to the first time.
            if (_isFirstLoad)
            {
                _isFirstLoad = false;
                ucFundFlowView.vm.LoadedCommand.Execute(null);
            }
        }

        public MainPanel()
        {
            InitializeComponent();
        }

        private void LayoutDocument_Closed(object sender, EventArgs e)
        {
            ucFundFlowView.vm.AbortWork();
        }
    }
}
