/*
 * Unpacks a zip archive into a folder, creating subfolders as needed; the archive can come from a
 * file path or from a byte array. Both UnzipFile overloads only wrap their source in a stream and
 * pass it to Unzip, which walks the entries in order. Errors are logged through LuaUtils.LogError
 * and reported as false instead of being thrown.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 解压工具: a zip from a file or from bytes, with or without a password, into a folder.
/// </summary>
public static class ZipUtility
{
    public static bool UnzipFile(string zipFilePath, string outputPath, string password = null)
    {
        if (!File.Exists(zipFilePath))
        {
            LuaUtils.LogError("zip file not found: " + zipFilePath);
            return false;
        }
        using (FileStream stream = File.OpenRead(zipFilePath))
        {
            return Unzip(stream, outputPath, password);
        }
    }

    public static bool UnzipFile(byte[] zipBytes, string outputPath, string password = null)
    {
        using (MemoryStream stream = new MemoryStream(zipBytes))
        {
            return Unzip(stream, outputPath, password);
        }
    }

    private static bool Unzip(Stream stream, string outputPath, string password)
    {
        try
        {
            using (ZipInputStream zip = new ZipInputStream(stream))
            {
                zip.Password = password;
                ZipEntry entry;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    string path = Path.Combine(outputPath, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    // Parent folders are also created for each file, because an archive may list a
                    // file without a directory entry before it.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (FileStream output = File.Create(path))
                    {
                        zip.CopyTo(output);
                    }
                }
            }
            // Files written before a failing entry stay on disk, so false does not mean nothing
            // was extracted.
            return true;
        }
        catch (Exception e)
        {
            LuaUtils.LogError(e);
            return false;
        }
    }
}
