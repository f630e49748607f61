using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;



namespace Alrinor.Sprout.Windows.ViewModels
{
  /// <summary>
  /// View-Model for ContextMenu items.
  /// </summary>
  public partial class ContextMenuItemViewModel : BaseViewModel, ICommandSource
  {
    /// <summary>
    /// Marker for not definied automation Ids.
    /// </summary>
    public const string NotDefiniedAutomationId = "NotDefiniedAutomationId";

    /// <summary>
    /// Marker for root Element automation id.
    /// </summary>
    public const string RootElementAutomationId = "ROOT";

    /// <summary>
    /// Singleton-instance for menu separator.
    /// </summary>
    private static readonly ContextMenuItemViewModel separator = new ContextMenuItemViewModel();

    /// <summary>
    /// The Automation Id.
    /// </summary>
    private string automationId;

    /// <summary>
    /// The command of the item.
    /// When null, the <see cref="commandProvider"/> is used instead.
    /// </summary>
    private readonly ICommand command;

    /// <summary>
    /// The provider for the command parameter.
    /// When not null, this delegate is called instead of using the
    /// <see cref="CommandParameter"/> property.
    /// </summary>
    /// <seealso cref="CommandParameter"/>
    private readonly Func<ContextMenuItemViewModel, object> commandParameterProvider;

    /// <summary>
    /// The provider for the command.
    /// When not null, this delegate is called instead of using the
    /// <see cref="Command"/> property.
    /// </summary>
    /// <seealso cref="Command"/>
    private readonly Func<ContextMenuItemViewModel, ICommand> commandProvider;

    /// <summary>
    /// The parameter of the executed command.
    /// </summary>
    private object commandParameter;

    /// <summary>
    /// Created lazily by the Icon getter and reused afterwards.
    /// </summary>
    private Image icon;

    /// <summary>
    /// Is this an separator view model in menus.
    /// </summary>
    private readonly bool isSeparator;

    /// <summary>
    /// The text of the item.
    /// </summary>
    private readonly string text;

    /// <summary>
    /// A null target lets WPF route the command from the focused element.
    /// </summary>
    private readonly IInputElement commandTarget;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="automationId"></param>
    /// <param name="command"></param>
    public ContextMenuItemViewModel(string text, string automationId, ICommand command = null)
      : this(text, automationId, null, command, null, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class with a text alone (a menu's root or a heading).
    /// </summary>
    /// <param name="text"></param>
    public ContextMenuItemViewModel(string text)
      : this(text, null, (ICommand)null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="automationId"></param>
    /// <param name="command"></param>
    /// <param name="commandParameter"></param>
    public ContextMenuItemViewModel(string text, string automationId, ICommand command, object commandParameter, IInputElement commandTarget = null)
      : this(text, automationId, null, command, commandParameter, commandTarget)
    {
    }



    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="automationId"></param>
    /// <param name="imageKey"></param>
    public ContextMenuItemViewModel(string text, string automationId, string imageKey)
      : this(text, automationId, imageKey, (Func<ContextMenuItemViewModel, ICommand>)null, (Func<ContextMenuItemViewModel, object>)null, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="automationId"></param>
    /// <param name="imageKey"></param>
    /// <param name="command"></param>
    public ContextMenuItemViewModel(string text, string automationId, string imageKey, ICommand command)
      : this(text, automationId, imageKey, command, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="automationId"></param>
    /// <param name="imageKey"></param>
    /// <param name="command"></param>
    /// <param name="commandParameter"></param>
    public ContextMenuItemViewModel(string text, string automationId, string imageKey, ICommand command, object commandParameter, IInputElement commandTarget = null)
    {
      // commandProvider and commandParameterProvider are set only by the constructor that takes
      // them, so here Command and CommandParameter use only the values passed in.
      this.text = text;
      ImageKey = imageKey;

      this.command = command;
      CommandParameter = commandParameter;

      this.commandTarget = commandTarget;

      // ROOT, the undefined marker, empty and null leave AutomationId null; anything else gets a
      // prefix, so "Copy" becomes "ContextMenu_Copy".
      if (!string.IsNullOrEmpty(automationId) && !RootElementAutomationId.Equals(automationId) &&
          !NotDefiniedAutomationId.Equals(automationId))
      {
        this.automationId = string.Concat("ContextMenu_", automationId);
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextMenuItemViewModel"/> class.
    /// Creates a separator view model.
    /// </summary>
    private ContextMenuItemViewModel()
    {
      // The separator has no text, command or icon; IsSeparator is what tells views to draw it as
      // a separator.
      this.isSeparator = true;
      this.automationId = "ContextMenu_Separator";
    }

    /// <summary>
    /// Gets the separator.
    /// </summary>
    /// <value>The separator.</value>
    public static ContextMenuItemViewModel Separator
    {
      // One shared instance is returned, so the same object can sit in many menus.
      get { return separator; }
    }

    /// <summary>
    /// Gets the Automation Id.
    /// </summary>
    /// <value>The automation id.</value>
    public string AutomationId
    {
      get { return this.automationId; }
      private set { this.automationId = value; }
    }

    /// <summary>
    /// Gets the command.
    /// </summary>
    /// <value>The command.</value>
    /// <seealso cref="commandProvider"/>
    public ICommand Command
    {
      get
      {
        // A command passed to the constructor comes first; the provider is asked only when none
        // was passed.
        return this.command ?? (this.commandProvider == null ? null : this.commandProvider(this));
      }
    }

    /// <summary>
    /// Gets or sets the command parameter.
    /// </summary>
    /// <value>The command parameter.</value>
    /// <seealso cref="commandParameterProvider"/>
    public object CommandParameter
    {
      get
      {
        // A stored parameter comes first; the provider is called on every read while the stored
        // value is null.
        return (this.commandParameter != null)
          ? this.commandParameter
          : this.commandParameterProvider == null ? null : this.commandParameterProvider(this);
      }
      set { this.commandParameter = value; }
    }

    /// <summary>
    /// Gets the command target.
    /// </summary>
    /// <value>
    /// The command target.
    /// </value>
    public IInputElement CommandTarget
    {
      get { return this.commandTarget; }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <value>The icon.</value>
    public Image Icon
    {
      get
      {
        // icon is not initalized yet.
        if (this.icon == null && ImageKey != null)
        {
          // Read from application resources on first use; a missing key gives a null Source, and
          // the image is never rebuilt.
          this.icon = new Image
          {
            Source = (ImageSource)Application.Current.Resources[ImageKey],
            Stretch = Stretch.None
          };
        }

        return this.icon;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is separator.
    /// </summary>
    /// <value><c>true</c> if this instance is separator; otherwise, <c>false</c>.</value>
    public bool IsSeparator
    {
      get { return isSeparator; }
    }

    /// <summary>
    /// Gets the text.
    /// </summary>
    /// <value>The text.</value>
    public string Text
    {
      get
      {
        return this.text;
      }
    }
  }
}
