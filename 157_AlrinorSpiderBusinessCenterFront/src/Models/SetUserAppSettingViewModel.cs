namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    /// <summary>
    /// Body for setting one app user setting value.
    /// </summary>
    public class SetUserAppSettingViewModel
    {
        // Value for app user setting to set
        public string Value { get; set; }
    }
}
