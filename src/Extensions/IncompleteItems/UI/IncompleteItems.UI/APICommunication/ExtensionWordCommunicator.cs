/*
 * Exposes the host's incomplete items through ICommunicator, reaching both the item collection and
 * the mark-as-complete function via the inherited GetCollection and GetDelegate lookups under the
 * "IncompleteItems" key.
 */
using System.Collections.ObjectModel;
using Symenex.IQ.Extensions;
using Symenex.IQ.Extensions.APICommunication;
using Symenex.IQ.Build;

namespace Symenex.IncompleteItems.UI.APICommunication
{
    public class ExtensionWordCommunicator : EagleEyeController, ICommunicator
    {
        public ExtensionWordCommunicator(ExtensionWord extension)
            : base(extension)
        {
        }

        /// <summary>
        /// Get all the incomplete items
        /// </summary>
        public ObservableCollection<GroupWordsIQ> GetIncompleteItems()
        {
            return GetCollection<GroupWordsIQ>("IncompleteItems");
        }

        public void MarkAsComplete(GroupWordsIQ groupWordsIq)
        {
            // The delegate is looked up again on every call, and whatever it returns is discarded
            // here.
            var markAsComplete = GetDelegate<Function_Bool_1P_GroupWordsIQ>("IncompleteItems", 1, "MARK_AS_COMPLETE", 0);
            markAsComplete.Invoke(groupWordsIq);
        }
    }
}
