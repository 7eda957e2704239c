/*
 * Runs a file browser for a device reached through the Manzana iPhone class. The list view shows
 * the current device folder, and menu, keyboard and drag-and-drop handlers list, rename, create,
 * delete, move and copy entries on the device or between it and local disk. CurrentDir holds the
 * folder being shown and SetDir rebuilds the list from it, so most actions change the device and
 * then call UpdateListView. Transfers and folder deletes run on a worker thread kept in
 * WriteThread; drag-and-drop and export check it before starting, and the thread reports through
 * the Invoke-based status and progress setters. View mode and the folder-delete prompt choice live
 * in a Setting object that LoadSetting reads from Setting.xml at start and SaveSetting writes on
 * close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Manzana;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Threading;

namespace TouchExplorer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Win32 shell call that fills an SHFILEINFO with an icon handle for a path or, with
        /// SHGFI_USEFILEATTRIBUTES, for a file type that need not exist on disk; a zero return
        /// means no information was found.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
            );
        const uint SHGFI_ICON = 0x100;
        const uint SHGFI_USEFILEATTRIBUTES = 0x10;  // use passed dwFileAttribute
        const uint SHGFI_LARGEICON = 0x0;    // 大きいアイコン
        const uint SHGFI_SMALLICON = 0x1;    // 小さいアイコン
        /// <summary>
        /// Mirrors the native shell structure field by field, so its field order and the fixed 260
        /// and 80 character buffers must stay as they are for Marshal.SizeOf and the call to line
        /// up.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// Device folder shown at start, after each Connect event and when "~" is typed in the
        /// address box.
        /// </summary>
        const string basedir = "/private/var/root/";

        /// <summary>
        /// Folder whose contents the list shows. Every path built in this class is CurrentDir plus
        /// an item name, so the setter appends "/" when it is missing, and the initial value
        /// basedir already ends with "/".
        /// </summary>
        private string CurrentDir
        {
            get
            {
                return current;

            }
            set
            {
                current = value;
                if (!current.EndsWith("/"))
                    current += "/";
                // Invoke runs the address-box update on the UI thread, so the setter can be used
                // from worker threads as well as from handlers.
                Invoke(new ThreadStart(() => { textBox1.Text = current; }));
            }
        }

        /// <summary>
        /// Icon caches bound to the list view, keyed by "folder", "nonextension", ".." and each
        /// file extension met so far; AddItems adds to them as new extensions show up.
        /// </summary>
        private ImageList largeimage = new ImageList(), smallimage = new ImageList();

        private string current = basedir;
        /// <summary>
        /// Device connection created in the constructor; every listing, size query, rename, delete
        /// and file stream goes through it.
        /// </summary>
        private iPhone phone;

        private ToolStripButton cancelbutton;

        /// <summary>
        /// Worker thread of the transfer or delete in progress, or null when none runs. Each worker
        /// sets it back to null before re-enabling the list and address box.
        /// </summary>
        private Thread WriteThread;
        private Setting setting = new Setting();

        public Form1()
        {
            InitializeComponent();

            // Must run before the view mode is applied below, since it replaces the default
            // Setting with the one read from Setting.xml.
            LoadSetting();
            // Creating the iPhone object may throw; it is retried up to five times, and the loop
            // leaves on the first success.
            for (int index = 0; index < 5; index++)
            {
                try
                {
                    phone = new iPhone();
                }
                catch
                {
                    continue;
                }
                break;
            }
            if (phone == null)
            {
                MessageBox.Show("에러가 발생했습니다. 프로그램을 다시 실행해보세요.", "TouchExplorer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
            }
            SetStatusString2("접속대기중:USB커넥터에 iPodTouch를 연결해주세요.");
            // Nothing is listed until the device connects; ph_Connect then shows basedir.
            phone.Connect += new ConnectEventHandler(ph_Connect);


            listView1.LargeImageList = largeimage;
            listView1.SmallImageList = smallimage;
            largeimage.ImageSize = new Size(32, 32);
            // Keys added here are the ones AddItems and SetDir assign as ImageKey: "folder" for
            // device directories, "nonextension" for files without an extension, ".." for the
            // parent row.
            largeimage.Images.Add("folder", DirIcon(false));
            largeimage.Images.Add("nonextension", IconFromExtension(".nonextension", false));
            largeimage.Images.Add("..", global::TouchExplorer.Resource1.ARW06UP);
            smallimage.ImageSize = new Size(16, 16);
            smallimage.Images.Add("folder", DirIcon(true));
            smallimage.Images.Add("nonextension", IconFromExtension(".nonextension", true));
            smallimage.Images.Add("..", global::TouchExplorer.Resource1.ARW06UP);

            // SetProgressBar is given whole percentages, so the bar runs from 0 to 100.
            toolStripProgressBar1.Maximum = 100;
            toolStripProgressBar1.Minimum = 0;
            toolStripProgressBar1.Value = 0;

            // The cancel button is added to the status strip here and calls DoCancel, which stops
            // the running WriteThread.
            cancelbutton = new ToolStripButton(" 취소  ");
            cancelbutton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            cancelbutton.Click += new EventHandler(cancelbutton_Click);
            statusStrip1.Items.Add(cancelbutton);

            listView1.View = setting.ListViewView;

            FormClosing+=new FormClosingEventHandler(Form1_FormClosing);
        }

        void cancelbutton_Click(object sender, EventArgs e)
        {
            DoCancel();
        }
        /// <summary>
        /// Settings are written before the question, so they are saved even when closing is then
        /// cancelled. Environment.Exit ends the process, worker threads included.
        /// </summary>
        void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSetting();
            if (WriteThread != null)
            {
                if (MessageBox.Show("転전송중입니.종료할까요？", "TouchExplorer", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Resets to basedir whenever a device connects, replacing whatever folder was shown
        /// before.
        /// </summary>
        void ph_Connect(object sender, ConnectEventArgs args)
        {
            CurrentDir = basedir;
            SetDir(basedir);
        }

        /// <summary>
        /// Rebuilds the list: clears it, adds the ".." row, then directories followed by files,
        /// then focuses and selects the first row. All list changes go through Invoke because it
        /// runs on worker threads after transfers. AddItems builds paths from CurrentDir, so
        /// callers set CurrentDir to the same folder first.
        /// </summary>
        void SetDir(string dir)
        {
            SetStatusString2("갱신중");
            Invoke(new ThreadStart(() => { listView1.Items.Clear(); }));
            Invoke(new ThreadStart(() =>
             {
                 ListViewItem lvi = new ListViewItem("..");
                 lvi.ImageKey = "..";
                 listView1.Items.Add(lvi);
             }));
            // If the folder cannot be listed, the view falls back to the root "/". If the root
            // cannot be listed either, only the ".." row is left.
            try
            {
                AddItems(phone.GetDirectories(dir));
                AddItems(phone.GetFiles(dir));
            }
            catch
            {
                if (dir == "/")
                    return;
                CurrentDir = "/";
                SetDir("/");
                return;
            }
            // The ".." row is always present, so after a successful listing the first row selected
            // here is ".." and Enter or a double-click goes up a level.
            Invoke(new ThreadStart(() =>
            {
                if (listView1.Items.Count != 0)
                {
                    listView1.Items[0].Focused = true;
                    listView1.Items[0].Selected = true;
                }
            }));
            SetStatusString2("갱신완료");
        }

        void UpdateListView()
        {
            SetDir(CurrentDir);
        }

        /// <summary>
        /// Turns device entry names into list rows. The row text is the last "/"-separated segment
        /// of each entry, Tag holds the size reported by FileSize, and the size is also shown in
        /// the second column. Tag stays null only on the ".." row, which the selection handler
        /// relies on.
        /// </summary>
        void AddItems(string[] item)
        {
            ListViewItem[] items = new ListViewItem[item.Length];

            int count = 0;
            string[] t;
            foreach (string s in item)
            {
                t=s.Split(new char[]{'/'},StringSplitOptions.RemoveEmptyEntries);
                ListViewItem lvi = new ListViewItem();
                // For example an entry "Media/" splits into ["Media"] with empty parts removed, so
                // the row text is "Media".
                lvi.Text = t[t.Length-1];
                int filesize=phone.FileSize(CurrentDir + s);
                lvi.Tag = filesize;
                lvi.SubItems.Add(filesize.ToString());
                if (phone.IsDirectory(CurrentDir + s))
                    lvi.ImageKey = "folder";
                else
                {
                    // Icons are fetched from the shell once per extension and cached in both image
                    // lists under the extension string, such as ".mp3".
                    string ext = Path.GetExtension(lvi.Text);
                    if (!largeimage.Images.ContainsKey(ext))
                    {
                        Icon ico = IconFromExtension(ext, false);
                        Invoke(new ThreadStart(() => { largeimage.Images.Add(ext, ico); }));
                    }
                    if (!smallimage.Images.ContainsKey(ext))
                    {
                        Icon ico = IconFromExtension(ext, true);
                        Invoke(new ThreadStart(() => { smallimage.Images.Add(ext, ico); }));
                    }
                    if (ext == "")
                    {
                        lvi.ImageKey = "nonextension";
                    }
                    else
                    {
                        lvi.ImageKey = ext;
                    }
                }
                items[count] = lvi;
                count++;
            }
            // The whole batch is added in one Invoke after all device queries finish, instead of
            // one UI call per entry.
            Invoke(new ThreadStart(() => { listView1.Items.AddRange(items); }));
        }

        //拡張子からアイコン取得
        private Icon IconFromExtension(string extension, bool issmall)
        {

            SHFILEINFO shinfo = new SHFILEINFO();
            uint type = 0;
            if (issmall)
                type = SHGFI_SMALLICON;
            // Prefixing "*" gives the shell a file name pattern such as "*.txt"; with
            // SHGFI_USEFILEATTRIBUTES it returns the icon registered for that type without reading
            // any file.
            IntPtr hSuccess = SHGetFileInfo("*" + extension, 0, ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                SHGFI_ICON | type | SHGFI_USEFILEATTRIBUTES);

            Icon result = null;
            if (hSuccess != IntPtr.Zero)
            {
                // Wraps the native icon handle returned by the shell; the result is null when
                // SHGetFileInfo returns zero.
                result = Icon.FromHandle(shinfo.hIcon);
            }
            return result;
        }

        /// <summary>
        /// Gets the shell folder icon at the requested size, stored under the "folder" key in both
        /// image lists.
        /// </summary>
        private Icon DirIcon(bool issmall)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            uint type = 0;
            if (issmall)
                type = SHGFI_SMALLICON;
            // The value passed as dwFileAttributes is 0x10, the same value as the Win32 directory
            // attribute, so with SHGFI_USEFILEATTRIBUTES the shell returns the generic folder icon
            // for an empty path.
            IntPtr hSuccess = SHGetFileInfo("", SHGFI_USEFILEATTRIBUTES, ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                SHGFI_ICON | type | SHGFI_USEFILEATTRIBUTES);

            Icon result = null;
            if (hSuccess != IntPtr.Zero)
            {
                result = Icon.FromHandle(shinfo.hIcon);
            }
            return result;
        }

        /// <summary>
        /// Writes the progress value directly on the UI thread and through Invoke from worker
        /// threads; callers pass 0 to 100.
        /// </summary>
        private void SetProgressBar(int i)
        {
            if (InvokeRequired == true)
            {
                Invoke(new ThreadStart(() => { toolStripProgressBar1.Value = i; }));
            }
            else
            {
                toolStripProgressBar1.Value = i;
            }
        }

        /// <summary>
        /// Left status label, used for selection details; same thread handling as SetProgressBar.
        /// </summary>
        private void SetStatusString1(string s)
        {
            if (InvokeRequired == true)
            {
                Invoke(new ThreadStart(() => { toolStripStatusLabel1.Text = s; }));
            }
            else
            {
                toolStripStatusLabel1.Text = s;
            }
        }
        /// <summary>
        /// Second status label, used for connection and transfer state; same thread handling as
        /// SetProgressBar.
        /// </summary>
        private void SetStatusString2(string s)
        {
            if (InvokeRequired == true)
            {
                Invoke(new ThreadStart(() => { toolStripStatusLabel2.Text = s; }));
            }
            else
            {
                toolStripStatusLabel2.Text = s;
            }
        }

        /// <summary>
        /// Shows details of the selection in the left status label. One row shows its stored size,
        /// multiple rows show the sum of their Tag sizes, and no selection clears the label. The
        /// ".." row has no Tag and is skipped in both cases.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count==1)
            {
                ListViewItem item = listView1.SelectedItems[0];
                if (item.Tag == null)
                    return;
                if (phone.IsDirectory(CurrentDir + item.Text))
                {
                    SetStatusString1("선택한 디렉토리의 파일 크기:" + (int)item.Tag + "Bytes");

                }
                else
                {
                    SetStatusString1("확장자:" + Path.GetExtension(item.Text) + "  사이즈:" + (int)item.Tag + "Bytes");
                }
            }
            else if (listView1.SelectedItems.Count>0)
	        {
                int size = 0;
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    if(item.Tag!=null)
                        size += (int)item.Tag;
                }
                SetStatusString1(listView1.SelectedItems.Count + "개의 파일 사이즈 : " + size + "Bytes");
            }
            else
            {
                SetStatusString1("");
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            Navigate();
        }
        /// <summary>
        /// Moves CurrentDir to its parent and relists. Worked example: "/private/var/root/" has
        /// length 18, Substring(0, 16) is "/private/var/roo", its last "/" is at 12, so the result
        /// is "/private/var" and the setter makes it "/private/var/". From "/var/" the cut gives ""
        /// and the setter turns it into "/"; at "/" the length is 1 and the folder stays the same.
        /// </summary>
        void NavigateUpper()
        {
            if (CurrentDir.Length > 1)
            {
                CurrentDir = CurrentDir.Substring(0, CurrentDir.Substring(0, CurrentDir.Length - 2).LastIndexOf('/'));
            }
            SetDir(CurrentDir);
        }
        /// <summary>
        /// Goes up when nothing or ".." is selected, enters the first selected item when the device
        /// reports it as a directory, and does nothing for files.
        /// </summary>
        void Navigate()
        {
            if (listView1.SelectedItems.Count == 0)
            {
                NavigateUpper();
                return;
            }

            if (listView1.SelectedItems[0].Text == "..")
            {
                NavigateUpper();
                return;
            }
            string next = CurrentDir + listView1.SelectedItems[0].Text;
            if (phone.IsDirectory(next))
            {
                // The setter appends the trailing "/", so "/a/" plus "b" becomes "/a/b/".
                CurrentDir += listView1.SelectedItems[0].Text;
                SetDir(CurrentDir);
            }
        }
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            string[] files = new string[listView1.SelectedItems.Count];

            //ドラッグドロップに使うデータオブジェクト
            DataObject payload = new DataObject(DataFormats.FileDrop, files);
            //ドラッグドロップで使うメタデータ
            DragDropEffects status = DragDropEffects.Copy;
            listView1.DoDragDrop(payload, status);
        }

        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts the drag only when it carries a file list, such as files dragged in from the
            // local shell.
            DataObject data = e.Data as DataObject;
            if (data.ContainsFileDropList() == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Uploads dropped local files and folders into CurrentDir on a worker thread. A drop while
        /// WriteThread is set is ignored, so only one such transfer runs at a time.
        /// </summary>
        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            if (WriteThread != null)
                return;
            DataObject data = e.Data as DataObject;
            if (!data.ContainsFileDropList())
                return;

            WriteThread = new Thread(new ThreadStart(() =>
                       {
                           Invoke(new ThreadStart(() =>
                               {
                                   listView1.Enabled = false;
                                   textBox1.Enabled = false;
                               }));
                           // Mono's GetFileDropList casts the dropped string[] to a StringCollection and throws.
                           foreach (string i in (string[])data.GetData(DataFormats.FileDrop))
                           {
                               SetStatusString2("iPodTouch에전송중:" + i);
                               // A dropped folder is copied into a device folder of the same name
                               // under CurrentDir; a dropped file goes straight into CurrentDir.
                               if (Directory.Exists(i))
                               {
                                   //from:フォルダのフルパス,to:ipodのフォルダのフルパス
                                   CopyDirectoryToRemote(i, CurrentDir + Path.GetFileName(i));
                               }
                               else
                               {
                                   CopyFileToRemote(i, CurrentDir);
                               }
                           }
                           // Cleared before the UI is re-enabled, so a close request after this
                           // point no longer asks about a transfer in progress.
                           WriteThread = null;
                           Invoke(new ThreadStart(() =>
                               {
                                   listView1.Enabled = true;
                                   textBox1.Enabled = true;
                               }));
                           SetStatusString2("전송완료");
                           UpdateListView();
                           SetProgressBar(0);
                       }));
            WriteThread.Start();
        }


        private void 削除DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// Picks a free name by trying "NewDirectory", then "NewDirectory(0)", "NewDirectory(1)"
        /// and so on until the device reports that it does not exist.
        /// </summary>
        private void 新しいフォルダの作成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string dir = CurrentDir + "NewDirectory";
            string newdir=dir;
            int i = 0;
            while (phone.Exists(newdir))
            {
                newdir = dir + string.Format("({0})", i);
                i++;
            }
            phone.CreateDirectory(newdir);
            UpdateListView();
        }

        /// <summary>
        /// Applies an in-place rename to the device. The ".." row cannot be renamed, a null Label
        /// means the edit ended without a change, and a name containing any character that
        /// Path.GetInvalidFileNameChars lists cancels the edit.
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (listView1.Items[e.Item].Text == "..")
            {
                e.CancelEdit = true;
                return;
            }
            foreach (Char invalid in Path.GetInvalidFileNameChars())
            {
                if (e.Label == null)
                    return;
                if (e.Label.Contains(invalid.ToString()))
                {
                    e.CancelEdit = true;
                    return;
                }
            }
            // An unchanged name needs no device call and no refresh.
            if (CurrentDir + listView1.Items[e.Item].Text == CurrentDir + e.Label)
                return;
            phone.Rename(CurrentDir + listView1.Items[e.Item].Text, CurrentDir + e.Label);
            UpdateListView();
        }

        private void listView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Keyboard shortcuts: F2 renames the single selected row, F5 relists, Enter opens,
        /// Backspace goes up, Delete deletes.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    {
                        if (listView1.SelectedItems.Count == 1)
                            listView1.FocusedItem.BeginEdit();
                        break;
                    }
                case Keys.F5:
                    {
                        UpdateListView();
                        break;
                    }
                case Keys.Enter:
                    {
                        Navigate();
                        break;
                    }
                case Keys.Back:
                    {
                        NavigateUpper();
                        break;
                    }
                case Keys.Delete:
                    {
                        Delete();
                        break;
                    }
            }
        }

        /// <summary>
        /// Exports the selected device items to a chosen local folder on a worker thread; it does
        /// nothing while another WriteThread is running or when the dialog is cancelled or returns
        /// no path.
        /// </summary>
        private void 書き出しWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            if (WriteThread != null)
                return;
            
            folderBrowserDialog1.Description = "다운로드할 위치를 지정 ";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            if (folderBrowserDialog1.SelectedPath == "")
                return;

            string dest = folderBrowserDialog1.SelectedPath;
            // dest ends with a backslash so the file and folder names below can be appended
            // directly.
            if (!dest.EndsWith("\\"))
                dest += "\\";

            // The selected rows are copied into an array here, on the UI thread, because the
            // worker below must not read the ListView.
            ListViewItem[] lvis = new ListViewItem[listView1.SelectedItems.Count];
            for (int i = 0; i < lvis.Length; i++)
            {
                lvis[i] = listView1.SelectedItems[i];
            }
            //スレッドを始める
            WriteThread = new Thread(new ThreadStart(() =>
            {
                Invoke(new ThreadStart(() =>
                {
                    listView1.Enabled = false;
                    textBox1.Enabled = false;
                }));
                string path;
                foreach (ListViewItem lvi in lvis)
                {
                    if (lvi.Text == "..")
                        continue;
                    path = CurrentDir + lvi.Text;
                    SetStatusString2("iPodTouch로부터 전송중:" + path);
                    if (phone.IsDirectory(path))
                    {
                        //from:ipodのフォルダのフルパス,to:フォルダのフルパス
                        CopyDirectoryToLocal(path, dest + lvi.Text + '\\');
                    }
                    else
                    {
                        //from:ipodのファイルのフルパス,todir:保存するフォルダ
                        CopyFileToLocal(path, dest);
                    }
                }
                WriteThread = null;


                SetStatusString2("다운로드 완료");
                Invoke(new ThreadStart(() =>
                {
                    listView1.Enabled = true;
                    textBox1.Enabled = true;
                }));
                SetProgressBar(0);
            }));
            WriteThread.Start();
        }


        /// <summary>
        /// Deletes the selected items after one confirmation. Files are removed at once and the
        /// list is refreshed after each one. A directory gets a second question unless the setting
        /// turns it off, and its recursive delete runs on a worker thread with the cancel button
        /// shown. Cancelling that second question stops the remaining items as well.
        /// </summary>
        public void Delete()
        {
            if (listView1.SelectedItems.Count == 0)
                return;
            string mes = "이것들" + listView1.SelectedItems.Count + "개의 아이템(들)을 삭제하시겠습니까？";
            if (listView1.SelectedItems.Count == 1)
            {
                mes = listView1.SelectedItems[0].Text + "(을)를 삭제하시겠습니까？";
            }

            if (MessageBox.Show(mes, "TouchExplorer", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            foreach (ListViewItem lvi in listView1.SelectedItems)
            {
                if (lvi.Text == "..")
                    continue;

                // Uses the current field, which holds the same value as CurrentDir.
                string dir = current + lvi.Text;
                if (phone.IsDirectory(dir))
                {
                    if (!setting.IsDeleteDirectoryWithoutQuestion)
                    {
                        if (MessageBox.Show(dir + "(은)는 디렉토리입니다. 그래도 삭제하시겠습니까？ \n(디렉토리의 파일이 모두 삭제됩니다)", "TouchExplorer", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    SetStatusString2("삭제중입니다... ");
                    WriteThread = new Thread(new ThreadStart(() =>
                    {
                        Invoke(new ThreadStart(() =>
                        {
                            listView1.Enabled = false;
                            textBox1.Enabled = false;
                            cancelbutton.Visible = true;
                        }));
                        phone.DeleteDirectory(dir, true);
                        WriteThread = null;
                        Invoke(new ThreadStart(() =>
                        {
                            listView1.Enabled = true;
                            textBox1.Enabled = true;
                            cancelbutton.Visible = false;
                        }));
                        SetStatusString2("삭제완료");
                        UpdateListView();
                        SetProgressBar(0);
                    }));
                    WriteThread.Start();


                }
                else
                {
                    phone.DeleteFile(dir);
                    UpdateListView();
                }
            }
        }

        private void 大きいアイコンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.LargeIcon;
        }

        private void 小さいアイコンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.SmallIcon;
        }

        private void 詳細ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.Details;
        }

        private void 一覧ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView1.View = View.List;
        }

        void DeleteDir(string path)
        {
            string[] dirs = phone.GetDirectories(path);
            if (!path.EndsWith("/"))
                path += "/";

            foreach (string s in dirs)
            {
                DeleteDir(path + s);
                phone.DeleteDirectory(path + s);
            }

            string[] files = phone.GetFiles(path);
            foreach (string s in files)
            {
                phone.DeleteFile(path + s);
            }
        }
        /// <summary>
        /// Copies the files of a local folder to dest on the device, then recurses into each
        /// subfolder with the subfolder's name appended. Device folders are made by
        /// CopyFileToRemote only when a file is written into them, so a local folder holding no
        /// files gets no device folder.
        /// </summary>
        public void CopyDirectoryToRemote(string from, string dest)
        {
            //ローカルのフォルダ内のファイルを取得する
            string[] files = Directory.GetFiles(from);
            if (!dest.EndsWith("/"))
                dest += "/";

            foreach (string s in files)
            {
                CopyFileToRemote(s, dest);
            }
            string[] dirs = Directory.GetDirectories(from);
            foreach (string s in dirs)
            {
                CopyDirectoryToRemote(s, dest + Path.GetFileName(s));
            }
        }
        /// <summary>
        /// Downloads a device folder into a local folder, files first and then subfolders. The
        /// device returns bare names, so each one is prefixed with from; a failure while listing or
        /// copying subfolders is swallowed and the remaining subfolders are skipped.
        /// </summary>
        public void CopyDirectoryToLocal(string from, string dest)
        {
            string[] files = phone.GetFiles(from);

            if (!from.EndsWith("/"))
                from += "/";

            if (!dest.EndsWith("\\"))
                dest += "\\";
            for (int i = 0; i < files.Length; i++)
                files[i] = from + files[i];

            foreach (string f in files)
            {
                CopyFileToLocal(f, dest);
            }
            string[] dirs;
            try
            {
                dirs = phone.GetDirectories(from);
                for (int i = 0; i < dirs.Length; i++)
                    dirs[i] = from + dirs[i];
                foreach (string d in dirs)
                {
                    CopyDirectoryToLocal(d, dest + Path.GetFileName(d));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Each copy reads into its own buffer of this size, so copies running at the same time do
        /// not overwrite each other's data.
        /// </summary>
        const int readbytes = 65535;
        /// <summary>
        /// Copies one device file into destDir under the same file name, creating destDir when it
        /// is missing. Any exception ends only this file with an error status, so callers go on
        /// with the next item.
        /// </summary>
        public void CopyFileToLocal(string fromFile, string destDir)
        {
            SetStatusString2("iPodTouch로부터 전송중:"+Path.GetFileName(fromFile));
            // The expected size comes from the device before opening, and the loop and the
            // progress percentage both use it.
            int filesize = phone.FileSize(fromFile);
            try
            {
                using (iPhoneFile fromFileStream = iPhoneFile.Open(phone, fromFile, FileAccess.Read))
                {
                    if (!Directory.Exists(destDir))
                    {
                        Directory.CreateDirectory(destDir);
                    }
                    using (FileStream destFileStream = new FileStream(destDir + Path.GetFileName(fromFile), FileMode.Create))
                    {

                        byte[] buf = new byte[readbytes];
                        int total = 0;
                        while (true)
                        {
                            int size = fromFileStream.Read(buf, 0, readbytes);
                            // The loop ends when the bytes written reach the size the device
                            // reported, or when the file ends before that.
                            if (total == filesize || size == 0)
                            {
                                break;
                            }

                            destFileStream.Write(buf, 0, size);
                            total += size;
                            // Worked example: with filesize 100000, the first 65535-byte block
                            // gives (65535 * 100.0) / 100000 = 65.5, shown as 65; the second block
                            // of 34465 brings total to 100000 and the bar to 100.
                            this.SetProgressBar((int)((total * 100.0) / filesize));
                        }


                        destFileStream.Close();
                    }
                    fromFileStream.Close();
                }
            }
            catch
            {
                SetStatusString2("파일 전송중 에러발생!");
            }
        }





        /// <summary>
        /// Uploads one local file into destDir on the device under the same name, creating destDir
        /// there when it is missing. A null path returns without doing anything.
        /// </summary>
        public void CopyFileToRemote(string fromFile, string destDir)
        {
            if (fromFile == null)
                return;

            SetStatusString2("iPodTouch에 저장중 :"+Path.GetFileName(fromFile));
            using (FileStream fromFileStream = new FileStream(fromFile, FileMode.Open, FileAccess.Read))
            {
                if (!phone.Exists(destDir))
                {
                    phone.CreateDirectory(destDir);
                }


                using (iPhoneFile destFileStream = iPhoneFile.Open(phone, destDir + Path.GetFileName(fromFile), FileAccess.Write))
                {
                    byte[] buf = new byte[readbytes];
                    int total = 0;
                    while (true)
                    {
                        int size = fromFileStream.Read(buf, 0, readbytes);
                        // The loop ends once the bytes written equal the local file length; for an
                        // empty file total and Length are both 0 and the first pass ends it. For a
                        // 100000-byte file two reads of 65535 and 34465 bytes run before that.
                        if (total == fromFileStream.Length)
                        {
                            break;
                        }

                        destFileStream.Write(buf, 0, size);
                        total += size;
                        SetProgressBar((int)((total * 100.0) / fromFileStream.Length));
                    }

                    destFileStream.Close();
                }

                fromFileStream.Close();
            }

        }

        /// <summary>
        /// Enter in the address box navigates: "~" goes to basedir, and any other text is used only
        /// when the device reports that path as existing; the setter adds the trailing "/".
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (textBox1.Text == "~")
                {
                    CurrentDir = basedir;
                    SetDir(basedir);
                    return;
                }
                if (phone.Exists(textBox1.Text))
                {
                    CurrentDir = textBox1.Text;
                    SetDir(CurrentDir);
                }
            }
        }

        const string SettingFilename = "Setting.xml";
        /// <summary>
        /// Stores the current view mode in the setting and writes it as XML to Setting.xml in the
        /// working directory; write errors are ignored.
        /// </summary>
        public void SaveSetting()
        {
            setting.ListViewView = listView1.View;
            try
            {
                using (FileStream fs = new FileStream(SettingFilename, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    serializer.Serialize(fs, setting);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// A single serializer for Setting, shared by SaveSetting and LoadSetting.
        /// </summary>
        static XmlSerializer serializer = new XmlSerializer(typeof(Setting));
        /// <summary>
        /// OpenOrCreate means a missing Setting.xml is created empty; deserializing it then throws,
        /// the exception is ignored, and the default Setting built with the field stays in use.
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                using (FileStream fs = new FileStream(SettingFilename, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                {
                    setting = (Setting)serializer.Deserialize(fs);
                }
            }
            catch
            {
            }
            // The menu check means "ask before deleting folders", the inverse of the stored flag.
            フォルダ削除時に確認するToolStripMenuItem.Checked = !setting.IsDeleteDirectoryWithoutQuestion;

        }

        /// <summary>
        /// Flips the check mark and stores the inverse in the setting, so checked means Delete asks
        /// before removing a directory.
        /// </summary>
        private void フォルダ削除時に確認するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = !item.Checked;
            setting.IsDeleteDirectoryWithoutQuestion = !item.Checked;
        }

        /// <summary>
        /// Puts the full device paths of the selection on the clipboard, one per line and with no
        /// leading line break. That missing prefix is what makes a later paste rename (move) the
        /// items instead of copying them.
        /// </summary>
        private void 移動用にコピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.Clear();
                string txt = "";
                foreach (ListViewItem lvi in listView1.SelectedItems)
                {
                    if (lvi.Text == "..")
                        continue;
                    txt += CurrentDir + lvi.Text + "\r\n";
                }
                Clipboard.SetText(txt);
            }
            catch
            { }
        }

        /// <summary>
        /// Pastes device paths from the clipboard into the current folder, or into the one selected
        /// directory. A leading "\r" marks a copy made by the Copy item, which runs on a worker
        /// thread per path; otherwise each path is renamed into place and the clipboard is cleared
        /// afterwards.
        /// </summary>
        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string text = "";
            try
            {
                text = Clipboard.GetText();
            }
            catch { return; }
            if (text == "")
                return;

            bool iscopy = false;
            if (text[0] == '\r')//先頭が\r\nだったら勝手に先頭に\r\nを挿入
                iscopy = true;


            // Splitting on both '\r' and '\n' with empty parts removed turns
            // "\r\n/a/x\r\n/a/y\r\n" into ["/a/x", "/a/y"].
            string[] items = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // Several selected rows only raise the warning below; the paste then still goes into
            // CurrentDir.
            string movepath = CurrentDir;
            
            if (listView1.SelectedItems.Count==1)//一つだけ選択したときはそこに移動できる
            {
                string path = listView1.SelectedItems[0].Text;
                if (phone.IsDirectory(CurrentDir + path))
                {
                    movepath = CurrentDir+path + '/';
                }
            }
            else if(listView1.SelectedItems.Count>0)
            {
                MessageBox.Show("붙여넣는 폴더는 하나로 해주세요. ", "TouchExplorer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            foreach (string fullname in items)
            {
                // On Windows Path.GetDirectoryName returns backslash separators, so
                // "/private/var/root/a.txt" gives "\private\var\root"; the replace and the
                // appended "/" turn it back into "/private/var/root/" for the comparison with
                // movepath.
                string originalpath = Path.GetDirectoryName(fullname);
                originalpath = originalpath.Replace('\\', '/');

                if (!originalpath.EndsWith("/"))
                    originalpath += "/";

                string filename = Path.GetFileName(fullname);

                if (originalpath == movepath)
                {
                    if (iscopy)
                    {
                        // A copy into its own folder gets a numbered name starting at 2: "a.txt"
                        // becomes "a(2).txt", then "a(3).txt", until the device reports no such
                        // entry.
                        int i = 2;
                        while (phone.Exists(movepath + filename))
                        {
                            filename = Path.GetFileNameWithoutExtension(fullname) + string.Format("({0})", i) + Path.GetExtension(fullname);
                            i++;
                        }
                    }
                    else
                    {
                        MessageBox.Show("동일 폴더에는 복사불가", "TouchExplorer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (iscopy)//コピー
                {
                    WriteThread = new Thread(new ThreadStart(()=>
                    {
                        Invoke(new ThreadStart(() =>
                         { 
                            listView1.Enabled = false;
                            textBox1.Enabled = false;
                        }));
                        CopyFileRecursively(fullname, movepath + filename);
                        WriteThread = null;
                        Invoke(new ThreadStart(() =>
                         {
                             listView1.Enabled = true;
                             textBox1.Enabled = true;
                         }));
                        SetStatusString2("전송완료");
                        UpdateListView();
                        SetProgressBar(0);

                    }));
                    WriteThread.Start();
                }
                else
                {
                    // Moving an item onto its own path ends the whole paste here, before the
                    // clipboard is cleared.
                    if (fullname == movepath + filename)
                        return;
                    phone.Rename(fullname, movepath + filename);
                }

            }
            
            if (!iscopy)//コピーではないならクリア
                Clipboard.Clear();

            UpdateListView();
        }

        /// <summary>
        /// Like the move copy above, but the text starts with "\r\n", which the paste handler reads
        /// as a request to copy.
        /// </summary>
        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.Clear();
                string txt = "\r\n";
                foreach (ListViewItem lvi in listView1.SelectedItems)
                {
                    if (lvi.Text == "..")
                        continue;
                    txt += CurrentDir + lvi.Text + "\r\n";
                }
                Clipboard.SetText(txt);
            }
            catch
            { }
        }
        /// <summary>
        /// Copies a device path to another device path. A directory is recreated at dest and filled
        /// by recursing into subdirectories first and then copying its files; a plain file is
        /// copied directly.
        /// </summary>
        void CopyFileRecursively(string from, string dest)
        {
            if (phone.IsDirectory(from))
            {
                phone.CreateDirectory(dest);
                if (!from.EndsWith("/"))
                    from += "/";

                if (!dest.EndsWith("/"))
                    dest += "/";
                string[] dirs = phone.GetDirectories(from);
                foreach (string d in dirs)
                {
                    CopyFileRecursively(from + d, dest + d);
                }
                string[] files = phone.GetFiles(from);
                foreach (string f in files)
                {
                    CopyFile(from + f, dest + f);
                }
                return;
            }
            CopyFile(from, dest);
        }

        /// <summary>
        /// Streams one device file to another device path in readbytes blocks until Read returns 0;
        /// the reported size is used only for the progress percentage.
        /// </summary>
        private void CopyFile(string from, string dest)
        {
            SetStatusString2("iPodTouch에서 복사중:" + Path.GetFileName(from));
            int filesize = phone.FileSize(from);
            using (iPhoneFile fromfile = iPhoneFile.OpenRead(phone, from))
            {
                using (iPhoneFile tofile = iPhoneFile.OpenWrite(phone, dest))
                {
                    byte[] buf = new byte[readbytes];
                    int total = 0;
                    while (true)
                    {
                        int size = fromfile.Read(buf, 0, readbytes);
                        if (size == 0)
                            break;

                        tofile.Write(buf, 0, size);
                        total += size;
                        this.SetProgressBar((int)((total * 100.0) / filesize));
                    }
                }
            }
        }

        /// <summary>
        /// Selecting everything on focus lets a typed path replace the old one.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            textBox1.SelectAll();
        }

        /// <summary>
        /// The first click after the box gains focus selects all of its text. Later clicks place
        /// the caret, until focus leaves and clickedSinceFocus is reset.
        /// </summary>
        int clickedSinceFocus = 0;

        private void textBox1_Click(object sender, EventArgs e)
        {
            if (clickedSinceFocus == 0)
            {
                clickedSinceFocus = 1;
                textBox1.SelectAll();
            }

        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            clickedSinceFocus = 0;
        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops the running WriteThread, then restores the same UI state a finished transfer
        /// leaves: list and address box enabled, status text, a relisted folder and an empty
        /// progress bar. With no worker running it returns at once.
        /// </summary>
        void DoCancel()
        {
            if (WriteThread != null)
                WriteThread.Abort();
            else
                return;
            WriteThread = null;
            Invoke(new ThreadStart(() =>
            {
                listView1.Enabled = true;
                textBox1.Enabled = true;
            }));
            SetStatusString2("전송완료");
            UpdateListView();
            SetProgressBar(0);
        }
    }
}
