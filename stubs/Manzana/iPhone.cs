// Stand-in for the Manzana library, which reaches an iPod touch over USB through Apple's mobile
// device driver. Neither can be had here: this serves the device's file system from the local
// folder that the environment variable MANZANA_DEVICE_ROOT names, which stands for the device's "/".
using System;
using System.IO;
using System.Windows.Forms;

namespace Manzana
{
    public delegate void ConnectEventHandler(object sender, ConnectEventArgs args);

    public class ConnectEventArgs : EventArgs
    {
    }

    public class iPhone
    {
        private string root;
        private Timer plugged = new Timer();

        /// <summary>
        /// Raised once, on the UI thread, when the folder exists: the device is plugged in.
        /// </summary>
        public event ConnectEventHandler Connect;

        public iPhone()
        {
            root = Environment.GetEnvironmentVariable("MANZANA_DEVICE_ROOT");
            if (string.IsNullOrEmpty(root))
                throw new InvalidOperationException("MANZANA_DEVICE_ROOT is not set: no device library.");
            // The timer only ticks in a running message loop, so never before the window exists.
            plugged.Interval = 1000;
            plugged.Tick += new EventHandler(plugged_Tick);
            plugged.Start();
        }

        void plugged_Tick(object sender, EventArgs e)
        {
            if (Connect == null || !Directory.Exists(root))
                return;
            plugged.Stop();
            Connect(this, new ConnectEventArgs());
        }

        internal string LocalPath(string path)
        {
            return Path.Combine(root, path.TrimStart('/'));
        }

        public string[] GetDirectories(string path)
        {
            return Array.ConvertAll(Directory.GetDirectories(LocalPath(path)), Path.GetFileName);
        }

        public string[] GetFiles(string path)
        {
            return Array.ConvertAll(Directory.GetFiles(LocalPath(path)), Path.GetFileName);
        }

        /// <summary>
        /// A folder's size is the total length of the files directly in it.
        /// </summary>
        public int FileSize(string path)
        {
            string local = LocalPath(path);
            if (!Directory.Exists(local))
                return (int)new FileInfo(local).Length;
            long total = 0;
            foreach (string file in Directory.GetFiles(local))
                total += new FileInfo(file).Length;
            return (int)total;
        }

        public bool IsDirectory(string path)
        {
            return Directory.Exists(LocalPath(path));
        }

        public bool Exists(string path)
        {
            return File.Exists(LocalPath(path)) || IsDirectory(path);
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(LocalPath(path));
        }

        public void Rename(string from, string to)
        {
            if (IsDirectory(from))
                Directory.Move(LocalPath(from), LocalPath(to));
            else
                File.Move(LocalPath(from), LocalPath(to));
        }

        public void DeleteFile(string path)
        {
            File.Delete(LocalPath(path));
        }

        public void DeleteDirectory(string path)
        {
            Directory.Delete(LocalPath(path));
        }

        public void DeleteDirectory(string path, bool recursive)
        {
            Directory.Delete(LocalPath(path), recursive);
        }
    }

    /// <summary>
    /// A stream over a device file.
    /// </summary>
    public class iPhoneFile : FileStream
    {
        private iPhoneFile(string path, FileMode mode, FileAccess access)
            : base(path, mode, access)
        {
        }

        /// <summary>
        /// Read opens an existing file; Write creates it or cuts it to zero.
        /// </summary>
        public static iPhoneFile Open(iPhone phone, string path, FileAccess access)
        {
            return new iPhoneFile(phone.LocalPath(path), access == FileAccess.Read ? FileMode.Open : FileMode.Create, access);
        }

        public static iPhoneFile OpenRead(iPhone phone, string path)
        {
            return Open(phone, path, FileAccess.Read);
        }

        public static iPhoneFile OpenWrite(iPhone phone, string path)
        {
            return Open(phone, path, FileAccess.Write);
        }
    }
}
