/*
 * Plain data for one entry of a header and separator list: display text, header or separator
 * flags, enabled state, a command and nested child entries.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace ObsaDex.ExtensibilityFramework.Camtasia.DataTypes
{
    public class HeaderSeparatorCollectionItem
    {
        public string StringVal { get; set; } = string.Empty;

        public bool IsHeader { get; set; }

        public bool IsSeparator { get; set; }

        public bool IsEnabled { get; set; } = true;

        public ICommand Command { get; set; }
        public bool ShouldEscapeUnderscores { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so children can be added at once.
        /// </summary>
        public List<HeaderSeparatorCollectionItem> SubcollectionItems { get; set; } = new List<HeaderSeparatorCollectionItem>();
    }
}
