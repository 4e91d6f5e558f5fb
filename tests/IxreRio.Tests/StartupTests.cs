/*
 * Tests the startup decisions in Startup. The first test checks licences: with no saved licence
 * path, with a path to a file that is not a licence, or with a licence file flagged InvalidFile,
 * LicenseValid is false. The dealer licence for MySQL passes. The second test checks NextStep: it
 * stays on Connect until its third flag is set. With the first four flags set it gives Build, and
 * with all five it gives Ready.
 */
using System.IO;
using Dalritro.Samples.RegistryManager;
using IxreRio.BL;
using IxreRio.BO;
using IxreRio.UI;
using Xunit;

namespace IxreRio.Tests
{
    [Collection("Database")]
    public class StartupTests
    {
        [Fact]
        public void TheDealerChoiceFollowsAMissingOrInvalidLicence()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string lic = Path.Combine(dir, "dalritro.lic");
            try
            {
                // Clearing the saved licence path means GetCurrent has no file to read.
                RegistryManager.SetValue(RegistryValue.LicenseFilePath, "");
                Assert.False(Startup.LicenseValid(LicenseManager.GetCurrent()));
                Assert.False(Startup.LicenseValid(LicenseManager.GetLicense(Path.Combine(dir, "other.txt"))));

                // The file has the expected sections and fields, but its key fails the check, so
                // it counts as an invalid file.
                File.WriteAllLines(lic, new[] { "[Licence]", "Key:  X", "Database: MYSQL", "Licensed To: Lab", "Licenses: 2" });
                Assert.True(LicenseManager.GetLicense(lic).InvalidFile);
                Assert.False(Startup.LicenseValid(LicenseManager.GetLicense(lic)));
                Assert.True(Startup.LicenseValid(LicenseManager.GetDealer(DatabaseType.MySQL)));
            }
            finally
            {
                // The finally block removes the temporary folder whether or not the assertions
                // pass.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConnectionDialogUntilTheDatabaseOpensThenBuildThenReady()
        {
            Assert.Equal(Startup.Step.Connect, Startup.NextStep(false, false, false, false, false));
            Assert.Equal(Startup.Step.Connect, Startup.NextStep(true, false, false, false, false));
            Assert.Equal(Startup.Step.Connect, Startup.NextStep(true, true, false, false, false));
            Assert.Equal(Startup.Step.Build, Startup.NextStep(true, true, true, true, false));
            Assert.Equal(Startup.Step.Ready, Startup.NextStep(true, true, true, true, true));
        }
    }
}
