// 替身：MvvmLightLibs（GalaSoft.MvvmLight）的替身，包源里没有这个包。只有插件调用的成员。
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace GalaSoft.MvvmLight
{
    /// <summary>
    /// 视图模型基类：按名字或按 () => 属性 通知属性改变
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(((MemberExpression)propertyExpression.Body).Member.Name);
        }
    }
}

namespace GalaSoft.MvvmLight.Command
{
    /// <summary>
    /// 执行一个 Action 的命令，总是可以执行
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
        {
            // A null action is stored without a check in this stub, so the failure comes later,
            // when Execute runs; MvvmLight's RelayCommand throws ArgumentNullException here.
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
