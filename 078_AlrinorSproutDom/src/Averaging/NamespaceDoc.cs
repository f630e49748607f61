namespace Alrinor.Sprout.Dom.Averaging
{
  /// <summary>Contains classes necessary for averaging domain types.</summary>
  internal class NamespaceDoc
  {
  }
}
