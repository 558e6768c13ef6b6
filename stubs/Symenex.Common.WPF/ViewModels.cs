// Stand-in for the view model bases of Symenex.Common.WPF, the maker's WPF library (can't be had).
using System;
using System.ComponentModel;
using System.Windows.Input;
using Symenex.Common.WPF.Enums;
using Symenex.Common.WPF.ICommands;

namespace Symenex.Common.WPF.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class WindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised when the view model asks its window to close; the dialog service closes it.
        /// </summary>
        public event EventHandler CloseRequested;

        protected void RequestClose()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// What the confirm window shows.
    /// </summary>
    public interface IConfirmWindowViewModel
    {
        string Title { get; }
        string Message { get; }
        string YesText { get; }
        string NoText { get; }
        EECommand YesCommand { get; }
        EECommand NoCommand { get; }
    }

    public class StatusWindowViewModel : WindowViewModel
    {
        public StatusWindowViewModel(Icon icon, string message, string title, string closeButtonText, int width, int height)
        {
            // Messages mark their line breaks as in XAML.
            Message = message.Replace("<LineBreak/>", Environment.NewLine);
            Title = title;
            CloseButtonText = closeButtonText;
            Width = width;
            Height = height;
            CloseCommand = new EECommand(RequestClose);
        }

        public string Message { get; private set; }
        public string Title { get; private set; }
        public string CloseButtonText { get; private set; }
        /// <summary>
        /// The window's size; 0 sizes it to its content.
        /// </summary>
        public int Width { get; private set; }
        public int Height { get; private set; }
        public ICommand CloseCommand { get; private set; }
    }

    public class MonitoringToggleControlViewModelBase : ViewModelBase
    {
        private readonly string _watchingStateMessage;
        private readonly string _pauseStateMessage;
        private bool _isWatching;
        protected ICommand _toggleCommand;

        public MonitoringToggleControlViewModelBase(string watchingStateMessage, string pauseStateMessage, string toolTip)
        {
            _watchingStateMessage = watchingStateMessage;
            _pauseStateMessage = pauseStateMessage;
            ToolTip = toolTip;
        }

        public ICommand ToggleCommand
        {
            get { return _toggleCommand; }
        }

        public string ToolTip { get; private set; }

        public bool IsWatching
        {
            get { return _isWatching; }
            set
            {
                _isWatching = value;
                OnPropertyChanged("IsWatching");
                OnPropertyChanged("StateMessage");
            }
        }

        public string StateMessage
        {
            get { return IsWatching ? _watchingStateMessage : _pauseStateMessage; }
        }
    }
}
