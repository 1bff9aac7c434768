/*
 * Zips a folder tree into one archive and extracts archives back to disk, using SharpZipLib
 * streams. ZipFiles takes its list from the recursive GenerateFileList, which marks empty folders
 * with a trailing '/', and stores each path relative to the folder's parent. UnZipFiles writes
 * entries under an output folder, skipping directory entries, names containing ".ini" and names
 * that HasParentSegment rejects. A password is set on either stream only when it is non-empty.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

public class FolderZipper
{
        public FolderZipper()
    {
        
    }


    public static void    ZipFiles(string inputFolderPath, string outputPathAndFile, string password,string extension)
    {
        ArrayList ar = GenerateFileList(inputFolderPath, extension); // generate file list
        // Cutting the parent path plus one separator keeps the folder's own name: for a full input
        // path C:\data\assets the parent C:\data has 7 characters, so 8 are cut and
        // C:\data\assets\a.txt becomes assets\a.txt.
        int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;

        // get Parent of the selected folder
        TrimLength += 1; //remove '\'
        FileStream ostream;
        byte[] obuffer;
        string outPath = outputPathAndFile;
        ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outPath)); // create zip stream
        if (password != null && password != String.Empty)
            oZipStream.Password = password;
        oZipStream.SetLevel(9); // maximum compression
        ZipEntry oZipEntry;
        foreach (string Fil in ar) // for each file, generate a zipentry
        {
            oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength));
            oZipStream.PutNextEntry(oZipEntry);

            // Empty-folder entries end in '/' and get no data, so the empty folder still appears
            // in the archive.
            if (!Fil.EndsWith("/"))
            {

                // if a file ends with '/' its a directory
                ostream = File.OpenRead(Fil);
                obuffer = new byte[ostream.Length];

                ostream.Read(obuffer, 0, obuffer.Length);// Load all the bytes
                ostream.Close();

                oZipStream.Write(obuffer, 0, obuffer.Length);// Write them to zip
            }
        }
        oZipStream.Finish();
        oZipStream.Close();


    }

    private static ArrayList GenerateFileList(string Dir,string extension)
    {
        ArrayList fils = new ArrayList();
        bool Empty = true;

        foreach (string file in Directory.GetFiles(Dir))
        {
            // The filter is written without a dot and compared case-sensitively, so "gz" matches
            // a.tar.gz while ".gz" matches nothing; with no filter every file is listed.
            if (string.IsNullOrEmpty(extension))
            {
                fils.Add(file);
                Empty = false;
            }
            else
            {
                // Only the part of the file name after its last dot is compared with the filter.
                string[] strs = Path.GetFileName(file).Split('.');
                if (strs.Length >= 2 && strs[strs.Length - 1].Equals(extension))
                {
                    fils.Add(file);
                    Empty = false;
                }
            }

        }

        // A folder becomes its own '/'-ended entry only when it has no subfolders and no listed
        // file, which includes the case where all its files fail the filter.
        if (Empty && Directory.GetDirectories(Dir).Length == 0)
            fils.Add(Dir + "/");

        foreach (string dirs in Directory.GetDirectories(Dir))
        {
            foreach (object obj in GenerateFileList(dirs, extension))
            {
                fils.Add(obj);
            }
        }

        return fils;
    }

    /// <summary>
    /// 解压缩
    /// </summary>
    /// <param name="zipPathAndFile"></param>
    /// <param name="outputFolder"></param>
    public static void UnZipFiles(string zipPathAndFile, string outputFolder,string password,bool deleteZipFile = false)
    {
        FileStream fs = File.OpenRead(zipPathAndFile);
        ZipInputStream s = new ZipInputStream(fs);
        if (password != null && password != String.Empty)
            s.Password = password;
        ZipEntry theEntry;
        string tmpEntry = String.Empty;
        while ((theEntry = s.GetNextEntry()) != null)
        {
            string directoryName = outputFolder;
            string fileName = Path.GetFileName(theEntry.Name);
            if (directoryName != String.Empty)
                Directory.CreateDirectory(directoryName);
            // Directory entries have an empty file name and are skipped here; their folders are
            // still created from the file paths below.
            if (fileName != String.Empty && (theEntry.Name.IndexOf(".ini") < 0) && !HasParentSegment(theEntry.Name))
            {
                string fullPath = directoryName + "//" + theEntry.Name;
                fullPath = fullPath.Replace("// ", "//");
                string fullDirPath = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                FileStream streamWriter = File.Create(fullPath);

                int size = 2048;
                byte[] data = new byte[2048];
                while (true)
                {
                    // Read returns bytes of the current entry only and 0 at its end, so this loop
                    // copies exactly one entry in 2048-byte chunks.
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        streamWriter.Write(data, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
                streamWriter.Close();
            }
        }
        s.Close();
        if (deleteZipFile)
            File.Delete(zipPathAndFile);

    }

    /// <summary>
    /// True when any segment split on '/' or '\', after trimming spaces, is two or more characters
    /// of dots only, such as ".." or " ... "; a single "." or "..a" passes.
    /// </summary>
    private static bool HasParentSegment(string entryName)
    {
        foreach (string part in entryName.Split('/', '\\'))
        {
            string p = part.Trim();
            if (p.Length >= 2 && p.Trim('.').Length == 0)
                return true;
        }
        return false;
    }
}
