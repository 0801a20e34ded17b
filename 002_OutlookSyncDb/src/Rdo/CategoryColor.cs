/*
 * Maps named category colors to fixed unsigned numbers, one named "None" and 25 numbered colors
 * from 1 to 25.
 */
namespace OutlookSyncDb.Rdo
{
    /// <summary>
    /// The uint base type lets the first member hold 4294967295, which an int-based enum could not
    /// hold.
    /// </summary>
    public enum CategoryColor : uint
    {
        /// <summary>
        /// 4294967295 is uint.MaxValue (0xFFFFFFFF, all 32 bits set), so this member sits apart
        /// from the 1 to 25 range.
        /// </summary>
        olCategoryColorNone = 4294967295,
        olCategoryColorRed = 1U,
        olCategoryColorOrange = 2U,
        olCategoryColorPeach = 3U,
        olCategoryColorYellow = 4U,
        olCategoryColorGreen = 5U,
        olCategoryColorTeal = 6U,
        olCategoryColorOlive = 7U,
        olCategoryColorBlue = 8U,
        olCategoryColorPurple = 9U,
        olCategoryColorMaroon = 10U,
        olCategoryColorLightSteel = 11U,
        olCategoryColorSteel = 12U,
        olCategoryColorLightGray = 13U,
        olCategoryColorGray = 14U,
        olCategoryColorBlack = 15U,
        olCategoryColorLightRed = 16U,
        olCategoryColorLightOrange = 17U,
        olCategoryColorLightPeach = 18U,
        olCategoryColorLightYellow = 19U,
        olCategoryColorLightGreen = 20U,
        olCategoryColorLightTeal = 21U,
        olCategoryColorLightOlive = 22U,
        olCategoryColorLightBlue = 23U,
        olCategoryColorLightPurple = 24U,
        olCategoryColorLightMaroon = 25U,
    }
}
