/*
 * Runs the application's Main by reflection and watches each window it opens through
 * Application.Idle, so a test can inspect and close those windows. RunMain wraps WithForms, which
 * passes every newly seen open form to a callback exactly once. The callback must close each form,
 * or Main never returns. MutexIsFree probes the named mutex from a separate thread, because the
 * test thread's own ownership would not show up there. Log checks record the error log's byte
 * length before a run and then decode only the bytes appended after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AutoPrinterChangerConst;
using Xunit;

namespace AutoPrinterChanger2.Tests
{
    // 一つのクラスに置き、WinForms のテストを順に実行する
    public class ProgramTests
    {
        private const string MutexName = "AutoPrinterChanger2Mutex";
        /// <summary>
        /// Program is not public, so it is fetched by name from the assembly that holds MainForm.
        /// </summary>
        private static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("AutoPrinterChanger2.Program");
        private static readonly string DesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        private static readonly string LogPath = Path.Combine(DesktopPath, "AutoPrinterChanger2ERR.log");

        public ProgramTests()
        {
            // Makes sure the folder for LogPath exists; this does nothing if the folder is already
            // there.
            Directory.CreateDirectory(DesktopPath);
        }

        [Fact]
        public void Main_RunsMainFormWhileHoldingMutex()
        {
            var captions = new List<string>();
            bool heldWhileOpen = false;

            RunMain(form =>
            {
                Assert.IsType<MainForm>(form);
                captions.Add(form.Text);
                // This runs inside Main's message loop, so it shows whether the mutex is held
                // while the main window is open.
                heldWhileOpen = !MutexIsFree();
                form.Close();
            });

            Assert.Equal(new[] { MessageTitle.AppTitle }, captions);
            Assert.True(heldWhileOpen);
            // Once Main has returned, the mutex must be free again for another thread.
            Assert.True(MutexIsFree());
        }

        [Fact]
        public void Main_RefusesSecondCopy()
        {
            var forms = new List<Form>();
            using (var held = new ManualResetEvent(false))
            using (var done = new ManualResetEvent(false))
            {
                // Another thread owns the mutex for the whole run. held makes Main start only
                // after the mutex is taken, and done keeps it owned until Main has returned.
                var owner = new Thread(() =>
                {
                    using (var mutex = new Mutex(true, MutexName))
                    {
                        held.Set();
                        done.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                owner.Start();
                held.WaitOne();
                try
                {
                    RunMain(form =>
                    {
                        forms.Add(form);
                        form.Close();
                    });
                }
                finally
                {
                    // Set in finally so the owner thread releases the mutex and ends even if Main
                    // throws. The Join finishes before the events are disposed.
                    done.Set();
                    owner.Join();
                }
            }

            // The only window shown is a message box, not MainForm, and its caption is checked as
            // a literal.
            Form box = Assert.Single(forms);
            Assert.IsNotType<MainForm>(box);
            Assert.Equal("Auto Printer Changer 2", box.Text);
        }

        [Fact]
        public void Main_LogsErrorOnWindowThread()
        {
            long start = LogLength();
            var captions = new List<string>();
            bool thrown = false;

            RunMain(form =>
            {
                if (form is MainForm)
                {
                    form.Paint += (s, e) =>
                    {
                        // Throws only on the first paint, so repaints after the error dialog
                        // closes do not raise the error again.
                        if (!thrown)
                        {
                            thrown = true;
                            throw new InvalidOperationException("描画エラー");
                        }
                    };
                    // Queues a paint, so the exception is raised on the UI thread inside the
                    // message loop, where Application.ThreadException receives it.
                    form.Invalidate();

                    // ログが書かれた後 (エラー表示のループの外) でメイン画面を閉じる
                    EventHandler closeAfterLog = null;
                    closeAfterLog = (s, e) =>
                    {
                        // Idle fires many times; the handler removes itself so the form is closed
                        // only once.
                        if (LogLength() > start)
                        {
                            Application.Idle -= closeAfterLog;
                            form.Close();
                        }
                    };
                    Application.Idle += closeAfterLog;
                }
                else
                {
                    captions.Add(form.Text);
                    form.Close();
                }
            });

            Assert.Equal(new[] { "ThreadException" }, captions);
            string entry = LogSince(start);
            string nl = Environment.NewLine;
            // The headings end in a literal \r\n, while the sections are joined by
            // Environment.NewLine. Source is the test assembly because the throwing lambda lives
            // here.
            Assert.StartsWith("[ThreadException]" + nl + "[Message]\r\n描画エラー" + nl + "[Source]\r\nAutoPrinterChanger2.Tests" + nl + "[StackTrace]\r\n", entry);
            Assert.EndsWith(nl + nl, entry);
        }

        [Fact]
        public void UnhandledHandler_LogsOnlyExceptions()
        {
            MethodInfo handler = ProgramType.GetMethod("Program_UnhandledException", BindingFlags.NonPublic | BindingFlags.Static);
            var captions = new List<string>();
            Action<Form> close = form =>
            {
                captions.Add(form.Text);
                form.Close();
            };

            long start = LogLength();
            // An ExceptionObject that is not an Exception must produce neither a dialog nor any
            // log bytes.
            WithForms(close, () => handler.Invoke(null, new object[] { null, new UnhandledExceptionEventArgs("not an exception", false) }));
            Assert.Empty(captions);
            Assert.Equal(start, LogLength());

            WithForms(close, () => handler.Invoke(null, new object[] { null, new UnhandledExceptionEventArgs(new IOException("背景エラー"), false) }));
            Assert.Equal(new[] { "UnhandledException" }, captions);
            string nl = Environment.NewLine;
            // An exception that was never thrown has an empty Source and StackTrace, so those
            // sections stay empty.
            Assert.Equal("[UnhandledException]" + nl + "[Message]\r\n背景エラー" + nl + "[Source]\r\n" + nl + "[StackTrace]\r\n" + nl + nl, LogSince(start));
        }

        // Main を実行し、開いたフォームを一度ずつ onOpen に渡す
        private static void RunMain(Action<Form> onOpen)
        {
            try
            {
                // Main runs synchronously and returns only after all its forms are closed.
                WithForms(onOpen, () => ProgramType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            }
            finally
            {
                // Mono はハンドラを置き換えず追加するので、次の Main の前に外す
                MethodInfo handler = ProgramType.GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static);
                // CreateDelegate on the same static method gives an equal delegate, so -= removes
                // the one Main added.
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), handler);
            }
        }

        private static void WithForms(Action<Form> onOpen, Action run)
        {
            var seen = new HashSet<Form>();
            EventHandler idle = (s, e) =>
            {
                // ToList takes a snapshot because onOpen closes forms, which changes OpenForms
                // while it is being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // HashSet.Add returns false for forms already handled, so each form reaches
                    // onOpen only once.
                    if (seen.Add(form))
                    {
                        onOpen(form);
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                run();
            }
            finally
            {
                // Removed in finally so later tests do not run this callback.
                Application.Idle -= idle;
            }
        }

        // 別スレッドから Mutex を取得できるか
        private static bool MutexIsFree()
        {
            bool free = false;
            var thread = new Thread(() =>
            {
                using (var mutex = new Mutex(false, MutexName))
                {
                    // WaitOne(0) returns at once, giving false while another thread holds the
                    // mutex.
                    free = mutex.WaitOne(0);
                    if (free)
                    {
                        mutex.ReleaseMutex();
                    }
                }
            });
            thread.Start();
            thread.Join();
            return free;
        }

        private static long LogLength()
        {
            // A missing file counts as length 0, so the log's first write still shows up as
            // growth.
            return File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;
        }

        private static string LogSince(long start)
        {
            byte[] bytes = File.ReadAllBytes(LogPath);
            // start is a byte offset, so only the bytes appended since then are decoded.
            return Encoding.UTF8.GetString(bytes, (int)start, bytes.Length - (int)start);
        }
    }
}
