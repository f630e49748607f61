namespace Alrinor.Sprout.Geomatics.Contracts
{
    using System;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geometry.Contracts;

    /// <summary>
    /// Combines a position with the data source
    /// that was used to create this position.
    /// </summary>
    public sealed class DataSourcedPosition
    {
        private IDataSource dataSource;
        private IPosition position;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourcedPosition" />
        /// class, using the specified data source and position.
        /// </summary>
        /// <param name="dataSource">A data source.</param>
        /// <param name="position">A position.</param>
        public DataSourcedPosition(
            IDataSource dataSource,
            IPosition position)
        {
            // Either argument may be null. Nothing here checks them, so later readers of
            // DataSource and Position must allow for null.
            this.DataSource = dataSource;
            this.Position = position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSourcedPosition" />
        /// class, using the specified point.
        /// </summary>
        /// <param name="point">A point.</param>
        /// <exception cref="ArgumentNullException">point is null.</exception>
        public DataSourcedPosition(IPoint3 point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            // A technical point is checked first because it carries its own data source. The
            // generic IPosition path below would lose that source.
            if (point is ITechnicalPoint validPosition)
            {
                this.DataSource = validPosition.DataSource;
                // This is a direct cast, not "as". If the technical point's position does not
                // implement IPosition, it throws InvalidCastException rather than yielding null.
                this.Position = (IPosition)validPosition.Position;
                return;
            }

            // From here on the DataSource is never assigned, so points that are not technical
            // points leave it null.
            var position = point as IPosition;

            // A point that is not a position is placed in the local grid
            if (position == null)
            {
                // Only the coordinates of the point are kept. They are wrapped with the local grid
                // reference system, because no other system is known for a bare point.
                position = new Position(CoordinateReferenceSystem.LocalGrid, point);
            }

            this.Position = position;
        }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        public IDataSource DataSource { get => this.dataSource; set => this.dataSource = value; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public IPosition Position { get => this.position; set => this.position = value; }
    }
}
