using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;




namespace Alrinor.Sprout.Windows
{
  /// <summary>
  /// An ICommand whose delegates can be attached for Execute and CanExecute.
  /// </summary>
  /// <typeparam name="T">The command type.</typeparam>
  /// <remarks>The constructor deliberately prevents the use of value types.
  /// Because ICommand takes an object, having a value type for T would cause
  /// unexpected behavior when CanExecute(null) is called during XAML initialization
  /// for command bindings. Using default(T) was considered and rejected as a solution
  /// because the implementor cannot control null values being passed by XAML.</remarks>
  public partial class DelegateCommand<T> : ICommand where T : class
  {
    #region Fields

    /// <summary>
    /// Checked before the canExecute delegate in both CanExecute and Execute; all must return true,
    /// and an empty list counts as true.
    /// </summary>
    private readonly List<Func<bool>> canExecutePrerequisitePredicates;
    private readonly Action<T> execute;
    private Func<T, bool> canExecute;
    /// <summary>
    /// Starts true; once DisableRequerySuggested sets it false, adding a CanExecuteChanged handler
    /// no longer subscribes to CommandManager.RequerySuggested.
    /// </summary>
    private bool requerySuggested;
    private int requerySuggestedSubscriptions;

    /// <summary>
    /// Raised from RequerySuggested and RaiseCanExecuteChanged; the weak event manager listens here
    /// and forwards it to handlers added through CanExecuteChanged.
    /// </summary>
    private event EventHandler InternalCanExecuteChanged;

    private readonly string id;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of <see cref="DelegateCommand{T}"/>.
    /// </summary>
    /// <param name="execute">
    /// Delegate to execute when Execute is called on the command.  
    /// This can be null to just hook up a CanExecute delegate.
    /// </param>
    public DelegateCommand(Action<T> execute)
      : this(execute, null)
    {
      // for inheritance
    }


    /// <summary>
    /// Initializes a new instance of <see cref="DelegateCommand{T}"/>.
    /// </summary>
    /// <param name="id">The unique identifier of the command.</param>
    /// <param name="execute">
    /// Delegate to execute when Execute is called on the command. 
    /// This can be null to just hook up a CanExecute delegate.
    /// </param>

    public DelegateCommand(string id, Action<T> execute)
      : this(id, execute, null)
    {
      // for inheritance
    }


    /// <summary>
    /// Initializes a new instance of <see cref="DelegateCommand{T}"/>.
    /// </summary>
    /// <param name="id">The unique identifier of the command.</param>
    /// <param name="execute">
    /// Delegate to execute when Execute is called on the command.  
    /// This can be null to just hook up a CanExecute delegate.
    /// </param>
    /// <param name="canExecute">
    /// Condition in which the command can be executed.
    /// </param>
    public DelegateCommand(string id, Action<T> execute, Func<T, bool> canExecute)
    {
      this.canExecutePrerequisitePredicates = new List<Func<bool>>(1);
      this.requerySuggested = true;
      if (String.IsNullOrEmpty(id))
      {
        throw new ArgumentNullException(nameof(id));
      }
      this.id = id;
      // execute must not be null, so the optional Execute delegate described in the constructor
      // docs always ends in an ArgumentNullException.
      this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
      this.canExecute = canExecute;
      if (canExecute != null)
      {
        // Only commands with a condition follow CommandManager requeries; without one, CanExecute
        // depends only on the prerequisites.
        CommandManager.RequerySuggested += this.RequerySuggested;
      }
    }

    #endregion

    #region ICommand

    /// <summary>
    /// Occurs when changes occur that affect whether or not the command should execute.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
      add
      {
        if (this.canExecute != null)
        {
          // Handlers are held through the weak event manager, so a bound control can be collected
          // without first removing its handler.
          WeakCanExecuteChangedEventManager.AddHandler(this, value);
          if (this.requerySuggested)
          {
            // Each added handler subscribes RequerySuggested once more, so one requery can raise
            // InternalCanExecuteChanged several times.
            CommandManager.RequerySuggested += this.RequerySuggested;
            this.requerySuggestedSubscriptions++;
          }
        }
      }
      remove
      {
        if (this.canExecute != null)
        {
          WeakCanExecuteChangedEventManager.RemoveHandler(this, value);
          // Removes one RequerySuggested subscription for each removed handler, whatever
          // requerySuggested is set to.
          CommandManager.RequerySuggested -= this.RequerySuggested;
          if (this.requerySuggestedSubscriptions > 0)
          {
            this.requerySuggestedSubscriptions--;
          }
        }
      }
    }

    #endregion

    #region Properties

