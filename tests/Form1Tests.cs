/*
 * Drives a real Form1 under NUnit, calling its private handlers and reading its private controls
 * and fields by reflection, against a device whose file system is a temporary local folder named
 * by MANZANA_DEVICE_ROOT. SetUp builds that folder, with /private/var/root/ holding Media/b.txt
 * and a.txt, and makes the work folder current. TearDown disposes the form and the answerer and
 * deletes the folder. Open shows the form and pumps the message loop until the connect event has
 * listed the home folder; tests then act through Select, Key, Click, Go and Drop. Transfers run on
 * the form's WriteThread, so tests wait with WaitForWorker, and modal dialogs are answered by a
 * timer that Answer sets up before the action that shows them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace TouchExplorer.Tests
{
    /// <summary>
    /// Each test runs a real Form1 on the device stand-in, served from a fresh folder, calls its
    /// handlers as their controls would and reads the result where the user would see it.
    /// </summary>
    [TestFixture]
    public class Form1Tests
    {
        /// <summary>
        /// Home folder the form lists after connecting; the trailing slash matches how the address
        /// box shows folders, so Box.Text comparisons need it.
        /// </summary>
        const string basedir = "/private/var/root/";
        /// <summary>
        /// work is this test's temporary folder; root is the local folder that serves basedir, so
        /// device path "x" maps to root/x.
        /// </summary>
        string work, root;
        Form1 form;
        /// <summary>
        /// Closes modal dialogs for Answer; being a Forms timer, it ticks on the UI thread's
        /// message loop, including the loop a modal dialog runs.
        /// </summary>
        System.Windows.Forms.Timer answerer;

        [SetUp]
        public void SetUp()
        {
            // A GUID gives each run its own folder, so files from another run do not collide with
            // this one.
            work = Path.Combine(Path.GetTempPath(), "TouchExplorerTests." + Guid.NewGuid().ToString("N"));
            // The device's "/" is work/device, so basedir lives at work/device/private/var/root.
            root = Path.Combine(work, "device/private/var/root");
            // CreateDirectory makes every missing parent, so this one call builds the whole path
            // down to Media.
            Directory.CreateDirectory(Path.Combine(root, "Media"));
            // Sizes come from the content: b.txt is 2 bytes and a.txt 5, which the size and status
            // asserts rely on.
            File.WriteAllText(Path.Combine(root, "Media/b.txt"), "bb");
            File.WriteAllText(Path.Combine(root, "a.txt"), "hello");
            // Setting.xml is written to the working folder.
            Environment.CurrentDirectory = work;
            // Must be set before any Form1 is made, since the iPhone constructor reads it and
            // throws when it is unset or empty.
            Environment.SetEnvironmentVariable("MANZANA_DEVICE_ROOT", Path.Combine(work, "device"));
        }

        [TearDown]
        public void TearDown()
        {
            // NUnit reuses one fixture instance, so both fields are disposed and nulled and the
            // next test's Open and Answer start from nothing.
            if (answerer != null)
                answerer.Dispose();
            answerer = null;
            if (form != null)
                form.Dispose();
            form = null;
            // Lets messages posted during disposal run before the folder goes.
            Application.DoEvents();
            // Leaves work before deleting it, so the process's current directory does not point at
            // a removed folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            // The recursive delete also removes whatever a test uploaded or exported and the
            // Setting.xml it saved.
            Directory.Delete(work, true);
        }

        /// <summary>
        /// Starts the program's window and waits for the connect event to list /private/var/root/.
        /// </summary>
        void Open()
        {
            // A test may call Open twice to check restored settings; the old window is disposed
            // first.
            if (form != null)
                form.Dispose();
            form = new Form1();
            form.Show();
            // The listing appears only after the connect event, which the device raises from a
            // one-second timer tick, so the loop must be pumped; checking Rows as well waits for
            // the list to fill, not just the address text.
            Pump(() => Box.Text == basedir && Rows().Count > 0);
        }

        static void Pump(Func<bool> done)
        {
            // The test thread created the form and is its UI thread, so without DoEvents no timer
            // tick or Invoke from a worker would run; the test fails after 15 s.
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.Less(watch.ElapsedMilliseconds, 15000, "timed out");
                Application.DoEvents();
                // A short sleep keeps the loop from spinning a core while a worker runs.
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Every worker starts by disabling the window through Invoke, so it is still running here.
        /// </summary>
        void WaitForWorker()
        {
            // Read once before waiting; null means no worker was started, and the field can be
            // cleared when a transfer stops, as the cancel test checks.
            Thread worker = Field<Thread>("WriteThread");
            // Pumping keeps handling the Invoke calls the worker makes back onto this thread,
            // which block the worker until they run.
            Pump(() => worker == null || !worker.IsAlive);
            // One more pass handles messages left queued as the worker ended, so the list and
            // status are current for the asserts.
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the dialogs that come next, in order, as the user would; any further dialog is
        /// cancelled. The list returned holds every dialog that was shown.
        /// </summary>
        List<Form> Answer(params DialogResult[] answers)
        {
            // Filled from the timer, so after the action returns the caller reads how many dialogs
            // were shown.
            List<Form> asked = new List<Form>();
            // Only one answerer runs at a time; a new call replaces the earlier answers.
            if (answerer != null)
                answerer.Dispose();
            answerer = new System.Windows.Forms.Timer();
            answerer.Interval = 50;
            // Because it ticks inside a modal loop, it can answer a dialog that is blocking the
            // handler the test called.
            answerer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    // Skips the main window, modeless forms and dialogs already answered, which
                    // may still be listed while they close.
                    if (dialog == form || !dialog.Modal || asked.Contains(dialog))
                        continue;
                    // Setting DialogResult on a modal form ends its modal loop with that result;
                    // past the last answer each dialog is cancelled, so Answer() cancels the first
                    // one.
                    dialog.DialogResult = asked.Count < answers.Length ? answers[asked.Count] : DialogResult.Cancel;
                    asked.Add(dialog);
                    // One dialog per tick, so a second dialog opened after the first is answered
                    // gets the next answer on a later tick.
                    return;
                }
            };
            answerer.Start();
            return asked;
        }

        T Field<T>(string name)
        {
            // The name must match a field exactly, or GetField returns null and GetValue throws.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Call(string name, params object[] args)
        {
            // Invokes a handler as its control would; an exception inside it comes back wrapped in
            // a TargetInvocationException.
            typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
        }

        ListView List { get { return Field<ListView>("listView1"); } }
        TextBox Box { get { return Field<TextBox>("textBox1"); } }

        List<string> Rows()
        {
            // Row texts in display order, the ".." row first.
            return List.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
        }

        ListViewItem Row(string text)
        {
            // First throws when no row has that text, which fails the test.
            return List.Items.Cast<ListViewItem>().First(item => item.Text == text);
        }

        void Select(params string[] texts)
        {
            // Selects exactly the named rows and clears every other, so Select() with no names
            // clears the selection.
            foreach (ListViewItem item in List.Items)
                item.Selected = texts.Contains(item.Text);
        }

        void Key(Keys key)
        {
            // Calls the KeyDown handler directly instead of sending a key, so focus does not
            // matter.
            Call("listView1_KeyDown", List, new KeyEventArgs(key));
        }

        void Click(string menuItem)
        {
            // PerformClick raises the item's Click as a user's click would; names are the form's
            // field names.
            Field<ToolStripMenuItem>(menuItem).PerformClick();
        }

        void Go(string path)
        {
            Box.Text = path;
            // Types the path and presses Enter in the address box.
            Call("textBox1_KeyDown", Box, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Mono's X11 drop hands the paths over as a string[], as here.
        /// </summary>
        void Drop(params string[] paths)
        {
            // FileDrop data built from a string[] of local paths.
            DataObject data = new DataObject(DataFormats.FileDrop, paths);
            // Copy is both the allowed and the chosen effect; coordinates and key state are zero.
            Call("listView1_DragDrop", List, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        string Local(string devicePath)
        {
            // Maps a path relative to basedir to its local file, e.g. "Media/b.txt" to
            // root/Media/b.txt.
            return Path.Combine(root, devicePath);
        }

        /// <summary>
        /// Drops a sparse local file large enough that its upload is still running while the test
        /// acts, and waits until part of it is written.
        /// </summary>
        void StartLongUpload()
        {
            string big = Path.Combine(work, "big.bin");
            // SetLength on a new file makes it 64 << 20 = 67108864 bytes long without writing
            // data.
            using (FileStream file = File.Create(big))
                file.SetLength(64 << 20);
            Drop(big);
            // A non-zero progress bar shows the worker has written part of the file and is still
            // running.
            Pump(() => Field<ToolStripProgressBar>("toolStripProgressBar1").Value > 0);
        }

        [Test]
        public void StartShowsTheWaitingStatusThenListsTheRootFolder()
        {
            // Made but not shown, to read the status text before any timer tick can raise the
            // connect event.
            form = new Form1();
            Assert.AreEqual("접속대기중:USB커넥터에 iPodTouch를 연결해주세요.", Field<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
            form.Show();
            // Only the address text is awaited here; the rows are then checked in full.
            Pump(() => Box.Text == basedir);
            CollectionAssert.AreEqual(new[] { "..", "Media", "a.txt" }, Rows());

            // Plugged in again while a subfolder is shown.
            Go(basedir + "Media");
            // A second connect returns the view to the home folder from any folder and lists it
            // again.
            Call("ph_Connect", null, null);
            Assert.AreEqual(basedir, Box.Text);
            CollectionAssert.AreEqual(new[] { "..", "Media", "a.txt" }, Rows());
            // The second column holds the size in bytes, 5 for "hello".
            Assert.AreEqual("5", Row("a.txt").SubItems[1].Text);
        }

        [Test]
        public void WithoutTheDeviceLibraryAWarningIsShownAndTheProgramExits()
        {
            // Runs the built program in its own process under mono, because this path makes the
            // program exit, which cannot happen inside the test process.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Form1).Assembly.Location + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = work;
            // Without the variable the device constructor throws, which is the path under test.
            start.EnvironmentVariables.Remove("MANZANA_DEVICE_ROOT");
            using (Process program = Process.Start(start))
            {
                try
                {
                    string warning = "";
                    Stopwatch watch = Stopwatch.StartNew();
                    while (warning == "")
                    {
                        Assert.IsFalse(program.HasExited, "exited without the warning");
                        Assert.Less(watch.ElapsedMilliseconds, 30000, "no warning shown");
                        Thread.Sleep(200);
                        // xdotool prints nothing until a visible window titled exactly
                        // TouchExplorer exists, so an empty result keeps the loop polling.
                        warning = Xdotool("search --onlyvisible --name ^TouchExplorer$");
                    }
                    // One window id per line; the first gets Return, which closes the warning.
                    Xdotool("key --window " + warning.Split('\n')[0] + " Return");
                    Assert.IsTrue(program.WaitForExit(15000), "did not exit");
                    // Exit code 0 shows the program left normally after the warning rather than
                    // crashing.
                    Assert.AreEqual(0, program.ExitCode);
                }
                finally
                {
                    // Kill keeps a hung program from outliving the test.
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        static string Xdotool(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("xdotool", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process xdotool = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block
                // xdotool.
                string output = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                return output;
            }
        }

        [Test]
        public void BrowseShowsFoldersBeforeFilesAndOpensAndLeavesThem()
        {
            // A file without an extension, to check its icon key.
            File.WriteAllText(Local("README"), "abc");
            Open();
            Assert.AreEqual("..", Rows()[0]);
            Assert.AreEqual("Media", Rows()[1]);
            // Folders come right after ".."; the order among files is not fixed, so only their set
            // is compared.
            CollectionAssert.AreEquivalent(new[] { "a.txt", "README" }, Rows().Skip(2));
            Assert.AreEqual("5", Row("a.txt").SubItems[1].Text);
            // Image keys are "folder" for folders, the extension for files and "nonextension" for
            // none.
            Assert.AreEqual("folder", Row("Media").ImageKey);
            Assert.AreEqual(".txt", Row("a.txt").ImageKey);
            Assert.AreEqual("nonextension", Row("README").ImageKey);

            Select("Media");
            // Enter on a selected folder opens it, and the address gains a trailing slash.
            Key(Keys.Enter);
            Assert.AreEqual(basedir + "Media/", Box.Text);
            CollectionAssert.AreEqual(new[] { "..", "b.txt" }, Rows());

            File.WriteAllText(Local("Media/c.txt"), "c");
            // F5 lists the current folder again, picking up a file made outside the form.
            Key(Keys.F5);
            CollectionAssert.Contains(Rows(), "c.txt");

            // Backspace goes up one level, here from Media back to the home folder.
            Key(Keys.Back);
            Assert.AreEqual(basedir, Box.Text);
            Select("..");
            // Double-clicking ".." also goes up; /private/var/ holds only root.
            Call("listView1_DoubleClick", List, EventArgs.Empty);
            Assert.AreEqual("/private/var/", Box.Text);
            CollectionAssert.AreEqual(new[] { "..", "root" }, Rows());
        }

        [Test]
        public void GoingUpStopsAtTheRootAndAFolderThatCannotBeListedFallsBackToIt()
        {
            Open();
            // Two Backspaces from /private/var/root/ reach /private/; of the next two, the first
            // reaches / and the second stays there.
            Key(Keys.Back);
            Key(Keys.Back);
            Assert.AreEqual("/private/", Box.Text);
            Key(Keys.Back);
            Key(Keys.Back);
            Assert.AreEqual("/", Box.Text);
            // Even at / the ".." row is shown.
            CollectionAssert.AreEqual(new[] { "..", "private" }, Rows());

            // A path naming a file is not listed; the view stays at /.
            Go(basedir + "a.txt");
            Assert.AreEqual("/", Box.Text);
            CollectionAssert.AreEqual(new[] { "..", "private" }, Rows());

            // Unplugged: not even the root can be listed.
            Directory.Delete(Path.Combine(work, "device"), true);
            // With the device folder gone the listing fails and the form falls back to /, which it
            // cannot list either, so only ".." is left.
            Key(Keys.F5);
            Assert.AreEqual("/", Box.Text);
            CollectionAssert.AreEqual(new[] { ".." }, Rows());
        }

        [Test]
        public void TheAddressBarGoesToAPathThatExistsAndHomeWithTilde()
        {
            Open();
            Go(basedir + "Media");
            Assert.AreEqual(basedir + "Media/", Box.Text);
            CollectionAssert.AreEqual(new[] { "..", "b.txt" }, Rows());

            // A path that does not exist leaves both the rows and the current field at Media.
            Go("/private/nowhere");
            CollectionAssert.AreEqual(new[] { "..", "b.txt" }, Rows());
            Assert.AreEqual(basedir + "Media/", Field<string>("current"));

            // "~" leads to the home folder, basedir.
            Go("~");
            Assert.AreEqual(basedir, Box.Text);
            CollectionAssert.Contains(Rows(), "a.txt");
        }

        [Test]
        public void TheStatusLineDescribesTheSelection()
        {
            Open();
            ToolStripStatusLabel status = Field<ToolStripStatusLabel>("toolStripStatusLabel1");
            Select("a.txt");
            // For one file: its extension and its size, 5 bytes.
            Assert.AreEqual("확장자:.txt  사이즈:5Bytes", status.Text);
            Select("Media");
            // For one folder: the total of the files directly in it, 2 bytes for b.txt.
            Assert.AreEqual("선택한 디렉토리의 파일 크기:2Bytes", status.Text);
            Select("..", "Media", "a.txt");
            // The count 3 includes the ".." row, and 7 is 2 for Media plus 5 for a.txt.
            Assert.AreEqual("3개의 파일 사이즈 : 7Bytes", status.Text);
        }

        [Test]
        public void DroppedFilesAndFoldersAreUploadedIntoTheCurrentFolder()
        {
            string up = Path.Combine(work, "up");
            // A folder with a subfolder, plus an empty file, to check that nesting and zero-length
            // files upload.
            Directory.CreateDirectory(Path.Combine(up, "sub"));
            File.WriteAllText(Path.Combine(up, "c.txt"), "ccc");
            File.WriteAllText(Path.Combine(up, "sub/d.txt"), "dddd");
            File.WriteAllText(Path.Combine(work, "e.txt"), "");
            Open();
            // One drop carries a folder and a file; both go into the current folder, basedir.
            Drop(up, Path.Combine(work, "e.txt"));
            // The upload runs on a worker, so the device files are checked only after it ends.
            WaitForWorker();

            Assert.AreEqual("ccc", File.ReadAllText(Local("up/c.txt")));
            Assert.AreEqual("dddd", File.ReadAllText(Local("up/sub/d.txt")));
            Assert.AreEqual("", File.ReadAllText(Local("e.txt")));
            CollectionAssert.IsSubsetOf(new[] { "up", "e.txt" }, Rows());
            // The window is enabled again once the worker is done.
            Assert.IsTrue(List.Enabled);
        }

        [Test]
        public void ExportCopiesTheSelectionIntoTheChosenLocalFolder()
        {
            string export = Path.Combine(work, "export");
            Directory.CreateDirectory(export);
            Open();
            // Preset so that the local folder chosen when the dialog is answered OK is export.
            Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = export;
            Select("a.txt", "Media");
            List<Form> asked = Answer(DialogResult.OK);
            Click("書き出しWToolStripMenuItem");
            WaitForWorker();

            // The export shows exactly one dialog.
            Assert.AreEqual(1, asked.Count);
            Assert.AreEqual("hello", File.ReadAllText(Path.Combine(export, "a.txt")));
            // A selected folder is exported with the files in it.
            Assert.AreEqual("bb", File.ReadAllText(Path.Combine(export, "Media/b.txt")));
            Assert.AreEqual("다운로드 완료", Field<ToolStripStatusLabel>("toolStripStatusLabel2").Text);

            // The device file is cut short while it is being read.
            using (FileStream file = File.Create(Local("big.bin")))
                file.SetLength(64 << 20);
            // F5 makes big.bin appear as a row.
            Key(Keys.F5);
            Select("big.bin");
            Answer(DialogResult.OK);
            Click("書き出しWToolStripMenuItem");
            // Waits until the read has started before cutting the file.
            Pump(() => Field<ToolStripProgressBar>("toolStripProgressBar1").Value > 0);
            // truncate -s 0 empties the device file while the worker is reading it.
            Process.Start("truncate", "-s 0 \"" + Local("big.bin") + "\"").WaitForExit();
            WaitForWorker();
            // The export still ends with the finished status and an enabled window.
            Assert.AreEqual("다운로드 완료", Field<ToolStripStatusLabel>("toolStripStatusLabel2").Text);
            Assert.IsTrue(List.Enabled);
        }

        [Test]
        public void DeleteAsksFirstAndAFolderAsksOnceMore()
        {
            Open();
            Select("a.txt");
            // A file takes one question.
            List<Form> asked = Answer(DialogResult.OK);
            Key(Keys.Delete);
            Assert.AreEqual(1, asked.Count);
            // The file delete is done when the handler returns, without waiting for a worker.
            Assert.IsFalse(File.Exists(Local("a.txt")));
            CollectionAssert.DoesNotContain(Rows(), "a.txt");

            Select("Media");
            // A folder takes a second question before its contents go.
            asked = Answer(DialogResult.OK, DialogResult.OK);
            Click("削除DToolStripMenuItem");
            // Unlike the file above, the folder delete runs on a worker.
            WaitForWorker();
            Assert.AreEqual(2, asked.Count);
            Assert.IsFalse(Directory.Exists(Local("Media")));
            // Only ".." is left once a.txt and Media are gone.
            CollectionAssert.AreEqual(new[] { ".." }, Rows());

            // Every row, the ".." row among them.
            File.WriteAllText(Local("c.txt"), "c");
            Key(Keys.F5);
            Select("..", "c.txt");
            Answer(DialogResult.OK);
            Key(Keys.Delete);
            // c.txt is deleted even with ".." in the selection.
            Assert.IsFalse(File.Exists(Local("c.txt")));
        }

        [Test]
        public void DeleteKeepsWhatIsCancelledAtEitherQuestion()
        {
            Open();
            Select("a.txt", "Media");
            // Cancel at the first question keeps every selected item.
            List<Form> asked = Answer(DialogResult.Cancel);
            Key(Keys.Delete);
            Assert.AreEqual(1, asked.Count);
            Assert.IsTrue(File.Exists(Local("a.txt")));

            Select("Media");
            // OK and then Cancel: the second question stops the delete of Media.
            asked = Answer(DialogResult.OK, DialogResult.Cancel);
            Key(Keys.Delete);
            Assert.AreEqual(2, asked.Count);
            Assert.IsTrue(File.Exists(Local("Media/b.txt")));
        }

        [Test]
        public void NewFolderTakesTheFirstFreeName()
        {
            Open();
            // Each click takes the first free name: NewDirectory, then NewDirectory(0), then
            // NewDirectory(1).
            Click("新しいフォルダの作成ToolStripMenuItem");
            Click("新しいフォルダの作成ToolStripMenuItem");
            Click("新しいフォルダの作成ToolStripMenuItem");
            Assert.IsTrue(Directory.Exists(Local("NewDirectory")));
            Assert.IsTrue(Directory.Exists(Local("NewDirectory(0)")));
            Assert.IsTrue(Directory.Exists(Local("NewDirectory(1)")));
            CollectionAssert.IsSubsetOf(new[] { "NewDirectory", "NewDirectory(0)", "NewDirectory(1)" }, Rows());
        }

        [Test]
        public void RenameRefusesInvalidNamesAndTheUpRow()
        {
            Open();
            // A rename goes through the label edit handler, which gets the row's index.
            Call("listView1_AfterLabelEdit", List, new LabelEditEventArgs(Rows().IndexOf("a.txt"), "c.txt"));
            Assert.IsTrue(File.Exists(Local("c.txt")));
            Assert.IsFalse(File.Exists(Local("a.txt")));
            CollectionAssert.Contains(Rows(), "c.txt");

            // A name containing "/" is refused by setting CancelEdit.
            LabelEditEventArgs invalid = new LabelEditEventArgs(Rows().IndexOf("c.txt"), "x/y.txt");
            Call("listView1_AfterLabelEdit", List, invalid);
            Assert.IsTrue(invalid.CancelEdit);
            // Row 0 is "..", which cannot be renamed.
            LabelEditEventArgs up = new LabelEditEventArgs(0, "up");
            Call("listView1_AfterLabelEdit", List, up);
            Assert.IsTrue(up.CancelEdit);
            Assert.IsTrue(File.Exists(Local("c.txt")));
        }

        [Test]
        public void CutThenPasteMovesIntoTheCurrentFolder()
        {
            Open();
            Select("a.txt");
            // Cut marks a.txt; the paste comes after opening Media, with nothing selected.
            Click("移動用にコピーToolStripMenuItem");
            Select("Media");
            Key(Keys.Enter);
            Select();
            Click("貼り付けToolStripMenuItem");
            Assert.AreEqual("hello", File.ReadAllText(Local("Media/a.txt")));
            Assert.IsFalse(File.Exists(Local("a.txt")));
            // The moved file shows up in Media's listing.
            CollectionAssert.Contains(Rows(), "a.txt");
        }

        [Test]
        public void PasteMovesIntoTheOneSelectedFolderAndRefusesTheSameFolder()
        {
            Open();
            Select("a.txt");
            Click("移動用にコピーToolStripMenuItem");
            Select();
            // Answer() cancels the one dialog shown when pasting into the folder the item came
            // from.
            List<Form> asked = Answer();
            Click("貼り付けToolStripMenuItem");
            Assert.AreEqual(1, asked.Count);
            Assert.IsTrue(File.Exists(Local("a.txt")));

            Select("Media");
            // With one folder selected, the paste goes into that folder.
            Click("貼り付けToolStripMenuItem");
            Assert.IsTrue(File.Exists(Local("Media/a.txt")));
            Assert.IsFalse(File.Exists(Local("a.txt")));
        }

        [Test]
        public void CopyThenPasteCopiesFoldersAndNumbersCopiesInTheSameFolder()
        {
            Open();
            Select("a.txt");
            Click("コピーToolStripMenuItem");
            Select();
            // Pasting a copy into its own folder numbers it: the first copy is a(2).txt, the next
            // a(3).txt.
            Click("貼り付けToolStripMenuItem");
            WaitForWorker();
            Select();
            Click("貼り付けToolStripMenuItem");
            WaitForWorker();
            Assert.AreEqual("hello", File.ReadAllText(Local("a(2).txt")));
            Assert.AreEqual("hello", File.ReadAllText(Local("a(3).txt")));
            Assert.IsTrue(File.Exists(Local("a.txt")));

            Directory.CreateDirectory(Local("Other"));
            Key(Keys.F5);
            Select("Media");
            Click("コピーToolStripMenuItem");
            Select("Other");
            // A folder pasted into a selected folder is copied with its contents, and the source
            // stays.
            Click("貼り付けToolStripMenuItem");
            WaitForWorker();
            Assert.AreEqual("bb", File.ReadAllText(Local("Other/Media/b.txt")));
            Assert.IsTrue(File.Exists(Local("Media/b.txt")));

            // Several items are copied at the same time. The one listed last is twice as long, so
            // its worker, the one left in WriteThread, ends last.
            for (int i = 0; i < 32; i++)
                File.WriteAllText(Local("bin" + i), "");
            Key(Keys.F5);
            // Taken in display order, so bins.Last() is the row listed last.
            string[] bins = Rows().Where(row => row.StartsWith("bin")).ToArray();
            List<byte[]> contents = new List<byte[]>();
            foreach (string bin in bins)
            {
                // The last row's file is 4 << 20 bytes (4 MiB), the others 2 << 20 (2 MiB).
                byte[] content = new byte[bin == bins.Last() ? 4 << 20 : 2 << 20];
                // Seeded by index, so each file gets different bytes that a rerun reproduces.
                new Random(contents.Count).NextBytes(content);
                File.WriteAllBytes(Local(bin), content);
                contents.Add(content);
            }
            Select(bins);
            Click("コピーToolStripMenuItem");
            Select("Other");
            Click("貼り付けToolStripMenuItem");
            WaitForWorker();
            // Each copy must match its source byte for byte; the file name goes into the failure
            // message.
            for (int i = 0; i < bins.Length; i++)
                Assert.IsTrue(contents[i].SequenceEqual(File.ReadAllBytes(Local("Other/" + bins[i]))), bins[i]);
        }

        [Test]
        public void TheViewIsChosenFromTheMenuAndRestoredAtTheNextStart()
        {
            Open();
            Click("小さいアイコンToolStripMenuItem");
            Assert.AreEqual(View.SmallIcon, List.View);
            Click("一覧ToolStripMenuItem");
            Assert.AreEqual(View.List, List.View);
            Click("大きいアイコンToolStripMenuItem");
            Assert.AreEqual(View.LargeIcon, List.View);
            Click("詳細ToolStripMenuItem");
            Assert.AreEqual(View.Details, List.View);
            // SaveSetting writes Setting.xml into the working folder, and the next Open reads it
            // back.
            form.SaveSetting();

            Open();
            // The new Form1 starts with the Details view.
            Assert.AreEqual(View.Details, List.View);
        }

        [Test]
        public void TheFolderQuestionSettingTogglesAndIsRestored()
        {
            Open();
            ToolStripMenuItem ask = Field<ToolStripMenuItem>("フォルダ削除時に確認するToolStripMenuItem");
            // Checked at first, so a folder delete asks twice.
            Assert.IsTrue(ask.Checked);
            ask.PerformClick();
            Assert.IsFalse(ask.Checked);
            Select("Media");
            List<Form> asked = Answer(DialogResult.OK);
            Key(Keys.Delete);
            WaitForWorker();
            // With the check off, a folder takes only one question.
            Assert.AreEqual(1, asked.Count);
            Assert.IsFalse(Directory.Exists(Local("Media")));
            form.SaveSetting();

            Open();
            // The next start restores it unchecked.
            Assert.IsFalse(Field<ToolStripMenuItem>("フォルダ削除時に確認するToolStripMenuItem").Checked);
        }

        [Test]
        public void CancelStopsTheTransferAndEnablesTheWindow()
        {
            Open();
            StartLongUpload();
            // While the worker runs the list is disabled.
            Assert.IsFalse(List.Enabled);
            // Kept before cancelling, because the field is cleared when the transfer stops.
            Thread worker = Field<Thread>("WriteThread");
            Field<ToolStripButton>("cancelbutton").PerformClick();
            Pump(() => !worker.IsAlive);

            Assert.IsNull(Field<Thread>("WriteThread"));
            Assert.IsTrue(List.Enabled);
            Assert.IsTrue(Box.Enabled);
            // The upload stopped before all 64 MiB were written.
            Assert.Less(new FileInfo(Local("big.bin")).Length, 64 << 20);
        }

        [Test]
        public void ClosingSavesTheSettingsAndAsksWhileATransferRuns()
        {
            Open();
            Click("詳細ToolStripMenuItem");
            StartLongUpload();
            // Cancel answers the question asked on closing, so the close is refused.
            List<Form> asked = Answer(DialogResult.Cancel);
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // The closing handler is called directly, as for a close by the user.
            Call("Form1_FormClosing", form, closing);
            // Stops the upload before the test ends.
            Field<ToolStripButton>("cancelbutton").PerformClick();

            Assert.AreEqual(1, asked.Count);
            Assert.IsTrue(closing.Cancel);
            // The settings are written even though the close was refused.
            StringAssert.Contains("<ListViewView>Details</ListViewView>", File.ReadAllText(Path.Combine(work, "Setting.xml")));
        }

        [Test]
        public void HelpShowsTheUsageLines()
        {
            Open();
            ToolStripMenuItem help = Field<ToolStripMenuItem>("説明HToolStripMenuItem");
            // Help is reachable from the list's context menu.
            CollectionAssert.Contains(List.ContextMenuStrip.Items, help);
            // Six usage lines; the first and the last are checked.
            Assert.AreEqual(6, help.DropDownItems.Count);
            Assert.AreEqual("iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムです", help.DropDownItems[0].Text);
            Assert.AreEqual("おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できます", help.DropDownItems[5].Text);
        }
    }
}
