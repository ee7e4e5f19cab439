/*
 * Checks Cfunction against the live registry: each test writes or deletes the BIOS values under
 * the local machine key, or lets SetDPIScaling write the desktop key, then reads back what the
 * methods return.
 */
using Microsoft.Win32;
using Xunit;

namespace jDPIScaling.Tests
{
    // The tests share the registry keys, so they stay in one class and run one after another.
    public class CfunctionTests
    {
        const string BiosKey = @"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\BIOS";
        const string DesktopKey = @"HKEY_CURRENT_USER\Control Panel\Desktop";

        /// <summary>
        /// The product name never varies, so only the two manufacturer values decide each case.
        /// </summary>
        static void WriteBios(string system, string board)
        {
            Registry.SetValue(BiosKey, "SystemManufacturer", system);
            Registry.SetValue(BiosKey, "BaseBoardManufacturer", board);
            Registry.SetValue(BiosKey, "SystemProductName", "G15 Pro");
        }

        [Fact]
        public void BrandIsOwnOnlyWhenSystemAndBoardMakerAgree()
        {
            WriteBios("Maker", "Maker");
            Assert.True(Cfunction.CheckOBM());
            Assert.Equal("G15 Pro", Cfunction.GetMarketingName());

            WriteBios("Reseller", "Maker");
            Assert.False(Cfunction.CheckOBM());
        }

        [Fact]
        public void MissingBiosValuesGiveNoBrandAndAnEmptyName()
        {
            WriteBios("Maker", "Maker");
            using (RegistryKey bios = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\BIOS", true))
            {
                // DeleteValue throws when a value is absent, which is why WriteBios runs first to
                // make all three exist.
                bios.DeleteValue("SystemManufacturer");
                bios.DeleteValue("BaseBoardManufacturer");
                bios.DeleteValue("SystemProductName");
            }
            // GetBiosValue now gets null, so CheckOBM fails its IsNullOrEmpty check and
            // GetMarketingName falls back to "".
            Assert.False(Cfunction.CheckOBM());
            Assert.Equal("", Cfunction.GetMarketingName());
        }

        [Fact]
        public void SetDPIScalingWritesTheSystemScale()
        {
            Cfunction.SetDPIScaling(150);
            // 96 * 150 / 100 = 144, stored as a DWord and read back as an int.
            Assert.Equal(144, Registry.GetValue(DesktopKey, "LogPixels", null));
            Assert.Equal(1, Registry.GetValue(DesktopKey, "Win8DpiScaling", null));
        }
    }
}
