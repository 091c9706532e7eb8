/*
 * Lists the FRONT and TOP cut planes, plus an UNDEFINED value.
 */
namespace Wellemex.App.Editor.PointCloudProfileAligner.Models {
    public enum CUT_PLANE {
        FRONT,
        TOP,
        UNDEFINED
    }
}
