/*
 * Declares a parameterless marker attribute that may only be placed on properties.
 */
using System;

namespace AutoWL
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AutoConverterAttribute : Attribute
    {
        public AutoConverterAttribute()
        {
        }
    }
}
