/*
 * Sets the static PropertySeparators of the CrystalGroupInfo auto converter to "*" and null.
 */
using System.Windows;

namespace AutoWL
{
	public class CrystalGroupInfoConverter : AutoTypeConverter<CrystalGroupInfo>
    {
        static CrystalGroupInfoConverter()
        {
            PropertySeparators = new Separators("*", null);
        }
    }
}
