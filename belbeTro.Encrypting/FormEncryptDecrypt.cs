/*
 * Encrypts a file or directory with a password, or decrypts an encrypted file, behind a small
 * dialog. The constructor picks the direction once from the path and proposes a destination. The
 * OK click reads the controls and asks its questions on the UI thread, then starts a worker thread
 * that calls Run. Run's progress events and final message reach the UI only through BeginInvoke,
 * via ShowProgress and ShowResult. Closing the window during a run sets `canceled` and the static
 * `EncryptDecrypt.threadAbort`, then waits for the worker to finish.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace belbeTro.Encrypting
{
    /// <summary>
    /// The window of belbeTro logIQKey: encrypts a file or a directory into a logIQKey file,
    /// or decrypts a logIQKey file back, with a password.
    /// </summary>
    public partial class FormEncryptDecrypt : Form
    {
        /// <summary>
        /// Fixed for the window's lifetime; every Run works on this same path, so one form can run
        /// several times.
        /// </summary>
        private readonly string path;
        /// <summary>
        /// Chosen once in the constructor; it picks the direction in Run, gates the unzip offer in
        /// UnzipFolder and skips the confirm-password check.
        /// </summary>
        private readonly bool decrypt;
        /// <summary>
        /// The worker of the current run, or null; ShowResult clears it and FormClosing only
        /// cancels while it is alive.
        /// </summary>
        private Thread saveThread;
        /// <summary>
        /// Written on the UI thread in FormClosing and read on the worker, hence volatile; nothing
        /// sets it back to false.
        /// </summary>
        private volatile bool canceled;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">the file or directory to encrypt, or the logIQKey file to decrypt</param>
        public FormEncryptDecrypt(string path)
        {
            InitializeComponent();
            this.path = path;
            decrypt = EncryptDecryptInfo.IslogIQKeyFile(path);
            // Only shapes the description and the default destination; Run checks Directory.Exists
            // again itself.
            bool directory = Directory.Exists(path);
            Text = decrypt ? belbeTro_logIQKey.FormNameDecrypt : belbeTro_logIQKey.FormNameEncrypt;
            ShowProgress((decrypt ? belbeTro_logIQKey.labelActionDescriptionDecrypt : belbeTro_logIQKey.labelActionDescriptionEncrypt)
                + Environment.NewLine + (directory ? belbeTro_logIQKey.Dir_ : belbeTro_logIQKey.File_) + path, 0);
            // Only encryption asks for the password twice, matching the mismatch check in the OK
            // click.
            labelConfirmPassword.Visible = textBoxConfirmPassword.Visible = !decrypt;
            // ChangeExtension strips only the last extension, so decrypting "dir.zip" plus the
            // encrypted extension proposes "dir.zip", which UnzipFolder then offers to unpack.
            if (decrypt)
                textBoxDestination.Text = Path.ChangeExtension(path, null);
            else
                textBoxDestination.Text = path + (directory ? ".zip" : "") + EncryptDecryptInfo.fileExtension;
            saveFileDialog.Filter = belbeTro_logIQKey.logIQKeyfiles + " (*" + EncryptDecryptInfo.fileExtension + ")|*" + EncryptDecryptInfo.fileExtension
                + "|" + belbeTro_logIQKey.AllFiles + " (*.*)|*.*";
        }

        /// <summary>
        /// Does the work of one run: zips and encrypts, or decrypts and unzips, the window's path.
        /// </summary>
        /// <param name="password">the password</param>
        /// <param name="destination">the file to write</param>
        /// <param name="overwrite">if true, overwrite the destination if it already exists</param>
        /// <param name="unzip">if true, unzip a decrypted .zip archive into the destination without ".zip"</param>
        /// <returns>the message the run ends with</returns>
        public string Run(string password, string destination, bool overwrite, bool unzip)
        {
            EncryptDecrypt encryptDecrypt = new EncryptDecrypt();
            ZipHelper.ZipHelper zipHelper = new ZipHelper.ZipHelper();
            string status = "";
            // Both handlers read `status` when the event fires, so reassigning it before each
            // stage labels that stage's progress.
            encryptDecrypt.Change += delegate(object sender, EncryptDecryptArgs eda) { ShowProgress(status, eda.PercentComplete); };
            zipHelper.Change += delegate(object sender, ZipHelper.ZipHelperArgs zha) { ShowProgress(status, zha.PercentComplete); };
            // The temporary archive made from a directory; the finally block deletes it whatever
            // the outcome.
            FileInfo archive = null;
            try
            {
                if (decrypt)
                {
                    status = belbeTro_logIQKey.DecryptingFile_ + Path.GetFileName(path);
                    encryptDecrypt.DecryptFile(password, path, destination, overwrite);
                }
                else
                {
                    string file = path;
                    if (Directory.Exists(path))
                    {
                        status = belbeTro_logIQKey.Ziping_ + Path.GetFileName(path);
                        // ZipHelperTests shows the archive is written beside the directory under a
                        // unique GUID-based name, so it cannot collide with the destination.
                        archive = zipHelper.CreateZipArchive(true, null, new DirectoryInfo(path), true, belbeTro_logIQKey.Zip);
                        file = archive.FullName;
                    }
                    status = belbeTro_logIQKey.EncryptingFile_ + Path.GetFileName(file);
                    encryptDecrypt.EncryptFile(password, file, destination, overwrite);
                }
                // EncryptFile returns normally when aborted, as EncryptDecryptTests checks, so the
                // flag is tested here before any unzipping.
                if (canceled)
                    return belbeTro_logIQKey.actionCanceled;
                string folder = UnzipFolder(destination);
                if (folder != null)
                {
                    status = belbeTro_logIQKey.Unziping_ + Path.GetFileName(destination);
                    // With unzip true, the decrypted .zip is removed once extracted and the
                    // message names the folder; the success text stays first so ShowResult still
                    // closes the window.
                    zipHelper.UnzipFile(new FileInfo(destination), folder, unzip);
                    if (unzip)
                    {
                        File.Delete(destination);
                        return belbeTro_logIQKey.actionCompletedSuccessfully + Environment.NewLine + belbeTro_logIQKey.TheDecryptedFilesOrDirs_ + folder;
                    }
                }
                return belbeTro_logIQKey.actionCompletedSuccessfully;
            }
            catch (PswdException)
            {
                return belbeTro_logIQKey.InvalidPassword;
            }
            catch (NotatypIQFileException)
            {
                return belbeTro_logIQKey.NotatypIQFile;
            }
            catch (FileException)
            {
                return belbeTro_logIQKey.FileDoesNotExist;
            }
            catch (DestFileExistsException)
            {
                return belbeTro_logIQKey.DestFileExists;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                // Also runs after a cancel or an exception, so no temporary archive is left beside
                // the source directory.
                if (archive != null)
                    archive.Delete();
            }
        }

        private string UnzipFolder(string destination)
        {
            // For example "C:\x\dir.zip" gives "C:\x\dir"; encrypting always gives null.
            return decrypt && destination.EndsWith(".zip") ? destination.Remove(destination.Length - 4) : null;
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it reposts itself with BeginInvoke, so the
        /// worker never blocks on the UI. The cast truncates, so 99.7 shows as 99.
        /// </summary>
        private void ShowProgress(string status, float percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, float>(ShowProgress), status, percent);
                return;
            }
            labelActionDescription.Text = status;
            labelPercentCompleted.Text = (int)percent + belbeTro_logIQKey.labelPercentCompleted;
        }

        private bool Ask(string question)
        {
            return MessageBox.Show(question, belbeTro_logIQKey.belbeTro, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        /// <summary>
        /// Arrives through BeginInvoke on the UI thread. saveThread is cleared first so the Close
        /// below does not make FormClosing cancel and join. A prefix test is needed because an
        /// unzip appends the folder line to the success text.
        /// </summary>
        private void ShowResult(string message)
        {
            saveThread = null;
            MessageBox.Show(message, belbeTro_logIQKey.belbeTro);
            if (message.StartsWith(belbeTro_logIQKey.actionCompletedSuccessfully))
                Close();
            else
                buttonConfirmPasswordOK.Enabled = true;
        }

        /// <summary>
        /// Everything the worker needs is read from the controls here, on the UI thread, before the
        /// thread starts.
        /// </summary>
        private void buttonConfirmPasswordOK_Click(object sender, EventArgs e)
        {
            if (!decrypt && textBoxPassword.Text != textBoxConfirmPassword.Text)
            {
                MessageBox.Show(belbeTro_logIQKey.PasswordsNotMatch, belbeTro_logIQKey.belbeTro);
                return;
            }
            string password = textBoxPassword.Text;
            string destination = textBoxDestination.Text;
            // Answering No leaves overwrite false, so the run ends with the destination-exists
            // message instead of replacing the file.
            bool overwrite = File.Exists(destination)
                && Ask(belbeTro_logIQKey.File_ + destination + belbeTro_logIQKey._FileExists + belbeTro_logIQKey.belbeTroOverwrite);
            bool unzip = false;
            string folder = UnzipFolder(destination);
            if (folder != null)
            {
                // Warns first when the folder already exists, for example "Dir C:\x\dir exists"
                // followed by the unzip question.
                unzip = Ask((Directory.Exists(folder) ? belbeTro_logIQKey.Dir_ + folder + belbeTro_logIQKey._DirExists : "")
                    + belbeTro_logIQKey.DoYouWishToUnzip);
            }
            // Prevents a second concurrent run; ShowResult enables it again only after a failure.
            buttonConfirmPasswordOK.Enabled = false;
            saveThread = new Thread(delegate()
            {
                string message = Run(password, destination, overwrite, unzip);
                // After a cancel the closing window shows its own message, so no result is posted.
                if (!canceled)
                    BeginInvoke(new Action<string>(ShowResult), message);
            });
            saveThread.Start();
        }

        private void buttonSelectDestination_Click(object sender, EventArgs e)
        {
            // The dialog's OverwritePrompt is off, so the overwrite question comes only from the
            // OK click.
            saveFileDialog.FileName = textBoxDestination.Text;
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                textBoxDestination.Text = saveFileDialog.FileName;
        }

        private void FormEncryptDecrypt_Shown(object sender, EventArgs e)
        {
            // Rolling starts once the window is visible and stops in FormClosing.
            labelTextToAdvertise.Rotate = true;
        }

        private void FormEncryptDecrypt_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (saveThread != null && saveThread.IsAlive)
            {
                // Set before joining so Run and the thread delegate see it. threadAbort is static,
                // so it stops whatever EncryptDecrypt is running, and EncryptFile resets it after
                // stopping.
                canceled = true;
                EncryptDecrypt.threadAbort = true;
                // Waits until Run's finally block has deleted any temporary archive before the
                // window goes away.
                saveThread.Join();
                MessageBox.Show(belbeTro_logIQKey.actionCanceled, belbeTro_logIQKey.belbeTro);
            }
            labelTextToAdvertise.Rotate = false;
        }
    }
}
