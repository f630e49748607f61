using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Class that maps GUIDs to serializable classes.
	/// </summary>
	public class BinarySchemas : IBinarySchemas
	{
		/// <summary>
		/// The schemas of a wrapped IBinarySchemas, if any.
		/// </summary>
		private readonly IBinarySchemas _WrappedSchemas;

        /// <summary>
        /// The lookup table of schema to serializable class.
        /// </summary>
        private readonly IDictionary<Guid, Type> _SchemaMap = new Dictionary<Guid, Type>();

        /// <summary>
        /// Constructor with a wrapped set of schemas.
        /// </summary>
        /// <param name="parent">Wrapped set of schemas; generally node specific.</param>
        public BinarySchemas(IBinarySchemas parent)
		{
			// A null parent means only this instance's own mappings are searched.
			_WrappedSchemas = parent;
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public BinarySchemas()
            :this(null)
        {
        }

        /// <summary>
        /// Add a mapping from a schema identifier to a concrete serializable type.
        /// </summary>
        /// <param name="schema">The schema ID.</param>
        /// <param name="type">The concrete serializable type.</param>
        public void Add(Guid schema, Type type)
        {
            // Dictionary.Add throws when the GUID is already mapped; an existing mapping is never
            // replaced.
            _SchemaMap.Add(schema, type);
        }

        /// <summary>
        /// Gets the type of the class that was used to serialize the object with the given GUID.
        /// The wrapped schemas are searched first, then this instance's own mappings.
        /// </summary>
        /// <param name="schema">The GUID that represents a serializable class.</param>
        /// <returns>The type of the concrete serializable type.</returns>
        public Type getType(Guid schema)
        {
            Type retVal = null;

            if (_WrappedSchemas != null)
            {
				// The wrapped schemas win: a GUID that the parent maps hides any local mapping for
				// the same GUID.
				retVal = _WrappedSchemas.getType(schema);
            }

            if (retVal == null)
            {
                // When neither source has the GUID, TryGetValue leaves retVal as null, and null is
                // returned instead of an exception.
                _SchemaMap.TryGetValue(schema, out retVal);
            }
            return retVal;
        }
	}
}
