/*
 * Wraps a single command for opening a file explorer so that a view can bind to it; the command is
 * assigned from outside.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	/// <summary>
	/// Uses a literal key instead of nameof on an enum member, so renaming an enum member does not
	/// change this key.
	/// </summary>
	[ViewModel("OpenFileExplorer")]
	public class OpenFileExplorerViewModel
		: ViewModelBase,
			IOpenFileExplorerViewModel
	{
		public ICommand OpenFileExplorerCommand { get; set; }
	}
}
