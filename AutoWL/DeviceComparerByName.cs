/*
 * Orders devices by Name with string.Compare, callable only through IComparer<Device>.
 */
using System.Collections.Generic;

namespace AutoWL
{
    class DeviceComparerByName : IComparer<Device>
    {
        int IComparer<Device>.Compare(Device x, Device y)
        {
            return string.Compare(x.Name, y.Name);
        }
    }
}
