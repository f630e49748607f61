/*
 * Holds one grid column's saved layout (key, header, display position, visibility, width and its
 * unit) and moves it between a Telerik GridViewColumn and .NET runtime serialization. ReadColumn
 * copies a live column's state into the setting. GetObjectData writes each property under a name,
 * and the private constructor reads those names back. ColumnKey is the only property that checks
 * its value, so a setting made with the parameterless constructor has a null key until ReadColumn,
 * deserialization or a caller sets one.
 */
namespace Alrinor.Sprout.Windows.Components.GridConfiguration
{
   using System;
   using System.Runtime.Serialization;

   using Telerik.Windows.Controls;

   [Serializable]
   internal sealed class GridColumnSetting : ISerializable
   {
      #region Constants

      internal const double MinWidth = 20;

      #endregion

      #region Fields

      private string columnKey;
      private string header;
      private int position;
      private bool visible;
      private double? width;
      private GridViewLengthUnitType? widthUnitType;
      private bool useAutomaticVisibility;

      #endregion

      #region Constructors and Destructors

      public GridColumnSetting()
      {
      }

      /// <summary>
      /// Reads entries by name rather than in order, so the write order in GetObjectData does not
      /// matter. Unknown names are skipped, and a name that is absent leaves its field at the
      /// default; for example, a stream without UseAutomaticVisibility yields false.
      /// </summary>
      private GridColumnSetting(SerializationInfo info, StreamingContext context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         var enumerator = info.GetEnumerator();
         while (enumerator.MoveNext())
         {
            var entry = (SerializationEntry)enumerator.Current;
            var name = entry.Name;
            switch (name)
            {
               case "ColumnKey":
                  // Goes through the property setter, so a null or empty stored key throws
                  // ArgumentNullException here and the object is not created.
                  this.ColumnKey = (string)entry.Value;
                  break;
               case "Header":
                  this.Header = (string)entry.Value;
                  break;
               case "Position":
                  this.Position = Convert.ToInt32(entry.Value);
                  break;
               case "Visible":
                  this.Visible = Convert.ToBoolean(entry.Value);
                  break;
               case "Width":
                  this.Width = (double?)entry.Value;
                  break;
               case "WidthUnitType":
                  this.WidthUnitType = (GridViewLengthUnitType?)entry.Value;
                  break;
               case "UseAutomaticVisibility":
                  this.UseAutomaticVisibility = (bool)entry.Value;
                  break;
            }
         }
      }

      #endregion

      #region Public Properties

      public string ColumnKey
      {
         get
         {
            return this.columnKey;
         }

         // Rejects both null and empty strings and reports either one as ArgumentNullException.
         set
         {
            if (string.IsNullOrEmpty(value))
            {
               throw new ArgumentNullException("value");
            }

            this.columnKey = value;
         }
      }

      public string Header
      {
         get
         {
            return this.header;
         }

         set
         {
            this.header = value;
         }
      }

      public int Position
      {
         get
         {
            return this.position;
         }

         set
         {
            this.position = value;
         }
      }

      public bool Visible
      {
         get
         {
            return this.visible;
         }

         set
         {
            this.visible = value;
         }
      }

      public double? Width
      {
         get
         {
            return this.width;
         }

         set
         {
            this.width = value;
         }
      }

      public GridViewLengthUnitType? WidthUnitType
      {
         get
         {
            return this.widthUnitType;
         }

         set
         {
            this.widthUnitType = value;
         }
      }

      public bool UseAutomaticVisibility
      {
         get
         {
            return this.useAutomaticVisibility;
         }

         set
         {
            this.useAutomaticVisibility = value;
         }
      }

      #endregion
      #region Public Methods and Operators

      void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         // Writes every property, including a null Width or WidthUnitType, under the same names
         // the deserializing constructor switches on. Renaming a key here without renaming it
         // there drops that value on load.
         info.AddValue("ColumnKey", this.ColumnKey);
         info.AddValue("Position", this.Position);
         info.AddValue("Width", this.Width);
         info.AddValue("WidthUnitType", this.WidthUnitType);
         info.AddValue("Visible", this.Visible);
         info.AddValue("Header", this.Header);
         info.AddValue("UseAutomaticVisibility", this.UseAutomaticVisibility);
      }

      #endregion

      /// <summary>
      /// Captures a column's current state. When GetHideColumn reports the column as hidden, the
      /// method returns without touching any property, so earlier values stay.
      /// </summary>
      internal void ReadColumn(GridViewColumn column)
      {
         if (column == null)
         {
            throw new ArgumentNullException("column");
         }

         var hideColumn = StoreGridConfigurationBehavior.GetHideColumn(column);
         if (hideColumn)
         {
            return;
         }

         // An empty UniqueName makes the ColumnKey setter throw before any other property is set.
         this.ColumnKey = (string)column.UniqueName;
         this.Position = column.DisplayIndex;
         // Only pixel widths keep a number. A 120 pixel column stores Width 120 with Pixel, while
         // a star or auto column stores a null Width and keeps its unit type.
         if (column.Width.UnitType == GridViewLengthUnitType.Pixel)
         {
            this.Width = column.Width.Value;
         }
         else
         {
            this.Width = null;
         }

         this.WidthUnitType = column.Width.UnitType;
         this.Visible = column.IsVisible;
         // Convert.ToString turns a null header into an empty string and formats a non-string
         // header object with the current culture.
         this.Header = Convert.ToString(column.Header, System.Globalization.CultureInfo.CurrentCulture);
      }
   }
}
