/*
 * Adds a per-user line width, read and written through the settings indexer under the key
 * UserLineWidth, with 2 as its default.
 */
using System.Configuration;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Line width of the drawing layers.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public double UserLineWidth
        {
            // The cast needs a double to be stored under this key.
            get { return (double)this["UserLineWidth"]; }
            set { this["UserLineWidth"] = value; }
        }
    }
}
