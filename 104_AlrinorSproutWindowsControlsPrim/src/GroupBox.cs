/*
 * A WPF headered group box whose template may supply a toggle button for expanding and collapsing
 * the content. OnApplyTemplate looks up that button and subscribes to its Checked and Unchecked
 * events, and both raise IsGroupBoxExpandedChanged. Expand, Collapse and IsGroupBoxExpanded all
 * work through the same button field. Until a template supplying the button has been applied,
 * Expand and Collapse do nothing, and IsGroupBoxExpanded falls back to the IsExpanded property.
 */
namespace Alrinor.Sprout.Windows.Controls.Primitives
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Automation.Peers;

	/// <summary>
	/// If a template omits this part, or gives it a type that is not a ToggleButton, the button
	/// field stays null and the control runs in its fallback mode.
	/// </summary>
	[TemplatePart(Name = "PART_ExpandCollapseButton", Type = typeof(ToggleButton))]
	public class GroupBox : HeaderedContentControl
	{
		public static readonly DependencyProperty FirstRowProperty;

		public static readonly DependencyProperty IsCollapsibleProperty;

		public static readonly DependencyProperty IsContentEnabledProperty;

		public static readonly DependencyProperty IsExpandedProperty;

		public static readonly DependencyProperty RightHeaderAreaProperty;

		public static readonly DependencyProperty UseContentEnableCheckBoxProperty;

		private ToggleButton button;

		/// <summary>
		/// Starts as a no-op delegate so the field is never null, because remove only takes out
		/// handlers added through the event; the handlers can therefore invoke it without a null
		/// check.
		/// </summary>
		private EventHandler isCollapsibleChanged = delegate (System.Object s, System.EventArgs e)
		{
		};

		private EventHandler isGroupBoxExpandedChanged = delegate (System.Object s, System.EventArgs e)
		{
		};

        public event EventHandler IsCollapsibleChanged
		{
			add
			{
				EventHandler eventHandler = this.isCollapsibleChanged;
				EventHandler eventHandler2;
				// Lock-free update: Combine builds a new delegate from the snapshot, and
				// CompareExchange stores it only if the field still holds that snapshot. If
				// another thread changed the field in the meantime, the returned value differs and
				// the loop retries with it.
				do
				{
					eventHandler2 = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.isCollapsibleChanged, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this.isCollapsibleChanged;
				EventHandler eventHandler2;
				// Same compare-and-retry loop as add, using Delegate.Remove instead; removing a
				// handler that was never added leaves the delegate unchanged.
				do
				{
					eventHandler2 = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.isCollapsibleChanged, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler);
				}
				while (eventHandler != eventHandler2);
			}
		}

        public event EventHandler IsGroupBoxExpandedChanged
		{
			add
			{
				EventHandler eventHandler = this.isGroupBoxExpandedChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.isGroupBoxExpandedChanged, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = this.isGroupBoxExpandedChanged;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.isGroupBoxExpandedChanged, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler);
				}
				while (eventHandler != eventHandler2);
			}
		}

        public FrameworkElement FirstRow
		{
			get
			{
				return (FrameworkElement)base.GetValue(GroupBox.FirstRowProperty);
			}
			set
			{
				base.SetValue(GroupBox.FirstRowProperty, value);
			}
		}

        public bool IsCollapsible
		{
			get
			{
				return (bool)base.GetValue(GroupBox.IsCollapsibleProperty);
			}
			set
			{
				base.SetValue(GroupBox.IsCollapsibleProperty, value);
			}
		}

        public bool IsContentEnabled
		{
			get
			{
				return (bool)base.GetValue(GroupBox.IsContentEnabledProperty);
			}
			set
			{
				base.SetValue(GroupBox.IsContentEnabledProperty, value);
			}
		}

        public bool IsExpanded
		{
			get
			{
				return (bool)base.GetValue(GroupBox.IsExpandedProperty);
			}
			set
			{
				base.SetValue(GroupBox.IsExpandedProperty, value);
			}
		}

        /// <summary>
        /// Reports the button state when it is known, so it can differ from IsExpanded, which
        /// Expand and Collapse never write.
        /// </summary>
        public bool IsGroupBoxExpanded
		{
			get
			{
				if (this.button != null)
				{
					bool? isChecked = this.button.IsChecked;
					// A three-state button can report null. For example, a null IsChecked on an
					// attached button makes this return IsExpanded.
					if (isChecked != null)
					{
						return isChecked.Value;
					}
				}
				return this.IsExpanded;
			}
		}

        public FrameworkElement RightHeaderArea
		{
			get
			{
				return (FrameworkElement)base.GetValue(GroupBox.RightHeaderAreaProperty);
			}
			set
			{
				base.SetValue(GroupBox.RightHeaderAreaProperty, value);
			}
		}

        public bool UseContentEnableCheckBox
		{
			get
			{
				return (bool)base.GetValue(GroupBox.UseContentEnableCheckBoxProperty);
			}
			set
			{
				base.SetValue(GroupBox.UseContentEnableCheckBoxProperty, value);
			}
		}

		/// <summary>
		/// Clearing IsChecked fires Unchecked only if the state actually changes; that in turn
		/// raises IsGroupBoxExpandedChanged.
		/// </summary>
		public void Collapse()
		{
			if (this.button != null)
			{
				this.button.IsChecked = new bool?(false);
			}
		}

		public void Expand()
		{
			if (this.button != null)
			{
				this.button.IsChecked = new bool?(true);
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The as cast yields null for a part of the wrong type instead of throwing.
			this.button = (base.GetTemplateChild("PART_ExpandCollapseButton") as ToggleButton);
			if (this.button != null)
			{
				this.button.Checked  += this.ButtonChecked;
				this.button.Unchecked  += this.ButtonUnchecked;
			}
		}

		/// <summary>
		/// Static signature required for a dependency property change callback; it forwards to the
		/// instance overload.
		/// </summary>
		private static void OnIsCollapsibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GroupBox)d).OnIsCollapsibleChanged(e);
		}

		private void ButtonChecked(object sender, RoutedEventArgs e)
		{
			// Both handlers raise the same event without carrying the new state, so listeners read
			// IsGroupBoxExpanded to learn it.
			this.isGroupBoxExpandedChanged(this, System.EventArgs.Empty);
		}

		private void ButtonUnchecked(object sender, RoutedEventArgs e)
		{
			this.isGroupBoxExpandedChanged(this, System.EventArgs.Empty);
		}

		private void OnIsCollapsibleChanged(DependencyPropertyChangedEventArgs e)
		{
			this.isCollapsibleChanged(this, System.EventArgs.Empty);
		}
	}
}
