using System.ComponentModel;
using System.Reflection;

namespace TorvaTor.Utils.Extensions
{
    /// <summary>
    /// Display text of enum values.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The [Description] text of the value, else its name.
        /// </summary>
        public static string GetEnumDescription<T>(this T value) where T : struct
        {
            var name = value.ToString();
            var field = typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field != null)
            {
                var attribute = field.GetCustomAttribute<DescriptionAttribute>(false);
                if (attribute != null)
                {
                    return attribute.Description;
                }
            }
            return name;
        }
    }
}
