/*
 * Checks that RegistryManager stores values in the registry and reads them back. A value set
 * through an enum member is read both through the manager and straight from the registry. A value
 * that is absent yields the caller's default. Default printer names are kept separately for each
 * label number.
 */
using Dalritro.Samples.RegistryManager;
using Xunit;

namespace IxreRio.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void ValueIsStoredUnderItsEnumNameAndReadBack()
        {
            RegistryManager.SetValue(RegistryValue.LastLabel, "12");
            Assert.Equal("12", RegistryManager.GetValue(RegistryValue.LastLabel));
            // Reading the raw registry pins down the storage layout: the value's name is the enum
            // member's name, under the key path held in ROOT_KEY.
            Assert.Equal("12", Microsoft.Win32.Registry.GetValue(RegistryManager.ROOT_KEY, "LastLabel", null));
        }

        [Fact]
        public void MissingValueGivesTheDefault()
        {
            Assert.Equal("none", RegistryManager.GetVersion3Value(RegistryValue.Password, "none"));
        }

        [Fact]
        public void EachLabelKeepsItsOwnDefaultPrinter()
        {
            RegistryManager.SetDefaultLabelPrinterName(7, "PDF");
            RegistryManager.SetDefaultLabelPrinterName(8, "Zebra");
            Assert.Equal("PDF", RegistryManager.GetDefaultLabelPrinterName(7));
            Assert.Equal("Zebra", RegistryManager.GetDefaultLabelPrinterName(8));
            // A label number with no saved printer yields an empty string, not null.
            Assert.Equal(string.Empty, RegistryManager.GetDefaultLabelPrinterName(-99));
        }
    }
}
