/*
 * Declares a single-method contract for marking an IncompleteItem as incomplete.
 */
using Symenex.IQ.Build.IncompleteItems.Settings;

namespace Symenex.IncompleteItems.UI
{
	public interface IMarkIncompleteHandler
	{
		void MarkIncomplete(IncompleteItem item);
	}
}
