namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// logging of maintenance plan  
    /// </summary>
    public class LogMaintenance
    {
        // ReSharper disable HeapView.ObjectAllocation.Possible
        public int LogId { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public string Extra { get; set; }

        // ReSharper disable HeapView.ObjectAllocation.Possible
        [Required(AllowEmptyStrings = false)]

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }
    }
}
