/*
 * Wraps one GridColumnSetting as an editable row. The constructor copies the setting into local
 * fields, and the bindable setters change only those fields and raise change notification. Commit
 * then writes the fields back onto the same setting object. The wrapped setting is untouched until
 * Commit runs, so dropping the view model drops the edits. When the column has an automatic
 * visibility source, Visible has three states, and null means the column follows that source.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
   using Caliburn.Micro;

   using Telerik.Windows.Controls;

   internal sealed class GridColumnSettingViewModel : PropertyChangedBase
   {
      #region Fields

      private readonly GridColumnSetting setting;
      /// <summary>
      /// Set once at construction. It decides, when Commit runs, whether a null Visible means
      /// automatic or hidden.
      /// </summary>
      private readonly bool hasAutomaticVisiblySource;
      private int position;
      private bool? visible;
      private int? width;

      #endregion

      #region Constructors

      /// <summary>
      /// Takes the setting's values for editing, the opposite of Commit: a pixel width as whole
      /// pixels (an automatic width as null), and null visibility when the column follows its
      /// automatic source.
      /// </summary>
      public GridColumnSettingViewModel(GridColumnSetting setting, bool hasAutomaticVisiblySource)
      {
         this.setting = setting;
         this.hasAutomaticVisiblySource = hasAutomaticVisiblySource;
         this.ColumnKey = setting.ColumnKey;
         this.Header = setting.Header;
         this.position = setting.Position;
         // Math.Round rounds halves to even, so 150.5 pixels becomes 150 and 151.5 becomes 152. A
         // Pixel unit with a null Width also gives null.
         this.width = setting.WidthUnitType == GridViewLengthUnitType.Pixel && setting.Width.HasValue
            ? (int?)System.Math.Round(setting.Width.Value)
            : null;
         this.visible = hasAutomaticVisiblySource && setting.UseAutomaticVisibility ? (bool?)null : setting.Visible;
      }

      #endregion

      #region Public Properties

      public string ColumnKey { get; private set; }

      public string Header { get; private set; }

      public int Position
      {
         get
         {
            return this.position;
         }

         set
         {
            // Equal values return early, so assigning the same value raises no change
            // notification; Visible and Width do the same.
            if (this.position == value)
            {
               return;
            }

            this.position = value;
            this.NotifyOfPropertyChange("Position");
         }
      }

      public bool? Visible
      {
         get
         {
            return this.visible;
         }

         set
         {
            if (this.visible == value)
            {
               return;
            }

            this.visible = value;
            this.NotifyOfPropertyChange("Visible");
         }
      }

      public bool HasAutomaticVisiblySource
      {
         get
         {
            return this.hasAutomaticVisiblySource;
         }
      }

      public int? Width
      {
         get
         {
            return this.width;
         }

         set
         {
            if (this.width == value)
            {
               return;
            }

            this.width = value;
            this.NotifyOfPropertyChange("Width");
         }
      }

      #endregion

      #region Public Methods and Operators

      public void Commit()
      {
         this.setting.ColumnKey = this.ColumnKey;
         this.setting.Header = this.Header;
         this.setting.Position = this.position;
         // A null width is saved as Auto, so clearing the width in the editor turns a pixel column
         // into an automatic one. A width of 150 is saved as 150.0 with unit Pixel.
         this.setting.Width = this.width.HasValue ? (double)this.width.GetValueOrDefault() : (double?)null;
         this.setting.WidthUnitType = this.width.HasValue ? GridViewLengthUnitType.Pixel : GridViewLengthUnitType.Auto;

         // With an automatic source, a set Visible pins the column, while null hands it back to
         // the source and leaves the stored Visible as it was. Without an automatic source, null
         // is saved as hidden.
         if (this.HasAutomaticVisiblySource)
         {
            if (this.visible.HasValue)
            {
               this.setting.UseAutomaticVisibility = false;
               this.setting.Visible = this.visible.Value;
            }
            else
            {
               this.setting.UseAutomaticVisibility = true;
            }
         }
         else
         {
            this.setting.UseAutomaticVisibility = false;
            this.setting.Visible = this.visible == true;
         }
      }

      #endregion
   }
}
