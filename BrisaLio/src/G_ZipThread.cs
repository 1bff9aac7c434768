/*
 * Writes an archive held in memory to disk when one is given, then extracts it with SharpZipLib
 * into a target folder while reporting to a G_DecompressHandler. run saves fileBytes to
 * unZipFilePath, releases the array and hands the stored settings to UnZipFiles. Extraction
 * streams each entry to disk and skips directory entries, any entry whose name contains ".ini" and
 * any entry that resolves outside the output folder. The handler gets a progress value per entry,
 * then 100, then setIsDone(true) once the stream is closed and the archive has been deleted if
 * asked.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using UnityEngine;

public class G_ZipThread
{
	private G_DecompressHandler decompressHandler;

	public string unZipFileName;

	public string unZipFilePath;

	public string unZipTargetPath;

	public string unZipPassword;

	public bool unZipDeleteFile;

	public byte[] fileBytes;

	public G_ZipThread(G_DecompressHandler decompressHandler, string unZipFileName, string unZipFilePath, string unZipTargetPath, string unZipPassword, bool unZipDeleteFile, byte[] fileBytes)
	{
		this.decompressHandler = decompressHandler;
		this.unZipFileName = unZipFileName;
		this.unZipFilePath = unZipFilePath;
		this.unZipTargetPath = unZipTargetPath;
		this.unZipPassword = unZipPassword;
		this.unZipDeleteFile = unZipDeleteFile;
		this.fileBytes = fileBytes;
	}

	public void run()
	{
		// With no bytes the archive must already exist at unZipFilePath; when bytes are given,
		// FileInfo.Create truncates any file already there.
		if (this.fileBytes != null)
		{
			FileInfo fileInfo = new FileInfo(this.unZipFilePath);
			if (!fileInfo.Directory.Exists)
			{
				fileInfo.Directory.Create();
			}
			FileStream fileStream = fileInfo.Create();
			fileStream.Write(this.fileBytes, 0, this.fileBytes.Length);
			fileStream.Flush();
			fileStream.Close();
			fileStream.Dispose();
		}
		this.fileBytes = null;
		this.UnZipFiles(this.decompressHandler, this.unZipFilePath, this.unZipTargetPath, this.unZipPassword, this.unZipDeleteFile);
	}

	public void UnZipFiles(G_DecompressHandler decompressHandler, string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
	{
		FileStream baseInputStream = File.OpenRead(zipPathAndFile);
		ZipInputStream zipInputStream = new ZipInputStream(baseInputStream);
		if (!string.IsNullOrEmpty(password))
		{
			zipInputStream.Password = password;
		}
		float step = 3f;
		float progress = 0f;
		// The root is made absolute and given a trailing separator so the prefix test in
		// IsUnderFolder cannot accept a sibling such as "out2" for the root "out".
		string rootFolder = Path.GetFullPath(outputFolder + "//");
		if (!rootFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !rootFolder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			rootFolder += Path.DirectorySeparatorChar;
		}
		ZipEntry nextEntry;
		while ((nextEntry = zipInputStream.GetNextEntry()) != null)
		{
			string fileName = Path.GetFileName(nextEntry.Name);
			if (!string.IsNullOrEmpty(fileName) && nextEntry.Name.IndexOf(".ini") < 0)
			{
				string entryPath = outputFolder + "//" + nextEntry.Name;
				entryPath = entryPath.Replace("// ", "//");
				if (IsUnderFolder(rootFolder, entryPath))
				{
					string directoryName = Path.GetDirectoryName(entryPath);
					if (!Directory.Exists(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}
					FileStream fileStream = File.Create(entryPath);
					int bytesRead = 2048;
					byte[] buffer = new byte[2048];
					while (true)
					{
						bytesRead = zipInputStream.Read(buffer, 0, buffer.Length);
						if (bytesRead <= 0)
						{
							break;
						}
						fileStream.Write(buffer, 0, bytesRead);
					}
					fileStream.Close();
				}
			}
			// Progress grows by a shrinking step: 2.8, then 2.6 and so on down to about 0.4, where
			// it stays; three entries give totals of 2.8, 5.4 and 7.8.
			if (step > 0.5f)
			{
				step -= 0.2f;
			}
			progress += step;
			decompressHandler.setProgress(progress);
		}
		decompressHandler.setProgress(100f);
		zipInputStream.Close();
		if (deleteZipFile)
		{
			File.Delete(zipPathAndFile);
		}
		decompressHandler.setIsDone(true);
	}

	private static bool IsUnderFolder(string rootFolder, string path)
	{
		return Path.GetFullPath(path).StartsWith(rootFolder, StringComparison.Ordinal);
	}
}
