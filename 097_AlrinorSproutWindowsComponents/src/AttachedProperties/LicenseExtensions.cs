/*
 * Turns license gating on and off for the buttons of a Telerik ribbon group through one attached
 * flag. Changing the flag creates or reuses one hidden helper object per group. That object is
 * stored in a private attached property and keeps each button's command and screen-tip
 * description. It then either restores those or disables ribbon buttons and appends a license
 * notice to their descriptions. The helper also reapplies this on the group's Initialized and
 * Loaded events, so buttons that join the tree after the flag was set are still handled.
 */
namespace Alrinor.Sprout.Windows.Components.AttachedProperties
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interactivity;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Windows.Components.Properties;

    using Telerik.Windows.Controls;

    public abstract class LicenseExtensions
    {
        /// <summary>
        /// Defaults to false. WPF raises the change callback only when the value actually changes,
        /// so setting false on a fresh group creates no helper and touches no buttons.
        /// </summary>
        public static readonly DependencyProperty LicenseEnabledProperty = DependencyProperty.RegisterAttached("LicenseEnabled", typeof(bool), typeof(LicenseExtensions), new PropertyMetadata(false, OnLicenseEnabledChanged));

        /// <summary>
        /// No metadata is given, so buttons default to false and take part in gating. Setting it to
        /// true excludes a button from both disabling and tooltip changes.
        /// </summary>
        public static readonly DependencyProperty IgnoreLicenseProperty = DependencyProperty.RegisterAttached("IgnoreLicense", typeof(bool), typeof(LicenseExtensions));

        /// <summary>
        /// Holds the helper for each group, so its stored originals and event subscriptions survive
        /// repeated toggles instead of being rebuilt.
        /// </summary>
        private static readonly DependencyProperty BagProperty = DependencyProperty.RegisterAttached("BagProperty", typeof(LicenseExtensionItemBag), typeof(LicenseExtensions));

        public static bool GetIgnoreLicense(RadButton element)
        {
            return (bool)element.GetValue(IgnoreLicenseProperty);
        }

        public static bool GetLicenseEnabled(RadRibbonGroup element)
        {
            return (bool)element.GetValue(LicenseEnabledProperty);
        }

        public static void SetIgnoreLicense(RadRibbonButton element, bool value)
        {
            element.SetValue(IgnoreLicenseProperty, value);
        }

        public static void SetLicenseEnabled(RadRibbonGroup element, bool value)
        {
            element.SetValue(LicenseEnabledProperty, value);
        }

        private static void OnLicenseEnabledChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            // Throws InvalidCastException if the property is set on anything other than a
            // RadRibbonGroup.
            var group = (RadRibbonGroup)d;

            var bag = (LicenseExtensionItemBag)((DependencyObject)d).GetValue(BagProperty);

            // The helper is created only once per group, and its constructor subscribes to
            // Initialized and Loaded, so repeated toggles add no duplicate handlers.
            if (bag == null)
            {
                bag = new LicenseExtensionItemBag(group);
                ((DependencyObject)d).SetValue(BagProperty, bag);
            }

            bag.IsEnabled = (bool)e.NewValue;
            bag.SetButtonIsEnabled();
        }

        /// <summary>
        /// Keeps the per-button state that gating needs. All three dictionaries are keyed by the
        /// button instance.
        /// </summary>
        private sealed class LicenseExtensionItemBag
        {
            private readonly object group;

            private readonly Dictionary<RadButton, ICommand> licensedCommands;

            private readonly Dictionary<RadButton, string> licensedScreenText;

            private readonly object needLicenseText;

            private readonly Dictionary<RadButton, string> notLicensedScreenText;

            /// <summary>
            /// True means the license is valid and buttons are shown in their normal state.
            /// </summary>
            private bool isEnabled;

            public LicenseExtensionItemBag(RadRibbonGroup group)
            {
                this.group = group;
                this.licensedCommands = new Dictionary<RadButton, ICommand>();
                this.licensedScreenText = new Dictionary<RadButton, string>();
                // The notice text is read from resources once, when the helper is created.
                this.needLicenseText = Resources.YouNeedAnAdditionallLicenseForThisFeature;
                this.notLicensedScreenText = new Dictionary<RadButton, string>();
                group.Initialized += this.OnInitialized;
                group.Loaded += this.OnLoaded;
            }

            public bool IsEnabled
            {
                get
                {
                    return this.isEnabled;
                }

                set
                {
                    this.isEnabled = value;
                }
            }

            public void SetButtonIsEnabled()
            {
                // Only buttons that are already descendants of the group are visited. Buttons that
                // are not yet in the tree are handled when Initialized or Loaded runs this method
                // again.
                foreach (var button in ((DependencyObject)this.group).ChildrenOfType<RadButton>())
                {
                    if (GetIgnoreLicense(button))
                    {
                        continue;
                    }

                    // Only RadRibbonButton instances have their Command and IsEnabled changed.
                    // Other RadButtons receive only the tooltip change.
                    var canBeExecuted = button is RadRibbonButton;

                    var command = this.licensedCommands.GetOrAdd(button, r => r.Command);

                    // select original tooltip text (without "Additional license required")
                    var originalDescription = this.licensedScreenText.GetOrAdd(button, ScreenTip.GetDescription);

                    // A description such as "Opens report" becomes "Opens report", a blank line,
                    // then the notice text. A null or empty description stays as it is, so buttons
                    // without a tooltip get no notice.
                    var notLicensedDescription = this.notLicensedScreenText.GetOrAdd(button, r => string.IsNullOrEmpty(originalDescription) ? originalDescription : originalDescription + Environment.NewLine + Environment.NewLine + this.needLicenseText);

                    // if License is valid, then set the button to its original state
                    if (this.IsEnabled)
                    {
                        if (canBeExecuted)
                        {
                            button.Command = command;
                            button.IsEnabled = true;
                        }

                        if (!string.IsNullOrEmpty(originalDescription))
                        {
                            ScreenTip.SetDescription(button, originalDescription);
                        }

                        continue;
                    }

                    // license is invalid
                    if (canBeExecuted)
                    {
                        // Removing the command as well as disabling the button keeps the button
                        // from running it. The stored command is put back on the next licensed
                        // pass.
                        button.Command = null;
                        button.IsEnabled = false;
                    }

                    // if the button has a description, add the text "Additional license required" below it
                    if (!string.IsNullOrEmpty(originalDescription))
                    {
                        ScreenTip.SetDescription(button, notLicensedDescription);
                    }
                }
            }

            /// <summary>
            /// Reapplies the current state once the group is initialized.
            /// </summary>
            private void OnInitialized(object sender, EventArgs e)
            {
                this.SetButtonIsEnabled();
            }

            private void OnLoaded(object sender, RoutedEventArgs e)
            {
                this.SetButtonIsEnabled();
            }
        }
    }
}
