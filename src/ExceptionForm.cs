/*
 * Shows an unhandled exception in a fixed dialog. The message goes in the upper box, and the type,
 * target site, stack trace, inner exception and assembly details go in the lower one. There are
 * two constructors, matching the argument types of Application.ThreadException and
 * AppDomain.UnhandledException. The copy button puts both boxes on the clipboard. The report
 * button shows a notice and then opens a web page. Each step swallows its own exceptions, so the
 * dialog itself does not throw.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MinecraftSuperFlatEdit
{
    public partial class ExceptionForm : Form
    {
        public ExceptionForm()
        {
            InitializeComponent();
        }

        public ExceptionForm(ThreadExceptionEventArgs e)
        {
            InitializeComponent();
            // If TargetSite is null, for example on an exception that was never thrown, the
            // NullReferenceException is swallowed, the box stays partly filled and addAppInfo is
            // skipped.
            try
            {
                textBox1.Text = e.Exception.Message;
                textBox2.Text = "ThreadException : " + e.Exception.GetType().FullName + "\r\n";
                textBox2.Text += "TargetSite.Name : " + e.Exception.TargetSite.Name + "\r\n";
                // Only the thread-exception text includes Source.
                textBox2.Text += "Source : " + e.Exception.Source + "\r\n";
                textBox2.Text += "StackTrace : " + e.Exception.StackTrace + "\r\n----\r\n";
                if (e.Exception.InnerException != null)
                {
                    textBox2.Text += "[InnerException] : " + e.Exception.InnerException.GetType().FullName + "\r\n";
                    textBox2.Text += "InnerException.Message : " + e.Exception.InnerException.Message + "\r\n";
                    textBox2.Text += "InnerException.TargetSite : " + e.Exception.InnerException.TargetSite + "\r\n";
                    textBox2.Text += "InnerException.StackTrace : " + e.Exception.InnerException.StackTrace + "\r\n";
                }
                addAppInfo();
            }
            catch (Exception)
            {
            }
        }

        public ExceptionForm(UnhandledExceptionEventArgs e)
        {
            InitializeComponent();
            try
            {
                // ExceptionObject is typed as object; a non-Exception value makes the cast fail
                // and both boxes stay empty.
                Exception ex = (Exception)e.ExceptionObject;
                textBox1.Text = ex.Message;
                textBox2.Text = "UnhandledException : " + ex.GetType().FullName + "\r\n";
                textBox2.Text += "TargetSite.Name : " + ex.TargetSite.Name + "\r\n";
                textBox2.Text += "StackTrace : " + ex.StackTrace + "\r\n";
                if (ex.InnerException != null)
                {
                    textBox2.Text += "[InnerException] \r\n" + ex.InnerException.GetType().FullName + "\r\n";
                    textBox2.Text += "InnerException.Message : " + ex.InnerException.Message + "\r\n";
                    textBox2.Text += "InnerException.TargetSite : " + ex.InnerException.TargetSite + "\r\n";
                    textBox2.Text += "InnerException.StackTrace : " + ex.InnerException.StackTrace + "\r\n";
                }
                addAppInfo();
            }
            catch (Exception)
            {

            }
        }

        private void addAppInfo()
        {
            try
            {
                //実行ファイル(.exe)のアセンブリ情報を取得
                Assembly my_assembly = Assembly.GetExecutingAssembly();
                //バージョン情報を取得
                Version my_ver = my_assembly.GetName().Version;

                textBox2.Text += "\r\n--- ApplicationInfo ---\r\n";
                textBox2.Text += "my_name : " + my_assembly.GetName() + "\r\n";
                // ToString(4) prints all four parts, e.g. 1.2.0.0.
                textBox2.Text += "my_ver : " + my_ver.ToString(4) + "\r\n";
                textBox2.Text += "CLR_ver : " + my_assembly.ImageRuntimeVersion + "\r\n";
            }
            catch (Exception)
            {
            }
        }

        private void Exception_Load(object sender, EventArgs e)
        {
            // Plays the system error sound when the dialog opens.
            System.Media.SystemSounds.Hand.Play();
        }

        //コピー
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // SetText rejects an empty string and needs an STA thread; such failures are
                // ignored.
                Clipboard.SetText(textBox1.Text + "\r\n\r\n[Info]\r\n" + textBox2.Text);
            }
            catch (Exception)
            {
            }
        }

        //報告
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show(this, "エラー情報などを表示されたウェブページに、記入してください。",
                "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Opens the address with the shell's default handler, usually the browser.
                Process.Start("http://support.example/inquiry.html");
            }
            catch (Exception)
            {
            }
        }
    }
}
