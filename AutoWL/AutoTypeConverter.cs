/*
 * Converts an instance of T to and from one line of text built from T's properties that carry
 * AutoConverterAttribute. Each property is written and parsed by its own type's converter, and the
 * parts are joined by separators that default to ";". The marked properties are found once per T
 * by reflection and shared by every conversion. Their order fixes both the string layout and which
 * separator follows which property. The converter also reports property and create-instance
 * support, so an editor can expand T and rebuild it from a dictionary of property values through
 * CreateInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;


namespace AutoWL
{
    /// <summary>
    /// Конвертер типов для объектов, содержащие свойства с атрибутом AutoConverterAttribute
    /// </summary>
    public class AutoTypeConverter<T> : TypeConverter
    {
        /// <summary>
        /// Supplies the separator placed after property number index. Positions beyond the
        /// configured array, or every position when the array is null, get the default separator.
        /// As an enumerator it never ends: MoveNext always returns true and Reset throws
        /// NotSupportedException. Current read before the first MoveNext throws, because the index
        /// starts at -1.
        /// </summary>
        public class Separators : IEnumerator
        {
            string _defaultSeparator;
            string[] _separators;
            int _index;

            public Separators(string defaultSeparator, string[] separators)
            {
                _index = -1;
                _defaultSeparator = defaultSeparator;
                _separators = separators;
            }

            public string this[int index]
            {
                get
                {
                    if (index < 0)
                        throw new ArgumentOutOfRangeException("index");

                    if (_separators == null || index >= _separators.Length)
                        return _defaultSeparator;

                    return _separators[index];
                }
            }

            public object Current
            {
                get { return this[_index]; }
            }

            public bool MoveNext()
            {
                _index++;
                return true;
            }

            public void Reset()
            {
                throw new NotSupportedException();
            }
        }

        #region ctor

        public AutoTypeConverter()
            : base()
        {
        }

        #endregion

        #region supports

        /// <summary>
        /// Apart from what the base converter accepts, only strings are accepted as a source, and
        /// ConvertFrom handles them.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Let this be converted as an InstanceDescriptor
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returning true here and from GetPropertiesSupported lets a property grid expand T into
        /// its properties and rebuild the object through CreateInstance after an edit.
        /// </summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The value argument is ignored. Descriptors always come from typeof(T), filtered by the
        /// given attributes, so every matching property of T is listed, not only the marked ones.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(typeof(T), attributes);
        }

        #endregion

        #region create

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            if (propertyValues == null)
                throw new ArgumentNullException("propertyValues");
            // T used here, NOT value as value might not be an instance of T
            T instance = Activator.CreateInstance<T>();
            // Only marked properties are taken from the dictionary, keyed by property name. Other
            // properties keep whatever T's parameterless constructor gave them.
            foreach (PropertyInfo property in InstalledProperties)
            {
                object defaultValue = propertyValues[property.Name];
                property.SetValue(instance, defaultValue, null);
            }
            return instance;
        }

        #endregion

        #region conversions

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue == null)
                return base.ConvertFrom(context, culture, value);

            // Surrounding whitespace is trimmed first, so a blank string yields null rather than
            // an instance.
            stringValue = stringValue.Trim();

            if (stringValue.Length == 0)
                return null;

            if (culture == null)
                culture = CultureInfo.CurrentCulture;

            T instance = Activator.CreateInstance<T>();

            // With no marked properties, a freshly constructed T is returned and the text is
            // ignored.
            if (HasInstalledProperties)
            {
                PropertyInfo[] properties = GetInstalledProperties();

                // Each property but the last takes the trimmed text before its separator, and that
                // text plus the separator is cut off. The last property takes whatever remains,
                // untrimmed. Example with two marked properties and ";": "1; 2" gives the first
                // property "1" and the last " 2". If a separator is missing, IndexOf returns -1
                // and Substring throws ArgumentOutOfRangeException.
                for (int i = 0; i < properties.Length - 1; i++)
                {
                    PropertyInfo propertyInfo = properties[i];
                    string separator = PropertySeparators[i];
                    int separtorIndex = stringValue.IndexOf(separator);
                    string text = stringValue.Substring(0, separtorIndex).Trim();
                    stringValue = stringValue.Remove(0, separtorIndex + separator.Length);
                    SetPropertyFromString(context, culture, instance, propertyInfo, text);
                }
                SetPropertyFromString(context, culture, instance, properties[properties.Length - 1], stringValue);

                return instance;
            }

            return instance;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            // Strings and instance descriptors are produced here. Every other destination goes
            // to the base converter.
            if (destinationType == typeof(InstanceDescriptor))
                // T's parameterless constructor; the serializer then sets T's properties
                return new InstanceDescriptor(typeof(T).GetConstructor(Type.EmptyTypes), null, false);
            if (destinationType == typeof(string))
            {
                if (culture == null)
                    culture = CultureInfo.CurrentCulture;

                if (HasInstalledProperties)
                {
                    StringBuilder stringBuilder = new StringBuilder();

                    // Writes each marked property through its type's converter followed by its
                    // separator, and the last one without a separator. The output therefore has
                    // the shape ConvertFrom reads back, for example "1;2".
                    for (int i = 0; i < InstalledProperties.Length - 1; i++)
                    {
                        PropertyInfo propertyInfo = InstalledProperties[i];
                        string separator = PropertySeparators[i];
                        stringBuilder.Append(GetStringFromProperty(context, culture, value, propertyInfo));
                        stringBuilder.Append(separator);
                    }

                    stringBuilder.Append(GetStringFromProperty(context, culture, value, InstalledProperties[InstalledProperties.Length - 1]));
                    return stringBuilder.ToString();
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion

        #region members

        /// <summary>
        /// Shared by every conversion for this T. Because no separator array is given, every
        /// position uses ";".
        /// </summary>
        protected static Separators PropertySeparators = new Separators(";", null);
        /// <summary>
        /// Computed once per closed generic type T when the type initializes. The order is whatever
        /// Type.GetProperties returns, and that order fixes the string layout.
        /// </summary>
        protected static PropertyInfo[] InstalledProperties = GetInstalledProperties();

        private static bool IsInstalledProperty(PropertyInfo property)
        {
            object[] attributes = property.GetCustomAttributes(typeof(AutoConverterAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return true;

            return false;
        }

        private static PropertyInfo[] GetInstalledProperties()
        {
            // Builds an instance only to read its runtime type. T therefore needs a public
            // parameterless constructor, or the type initializer fails.
            T instance = Activator.CreateInstance<T>();
            List<PropertyInfo> properties = new List<PropertyInfo>();
            PropertyInfo[] instanceProperties = instance.GetType().GetProperties();

            foreach (PropertyInfo propertyInfo in instanceProperties)
            {
                if (IsInstalledProperty(propertyInfo))
                {
                    properties.Add(propertyInfo);
                }
            }
            return properties.ToArray();
        }

        private static void SetPropertyFromString(ITypeDescriptorContext context,
            CultureInfo culture, object instance, PropertyInfo property, string text)
        {
            // The property type's registered converter parses the part with the caller's context
            // and culture, so number formats follow that culture.
            TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
            object value = converter.ConvertFromString(context, culture, text);
            property.SetValue(instance, value, null);
        }

        private static string GetStringFromProperty(ITypeDescriptorContext context,
            CultureInfo culture, object instance, PropertyInfo property)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
            object value = property.GetValue(instance, null);
            string result = converter.ConvertToString(context, culture, value);
            return result;
        }

        private static bool HasInstalledProperties
        {
            get
            {
                return InstalledProperties != null && InstalledProperties.Length > 0;
            }
        }

        #endregion
    }
}
