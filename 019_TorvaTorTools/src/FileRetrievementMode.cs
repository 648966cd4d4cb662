/*
 * Depth choices for file retrieval; AllLevels equals All, FilesOnly equals TopLevel.
 */
namespace TorvaTor.Tools {
    public enum FileRetrievementMode {
        All, TopLevel, TwoLevels,
        AllLevels = All, FilesOnly = TopLevel
    }
}
