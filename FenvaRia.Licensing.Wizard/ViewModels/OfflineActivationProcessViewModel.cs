/*
 * Holds the output file path and the browse and activate commands for offline activation. The path
 * defaults to a timestamped file in the user's profile folder, and each replacement is announced
 * to bindings.
 */
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using System;
using System.Windows.Input;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
	[ViewModel(nameof(Helper.Enums.ActivationProcess.OfflineActivationProcess))]
	public class OfflineActivationProcessViewModel
		: ViewModelBase,
			IOfflineActivationProcessViewModel
	{
		public string FilePath
		{
			get => this.mFilePath;
			set
			{
				this.mFilePath = value;
				OnPropertyChanged(nameof(this.FilePath));
			}
		}
		public ICommand BrowseFilePathCommand { get; set; }
		public ICommand ActivateProductKeyCommand { get; set; }
		/// <summary>
		/// The default is computed once, when the object is built, from local time formatted as
		/// year-month-day-hour-minute-second. Two instances created within the same second
		/// therefore get the same default path.
		/// </summary>
		private string mFilePath = $"{Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)}\\iba_v2c_{DateTime.Now:yyyy-MM-dd-HH-mm-ss}.iv2c";
	}
}
