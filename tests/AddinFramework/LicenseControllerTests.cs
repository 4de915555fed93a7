/*
 * Checks how the licence controller reports a licence server that refuses everything: a licence
 * check, a key applied from text, and a demo request. Each test gets a fresh controller over its
 * own temporary licence folder, which Dispose closes and then deletes with everything in it.
 */
using System;
using System.IO;
using SELDAZO.Components.Licensing.RLM;
using Xunit;

namespace Tests.AddinFramework
{
    // The licence check of SELDAZO.Components.Licensing.RLM against the refusing licence-server stand-in (stubs/Reprise).
    public class LicenseControllerTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance; xUnit builds a new instance for each test, so no two tests
        /// share a licence folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "rlm-" + Guid.NewGuid().ToString("N"));
        private readonly LicenseController _controller;

        public LicenseControllerTests()
        {
            _controller = new LicenseController(new LicenseControllerSettings
            {
                ProductName = "product",
                ProductVersion = "1.0",
                DemoVersion = "1.0",
                LicensePath = _folder,
                LogFilePathRLM = Path.Combine(_folder, "log", "rlm.log"),
                CopyLicensesOnFirstRun = false
            });
        }

        public void Dispose()
        {
            _controller.Dispose();
            // Recursive, so anything the controller wrote below the folder, such as the log path
            // set above, is removed as well.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void CheckLicense_ReportsNoValidLicense()
        {
            LicenseResponse response = _controller.CheckLicense();

            Assert.False(response.IsLicenseValid);
            // The refused checkout's status of -1 is reported as a wrong product, with -1 days
            // left and no demo offered.
            Assert.Equal(LicenseStatus.LicenseWrongProduct, response.Status);
            Assert.Equal(-1, response.DaysLeft);
            Assert.False(response.IsDemoAvailable);
            Assert.False(response.ShowExpireMessage);
            // The message comes from the server's error string for the refused status code.
            Assert.Contains("No licence granted", response.LastErrorMessage);
        }

        [Fact]
        public void LicenseKeyAndDemo_AreRefused()
        {
            // A key in licence-file text for the right product and version, so the refusal can
            // only come from the server.
            StatusMessage applied = _controller.ApplyLicenseKey("LICENSE product 1.0 permanent uncounted");

            Assert.False(applied.Success);
            Assert.Equal("The license is not valid for this product.", applied.Message);
            // The refused key file is not left in the licence folder.
            Assert.Empty(Directory.GetFiles(_folder, "license-*.lic"));

            // The demo request is refused with status -1 too, which the controller reports as no
            // demo available.
            LicenseResponse demo = _controller.StartDemo();

            Assert.False(demo.IsLicenseValid);
            Assert.Equal(LicenseStatus.LicenseDemoNotAvailable, demo.Status);
        }
    }
}
