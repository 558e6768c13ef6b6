// Stand-in for Word's interop assembly (NuGet does not serve it) and the host's settings window contract.
using System;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Word's document.
    /// </summary>
    public class Document
    {
    }
}

namespace Symenex.SettingsWindow
{
    /// <summary>
    /// A settings window that the host opens for its document.
    /// </summary>
    public interface ISettingsWindow
    {
        object Document { set; }
        event EventHandler SettingsSaved;
        bool? ShowDialog();
        void NotifySettingsSaved();
    }
}
