using Microsoft.Win32;

namespace jDPIScaling
{
    /// <summary>
    /// System functions of the program: the machine's BIOS description and the display scale.
    /// </summary>
    public static class Cfunction
    {
        const string BiosKey = @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS";
        const string DesktopKey = @"HKEY_CURRENT_USER\Control Panel\Desktop";

        private static string GetBiosValue(string name)
        {
            return Registry.GetValue(BiosKey, name, null) as string;
        }

        public static string GetMarketingName()
        {
            return GetBiosValue("SystemProductName") ?? "";
        }

        // True when the machine is sold under the brand of the maker of its board.
        public static bool CheckOBM()
        {
            string manufacturer = GetBiosValue("SystemManufacturer");
            return !string.IsNullOrEmpty(manufacturer) && manufacturer == GetBiosValue("BaseBoardManufacturer");
        }

        // Windows uses the new scale from the next sign-in.
        public static void SetDPIScaling(int percent)
        {
            Registry.SetValue(DesktopKey, "LogPixels", 96 * percent / 100, RegistryValueKind.DWord);
            Registry.SetValue(DesktopKey, "Win8DpiScaling", 1, RegistryValueKind.DWord);
        }
    }
}
