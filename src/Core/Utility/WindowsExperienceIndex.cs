#region using statements

using System.Management;

#endregion

namespace Intuit.Jalrato.Map.Core.Utility
{
    internal partial class WindowsExperienceIndex
    {
        #region properties

        /// <summary>
        /// False when RetrieveInfo reported failure; the score properties are nullable for the same
        /// case.
        /// </summary>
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
            // Retrieval runs in the constructor, so creating the object performs the query.
            InfoAvailable = RetrieveInfo();
        }

        #endregion


        bool mInfoAvailable;
        AssessmentState mAssessmentState;
        float? mCpuScore;
        float? mMemoryScore;
        float? mGraphicsScore;
        float? mD3DScore;
        float? mDiskScore;
        float? mBaseScore;
    }
}
