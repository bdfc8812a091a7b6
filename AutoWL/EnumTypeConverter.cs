/*
 * Converts enum values to and from display text using each member's DescriptionAttribute, falling
 * back to the member name when a member has none or no description matches.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;

namespace AutoWL
{
    public class EnumTypeConverter : EnumConverter
    {
        private Type _enumType;

        public EnumTypeConverter(Type type)
            : base(type)
        {
            _enumType = type;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            #region ищем описание
            // A value with no named member makes Enum.GetName return null, and GetField then
            // throws ArgumentNullException.
            FieldInfo fi = _enumType.GetField(Enum.GetName(_enumType, value));
            DescriptionAttribute dna =
                (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

            if (dna != null)
                return dna.Description;
            #endregion
            #region или выводим как есть
            else
                return value.ToString();
            #endregion
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            #region для всех полей нашего Enum'а
            // The first field reflection returns whose description equals the text exactly wins,
            // so duplicate descriptions resolve to that member.
            foreach (FieldInfo fi in _enumType.GetFields())
            {
                DescriptionAttribute dna =
                    (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

                #region если нашли атрибут описания и описание совпадает, то возвращаем
                if ((dna != null) && ((string)value == dna.Description))
                    return Enum.Parse(_enumType, fi.Name);
                #endregion
            }
            #endregion

            #region в случае провала возвращаем как есть
            // With no description match the text is parsed as a member name, case-sensitively;
            // Enum.Parse throws ArgumentException when nothing matches.
            return Enum.Parse(_enumType, (string)value);
            #endregion
        }
    }
}
