namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Data;

	using Telerik.Windows.Controls;
	using Telerik.Windows.Controls.GridView;

	using Alrinor.Sprout.Configuration;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Persistence;
	using Alrinor.Sprout.Persistence.Settings;
	using Alrinor.Sprout.Utility.Events;

	/// <summary>
	/// The unit aware base column.
	/// </summary>
	public abstract class UnitAwareBaseColumn : GridViewBoundColumnBase,
		IWeakEventListener<SettingsSavedEventArgs<ProjectSettings>>,
		IWeakEventListener<ProjectActivatedEventArgs>,
		IWeakEventListener<ProjectDeactivatingEventArgs>
	{
		#region Fields

		/// <summary>
		/// Identifies the <see cref="MemberPath"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MemberPathProperty =
			DependencyProperty.Register(
				"MemberPath",
				typeof(PropertyPath),
				typeof(UnitAwareBaseColumn),
				new UIPropertyMetadata(OnMemberPathPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="ShowUnitInHeader"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowUnitInHeaderProperty =
			DependencyProperty.Register(
				"ShowUnitInHeader",
				typeof(bool),
				typeof(UnitAwareBaseColumn),
				new PropertyMetadata(false, OnMemberPathPropertyChanged));

		/// <summary>
		/// Holds the session this column listens to; the constructor subscribes to its saved,
		/// activated and deactivating event proxies as a weak listener.
		/// </summary>
		private readonly Session session;

		/// <summary>
		/// Replaced on every call to SetValueBinding, so it always holds the unit and precision
		/// read for the cell element created most recently.
		/// </summary>
		private UnitConverterParameter unitConverterParameter;

		/// <summary>
		/// Stays null until MemberPath or ShowUnitInHeader changes, because only that callback
		/// builds the binding; cells created before then get a null binding.
		/// </summary>
		private Binding valueBinding;

		#endregion


		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UnitAwareBaseColumn"/> class.
		/// </summary>
		protected UnitAwareBaseColumn()
		{
			// The proxies below forward the session's events to the Listen overloads, so the
			// session has to be obtained and registered before they are wired.
			this.session = Session.GetSession(this);
			this.session.ForceRegisterOnActiveContext();
			// Registered as a weak listener so that the session does not keep a removed column
			// alive.
			this.session.SavedEventProxy.SetWeakEventListener(this);
			this.session.ActivatedEventProxy.SetWeakEventListener(this);
			this.session.DeactivatingEventProxy.SetWeakEventListener(this);
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// Gets or sets the member path.
		/// </summary>
		public PropertyPath MemberPath
		{
			get
			{
				return (PropertyPath)GetValue(MemberPathProperty);
			}

			set
			{
				SetValue(MemberPathProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether show unit in header.
		/// </summary>
		public bool ShowUnitInHeader
		{
			get
			{
				return (bool)GetValue(ShowUnitInHeaderProperty);
			}

			set
			{
				SetValue(ShowUnitInHeaderProperty, value);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the unit converter paramter.
		/// </summary>
		protected UnitConverterParameter UnitConverterParamter
		{
			get
			{
				return this.unitConverterParameter;
			}
		}

		/// <summary>
		/// Gets or sets the value binding.
		/// </summary>
		protected Binding ValueBinding
		{
			get
			{
				return this.valueBinding;
			}

			set
			{
				this.valueBinding = value;
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Initially displayed UI element in edit mode by default it is same as <see cref="UnitAwareBaseColumn.CreateCellElement"/>. Override to provide your own.
		/// </summary>
		/// <param name="cell">Currently edited cell.</param>		
		/// <param name="dataItem">Currently edited dataItem.</param>
		/// <returns>FrameworkElement to display in edit mode.</returns>
		public override FrameworkElement CreateCellEditElement(
			GridViewCell cell,
			object dataItem)
		{
			UnitAwareBaseControl unitAwareBaseControl = new UnitAwareBaseControl();
			unitAwareBaseControl.CellHorizontalAlignment = HorizontalAlignment.Stretch;
			unitAwareBaseControl.SetInEditMode();

			// Edit and display elements share the same binding, converter parameter and converter,
			// so edited values are read and written in the same unit as they are shown.
			this.SetValueBinding(unitAwareBaseControl);

			return unitAwareBaseControl;
		}

		/// <summary>
		/// Gets an UI element, that visualizes the cell. Override the method to provide your own.
		/// </summary>
		/// <param name="cell">Cell in need of visual element.</param>
		/// <param name="dataItem">The dataItem of the containing this cell.</param>
		/// <returns>The visual element the given cell should have.</returns>
		public override FrameworkElement CreateCellElement(
			GridViewCell cell,
			object dataItem)
		{
			var unitAwareBaseControl = new UnitAwareBaseControl();
			unitAwareBaseControl.CellHorizontalAlignment = cell.HorizontalContentAlignment;

			this.SetValueBinding(unitAwareBaseControl);

			return unitAwareBaseControl;
		}

		/// <summary>
		/// Gets the new value from the editor provided and passed as parameter. Override it to provide your own implementation.
		/// </summary>		          
		/// <param name="editor">The editor UI from which the value will be extracted.</param>
		/// <returns>The new value that will be used to commit the edit.</returns>
		public override object GetNewValueFromEditor(
			object editor)
		{
			var unitAwareBaseControl = (UnitAwareBaseControl)editor;
			object value = unitAwareBaseControl.Value;

			// When the editor holds text, the bound converter turns it back into a number, so the
			// commit receives a double rather than the displayed string.
			if (value is string)
			{
				// try to return the underlying value, when the editor is activated after the user clicked on it
				// not after the user typed a value in the textbox (this is due to the fact that this method
				// is called twice)
				BindingExpression beValue = unitAwareBaseControl.GetBindingExpression(UnitAwareBaseControl.ValueProperty);
				if (beValue != null &&
					beValue.ParentBinding != null)
				{
					Binding parentBinding = beValue.ParentBinding;
					// The converter parameter is read from the control rather than from this
					// column, so the unit and digits are those the control was created with.
					value = parentBinding.Converter.ConvertBack(
						unitAwareBaseControl.Value,
						null,
						unitAwareBaseControl.ConverterParameter,
						null);
				}
			}

			return value;
		}

		/// <summary>
		/// The listen.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="message">
		/// The message.
		/// </param>
		public void Listen(object sender, ProjectActivatedEventArgs message)
		{
			this.ForceUpdate();
		}

		/// <summary>
		/// The listen.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="message">
		/// The message.
		/// </param>
		public void Listen(object sender, ProjectDeactivatingEventArgs message)
		{
			// Before a project is deactivated the session registers again on the active context,
			// so the events that follow come from the project that becomes active next.
			this.session.ForceRegisterOnActiveContext();
		}

		/// <summary>
		/// The listen.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="message">
		/// The message.
		/// </param>
		public void Listen(object sender, SettingsSavedEventArgs<ProjectSettings> message)
		{
			// Settings saved for other projects are ignored; only a save for this session's
			// project causes a refresh.
			if (!message.Owner.Equals(this.session.GetProject()))
			{
				return;
			}

			this.ForceUpdate();
		}

		#endregion

		#region Methods

		/// <summary>
		/// The on member path changed.
		/// </summary>
		/// <param name="d">
		/// The d.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private static void OnMemberPathPropertyChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			var me = d as UnitAwareBaseColumn;
			if (me == null)
			{
				return;
			}

			// A new TwoWay binding is created on every change, so edits are written back through
			// MemberPath; elements that already exist keep the old binding.
			me.valueBinding = new Binding { Path = me.MemberPath, Mode = BindingMode.TwoWay };
			// A change to the header is raised so the unit text in the header is shown again.
			me.OnPropertyChanged("Header");
		}

		/// <summary>
		/// The session_ saved event proxy.
		/// </summary>
		/// <param name="message">
		/// The message.
		/// </param>
		private void SessionContext_SavedEventProxy(ProjectSettings message)
		{
			if (!message.Equals(this.session.GetProject()))
			{
				return;
			}

			this.ForceUpdate();
		}

		/// <summary>
		/// The set value binding.
		/// </summary>
		/// <param name="unitAwareBaseControl">
		/// The unit aware base control.
		/// </param>
		protected void SetValueBinding(UnitAwareBaseControl unitAwareBaseControl)
		{
			unitAwareBaseControl.SetBinding(UnitAwareBaseControl.ValueProperty, this.valueBinding);
			// The unit and precision are read from the project again for each new element, so
			// cells created after a settings change show the new values.
			this.unitConverterParameter = new UnitConverterParameter(
				this.GetUnit(this.session.GetProject()),
				this.GetPrecision(this.session.GetProject()),
				false,
				false);
			// Bound through Source rather than assigned, so the control reads the parameter as a
			// binding value.
			unitAwareBaseControl.SetBinding(UnitAwareBaseControl.ConverterParameterProperty, new Binding { Source = this.unitConverterParameter });

			unitAwareBaseControl.Converter = this.GetValueConverter();
		}

		#endregion

		/// <summary>
		/// The get value converter.
		/// </summary>
		/// <returns>
		/// The <see cref="IValueConverter"/>.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Design",
			"CA1024:UsePropertiesWhereAppropriate",
			Justification = "Reviewed. Suppression is OK here.")]
		protected abstract IValueConverter GetValueConverter();
	}
}
