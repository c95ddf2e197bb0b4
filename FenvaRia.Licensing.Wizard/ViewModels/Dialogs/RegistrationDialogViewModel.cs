/*
 * Holds the name and e-mail entered in a registration dialog and offers OK and Cancel actions for
 * the view. Each field setter stores the value, passes it to ValidateProperty with the property's
 * name, and then raises PropertyChanged. OK runs whatever command is assigned to
 * RegistrationCommand, while Cancel raises Closing through InvokeClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using Res = FenvaRia.Licensing.Wizard.Resources.StringResources;

namespace FenvaRia.Licensing.Wizard.ViewModels.Dialogs;

[ViewModel("RegistrationDialog")]
public class RegistrationDialogViewModel : ViewModelBase, IRegistrationDialogViewModel
{
    private readonly string mDialogTitle = Res.DialogTitleRegistration;

    private string mFirstName;
    private string mLastName;
    private string mEmailAddress;
    private bool mSubmit;


    public event EventHandler Closing;


    public RegistrationDialogViewModel()
    {
        // Assigning through the setters rather than the fields runs ValidateProperty for every
        // field at construction, starting each one from an empty string.
        FirstName = "";
        LastName = "";
        EmailAddress = "";
    }


    /// <summary>
    /// Raises PropertyChanged on every assignment, even when the value is unchanged.
    /// </summary>
    public bool Submit
    {
        get => mSubmit;
        set
        {
            mSubmit = value;
            OnPropertyChanged(nameof(Submit));
        }
    }

    public string DialogTitle => mDialogTitle;

    /// <summary>
    /// An empty string fails Required, which rejects empty strings by default. Length must be 2 to
    /// 20, so "Al" passes and "A" fails. StringLength lets null through, and Required reports it
    /// instead.
    /// </summary>
    [Display(ResourceType = typeof(Res), Name = nameof(Res.Property_FirstName))]
    [StringLength(20, MinimumLength = 2, ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_StringLengthBetween))]
    [Required(ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_IsRequired))]
    public string FirstName
    {
        get => mFirstName;
        set
        {
            mFirstName = value;
            ValidateProperty(value, nameof(FirstName));
            OnPropertyChanged(nameof(FirstName));
        }
    }

    [Display(ResourceType = typeof(Res), Name = nameof(Res.Property_LastName))]
    [StringLength(20, MinimumLength = 2, ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_StringLengthBetween))]
    [Required(ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_IsRequired))]
    public string LastName
    {
        get => mLastName;
        set
        {
            mLastName = value;
            ValidateProperty(value, nameof(LastName));
            OnPropertyChanged(nameof(LastName));
        }
    }

    /// <summary>
    /// Besides the format check, the length must be 5 to 65 characters.
    /// </summary>
    [Display(ResourceType = typeof(Res), Name = nameof(Res.Property_EmailAddress))]
    [StringLength(65, MinimumLength = 5, ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_StringLengthBetween))]
    [Required(ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_IsRequired))]
    [EmailAddress(ErrorMessageResourceType = typeof(Res), ErrorMessageResourceName = nameof(Res.ErrorMessage_EmailAddress))]
    public string EmailAddress
    {
        get => mEmailAddress;
        set
        {
            mEmailAddress = value;
            ValidateProperty(value, nameof(EmailAddress));
            OnPropertyChanged(nameof(EmailAddress));
        }
    }

    /// <summary>
    /// Each enumeration yields new ActionItem objects and reads RegistrationCommand at that moment,
    /// so the command must be assigned before the view enumerates Actions.
    /// </summary>
    public IEnumerable<ActionItem> Actions
    {
        get
        {
            yield return new ActionItem(RegistrationCommand, StringResources.DialogActionItemOk)
            {
                ActionType = ActionType.Default
            };

            // The command parameter is ignored, and cancelling only raises Closing.
            yield return new ActionItem(obj =>
            {
                InvokeClosing();
            }, StringResources.DialogActionItemCancel)
            {
                ActionType = ActionType.Cancel
            };
        }
    }

    /// <summary>
    /// Setting this does not raise PropertyChanged.
    /// </summary>
    public ICommand RegistrationCommand { get; set; }


    public void InvokeClosing()
    {
        // With no subscribers, the null-conditional call does nothing.
        Closing?.Invoke(this, EventArgs.Empty);
    }
}
