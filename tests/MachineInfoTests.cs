/*
 * Checks ComputerInfo, WindowsVersion and WindowsExperienceIndex against values read from this
 * machine or planted with ManagementObjectSearcher.SetInstance, keyed by management class name.
 * The expected OS edition is taken from the PRETTY_NAME line of /etc/os-release. A test that
 * changes an instance restores it in finally, because the setting outlives the test and other
 * tests read the same class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Intuit.Jalrato.Map.Core.Platform;
using Intuit.Jalrato.Map.Core.Utility;
using Xunit;

namespace Tests
{
    public class MachineInfoTests
    {
        /// <summary>
        /// Single throws unless exactly one PRETTY_NAME line exists. Substring(12) drops the twelve
        /// characters of the key and its equals sign, and Trim removes the surrounding quotes.
        /// </summary>
        private static readonly string OSName = File.ReadAllLines("/etc/os-release").Single(line => line.StartsWith("PRETTY_NAME=")).Substring(12).Trim('"');

        [Fact]
        public void ComputerInfoGivesThisMachinesValues()
        {
            ComputerInfo info = new ComputerInfo();
            Assert.Equal(OSName, info.OSEdition);
            Assert.Equal(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", info.OSArchitecture);
            Assert.Equal(Environment.OSVersion.ServicePack, WindowsVersion.ServicePackString);
        }

        [Fact]
        public void OSEditionFallsBackWhenTheClassIsMissing()
        {
            // With the class set to null, OSEdition falls back to the fixed text. The finally
            // block puts back a Caption equal to OSName, which is what
            // ComputerInfoGivesThisMachinesValues expects.
            ManagementObjectSearcher.SetInstance("Win32_OperatingSystem", null);
            try
            {
                Assert.Equal("(Unknown OS Edition)", new ComputerInfo().OSEdition);
            }
            finally
            {
                ManagementObjectSearcher.SetInstance("Win32_OperatingSystem", new Dictionary<string, object> { { "Caption", OSName } });
            }
        }

        [Fact]
        public void WindowsExperienceIndexReadsWinSatOrReportsItUnavailable()
        {
            // No Win32_WinSAT instance is set at this point, so InfoAvailable is false and the
            // scores are null.
            WindowsExperienceIndex missing = new ComputerInfo().WindowsExperienceIndex;
            Assert.False(missing.InfoAvailable);
            Assert.Null(missing.BaseScore);
            Assert.Null(missing.CpuScore);

            ManagementObjectSearcher.SetInstance("Win32_WinSAT", new Dictionary<string, object>
            {
                { "CPUScore", 7.1f }, { "MemoryScore", 7.2f }, { "GraphicsScore", 6.5f }, { "D3DScore", 6.6f },
                { "DiskScore", 5.9f }, { "WinSPRLevel", 5.9f }, { "WinSATAssessmentState", 2u }
            });
            try
            {
                WindowsExperienceIndex index = new WindowsExperienceIndex();
                Assert.True(index.InfoAvailable);
                // BaseScore is expected to come from WinSPRLevel. The other scores map to their
                // same-named properties.
                Assert.Equal(new float?[] { 7.1f, 7.2f, 6.5f, 6.6f, 5.9f, 5.9f },
                    new[] { index.CpuScore, index.MemoryScore, index.GraphicsScore, index.D3DScore, index.DiskScore, index.BaseScore });
                // The planted state value 2u is expected to map to
                // AssessmentState.IncoherentWithHardware.
                Assert.Equal(AssessmentState.IncoherentWithHardware, index.AssessmentStatus);
            }
            finally
            {
                ManagementObjectSearcher.SetInstance("Win32_WinSAT", null);
            }
        }
    }
}
