/*
 * Base class for hub data models. Its ToString uses reflection to write every public property as
 * Name=value followed by a space.
 */
using System.Text;

namespace ToolConfig.SignalR.Models
{
    public class Model
    {
        public override string ToString()
        {
            var properties = GetType().GetProperties();
            var sb = new StringBuilder();
            foreach (var property in properties)
            {
                sb.AppendFormat("{0}={1} ", property.Name, property.GetValue(this));
            }
            return sb.ToString();
        }
    }
}
