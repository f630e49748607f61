/*
 * Holds one node of a flyout tree: label, image key, optional tooltip, the entity behind it and
 * its own list of child nodes. A node is built from an entity, using the label and image key of
 * its metadata representation, or from a domain item view model, which also gives the tooltip and
 * is kept. Leaf constructors pass an empty array as children.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Flyouts;

public sealed class FlyoutTreeItem
{
	private List<FlyoutTreeItem> _children;

	private readonly DomainItemViewModel _domainItemViewModel;

	private IEntity _entity;

	private string _imageKey;

	private string _label;

	private string _toolTip;

	public List<FlyoutTreeItem> Children
	{
		get
		{
			return _children;
		}
		private set
		{
			_children = value;
		}
	}

	public DomainItemViewModel DomainItemViewModel => _domainItemViewModel;

	public IEntity Entity
	{
		get
		{
			return _entity;
		}
		private set
		{
			_entity = value;
		}
	}

	public string ImageKey
	{
		get
		{
			return _imageKey;
		}
		private set
		{
			_imageKey = value;
		}
	}

	public string Label
	{
		get
		{
			return _label;
		}
		set
		{
			_label = value;
		}
	}

	public string NameForFiltering
	{
		get
		{
			if (Label == null)
			{
				return Label;
			}
			// Cuts the label at its last '(', so "Wall A (3)" filters as "Wall A " with the
			// trailing space kept; a null label stays null.
			int index = Label.LastIndexOf('(');
			if (index > -1)
			{
				return Label.Substring(0, index);
			}
			return Label;
		}
	}

	public string ToolTip
	{
		get
		{
			return _toolTip;
		}
		set
		{
			_toolTip = value;
		}
	}

	public FlyoutTreeItem(IEntity entity, IEnumerable<FlyoutTreeItem> children)
	{
		Entity = entity;
		// The cast throws if the entity does not implement IMetadataProvider; on this path ToolTip
		// and DomainItemViewModel stay null.
		EntityRepresentation entityRepresentation = ((IMetadataProvider)entity).Representation();
		Label = entityRepresentation.Label;
		ImageKey = entityRepresentation.ImageKey;
		// Copies the sequence, so later changes to the caller's collection don't reach this node;
		// a null sequence throws.
		Children = new List<FlyoutTreeItem>(children);
	}

	/// <summary>
	/// A leaf item of the entity, without children.
	/// </summary>
	public FlyoutTreeItem(IEntity entity)
		: this(entity, new FlyoutTreeItem[0])
	{
	}

	public FlyoutTreeItem(DomainItemViewModel domainItemViewModel, IEnumerable<FlyoutTreeItem> children)
	{
		// The view model's values are read once here and are not refreshed if it changes later.
		_domainItemViewModel = domainItemViewModel ?? throw new ArgumentNullException("domainItemViewModel");
		Entity = domainItemViewModel.Entity;
		Label = domainItemViewModel.Name;
		ImageKey = domainItemViewModel.ImageKey;
		ToolTip = domainItemViewModel.ToolTip;
		Children = new List<FlyoutTreeItem>(children);
	}

	/// <summary>
	/// A leaf item of the view model, without children.
	/// </summary>
	public FlyoutTreeItem(DomainItemViewModel domainItemViewModel)
		: this(domainItemViewModel, new FlyoutTreeItem[0])
	{
	}

	public override string ToString()
	{
		return Label;
	}
}
