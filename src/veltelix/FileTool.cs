/*
 * Wraps System.IO calls for files and folders, and SharpZipLib's Deflater and Inflater streams for
 * compression, with no state of its own. The compressed helpers are built from the plain ones.
 * LoadCompressedBytes reads with readBytesFromFile and then inflates; SaveCompressedBytes deflates
 * and then writes with writeBytesToFile. The text forms add an encoding step on top, UTF-8 when
 * none is given.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace veltelix
{
    /// <summary>
    /// File and folder helpers. Writes, copy, move and DeleteDirectory log a failure and return
    /// false; reads of a missing file give null; other failures throw. The compressed forms are
    /// zlib streams, the same format both ways. Safe to call from worker threads.
    /// </summary>
    public class FileTool
    {
        public static bool IsExistDirectory(string path)
        {
            return Directory.Exists(path);
        }

        public static bool IsExistFile(string filePath)
        {
            return File.Exists(filePath);
        }

        public static void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        /// <summary>
        /// With isDeleteFileOnly the files under path go and the folders stay.
        /// </summary>
        public static bool DeleteDirectory(string path, bool isDeleteFileOnly = false)
        {
            try
            {
                // A missing folder gives false without logging anything.
                if (!Directory.Exists(path))
                    return false;
                // In files-only mode, every file in every subfolder is deleted and the folders,
                // even empty ones, stay. If one file fails, for instance because it is read-only,
                // the files already deleted stay deleted and the result is false.
                if (!isDeleteFileOnly)
                    Directory.Delete(path, true);
                else
                    foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        File.Delete(f);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        public static bool isAbsolutePath(string path)
        {
            return Path.IsPathRooted(path);
        }

        public static string[] getAllFilePaths(string directory, string filter, SearchOption searchOption)
        {
            // A missing folder gives an empty array instead of DirectoryNotFoundException.
            if (!Directory.Exists(directory))
                return new string[0];
            // filter is a wildcard pattern such as "*.lua", matched in the top folder only or in
            // all subfolders, as searchOption says.
            return Directory.GetFiles(directory, filter, searchOption);
        }

        public static FileInfo getFileInfo(string filePath)
        {
            return File.Exists(filePath) ? new FileInfo(filePath) : null;
        }

        /// <summary>
        /// 0 when the file does not exist.
        /// </summary>
        public static long getFileSize(string filePath)
        {
            return File.Exists(filePath) ? new FileInfo(filePath).Length : 0;
        }

        public static DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Creates the folder first; with append the bytes go after the file's current end.
        /// </summary>
        public static bool writeBytesToFile(string filePath, byte[] bytes, bool append = false)
        {
            try
            {
                // For "data/x/a.bin" this creates "data/x" together with any missing parents. For
                // a bare "a.bin" the folder name is empty, so nothing is created.
                string dir = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                // Create truncates an existing file; Append creates the file when it is missing.
                using (FileStream fs = new FileStream(filePath, append ? FileMode.Append : FileMode.Create))
                    fs.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        public static byte[] readBytesFromFile(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }

        /// <summary>
        /// UTF-8 unless an encoding is given.
        /// </summary>
        public static bool WriteAllText(string filePath, string text, Encoding encoding = null, bool append = false)
        {
            // The bytes carry no byte order mark. A null text throws ArgumentNullException here,
            // because GetBytes runs before the try in writeBytesToFile.
            return writeBytesToFile(filePath, (encoding ?? Encoding.UTF8).GetBytes(text), append);
        }

        public static string readAllText(string filePath, Encoding encoding = null)
        {
            return File.Exists(filePath) ? File.ReadAllText(filePath, encoding ?? Encoding.UTF8) : null;
        }

        public static string[] readAllLines(string filePath)
        {
            return File.Exists(filePath) ? File.ReadAllLines(filePath) : null;
        }

        public static bool copy(string sourcePath, string destinationPath, bool replace)
        {
            try
            {
                // With replace false, an existing destination makes File.Copy throw IOException,
                // which is logged and gives false.
                File.Copy(sourcePath, destinationPath, replace);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        public static bool move(string sourcePath, string destinationPath)
        {
            try
            {
                // File.Move fails when the destination already exists, which gives false here.
                File.Move(sourcePath, destinationPath);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        public static byte[] CompressedBytes(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream();
            // Disposing the stream writes the final zlib block. The deflater also closes ms by
            // default.
            using (DeflaterOutputStream zs = new DeflaterOutputStream(ms))
                zs.Write(bytes, 0, bytes.Length);
            // ToArray must come after the dispose to include that last block, and it still works
            // on the closed MemoryStream.
            return ms.ToArray();
        }

        public static byte[] deCompressedBytes(byte[] compressData)
        {
            MemoryStream ms = new MemoryStream();
            // Data that is not a valid zlib stream throws from SharpZipLib, uncaught.
            // LoadCompressedBytes therefore throws for a corrupt file but gives null for a missing
            // one.
            using (InflaterInputStream zs = new InflaterInputStream(new MemoryStream(compressData)))
                zs.CopyTo(ms);
            return ms.ToArray();
        }

        public static byte[] LoadCompressedBytes(string filePath)
        {
            byte[] data = readBytesFromFile(filePath);
            return data == null ? null : deCompressedBytes(data);
        }

        public static void SaveCompressedBytes(string filePath, byte[] data)
        {
            // The result of writeBytesToFile is dropped, so a failed write shows only in the log.
            writeBytesToFile(filePath, CompressedBytes(data));
        }

        /// <summary>
        /// Reads the compressed file at filePath and saves its content to endFilePath.
        /// </summary>
        public static byte[] deCompressedBytesAndSave(string filePath, string endFilePath)
        {
            byte[] data = LoadCompressedBytes(filePath);
            // When the source is missing, this returns null and writes nothing.
            if (data != null)
                writeBytesToFile(endFilePath, data);
            return data;
        }

        public static string LoadCompressedText(string filePath, Encoding encoding)
        {
            byte[] data = LoadCompressedBytes(filePath);
            return data == null ? null : (encoding ?? Encoding.UTF8).GetString(data);
        }

        public static void SaveCompressedText(string filePath, string text, Encoding encoding)
        {
            SaveCompressedBytes(filePath, (encoding ?? Encoding.UTF8).GetBytes(text));
        }
    }
}
