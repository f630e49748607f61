/*
 * Declares the contract for a presenter that shows an entity, described by Type, in a property
 * grid item. A presenter reports which actions and buttons are available and supplies property
 * definitions and command bindings. It turns pending edits into operations and answers
 * model-changed, catalog-changed and operation-executed notifications. The interface sets no call
 * order for Initialize, Attach, Detach and Uninitialize.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal interface IEntityPresenter
	{
		Type Type { get; }

		bool CanApply { get; }

		bool CanCreate { get; }

		bool CanConvert { get; }

		string ApplyButtonText { get; }

		string CancelButtonText { get; }

		bool IsSelectionRefreshRequired { get; }

		bool IsApplyButtonVisible { get; }

		bool IsCancelButtonVisible { get; }

		/// <summary>
		/// False vetoes a cancel of the grid (the grid then keeps the presented object).
		/// </summary>
		bool CanCancel { get; }

		/// <summary>
		/// Receives the grid item to present and two separate mode flags, one for creating and one
		/// for converting an object.
		/// </summary>
		void Initialize(PropertyGridItem propertyGridItem, bool isCreateObjectMode, bool isConvertObjectMode);

		void Attach();

		void Detach();

		void Uninitialize();

		/// <summary>
		/// Results come back through callbacks rather than a return value: one receives create
		/// operations and the other modify operations. ignoreValidation asks for an apply that
		/// skips validation.
		/// </summary>
		void Apply(bool ignoreValidation, Action<IOperation> createOperationCallback, Action<IOperation> modifyOperationCallback);

		System.Collections.Generic.ICollection<Operation> ApplyModifications();

		bool IsModified();

		bool CanHandleModelChanged(ModelChangedEventArgs message);

		bool CanHandleGlobalCatalogChanged(GlobalCatalogChangedEventArgs message);

		void OnOperationExecuted(IOperation operation);

		IEnumerable<CommandBinding> GetCommandBindings();

		bool CanOpenPropertyFlyout(string parameter);

		Operation CreateOperation();

		bool CanPresentItem(PropertyGridItem item);

		IList<PropertyDefinition> GetPropertyDefinitions();

		void RaiseDefinitionLostFocus(PropertyDefinition currentProperty);

		void FilterProperties();

		EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective);

		void HandleAcceptedFlyout(string flyoutId, object flyoutViewModel);
	}
}
