namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// logging of settings changed 
    /// </summary>
    public class LogSetting
    {
        // ReSharper disable HeapView.ObjectAllocation.Possible
        public int LogId { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public string NewValue { get; set; }

        /// <summary>
        /// OldValue and NewValue together record the setting's value before and after the change.
        /// </summary>
        public string OldValue { get; set; }

        public string Extra { get; set; }

        // ReSharper disable HeapView.ObjectAllocation.Possible
        [Required(AllowEmptyStrings = false)]

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }
    }
}
