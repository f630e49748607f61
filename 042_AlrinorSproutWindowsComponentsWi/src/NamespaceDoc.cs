namespace Alrinor.Sprout.Windows.Components.Wizards {
  #region Namespace Documentation
  
  /// <summary>
  /// Holds no members; it exists so documentation tools have a type to attach this namespace's
  /// description to.
  /// </summary>
  class NamespaceDoc { // dummy class for namespace documentation generation
  }

  #endregion
}
