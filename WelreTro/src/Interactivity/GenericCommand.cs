using System;
using System.Windows.Input;

namespace WelreTro.Interactivity
{
    /// <summary>
    /// 带参数的命令：执行时把参数交给回调
    /// </summary>
    public class GenericCommand<T> : ICommand
    {
        private readonly Action<T> callback;

        public GenericCommand(Action<T> callback)
        {
            this.callback = callback;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            callback((T)parameter);
        }
    }

    /// <summary>
    /// 无参数的命令
    /// </summary>
    public class Command : GenericCommand<object>
    {
        public Command(Action callback) : base(parameter => callback())
        {
        }
    }
}