    public string Id
    {
      get { return this.id; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Purges the weak event manager cache.
    /// </summary>
    public static void SchedulePurge()
    {
      WeakCanExecuteChangedEventManager.SchedulePurge();
    }


    /// <summary>
    /// Adds a condition to invoke in <see cref="CanExecute()"/> or in <see cref="CanExecute(T)"/>.
    /// </summary>
    /// <param name="predicate"></param>

    public void AddCanExecutePrerequisite(Func<bool> predicate)
    {
      if (predicate == null)
      {
        throw new ArgumentNullException(nameof(predicate));
      }

      this.canExecutePrerequisitePredicates.Add(predicate);

      // A prerequisite counts only when canExecute is not null, because CanExecuteChanged adds and
      // removes handlers only in that case; "always true" turns that on.
      if (this.canExecute == null)
      {
        this.canExecute = e => true;
      }
    }


    /// <summary>
    /// Determines whether this <see cref="DelegateCommand{T}"/> can execute in its current state.
    /// </summary>
    /// <returns></returns>

    public bool CanExecute()
    {
      return this.CanExecute(default(T));
    }


    /// <summary>
    /// Determines whether this <see cref="DelegateCommand{T}"/> can execute in its current state.
    /// </summary>
    /// <param name="parameter">
    /// Data used by the command.  
    /// If the command does not require data to be passed, this object can be set to null.
    /// </param>
    /// <returns>
    /// <see langword="true"/> if this command can be executed; otherwise, <see langword="false"/>.
    /// </returns>
    public bool CanExecute(T parameter)
    {
      // Prerequisites are run first and the run stops at the first false, so canExecute is not
      // called unless all of them pass.
      return this.canExecutePrerequisitePredicates.All(e => e.Invoke()) && this.CanExecuteOverride(parameter);
    }

    /// <summary>
    /// Determines whether this <see cref="DelegateCommand{T}"/> can execute in its current state.
    /// </summary>
    /// <param name="parameter"></param>
    /// <returns></returns>

    public bool CanExecute(object parameter)
    {
      // A value of the wrong type throws InvalidCastException; null passes because T is a
      // reference type.
      return this.CanExecute((T)parameter);
    }


    /// <summary>
    /// Disables the requery suggested mechanism. 
    /// The default behavior of a <see cref="DelegateCommand{T}"/> is to enable this feature.
    /// </summary>

    public void DisableRequerySuggested()
    {
      if (this.canExecute != null)
      {
        CommandManager.RequerySuggested -= this.RequerySuggested;
        for (; this.requerySuggestedSubscriptions > 0; this.requerySuggestedSubscriptions--)
        {
          CommandManager.RequerySuggested -= this.RequerySuggested;
        }
      }
      this.requerySuggested = false;
    }


    /// <summary>
    /// Executes the command and invokes the Execute delegate.
    /// </summary>
    public void Execute()
    {
      this.Execute(default(T));
    }

    /// <summary>
    /// Executes the command and invokes the Execute delegate.
    /// </summary>
    /// <param name="parameter">
    /// Data used by the command.  
    /// If the command does not require data to be passed, this object can be set to <see langword="null"/>.
    /// </param>
    public void Execute(T parameter)
    {
      // Only the prerequisites are checked here, not canExecute, so a direct call runs even when
      // the condition would return false.
      if (this.canExecutePrerequisitePredicates.All(p => p.Invoke()))
      {
        this.execute?.Invoke(parameter);
      }
    }


    /// <summary>
    /// Executes the command and invokes the Execute delegate.
    /// </summary>
    /// <param name="parameter"></param>
    public void Execute(object parameter)
    {
      this.Execute((T)parameter);
    }

    /// <summary>
    /// Raises when changes occur that affect whether or not the command should execute.
    /// </summary>
    public void RaiseCanExecuteChanged()
    {
      // Raised on the UI thread through Caliburn.Micro, so it can be called from a worker thread.
      if (DelegateCommand.IsDisabled)
      {
        Caliburn.Micro.Execute.DeferOnUIThread(() =>
         this.InternalCanExecuteChanged?.Invoke(this, EventArgs.Empty));
      }
    }
    #endregion

    #region Protected Methods


    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "OP/Caliburn")]
    protected virtual bool CanExecuteOverride(T parameter)
    {
      if (DelegateCommand.IsDisabled)
      {
        try
        {
          // A null condition means the command is enabled, as long as the IsDisabled check above
          // passes.
          return this.canExecute == null || this.canExecute(parameter);
        }
        catch (ObjectDisposedException)
        {
          // Ignore if view model is already freed.
        }
      }
      // Returned when the IsDisabled check fails, or when the condition throws
      // ObjectDisposedException.
      return false;
    }
    #endregion

    #region Private Methods

    private void RequerySuggested(object sender, EventArgs e)
    {
      if (DelegateCommand.IsDisabled)
      {
        this.InternalCanExecuteChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    #endregion

    #region Nested types

    /// <summary>
    /// One manager per closed generic type T, registered once in the static constructor.
    /// </summary>
    private sealed class WeakCanExecuteChangedEventManager : WeakEventManager
    {
      private static readonly WeakCanExecuteChangedEventManager Instance = new WeakCanExecuteChangedEventManager();


      static WeakCanExecuteChangedEventManager()
      {
        SetCurrentManager(typeof(WeakCanExecuteChangedEventManager), Instance);
      }


      internal static void AddHandler(DelegateCommand<T> source, EventHandler handler)
      {
        Instance.ProtectedAddHandler(source, handler);
      }


      internal static void RemoveHandler(DelegateCommand<T> source, EventHandler handler)
      {
        Instance.ProtectedRemoveHandler(source, handler);
      }


      internal static void SchedulePurge()
      {
        Instance.ScheduleCleanup();
      }


      /// <summary>
      /// Called by WeakEventManager when the first handler is added for a source; StopListening
      /// runs after the last one is removed.
      /// </summary>
      protected override void StartListening(object source)
      {
        ((DelegateCommand<T>)source).InternalCanExecuteChanged += this.DeliverEvent;
      }


      protected override void StopListening(object source)
      {
        ((DelegateCommand<T>)source).InternalCanExecuteChanged -= this.DeliverEvent;
      }
    }

    #endregion
  }
}
