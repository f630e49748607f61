/*
 * A WPF control that shows up to seven name/value pairs as rows of a grid. The constructor builds
 * the seven rows once, with a bold name text block in column 0 and a value text block in column 2,
 * and keeps them in two parallel lists. Setting the Details dependency property then fills those
 * same text blocks from the new array. No rows are created or removed after construction.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// Interaction logic for DetailControl.xaml.
    /// </summary>
    public partial class DetailControl
    {
        /// <summary>
        /// Parallel to valueBoxes: entry i holds the name cell of grid row i.
        /// </summary>
        private List<TextBlock> nameBoxes;

        private List<TextBlock> valueBoxes;

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailControl"/> class.
        /// </summary>
        public DetailControl()
        {
            InitializeComponent();
            // Rows must exist before Details can change, since PropertyChangedInternal indexes
            // both lists without checking.
            CreateRows();
        }

        /// <summary>
        /// Gets or sets the detail.
        /// </summary>
        /// <value>The detail.</value>
        public Detail[] Details
        {
            get { return (Detail[])GetValue(DetailsProperty); }
            set { SetValue(DetailsProperty, value); }
        }

        /// <summary>
        /// The details property
        /// </summary>
        public static readonly DependencyProperty DetailsProperty =
            DependencyProperty.Register("Details", typeof(Detail[]), typeof(DetailControl), new PropertyMetadata(null, PropertyChanged));

        /// <summary>
        /// PropertyMetadata needs a static callback, so this forwards the change to the instance
        /// that raised it.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DetailControl)d).PropertyChangedInternal(e);

        private void CreateRows()
        {
            grid.Children.Clear();
            this.nameBoxes = new List<TextBlock>();
            this.valueBoxes = new List<TextBlock>();

            int num = 0;
            TextBlock element1;
            TextBlock element2;
            // Builds exactly seven rows, indices 0 to 6, and this count must match the loop bound
            // in PropertyChangedInternal. Column 1 stays empty between names and values.
            do
            {
                grid.RowDefinitions.Add(new RowDefinition());

                element1 = new TextBlock();
                element1.FontWeight = FontWeights.Bold;
                element1.MinHeight = 15.0;
                Grid.SetRow(element1, num);
                Grid.SetColumn(element1, 0);

                element2 = new TextBlock();
                element2.TextWrapping = TextWrapping.NoWrap;
                element2.MinHeight = 15.0;
                Grid.SetRow(element2, num);
                Grid.SetColumn(element2, 2);

                grid.Children.Add(element1);
                grid.Children.Add(element2);
                nameBoxes.Add(element1);
                valueBoxes.Add(element2);
                ++num;
            }
            while (num < 7);
        }

        private void PropertyChangedInternal(DependencyPropertyChangedEventArgs e)
        {
            Detail[] newValue = (Detail[])e.NewValue;
            // Walks all seven rows so that rows beyond the new array are blanked. A three-item
            // array fills rows 0 to 2 and clears rows 3 to 6. Items past index 6 are not shown,
            // and a null array clears every row.
            for (int index = 0; index < 7; ++index)
            {
                if (newValue != null && index < newValue.Length)
                {
                    Detail detail = newValue[index];
                    this.nameBoxes[index].Text = detail.Name;
                    this.valueBoxes[index].Text = detail.Value;
                }
                else
                {
                    this.nameBoxes[index].Text = string.Empty;
                    this.valueBoxes[index].Text = string.Empty;
                }
            }
        }
    }
}
