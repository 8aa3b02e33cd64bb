/*
 * Pair of a value and its description, the item type that EnumToCollectionConverter declares.
 */
using System.ComponentModel;
namespace ToolConfig {
    public class ValueDescription
    {
        public object Value
        {
            get; set;
        }

        public object Description
        {
            get; set;
        }
    }
}
