/*
 * Loads the standard, standard function and user device lists from their XML files and saves the
 * user list back. Every load goes through FromFileXmlUnthrowGui, so a missing file silently yields
 * an empty collection. An unreadable file shows an error box and also yields an empty collection,
 * and nothing is thrown. After loading, each device's flags are overwritten according to the file
 * it came from, so any flag values stored in the file are ignored.
 */
namespace AutoWL
{
    public static class DeviceManager
    {
        public static DeviceCollection LoadStandardDevices()
        {
            // Получим полное имя к файлу устройств.
            string fullName = Pathes.StandardDevicesFullName;

            // Формат сообщения об ошибке.
            string errorMessage = string.Format("Ошибка при загрузке стандартных устройств \"{0}\".", fullName);
            // Standard devices are locked for editing, but their groups stay editable.
            DeviceCollection result = SerializationUtility.FromFileXmlUnthrowGui<DeviceCollection>(fullName, new DeviceCollection(), errorMessage);

            // Устройства, которые прочитали из файла выставим как стандартные устройства.
            foreach (Device device in result)
            {
                device.IsStandard = true;
                device.CanEditDevice = false;
                device.CanEditGroups = true;
            }

            return result;
        }

        public static FunctionDeviceCollection LoadStandardFunctionDevices()
        {
            // Получим полное имя к файлу устройств.
            string fullName = Pathes.StandardFunctionDevicesFullName;

            // Формат сообщения об ошибке.
            string errorMessage = string.Format("Ошибка при загрузке стандартных устройств \"{0}\".", fullName);
            // Standard function devices lock both the device and its groups.
            FunctionDeviceCollection result = SerializationUtility.FromFileXmlUnthrowGui<FunctionDeviceCollection>(fullName,
                new FunctionDeviceCollection(), errorMessage);

            // Устройства, которые прочитали из файла выставим как стандартные устройства.
            foreach (Device device in result)
            {
                device.IsStandard = true;
                device.CanEditDevice = false;
                device.CanEditGroups = false;
            }

            return result;
        }

        public static DeviceCollection LoadUserDevices()
        {
            // Получим полное имя к файлу устройств.
            string fullName = Pathes.UserDevicesFullName;

            // Формат сообщения об ошибке.
            string errorMessage = string.Format("Ошибка при загрузке устройств пользователя \"{0}\".", fullName);
            // User devices are fully editable and never marked standard.
            DeviceCollection result = SerializationUtility.FromFileXmlUnthrowGui<DeviceCollection>(fullName, new DeviceCollection(), errorMessage);

            // Устройства, которые прочитали из файла выставим как устройства пользователя.
            foreach (Device device in result)
            {
                device.IsStandard = false;
                device.CanEditDevice = true;
                device.CanEditGroups = true;
            }

            return result;
        }

        public static void SaveUserDevices(DeviceCollection devices)
        {
            // Получим полное имя к файлу устройств.
            string fullName = Pathes.UserDevicesFullName;

            // Формат сообщения об ошибке.
            string errorMessage = string.Format("Ошибка при сохранении устройств пользователя \"{0}\".", fullName);
            // Errors while saving are shown to the user and swallowed, so the caller cannot tell
            // whether the file was written.
            SerializationUtility.ToFileXmlUnthrowGui<DeviceCollection>(fullName, devices, errorMessage);
        }
    }
}
