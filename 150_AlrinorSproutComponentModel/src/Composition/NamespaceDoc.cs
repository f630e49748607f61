namespace Alrinor.Sprout.ComponentModel.Composition
{
    /////////////////////////////////////////////////////////////////////////
    // NamespaceDoc                                                         //
    //                                                                     //
    // A non-functional class used to provide Namespace documentation      //
    // without the documentation tools complaining about a lack of         //
    // documentation.                                                      //
    //                                                                     //
    // The Doc comments will be used in the utility Sandcastle to          //
    // create help files. Indidvidual namespaces may have additional       //
    // documentation in the form of a separate file containing a class     //
    // named namespace.doc.cs that also includes this same namespace       //
    // declaration.                                                        //
    /////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// The namespace contains classes
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
