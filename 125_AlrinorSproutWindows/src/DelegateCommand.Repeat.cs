namespace Alrinor.Sprout.Windows
{
    using Caliburn.Micro;
    
    /// <summary>
    /// A delegate command whose parameter is an object.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
    }
}
