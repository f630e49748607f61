/*
 * Holds a tool state's named parameters and links changes to them back to the owning MouseTool.
 * Subclasses register values with AddParameter, which stores them in a Parameters collection a
 * property grid can show, and read them back with GetParameter. ParamChange asks the overridable
 * OnParameterChange whether a change needs the owner reset.
 */
using System.Reflection;

namespace SelviZa.CloudWorx.UIFramework.Tools
{
    //
    // ToolState -- base class for all tools states
    //
    [Obfuscation(Exclude= true, ApplyToMembers=true)]
    public class ToolState
    {
        private MouseTool _Owner;

        //
        // Parameter callback
        //
        internal delegate void ParamChangeCallback(string name);

        //
        // Return an enumeration of the named parameters, if any
        //
        internal Parameters NamedParameters
        {
            get {return _Parameters; }
        }

        #region Properties
        
        public MouseTool OwnerTool
        {
            get { return _Owner; }
            internal set { _Owner = value; }
        }

        #endregion
        
        internal void ParamChange(string name)
        {
            // OwnerTool must be set before any change for which OnParameterChange returns true,
            // because the reset is called on it.
            if (OnParameterChange(name))
                _Owner.Reset();
        }
        
        #region Methods

        //
        // Parameter change notification callback; resets owning tool
        // if the implementation returns true
        //
        public virtual bool OnParameterChange(string name)
        {            
            // The default returns false, so a change resets the tool only when a subclass
            // overrides this.
            return false;
        }

        //
        // Return a named parameter, if any
        //
        public object GetParameter(string name)
        {
            // Returns null for a name that was never added.
            Parameter parameter = _Parameters[name];
            if (parameter != null)
                return parameter.Value;

            return null;
        }

        //
        // Add a named paramter
        //
        public void AddParameter(string name, object value)
        {
             // Throws ArgumentException for an unsupported value type; a name that is already
             // present is replaced.
             Parameter param = new Parameter(name, value);
             _Parameters.Add(param);
        }

        public void AddParameter(string name, object value, bool isReadOnly)
        {
             Parameter param = new Parameter(name, value);
             param.ReadOnly = isReadOnly;
             _Parameters.Add(param);
        }

        public void AddParameter(string name, object value, bool isReadOnly, string category, string description)
        {
             Parameter param = new Parameter(name, value, category, description);
             param.ReadOnly = isReadOnly;
             _Parameters.Add(param);
        }

        #endregion

        private readonly Parameters _Parameters = new Parameters();
    }
}
