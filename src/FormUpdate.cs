/*
 * Downloads a list of update files one at a time into a cache folder, then, if the user agrees,
 * kills the running BriviNor process, copies each file into the application folder and starts
 * brivinor.exe. Show stores the list and folder and starts the chain. Each WebClient completion
 * records the item's temporary and final paths and calls DownloadFiles again, which starts the
 * next unfinished item or, when none is left, hands over to MoveFile on the UI thread. The list,
 * folder and client are shared fields, so Show must run before any download event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DorriRel
{
    public partial class FormUpdate : Form
    {
        /// <summary>
        /// Created in Show and null until then; OnClosed checks for null before cancelling it.
        /// </summary>
        private WebClient _client;
        private string _saveFolder;
        /// <summary>
        /// Shared by the download chain, which fills in each item's TempPath and FinalPath, and by
        /// MoveFiles, which copies along those paths.
        /// </summary>
        private List<DownloadItem> _downloadList;

        internal FormUpdate()
        {
            InitializeComponent();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // CancelAsync makes the completion handler see Cancelled and return early, so no
            // further download is started after the form closes.
            if (_client != null)
            {
                _client.CancelAsync();
                _client.Dispose();
            }
        }

        private void _client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The percentage belongs to the current file only, so the bar starts again from zero
            // for each item.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void _client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled download ends the chain without starting the next file.
            if (e.Cancelled)
            {
                return;
            }

            if (e.Error == null)
            {
                try
                {
                    foreach (var item in _downloadList)
                    {
                        // UserState carries the boxed hash code passed to DownloadFileAsync, so
                        // the first item with an equal hash code receives the paths.
                        if (item.GetHashCode() == (int) e.UserState)
                        {
                            // This must build the same path as the download target in
                            // DownloadFiles, or the copy step would look for a file that was never
                            // written.
                            item.TempPath = Path.Combine(_saveFolder, Path.GetFileName(item.DownloadLink) + ".tmp");
                            if (string.IsNullOrEmpty(item.Rename))
                            {
                                // Without Rename, a link ending in "a/b/core.dll" gets
                                // StartupPath\core.dll as its final path; with Rename "x.dll" it
                                // gets StartupPath\x.dll.
                                item.FinalPath = Path.Combine(Application.StartupPath,Path.GetFileName(item.DownloadLink));
                            }
                            else
                            {
                                item.FinalPath = Path.Combine(Application.StartupPath, item.Rename);
                            }
                            
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Exception(LogTypes.Update, ex);
                    // After this message the code still falls through to DownloadFiles, so the
                    // chain goes on.
                    MessageBox.Show(this,ex.Message, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                labelState.Text = e.Error.Message;
                MessageBox.Show(UpdateCaptions.m_update_failed, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed download stops the chain here: no later files are fetched and nothing
                // is copied.
                return;
            }

            DownloadFiles();
        }

        private void DeleteFile(string file)
        {
            // Starts at Retry so the loop runs at least once; it ends on a successful delete or
            // when the user answers Cancel, which leaves the file in place.
            DialogResult diagResult = DialogResult.Retry;
            while (diagResult == DialogResult.Retry)
            {
                try
                {
                    File.Delete(file);
                    break;
                }
                catch (Exception ex)
                {
                    WriteLog(string.Format("delete file error {0}", file), ex);
                    diagResult = MessageBox.Show(this, UpdateCaptions.m_delete_using_file_error, UpdateCaptions.m_delete_file, MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Question);
                }
            }
        }

        private void DownloadFiles()
        {
            var n = 0;
            // Takes only the first unfinished item and returns; the next one starts from the
            // completion handler, so downloads never overlap on the single client.
            foreach (var item in _downloadList)
            {
                n++;
                if (!item.IsFinish)
                {
                    string downloadLink = item.DownloadLink;
                    string target = Path.Combine(_saveFolder,Path.GetFileName(downloadLink) + ".tmp");
                    linkLabel1.Text = downloadLink;
                    // n is the item's 1-based position in the whole list, so with three items of
                    // which the second is pending, the arguments are 2 and 3.
                    labelState.Text = string.Format(UpdateCaptions.l_downlaod_state_format, n, _downloadList.Count);
                    var uri = new Uri(downloadLink, UriKind.Absolute);
                    _client.DownloadFileAsync(uri, target, item.GetHashCode());
                    return;
                }
            }

            progressBar1.Value = 100;
            progressBar1.Refresh();
            // The final step is queued to the thread pool and marshalled back with Invoke, so
            // MoveFile, its message boxes and Close run on the UI thread after the current call
            // returns.
            WaitCallback call = obj =>
            {
                Invoke(new MethodInvoker(
                    () =>
                    {
                        if (_downloadList.Count > 0)
                        {
                            MoveFile();
                        }
                        else
                        {
                            MessageBox.Show(UpdateCaptions.m_No_files_need_to_be_updated);
                        }
                    }));
            };
            ThreadPool.QueueUserWorkItem(call);
        }

        public void MoveFile()
        {
            // Any answer other than Yes skips the update and goes straight to Close and
            // Application.Exit.
            DialogResult dialogResult=MessageBox.Show(UpdateCaptions.m_The_download_is_complete_it_update, UpdateCaptions.m_Prompted_to_update, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            if (dialogResult == DialogResult.Yes)
            {
                // Repeats until KillBriviNorProcess succeeds; Cancel returns without closing the
                // form or exiting.
                while (!KillBriviNorProcess())
                {
                    dialogResult=MessageBox.Show(UpdateCaptions.m_Please_exit_the_main_program_try_again, UpdateCaptions.m_error, MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if(dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                 
                // Process.Kill does not wait for the process to end, so the pause runs before its
                // files are overwritten.
                Thread.Sleep(500);
                if (MoveFiles())
                {
                    MessageBox.Show(UpdateCaptions.m_Updated_successfully);
                    try
                    {
                        // A failure to delete the cache is only logged; the update still counts as
                        // successful.
                        Directory.Delete(_saveFolder,true);
                    }
                    catch(Exception exp)
                    {
                        WriteLog("when update success delete cachefolder "+ _saveFolder, exp);
                    }

                    try
                    {
                        string sysexe = Path.Combine(Application.StartupPath, "brivinor.exe");
                        if (File.Exists(sysexe))
                        {
                            Process.Start(sysexe);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Error(LogTypes.Update, ex.ToString());
                    }
                }
                else
                {
                    var sb = new StringBuilder();
                    sb.AppendLine(UpdateCaptions.i_Update_file_error);
                    sb.AppendLine("");
                    sb.AppendLine(UpdateCaptions.i_Can_be_manually_updated);
                    // The cache folder path is shown so the user can copy the downloaded files by
                    // hand.
                    sb.AppendLine(_saveFolder);
                    sb.AppendLine(UpdateCaptions.i_Procedures_for_the_replacement_BriviNor);
                    MessageBox.Show(sb.ToString(), UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Close();
            Application.Exit();
        }

        private bool MoveFiles()
        {
            try
            {
                foreach (var item in _downloadList)
                {
                    // Stops at the first failed copy; files already copied stay in place.
                    if (!MoveFile(item.TempPath,item.FinalPath))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                WriteLog("Move file error targetfolder", ex);
                return false;
            }
        }

        private static bool MoveFile(string sourceFile, string targetFile)
        {
            try
            {
                string fullname = Path.GetDirectoryName(targetFile);
                // GetDirectoryName gives null or empty for a root path, which has no folder to
                // create.
                if (string.IsNullOrEmpty(fullname))
                {
                    Logger.Error(LogTypes.Update, "folder name is null    {0}", fullname);
                    return false;
                }

                if (!Directory.Exists(fullname))
                {
                    Directory.CreateDirectory(fullname);
                }
                // Copies with overwrite rather than moving, so the .tmp files remain in the cache
                // folder until it is deleted.
                File.Copy(sourceFile, targetFile, true);
                return true;
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("source file {0}, targetfile {1}", sourceFile, targetFile), ex);
                    
                return false;
            }
        }

        private static bool KillBriviNorProcess()
        {
            try
            {
                var processes = Process.GetProcessesByName("BriviNor");
                // While more than one instance runs, the user is asked to close the others; Cancel
                // returns false, so MoveFile shows its own Retry/Cancel prompt.
                while (processes.Length>1)
                {
                    var dr=
                    MessageBox.Show(UpdateCaptions.m_System_i_currently_running_more_than_one_brivinor_exe_turn_off_the_other_try_keep_one,
                                   UpdateCaptions.m_Warning, MessageBoxButtons.RetryCancel,
                                   MessageBoxIcon.Warning);
                    if (dr == DialogResult.Cancel)
                    {
                        return false;
                    }
                    processes = Process.GetProcessesByName("brivinor");
                }

                // With no instance running nothing is killed and the method still returns true.
                if (processes.Length == 1)
                {
                    processes[0].Kill();
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog("kill process ", ex);
                // Any failure, such as a denied kill, returns false, which sends MoveFile back to
                // its retry prompt.
                return false;
            }
        }

        private void buttonCanel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static bool CreateFolder(string folder)
        {
            try
            {
                // Each exception type below maps to its own caption; only the general case also
                // writes the error to the Application event log.
                Directory.CreateDirectory(folder);
                return true;
            }
            catch (NotSupportedException ex)
            {
                WriteLog("create folder ", ex);
                string error = UpdateCaptions.m_Not_support_this_operation + Environment.NewLine + ex.Message;
                MessageBox.Show(error, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (PathTooLongException ex)
            {
                    WriteLog("create folder ", ex);
                string error = UpdateCaptions.m_Path_is_too_long + Environment.NewLine + ex.Message;
                MessageBox.Show(error, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                WriteLog("create folder ", ex);
                string error = UpdateCaptions.m_Not_have_access_to + Environment.NewLine + ex.Message;
                MessageBox.Show(error, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                WriteLog("create folder ", ex);
                string error = UpdateCaptions.m_Unknown_error + Environment.NewLine + ex.Message;
                EventLog.WriteEntry("Application", ex.ToString(), EventLogEntryType.Error);
                MessageBox.Show(error, UpdateCaptions.m_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private static void WriteLog(string txt, Exception ex)
        {
            if (string.IsNullOrEmpty(txt))
            {
                Logger.Error(LogTypes.Update, ex.ToString());
                return;
            }
            // The message and the exception text are joined with no separator; an empty message
            // logs the exception alone.
            Logger.Error(LogTypes.Update, txt + ex);
        }

        private void buttonMinSize_Click(object sender, EventArgs e)
        {
            // Hiding the form keeps the download running; only the tray icon stays visible until
            // it is clicked.
            Hide();
            notifyIcon1.Visible = true;
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Restores the hidden form and removes the tray icon again.
            Show();
            notifyIcon1.Visible = false;
        }

        internal void Show(List<DownloadItem> downloadList, string saveFolder)
        {
            _downloadList = downloadList;
            _saveFolder = saveFolder;
            //如果文件夹不存在 创建文件夹
            if (!Directory.Exists(_saveFolder) && !CreateFolder(_saveFolder))
            {
                // If the cache folder cannot be created, CreateFolder has already shown the error,
                // so the form closes before any client exists.
                Close();
                return;
            }

            Show();

            // The client is created only after the form is shown, and both handlers are attached
            // before DownloadFiles so the first completion is not missed.
            _client = new WebClient();
            _client.DownloadFileCompleted += _client_DownloadFileCompleted;
            _client.DownloadProgressChanged += _client_DownloadProgressChanged;

            DownloadFiles();
        }
    }
}
