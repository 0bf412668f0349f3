/*
 * Reads the machine's Windows Experience Index scores and assessment state from the WMI class
 * Win32_WinSAT once, in the constructor, and exposes them through read-only properties.
 * InfoAvailable is false when the class does not exist, has no instance or the query fails.
 * Failures are traced to CoreTraceSource.
 */
#region using statements

using Intuit.Jalrato.Map.Core.Tracing;
using System;
using System.Management;

#endregion

namespace Intuit.Jalrato.Map.Core.Utility
{
    internal partial class WindowsExperienceIndex
    {
        #region properties

        public bool InfoAvailable
        {
            get { return mInfoAvailable; }
            private set { mInfoAvailable = value; }
        }

        public AssessmentState AssessmentStatus
        {
            get { return mAssessmentState; }
            private set { mAssessmentState = value; }
        }

        /// <summary>
        /// Each score stays null unless RetrieveInfo reaches its assignment.
        /// </summary>
        public float? CpuScore
        {
            get { return mCpuScore; }
            private set { mCpuScore = value; }
        }

        public float? MemoryScore
        {
            get { return mMemoryScore; }
            private set { mMemoryScore = value; }
        }

        public float? GraphicsScore
        {
            get { return mGraphicsScore; }
            private set { mGraphicsScore = value; }
        }

        public float? D3DScore
        {
            get { return mD3DScore; }
            private set { mD3DScore = value; }
        }

        public float? DiskScore
        {
            get { return mDiskScore; }
            private set { mDiskScore = value; }
        }

        public float? BaseScore
        {
            get { return mBaseScore; }
            private set { mBaseScore = value; }
        }

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Create a new WindowsExperienceIndex object.
        /// </summary>
        public WindowsExperienceIndex()
        {
            // Blocks on the WMI query; the values are fixed for the object's lifetime, so reading
            // them again takes a new instance.
            InfoAvailable = RetrieveInfo();
        }

        #endregion

        /// <summary>
        /// Reads the scores and state from the Win32_WinSAT class; false when the class does not
        /// exist, has no instance or the query fails.
        /// </summary>
        private bool RetrieveInfo()
        {
            try
            {
                if (!WmiUtilities.DoesWmiClassExist("Win32_WinSAT"))
                    return false;

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_WinSAT"))
                using (ManagementObjectCollection collection = searcher.Get())
                    foreach (ManagementBaseObject winSat in collection)
                    {
                        // Convert.ToSingle turns a null property into 0, so a score the instance
                        // lacks reads as 0 rather than null.
                        CpuScore = Convert.ToSingle(winSat["CPUScore"]);
                        MemoryScore = Convert.ToSingle(winSat["MemoryScore"]);
                        GraphicsScore = Convert.ToSingle(winSat["GraphicsScore"]);
                        D3DScore = Convert.ToSingle(winSat["D3DScore"]);
                        DiskScore = Convert.ToSingle(winSat["DiskScore"]);
                        // The base score comes from the WinSPRLevel property.
                        BaseScore = Convert.ToSingle(winSat["WinSPRLevel"]);
                        // The integer is cast without a range check, so a value outside 0 to 4
                        // becomes an unnamed AssessmentState.
                        AssessmentStatus = (AssessmentState)Convert.ToInt32(winSat["WinSATAssessmentState"]);
                        return true;
                    }
                return false;
            }
            catch (Exception ex)
            {
                // Scores assigned before the failing conversion keep their values, e.g. CpuScore
                // when MemoryScore throws, even though InfoAvailable ends up false.
                CoreTraceSource.Instance.Error("Failed to retrieve the Windows Experience Index", ex);
                return false;
            }
        }

        bool mInfoAvailable;
        AssessmentState mAssessmentState;
        float? mCpuScore;
        float? mMemoryScore;
        float? mGraphicsScore;
        float? mD3DScore;
        float? mDiskScore;
        float? mBaseScore;
    }

    /// <summary>
    /// The values of Win32_WinSAT's WinSATAssessmentState.
    /// </summary>
    internal enum AssessmentState
    {
        StateUnknown = 0,
        Valid = 1,
        IncoherentWithHardware = 2,
        NoAssessmentAvailable = 3,
        Invalid = 4
    }
}
