/*
 * Declares the contract for getting incomplete items as an observable collection and for marking
 * one of them complete. It builds on IEagleEyeController.
 */
using System.Collections.ObjectModel;
using Symenex.IQ.Build;
using Symenex.IQ.Extensions.APICommunication;

namespace Symenex.IncompleteItems.UI.APICommunication
{
  public interface ICommunicator : IEagleEyeController
  {
    ObservableCollection<GroupWordsIQ> GetIncompleteItems();
    void MarkAsComplete(GroupWordsIQ groupWordsIq);
  }
}
