/*
 * Keeps text files of a single extension in one folder, working through injected directory, file
 * and stream-writer abstractions. LoadAll reads every matching file into a FileInfo and caches
 * them in a list; AddNewFile, RemoveFile and UpdateFile check that cache before touching disk. An
 * entry must therefore come from LoadAll or AddNewFile before it can be removed or updated. Each
 * entry is stored at the data folder combined with FileName plus the extension.
 */
using System.Collections.Generic;
using System.Linq;
using SystemInterface.IO;
using Path = System.IO.Path;

namespace Theming
{
    public class DataDiskRepository : IDataRepository
    {
        private readonly string _validFileExtension;
        private readonly string _pathToDataFolder;
        private readonly IDirectory _directory;
        private readonly IFile _file;
        private readonly IStreamWriterFactory _streamWriterFactory;
        private List<FileInfo> _fileInfoList = new List<FileInfo>();
        /// <summary>
        /// Turns the extension into a search pattern, so ".txt" becomes "*.txt".
        /// </summary>
        private const string _extensionFilterString = @"*{0}";

        public DataDiskRepository(string validFileExtension ,string pathToDataFolder
            ,IDirectory directory, IFile file, IStreamWriterFactory streamWriterFactory)
        {
            if (validFileExtension == null)
            {
                throw new System.ArgumentNullException(nameof(validFileExtension));
            }

            // GetExtension needs a dot: ".txt" and "a.txt" pass, but "txt" yields an empty
            // extension and is rejected.
            if (string.IsNullOrEmpty(System.IO.Path.GetExtension(validFileExtension)))
            {
                throw new System.ArgumentException($"{nameof(validFileExtension)} is an invalid file extension");
            }

            if (pathToDataFolder == null)
            {
                throw new System.ArgumentNullException(nameof(pathToDataFolder));
            }

            try
            {
                // Only checks that the path can be resolved; the result is discarded, any
                // exception becomes an ArgumentException, and the folder need not exist yet.
                System.IO.Path.GetFullPath(pathToDataFolder);
            }
            catch
            {
                throw new System.ArgumentException($"{nameof(pathToDataFolder)} is an invalid path");
            }

            if (directory == null)
            {
                throw new System.ArgumentNullException(nameof(directory));
            }

            if (file == null)
            {
                throw new System.ArgumentNullException(nameof(file));
            }

            if (streamWriterFactory == null)
            {
                throw new System.ArgumentNullException(nameof(streamWriterFactory));
            }

            _validFileExtension = validFileExtension;
            _pathToDataFolder = pathToDataFolder;
            _directory = directory;
            _file = file;
            _streamWriterFactory = streamWriterFactory;
        }

        public IEnumerable<FileInfo> LoadAll()
        {
            IEnumerable<string> discoveredFiles;
            try
            {
                discoveredFiles = _directory.GetFiles(_pathToDataFolder, string.Format(_extensionFilterString, _validFileExtension));
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // A missing folder counts as no files, and the cache is left as it was.
                return new List<FileInfo>();
            }
            

            // The cache is rebuilt from disk on each load, dropping entries loaded or added
            // earlier.
            _fileInfoList.Clear();
            foreach (var file in discoveredFiles)
            {
                FileInfo fileInfo;
                try
                {
                    // FileName drops folder and extension, so "blue.txt" gives "blue"; a file that
                    // cannot be read is skipped rather than failing the whole load.
                    fileInfo = new FileInfo() { FileName = Path.GetFileNameWithoutExtension(file), FileContents = _file.ReadAllText(file)};
                }
                catch 
                {
                    continue;
                }
                _fileInfoList.Add(fileInfo);
            }
            // Hands back a copy of the list so callers cannot change the cache, though the
            // FileInfo objects themselves are shared.
            return _fileInfoList.ToList();
        }

        private void WriteFile(string pathToFile, string fileData)
        {
            // Creates the parent folder first so a write succeeds even when the data folder does
            // not exist yet.
            _directory.CreateDirectory(_directory.GetParent(pathToFile).FullName);
            using (IStreamWriter writer = _streamWriterFactory.Create(pathToFile))
            {
                writer.Write(fileData);
            }
        }

        public void AddNewFile(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new System.ArgumentNullException(nameof(fileInfo));
            }

            // Rejects the same instance or any cached entry with an equal name, compared
            // case-sensitively, before anything is written.
            if (_fileInfoList.Where(fi => ReferenceEquals(fi, fileInfo) || fi.FileName == fileInfo.FileName).Any())
            {
                throw new System.ArgumentException("Attempting to add duplicate file");
            }

            _fileInfoList.Add(fileInfo);
            WriteFile(Path.Combine(_pathToDataFolder, fileInfo.FileName + _validFileExtension), fileInfo.FileContents);
        }

        public void RemoveFile(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new System.ArgumentNullException(nameof(fileInfo));
            }

            // FileInfo has no Equals override, so only the very instance held in the cache is
            // found; another object with the same name is ignored and nothing is deleted.
            if (_fileInfoList.Remove(fileInfo))
            {
                _file.Delete(Path.Combine(_pathToDataFolder, fileInfo.FileName + _validFileExtension));
            }
        }

        public void UpdateFile(FileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new System.ArgumentNullException(nameof(fileInfo));
            }

            // Same reference check as removal: an instance not in the cache throws instead of
            // being written.
            if (!_fileInfoList.Contains(fileInfo))
            {
                throw new System.ArgumentException();
            }
            WriteFile(Path.Combine(_pathToDataFolder, fileInfo.FileName + _validFileExtension), fileInfo.FileContents);
        }
    }
}
