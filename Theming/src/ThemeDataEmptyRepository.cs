/*
 * Repository that holds nothing: LoadAll returns an empty array and add, remove and update calls
 * are ignored, so nothing is read or written.
 */
using System.Collections.Generic;

namespace Theming
{
    public class ThemeDataEmptyRepository : IDataRepository
    {
        public IEnumerable<FileInfo> LoadAll()
        {
            return new FileInfo[] { };
        }
        public void AddNewFile(FileInfo themeFileInfo)
        {
            
        }
        public void RemoveFile(FileInfo themeFileInfo)
        {
            
        }

        public void UpdateFile(FileInfo themeFileInfo)
        {
            
        }
    }
}
