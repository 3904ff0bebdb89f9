/*
 * Receives dropped URIs and files and hands them to the web engine for insertion at the caret. A
 * file drop runs in order: StartDroppingFiles with the count, then DropFile once per file, then
 * FinishDroppingFiles. Dropped files are gathered in ListFiles until the finishing call. Progress
 * is split into two phases: collecting files covers 0–30 %, and insertion covers 30–100 %. A
 * cancel flag set from the progress bar stops both phases.
 */
using System;
using FentaNex.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex.FileFormat.Html;
using mshtml;

namespace ME.EShop
{
    public class ScriptManager
    {
         private Editor.WebEngine WebEngine { get; }

         private int CountDroppedFiles { get; set; }

        private ProgressBarSmart ProgressBar { get; set; }

        private List<FileHolder> ListFiles { get; } = new List<FileHolder>();

        /// <summary>
        /// Percentage at which the collecting phase ends and the insertion phase begins.
        /// </summary>
        private const int DELICI_PROCENTO = 30;

        /// <summary>
        /// Set by the progress bar's cancel action and read while files arrive; volatile makes each
        /// read see the latest write.
        /// </summary>
        private volatile bool StornujAkci;

        public ScriptManager(Editor.WebEngine webEngine)
        {
            WebEngine = webEngine;
        }


        /// <summary>
        /// Shows the text as a message and returns its length.
        /// </summary>
        public int Zavolej(string strText)
        {
            Ut.Message.Info(strText);
            return strText.Length;
        }

        public void DropUri(string strUri)
        {
            try
            {
                WebEngine.DropUriToCaret(strUri);
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex.Message);
            }



        }

        public void StartDroppingFiles(int nCountFiles)
        {
            try
            {
                ClearProgressBar();

                // A progress bar is created only for more than one file; single drops run without
                // one.
                if (nCountFiles > 1)
                    ProgressBar = new ProgressBarSmart(string.Format("Připravuji {0} souborů ...", nCountFiles), ActionCancel);
              
                ListFiles.Clear();
                CountDroppedFiles = nCountFiles;
            }
            catch (Exception ex)
            {
                ME.Ut.Message.Error(ex.Message);
            }
        }

        private void ClearProgressBar()
        {
            ProgressBar?.Dispose();
            ProgressBar = null;
            StornujAkci = false;
        }

        private void ActionCancel()
        {
            StornujAkci = true;
        }

        /// <summary>
        /// Returns 1 once the drop has been cancelled and 0 otherwise, including after an error,
        /// which is only shown as a message.
        /// </summary>
        public int DropFile(string strFileName, string strMimeType, long nLength, string strDataURL)
        {
            try
            {
                if (StornujAkci)
                {
                    Ut.Message.Info("Storno - C#");
                    return 1;
                }

                if (ProgressBar != null && CountDroppedFiles > 0)
                {
                    // Counts the current file, capped at the announced total. For example, with 3
                    // files the bar shows 10, 20 and 30 %.
                    int nProcFiles = Math.Min(ListFiles.Count + 1, CountDroppedFiles);
                    int nPercent = nProcFiles * DELICI_PROCENTO / CountDroppedFiles;
                    ProgressBar?.SetPercent(nPercent);
                }

                DataUri dataUri = DataUri.CreateFromUriString(strDataURL);
                // The decoded data must match the announced length and MIME type exactly; any
                // mismatch throws and the file is skipped.
                if (dataUri.Data.Length != nLength  || dataUri.MediaType != strMimeType)
                {
                    throw new Exception("Chyba nekonzistence dat");
                }

                FileHolder fileHolder = new FileHolder(strFileName, strMimeType, dataUri.Data);
                ListFiles.Add(fileHolder);

                return 0;
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex.Message);
                return 0;
            }
        }

        public void FinishDroppingFiles()
        {
            try
            {
                // After a cancel nothing is inserted, but the finally block still clears the
                // state.
                if (StornujAkci)
                    return;

                WebEngine.DropFilesToCaret(ListFiles, SetPercentPhase2);
            }
            catch (Exception ex)
            {
                Ut.Message.Error(ex.Message);
            }
            finally
            {
                // Always runs, so the next drop starts with an empty list, a zero count, no
                // progress bar and a cleared cancel flag.
                ListFiles.Clear();
                CountDroppedFiles = 0;
                ClearProgressBar();
            }
        }

        private bool SetPercentPhase2(int nPercent)
        {
            // Maps the engine's 0–100 % into the remaining range. For example, 50 % gives 30 + 70
            // × 50 / 100 = 65 %.
            int nProc = DELICI_PROCENTO + (100-DELICI_PROCENTO) * nPercent / 100;
            ProgressBar?.SetPercent(nProc);
            Debug.WriteLine($"Proc: {nProc}");
            // Returning the cancel flag lets the engine stop inserting once the user cancels.
            return StornujAkci;
        }



        /// <summary>
        /// Name, MIME type and decoded bytes of one dropped file, kept until FinishDroppingFiles
        /// passes them to the engine.
        /// </summary>
        internal class FileHolder
        {
            public string Name { get; }

            public string MimeType { get; }

            public byte[] Data { get; }

            public FileHolder(string strName, string strMimeType, byte[] arrData)
            {
                Name = strName;
                MimeType = strMimeType;
                Data = arrData;
            }
        }
    }
}
