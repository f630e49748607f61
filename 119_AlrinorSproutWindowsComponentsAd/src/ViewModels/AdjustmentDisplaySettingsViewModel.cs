/*
 * Lets a settings dialog edit a working copy of the active project's adjustment settings and
 * commit it only on OK. Each constructor takes the working copy from the mediator, or a writable
 * clone of its defaults when it has no settings. It also subscribes to the mediator's Refreshed
 * event, which replaces the copy with a clone of the new settings. The property setters only
 * change the working copy and raise change notifications. OnOk pushes the copy into the mediator's
 * settings through Store, and OnCancel closes without storing.
 */
using System;
using System.Globalization;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Adjustment.Properties;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

using Alrinor.Sprout.Windows.Components.Adjustment;

namespace Alrinor.Sprout.Windows.Components.Adjustment.ViewModels
{
    
    /// <summary>
    /// 平差計算の表示設定。
    /// </summary>
    public sealed class AdjustmentDisplaySettingsViewModel : Screen, IHaveDisplayName
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Supplies the current settings, the default settings and the Refreshed event. It is
        /// assigned once in each constructor and is also the write target of Store.
        /// </summary>
        private readonly ActiveProjectSettingMediator<AdjustmentSettings> _adjustmentSettingMediator;

        /// <summary>
        /// Working copy that every bound property reads and writes. Update replaces it on each
        /// refresh, so edits that are not yet stored are lost when the mediator refreshes.
        /// </summary>
        private AdjustmentSettings _adjustmentSettings;

        /// <summary>
        /// インスタンスを生成する。
        /// </summary>
        public AdjustmentDisplaySettingsViewModel(
            ActiveProjectSettingMediator<AdjustmentSettings> adjustmentSettingMediator)
        {
            if (adjustmentSettingMediator == null)
            {
                throw new ArgumentNullException(nameof(adjustmentSettingMediator), string.Format(CultureInfo.InvariantCulture, ""));
            }

            _adjustmentSettingMediator = adjustmentSettingMediator;

            // This handler only makes the bindings reread their values. The subscription below is
            // the one that swaps in the refreshed settings.
            _adjustmentSettingMediator.Refreshed.Subscribe(
                (_, __) => Refresh()
            );

            // ActiveProjectSettingMediator がちゃんとしていれば、Settings がデフォルト値にならないはず。
            // でも、テストと互換性のため、Settings が null でないかチェックしている。
            if (_adjustmentSettingMediator.Settings == null)
            {
                // With no live settings this falls back to the defaults, and Store later writes
                // nothing because Settings is still null.
                _adjustmentSettings = _adjustmentSettingMediator.DefaultSettings.CreateWritableClone();
            }
            else
            {
                _adjustmentSettings = _adjustmentSettingMediator.Settings.GetWritableSettings();
            }

            _adjustmentSettingMediator.Refreshed.Subscribe(
                (_, args) => Update(args.Settings)
            );
            // Reuses the localized header as the screen title.
            DisplayName = Header;
        }

        /// <inheritdoc />
        public AdjustmentDisplaySettingsViewModel()
        {
            // Builds its own mediator that selects AdjustmentSettings from the perspective. Unlike
            // the other constructor, it does not set DisplayName and adds only the Update
            // subscription.
            _adjustmentSettingMediator = ActiveProjectSettingMediator.Create(perspective => perspective.AdjustmentSettings);

            if (_adjustmentSettingMediator.Settings == null)
            {
                _adjustmentSettings = _adjustmentSettingMediator.DefaultSettings.CreateWritableClone();
            }
            else
            {
                _adjustmentSettings = _adjustmentSettingMediator.Settings.GetWritableSettings();
            }

            _adjustmentSettingMediator.Refreshed.Subscribe(
                (_, args) => Update(args.Settings)
            );
        }

        /// <summary>
        /// ヘッダを表示する。
        /// </summary>
        public string Header
        {
            get { return Alrinor.Sprout.Windows.Components.Adjustment.Properties.Resources.AdjustmentParameterView_DisplaySettings_Header; }
        }

