/*
 * Wraps a ViewSetting that is fetched lazily from ViewSettingsManager under a string key, and
 * passes reads and writes of row height, detail and preview through to it. DetermineRowHeight
 * computes a new height from a size difference, and UpdateRowHeight stores that height.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Math;

    public class ViewSettingsCache
    {
        public const double DefaultHeight = 100d;

        /// <summary>
        /// Lazy, so the manager is consulted only on the first property or height access, not at
        /// construction.
        /// </summary>
        private readonly Lazy<ViewSetting> viewSetting;

        protected ViewSettingsCache()
            : base()
        {
            Lazy<ViewSetting> settingsCacheProvider() 
            {
                // The key is the runtime type's full name, so each subclass gets its own setting,
                // with ShowDetail defaulting to false.
                var viewSettingKeys = this.GetType().FullName;
                var showDetailDefault = false;
                
                return new Lazy<ViewSetting>(() => (ViewSetting)ViewSettingsManager.Instance.GetViewSetting(viewSettingKeys, showDetailDefault));
            }

            this.viewSetting = settingsCacheProvider();
        }

        /// <summary>
        /// Settings kept under the given key (the component parts' view caches name theirs), with
        /// the given ShowDetail default, fetched lazily on first access.
        /// </summary>
        public ViewSettingsCache(string viewSettingKey, bool showDetailDefault)
        {
            this.viewSetting = new Lazy<ViewSetting>(() => (ViewSetting)ViewSettingsManager.Instance.GetViewSetting(viewSettingKey, showDetailDefault));
        }
        
        public double RowHeight
        {
            get
            {
                return this.viewSetting.Value.RowHeight;
            }

            set
            {
                this.viewSetting.Value.RowHeight = value;
            }
        }

        public bool ShowDetail
        {
            get
            {
                return this.viewSetting.Value.ShowDetail;
            }

            set
            {
                this.viewSetting.Value.ShowDetail = value;
            }
        }

        public bool ShowPreview
        {
            get
            {
                return this.viewSetting.Value.ShowPreview;
            }

            set
            {
                this.viewSetting.Value.ShowPreview = value;
            }
        }

        public double DetermineRowHeight(double difference)
        {
            // A NaN or near-zero difference leaves the height unchanged.
            if(double.IsNaN(difference))
            {
                return this.RowHeight;
            }

            if (MathPrecision.AlmostZero(difference))
            {
                return this.RowHeight;
            }

            // Half the difference is applied, with DefaultHeight as the floor. Starting from 100,
            // a difference of 30 gives 115, while -60 gives 70, so 100 is returned.
            var rowheight = this.viewSetting.Value.RowHeight + difference / 2;

            return rowheight < ViewSettingsCache.DefaultHeight ? ViewSettingsCache.DefaultHeight : rowheight;
        }

        public void UpdateRowHeight(double difference)
        {
            // The result goes through the RowHeight setter, which writes it to the cached
            // ViewSetting object.
            this.RowHeight = this.DetermineRowHeight(difference);
        }
    }
}
