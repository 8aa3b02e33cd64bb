using System;
using System.Collections.Generic;
using System.Linq;

namespace ToolConfig
{
    public static class EnumHelper
    {
        /// <summary>
        /// One item per member of the enum: the member as Value and its name as Description.
        /// </summary>
        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            return Enum.GetValues(t).Cast<Enum>()
                .Select(e => new ValueDescription { Value = e, Description = e.ToString() })
                .ToList();
        }
    }
}
