// Stand-in for Unity's QualitySettings: the current quality level among Unity's six default ones.
namespace UnityEngine
{
    public static class QualitySettings
    {
        private static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        private static int s_Level;

        public static int GetQualityLevel()
        {
            return s_Level;
        }

        /// <summary>Sets the level, clamped to the defined levels (0 to 5).</summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            s_Level = System.Math.Max(0, System.Math.Min(s_Names.Length - 1, index));
        }

    }
}
