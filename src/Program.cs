/*
 * Starts the main window after routing unhandled exceptions to a log and an error dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace MinecraftSuperFlatEdit
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 未処理の例外はログに書き、エラーダイアログで表示する
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // CatchException sends UI-thread exceptions to Application_ThreadException instead of
            // ending the program; exceptions from other threads still reach
            // CurrentDomain_UnhandledException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ErrorProcessor.ErrorWrite(e.Exception, "UIスレッドで未処理の例外が発生しました。");
            using (ExceptionForm f = new ExceptionForm(e))
                f.ShowDialog();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed object, so a thrown value that is not an Exception arrives
            // here as null.
            ErrorProcessor.ErrorWrite(e.ExceptionObject as Exception, "未処理の例外が発生しました。");
            using (ExceptionForm f = new ExceptionForm(e))
                f.ShowDialog();
        }
    }
}
