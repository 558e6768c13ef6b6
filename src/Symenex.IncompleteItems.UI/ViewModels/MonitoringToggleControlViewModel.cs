/*
 * Binds a watching/paused toggle to an IEagleEyeController. The command only asks the controller
 * to flip watching. IsWatching then follows the controller's SynchStatusChanged event, starting
 * from its current SynchStatus.
 */
using Symenex.Common.WPF.ICommands;
using Symenex.Common.WPF.ViewModels;
using Symenex.IQ.Extensions.APICommunication;

namespace Symenex.IncompleteItems.UI.ViewModels
{
  public class MonitoringToggleControlViewModel : MonitoringToggleControlViewModelBase
  {
    private IEagleEyeController _api;

    public MonitoringToggleControlViewModel(IEagleEyeController api, string watchingStateMessage, string pauseStateMessage, string toolTip)
        : base(watchingStateMessage, pauseStateMessage, toolTip)
    {
      _api = api;
      // The request uses the negation of the current IsWatching, and the new state arrives back
      // through OnWatchingChanged.
      _toggleCommand = new EECommand(() => api.SwitchChangesWatching(!IsWatching));
      IsWatching = api.SynchStatus;
      api.SynchStatusChanged += OnWatchingChanged;
    }

    private void OnWatchingChanged(bool synchStatus)
    {
      IsWatching = synchStatus;
    }
  }
}
