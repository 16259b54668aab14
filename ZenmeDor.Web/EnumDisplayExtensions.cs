namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;

    /// <summary>
    /// Display texts of enum values.
    /// </summary>
    public static class EnumDisplayExtensions
    {
        /// <summary>
        /// Gets the text a page shows for an enum value: its [Display] name, else its [Description],
        /// else its name.
        /// </summary>
        /// <typeparam name="TEnum">The enum type.</typeparam>
        /// <param name="value">The value.</param>
        /// <returns>The text.</returns>
        public static string GetDisplayValue<TEnum>(this TEnum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (!(value is Enum))
            {
                return value.ToString();
            }

            var field = value.GetType().GetField(value.ToString());
            if (field == null)
            {
                return value.ToString();
            }

            var display = field.GetCustomAttribute<DisplayAttribute>();
            if (display != null && !string.IsNullOrEmpty(display.GetName()))
            {
                return display.GetName();
            }

            var description = field.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
