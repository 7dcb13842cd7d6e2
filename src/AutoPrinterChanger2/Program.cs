/*
 * Starts the application once per named mutex: the first process shows the main form, and any
 * later one only shows a message and exits. Exceptions from the UI thread and unhandled exceptions
 * from other threads both go to ShowError, which shows a message box and appends a report to a log
 * file on the desktop.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using AutoPrinterChangerConst;

namespace AutoPrinterChanger2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            //  フォームのスレッド例外ハンドラを登録
            Application.ThreadException += Application_ThreadException;

            //  Main処理のスレッド以外で発生した例外のハンドラを登録
            Thread.GetDomain().UnhandledException += Program_UnhandledException;

            //  二重起動防止のMutex作成
            Mutex mutex = new Mutex(false, "AutoPrinterChanger2Mutex");

            //  Mutexを試行
            if (mutex.WaitOne(0, false))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Run blocks until the main form closes, so ReleaseMutex then runs on the same
                // thread that acquired the mutex.
                Application.Run(new MainForm());

                //  終了している場合は、解放する
                mutex.ReleaseMutex();
            }
            else
            {
                //  二重起動なので、終了
                MessageBox.Show("既に起動しています。", MessageTitle.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs in both branches, so the handle is closed even when ownership was never
            // acquired.
            mutex.Close();

        }

        /// <summary>
        /// 未補足の例外のイベントハンドラ
        /// </summary>
        private static void Program_UnhandledException(
        object sender, UnhandledExceptionEventArgs e)
        {
            //  エラーログを出力
            Exception ex = e.ExceptionObject as Exception;
            // ExceptionObject is not always an Exception, and other objects are skipped without
            // any message or log entry.
            if (ex != null)
                ShowError(ex, "UnhandledException");
        }

        /// <summary>
        /// フォームのスレッドで起こった例外のイベントハンドラ
        /// </summary>
        private static void Application_ThreadException(
            object sender, ThreadExceptionEventArgs e)
        {
            //  エラーログの出力
            ShowError(e.Exception, "ThreadException");
        }

        /// <summary>
        /// エラー表示のメソッド
        /// </summary>
        private static void ShowError(Exception ex, string title)
        {
            string DESKTOP_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            //  エラーを表示
            MessageBox.Show("致命的なエラーが発生しました。詳細はエラーログを参照ください。", title);

            //  ログを出力
            System.IO.StreamWriter sw = new System.IO.StreamWriter(
            DESKTOP_PATH + @"\AutoPrinterChanger2ERR.log", true);

            sw.WriteLine("[" + title + "]");

            sw.WriteLine("[Message]\r\n" + ex.Message);
            sw.WriteLine("[Source]\r\n" + ex.Source);
            sw.WriteLine("[StackTrace]\r\n" + ex.StackTrace);

            // A blank line separates this report from the next one appended to the file.
            sw.WriteLine();
            sw.Close();
        }

    }
}
