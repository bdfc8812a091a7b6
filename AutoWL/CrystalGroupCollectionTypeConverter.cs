/*
 * Shows any value as the same fixed placeholder text, ignoring value and culture, and offers
 * conversion to string only.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace AutoWL
{
    public class CrystalGroupCollectionTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            return "< Группы... >";
        }
    }
}
