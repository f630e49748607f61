namespace Alrinor.Sprout.Windows.Controls.Telerik {
 /// <summary>
 /// This class is used to suppress spurious "No comments given..." CS1591 warnings from the
 /// compiler when XML doc comments are turned on in the project settings.  This class serves
 /// no purpose other than to hold this comment so that there's something for the compiler to
 /// attach it to instead of the namespace declaration below.
 /// </summary>
 internal class NamespaceDoc {
 }
}
