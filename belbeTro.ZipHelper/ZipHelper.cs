using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace belbeTro.ZipHelper
{
    /// <summary>
    /// Wraps FastZip for one file or one directory and reports progress through Change, always
    /// passing the same ZipHelperArgs instance.
    /// </summary>
    public class ZipHelper
    {
        #region delegates
        public delegate void PercentCompleteChangedHandlerZip(Object sender, ZipHelperArgs zha);
        /// <summary>
        /// The empty delegate lets Change be raised with no subscriber.
        /// </summary>
        public event PercentCompleteChangedHandlerZip Change = delegate { };
        #endregion

        /// <summary>
        /// Reused for every event, so a handler that keeps the object later sees newer values.
        /// </summary>
        ZipHelperArgs ZHA = new ZipHelperArgs(0.0f);

        #region methods
        private void ProcessFile(object sender, ScanEventArgs e)
        {
            ZHA.CurrentFileBeeingProcessed = ProcessFileName(e.Name);
            Change(this, ZHA);
        }

        private void ShowProgress(object sender, ProgressEventArgs e)
        {
            // A reported 100 is ignored; 100 is set only after the whole operation has finished.
            if (e.PercentComplete != 100)
            {
                ZHA.PercentComplete = e.PercentComplete;
            }
            Change(this, ZHA);
        }

        /// <summary>
        /// This function only returns the filename inside a full path of a file
        /// </summary>
        /// <param name="theCompleteFileName">A file including its complete path</param>
        /// <returns>The name of a file</returns>
        private string ProcessFileName(string theCompleteFileName)
        {
            // Keeps what follows the last separator, e.g. "dir/sub/a.bin" gives "a.bin" where the
            // separator is '/'; with no separator LastIndexOf is -1 and the whole name is kept.
            theCompleteFileName = theCompleteFileName.Substring(theCompleteFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1, theCompleteFileName.Length - theCompleteFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar) - 1);
            return theCompleteFileName;
        }

        private void ShowProgressUnzip(object sender, ProgressEventArgs e)
        {
            if (e.PercentComplete != 100)
            {
                ZHA.PercentComplete = e.PercentComplete;
            }
            Change(this, ZHA);
        }

        /// <summary>
        /// Zips a file or a directory and returns the resulting archive
        /// </summary>
        /// <param name="ZipDirectory">If the directory should be zipped up</param>
        /// <param name="theFile">The file which should be zipped up, if the var 'ZipDirectory' is set to false</param>
        /// <param name="TheDirectory">The directory which should be zipped up, if the var 'ZipDirectory' is set to true</param>
        /// <param name="ZipIt">Whether or not the file should be zipped at all</param>
        public FileInfo CreateZipArchive(bool ZipDirectory, FileInfo theFile, DirectoryInfo TheDirectory, bool ZipIt, string belbeTroZipSignature)
        {
            // The archive is written next to the source as its name + a new GUID +
            // belbeTroZipSignature + ".zip", and that path is returned; the source stays in place.
            try
            {
                // The interval for timer-based progress notification.  Set to zero for per item notification.
                TimeSpan ProgressInterval = System.TimeSpan.FromMilliseconds(130);

                FastZipEvents events = new FastZipEvents();
                events.Progress = new ProgressHandler(ShowProgress);
                events.ProcessFile = new ProcessFileHandler(ProcessFile);
                events.ProgressInterval = ProgressInterval;

                string theTempDirectory = "";

                if (!ZipDirectory)
                {
                    // FastZip packs a whole directory, so the file is copied into a fresh
                    // GUID-named directory holding only it; the GUID in the archive name keeps
                    // repeated runs apart.
                    theTempDirectory = theFile.DirectoryName + Path.DirectorySeparatorChar + Guid.NewGuid().ToString();

                    string sourceDirectory = theFile.DirectoryName;
                    string fileNameToModify = theFile.Name;

                    if (ZipIt)
                    {
                        ZHA.CurrentFileBeeingProcessed = ProcessFileName(theFile.FullName);
                        ZHA.PercentComplete = 0;
                        Change(this, ZHA);
                        //Initialize the zipping process
                        FastZip zip = new FastZip(events);
                        //Create a temp directory
                        System.IO.Directory.CreateDirectory(theTempDirectory);
                        //Copy the file, which should be zipped to the temp dir
                        theFile.CopyTo(theTempDirectory + Path.DirectorySeparatorChar + theFile.Name);
                        //The zipFileName is prepared
                        fileNameToModify = fileNameToModify + Guid.NewGuid().ToString() + belbeTroZipSignature + ".zip";
                        zip.CreateEmptyDirectories = true;
                        //Create the Zip
                        zip.CreateZip(sourceDirectory + System.IO.Path.DirectorySeparatorChar + fileNameToModify, theTempDirectory, true, null);

                        //Delete the temp directory
                        if (Directory.Exists(theTempDirectory))
                        {
                            // Reached only when CreateZip returned; if it throws, the temp
                            // directory stays.
                            Directory.Delete(theTempDirectory, true);
                        }
                        ZHA.PercentComplete = 100;
                        Change(this, ZHA);

                        return new FileInfo(sourceDirectory + System.IO.Path.DirectorySeparatorChar + fileNameToModify);
                    }
                    else
                    {
                        //create an empty temp directory
                        theTempDirectory = theFile.DirectoryName + Path.DirectorySeparatorChar + Guid.NewGuid().ToString();
                        // With ZipIt false nothing is packed, progress jumps to 100, and the
                        // unchanged file is returned.
                        Directory.CreateDirectory(theTempDirectory);

                        ZHA.PercentComplete = 100;
                        Change(this, ZHA);

                        //delete the temp dir and return the untouched file
                        Directory.Delete(theTempDirectory, true);
                        return theFile;
                    }
                }
                else
                {
                    string dirToZip = TheDirectory.FullName;
                    // The archive goes into the parent so it is not inside the directory being
                    // zipped; a root directory has no parent.
                    string dirToZipIn = TheDirectory.Parent.FullName;

                    theTempDirectory = dirToZipIn + Path.DirectorySeparatorChar + Guid.NewGuid().ToString();
                    Directory.CreateDirectory(theTempDirectory);
                    string fileNameToModify = TheDirectory.Name;

                    FastZip zip = new FastZip(events);
                    fileNameToModify = fileNameToModify + Guid.NewGuid().ToString() + belbeTroZipSignature + ".zip";
                    zip.CreateEmptyDirectories = true;
                    // recurse is true so subdirectories are included, with entry names relative to
                    // dirToZip.
                    zip.CreateZip(dirToZipIn + Path.DirectorySeparatorChar + fileNameToModify, dirToZip, true, null);

                    FileInfo theZippedDirectory = new FileInfo(dirToZipIn + Path.DirectorySeparatorChar + fileNameToModify);

                    Directory.Delete(theTempDirectory, true);
                    ZHA.PercentComplete = 100;
                    Change(this, ZHA);

                    return theZippedDirectory;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function unzips a file from a certain path and places the retsult in a certain folder
        /// </summary>
        /// <param name="theFile">The file that should be unzipped</param>
        /// <param name="DestDirectory">The destination directory of the unzipping process</param>
        /// <param name="UnzipIt">If it should be unzipped at all</param>
        public void UnzipFile(FileInfo theFile, string DestDirectory, bool UnzipIt)
        {
            // With UnzipIt false nothing is read; only 100 is reported.
            try
            {
                // The interval for timer-based progress notification.  Set to zero for per item notification.
                TimeSpan ProgressInterval = System.TimeSpan.FromMilliseconds(130);

                FastZipEvents events = new FastZipEvents();
                events.Progress = new ProgressHandler(ShowProgressUnzip);
                events.ProcessFile = new ProcessFileHandler(ProcessFile);
                events.ProgressInterval = ProgressInterval;

                if (UnzipIt)
                {
                    //Initialize the UI counters
                    ZHA.PercentComplete = 0;
                    Change(this, ZHA);

                    //Create the unzipping object
                    FastZip fastZip = new FastZip(events);

                    fastZip.CreateEmptyDirectories = true;

                    // Entries are written under DestDirectory, keeping their relative paths.
                    fastZip.ExtractZip(theFile.FullName, DestDirectory, null);
                }

                //Finalize the UI update for the user
                ZHA.PercentComplete = 100;
                Change(this, ZHA);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function checks if the .archive is a directory or not
        /// </summary>
        /// <param name="theArchivePath">The complete path to the .archive</param>
        /// <returns>bool</returns>
        public bool IsArchiveADirectory(string theArchivePath)
        {
            using (ZipFile zipfile = new ZipFile(theArchivePath))
            {
                // Only the entry count decides: one entry or none is read as a single file, more
                // as a directory.
                if (zipfile.Count > 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// This is the arguments class for the Zip functionality
    /// </summary>
    public class ZipHelperArgs
    {
        /// <summary>
        /// PercentComplete runs from 0 to 100.
        /// </summary>
        public ZipHelperArgs(float percentComplete)
        {
            _PercentComplete = percentComplete;
        }
        public ZipHelperArgs()
        {
            _PercentComplete = 0.0f;
        }

        private float _PercentComplete;
        public string CurrentFileBeeingProcessed
        {
            get { return _CurrentFileBeeingProcessed; }
            set { _CurrentFileBeeingProcessed = value; }
        }
        private string _CurrentFileBeeingProcessed;
        public float PercentComplete
        {
            get { return _PercentComplete; }
            set { _PercentComplete = value; }
        }
    }
}
