/*
 * Supplies the view-model-to-window type pairs used by whatever consumes IDialogRegister: the
 * settings view model maps to SettingsWindow, the cancel confirmation to ConfirmWindow and the
 * status view model to StatusWindow.
 */
using System;
using System.Collections.Generic;
using Symenex.Common.WPF.Dialogs;
using Symenex.IncompleteItems.UI.Controls;
using Symenex.IncompleteItems.UI.ViewModels;
using Symenex.Common.WPF.ViewModels;

namespace Symenex.IncompleteItems.UI
{
    class DialogRegister : IDialogRegister
    {
        /// <summary>
        /// As an iterator, this runs only when enumerated and yields the same three pairs in this
        /// order each time.
        /// </summary>
        public IEnumerable<KeyValuePair<Type, Type>> GetViewModelToWindowBaseMappings()
        {
            yield return new KeyValuePair<Type, Type>(
                typeof(IncompleteItemsSettingsWindowViewModel),
                typeof(Controls.SettingsWindow));

            yield return new KeyValuePair<Type, Type>(
                typeof(ConfirmSettingsCancelViewModel),
                typeof(ConfirmWindow));  

            yield return new KeyValuePair<Type, Type>(
                typeof(StatusWindowViewModel),
                typeof(StatusWindow));   
        }
    }
}