        /// <summary>
        /// 拘束付き平差計算を取得するか、設定する。
        /// </summary>
        public bool IsConstrainedAdjustment
        {
            // This property and IsWeightedConstrainedAdjustment are two views of one enum field.
            // True maps to RequireUnchangedKnownStations and false maps to Weighted.
            get { return _adjustmentSettings.KnownStationStochasticsKind == KnownStationStochasticsKind.RequireUnchangedKnownStations; }
            set
            {
                // The setter has no equality guard, so it raises notifications even when the value
                // is unchanged. For example, setting false stores Weighted, and
                // IsWeightedConstrainedAdjustment then reads true.
                _adjustmentSettings.KnownStationStochasticsKind = value
                    ? KnownStationStochasticsKind.RequireUnchangedKnownStations
                    : KnownStationStochasticsKind.Weighted;
                // One assignment flips both radio-style properties, so both must be notified or
                // the other option would show a stale state.
                NotifyOfPropertyChange(nameof(IsWeightedConstrainedAdjustment));
                NotifyOfPropertyChange(nameof(IsConstrainedAdjustment));
            }
        }

        /// <summary>
        /// 許容差付き拘束拘束付き平差計算を取得するか、設定する。
        /// </summary>
        public bool IsWeightedConstrainedAdjustment
        {
            get { return _adjustmentSettings.KnownStationStochasticsKind == KnownStationStochasticsKind.Weighted; }
            set
            {
                // This mirrors IsConstrainedAdjustment with the meaning reversed: true stores
                // Weighted and false stores RequireUnchangedKnownStations.
                _adjustmentSettings.KnownStationStochasticsKind = value
                    ? KnownStationStochasticsKind.Weighted
                    : KnownStationStochasticsKind.RequireUnchangedKnownStations;
                NotifyOfPropertyChange(nameof(IsConstrainedAdjustment));
                NotifyOfPropertyChange(nameof(IsWeightedConstrainedAdjustment));
            }
        }

        /// <summary>
        /// 反復計算の判定値を取得するか、設定する。
        /// </summary>
        public double IterationCriteria
        {
            get { return _adjustmentSettings.IterationCriteria; }
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike ==. Assigning NaN twice
                // therefore raises only one notification.
                if (value.Equals(_adjustmentSettings.IterationCriteria))
                {
                    return;
                }

                _adjustmentSettings.IterationCriteria = value;
                NotifyOfPropertyChange(nameof(IterationCriteria));
            }
        }

        /// <summary>
        /// 反復計算の最大値を取得するか、設定する。
        /// </summary>
        public int MaxNumberOfIterations
        {
            get { return _adjustmentSettings.MaxIterationCount; }
            set
            {
                // The same-value guard avoids raising a notification when a binding writes back an
                // unchanged count.
                if (value == _adjustmentSettings.MaxIterationCount)
                {
                    return;
                }

                _adjustmentSettings.MaxIterationCount = value;
                NotifyOfPropertyChange(nameof(MaxNumberOfIterations));
            }
        }

        /// <summary>
        /// 選択された平差計算の次元を取得するか、設定する。
        /// </summary>
        public DimensionKind SelectedAdjustmentDimension
        {
            get { return _adjustmentSettings.DimensionKind; }
            set
            {
                if (value == _adjustmentSettings.DimensionKind)
                {
                    return;
                }

                _adjustmentSettings.DimensionKind = value;
                NotifyOfPropertyChange(nameof(SelectedAdjustmentDimension));
            }
        }

        /// <summary>
        /// 平差計算時にデータベースに即時反映するかどうかを取得するか、設定する。
        /// </summary>
        public bool StoreResultsImmediatelyAfterComputing
        {
            get { return _adjustmentSettings.StoreResultsImmediately; }
            set
            {
                if (value == _adjustmentSettings.StoreResultsImmediately)
                {
                    return;
                }

                _adjustmentSettings.StoreResultsImmediately = value;
                NotifyOfPropertyChange(nameof(StoreResultsImmediatelyAfterComputing));
            }
        }

        /// <summary>
        /// キャンセルした場合の振る舞いを行う。
        /// </summary>
        public void OnCancel()
        {
            // Closes without calling Store, so the working copy is simply not written back.
            this.CloseScreen(false);
        }

        /// <summary>
        /// OKした場合の振る舞いを行う。
        /// </summary>
        public void OnOk()
        {
            // Store must run before closing, because the working copy exists only in this view
            // model.
            Store();
            this.CloseScreen(false);
        }

        /// <summary>
        /// データを保存する。
        /// </summary>
        private void Store()
        {
            // When the mediator has no live settings, the edits made on the default clone are not
            // written anywhere.
            if (_adjustmentSettingMediator.Settings != null)
            {
                _adjustmentSettingMediator.Settings.Update(_adjustmentSettings);
            }
        }
        
        private void Update(AdjustmentSettings settings)
        {
            // Takes a writable clone of the incoming settings as the new working copy. Refresh
            // then re-raises notifications for every property so the view shows the refreshed
            // values.
            _adjustmentSettings = settings.CreateWritableClone();
            Refresh();
        }
    }
}
