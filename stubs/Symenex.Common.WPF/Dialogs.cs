// Stand-in for the dialogs of Symenex.Common.WPF, the maker's WPF library (can't be had).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Symenex.Common.WPF.ViewModels;

namespace Symenex.Common.WPF.Dialogs
{
    /// <summary>
    /// Maps view model types to the window types that show them; the dialog service finds every implementation.
    /// </summary>
    public interface IDialogRegister
    {
        IEnumerable<KeyValuePair<Type, Type>> GetViewModelToWindowBaseMappings();
    }

    public class WindowBase : Window
    {
        public WindowBase()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Builds a button bound to the text and command of the view model.
        /// </summary>
        protected static Button BoundButton(string contentPath, string commandPath)
        {
            var button = new Button { Margin = new Thickness(5), MinWidth = 75 };
            button.SetBinding(ContentControl.ContentProperty, contentPath);
            button.SetBinding(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, commandPath);
            return button;
        }

        /// <summary>
        /// Lays out a message above a right-aligned row of buttons.
        /// </summary>
        protected void SetMessageAndButtons(params Button[] buttons)
        {
            SetBinding(TitleProperty, "Title");
            var message = new TextBlock { Margin = new Thickness(10), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
            message.SetBinding(TextBlock.TextProperty, "Message");
            var row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var button in buttons)
            {
                row.Children.Add(button);
            }
            Content = new StackPanel { Children = { message, row } };
        }
    }

    /// <summary>
    /// Shows an IConfirmWindowViewModel: its message and its Yes and No buttons.
    /// </summary>
    public class ConfirmWindow : WindowBase
    {
        public ConfirmWindow()
        {
            SetMessageAndButtons(BoundButton("YesText", "YesCommand"), BoundButton("NoText", "NoCommand"));
        }
    }

    /// <summary>
    /// Shows a StatusWindowViewModel: its message and its close button.
    /// </summary>
    public class StatusWindow : WindowBase
    {
        public StatusWindow()
        {
            SetMessageAndButtons(BoundButton("CloseButtonText", "CloseCommand"));
            DataContextChanged += (sender, e) =>
            {
                var viewModel = (StatusWindowViewModel)e.NewValue;
                if (viewModel.Width > 0) Width = viewModel.Width;
                if (viewModel.Height > 0) Height = viewModel.Height;
            };
        }
    }

    public class DialogService
    {
        private static DialogService _instance = new DialogService();

        /// <summary>
        /// The service that shows the dialogs; another may be put in its place.
        /// </summary>
        public static DialogService Instance
        {
            get { return _instance; }
            set { _instance = value; }
        }

        /// <summary>
        /// Shows the window registered for the view model's type modally, with the view model as its DataContext.
        /// </summary>
        public virtual bool? ShowDialog(object viewModel)
        {
            var windowType = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(LoadableTypes)
                .Where(type => typeof(IDialogRegister).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                .Select(type => (IDialogRegister)Activator.CreateInstance(type, true))
                .SelectMany(register => register.GetViewModelToWindowBaseMappings())
                .First(mapping => mapping.Key == viewModel.GetType()).Value;

            var window = (Window)Activator.CreateInstance(windowType);
            window.DataContext = viewModel;
            var windowViewModel = viewModel as WindowViewModel;
            if (windowViewModel != null)
            {
                windowViewModel.CloseRequested += (sender, e) => window.Close();
            }
            return window.ShowDialog();
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }
    }
}
