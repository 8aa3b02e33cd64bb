using System.ComponentModel.DataAnnotations;

namespace ToolConfig.Data
{
    /// <summary>
    /// One stored setting. Key holds a SettingKeys name.
    /// </summary>
    public class Settings
    {
        [Key]
        public string Key { get; set; } = "";

        public string? Value { get; set; }
    }

    public enum SettingKeys
    {
        Username, Password
    }
}
