namespace TouchExplorer
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 削除DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新しいフォルダの作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 書き出しWToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem 表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 大きいアイコンToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 小さいアイコンToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 詳細ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 一覧ToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォルダ削除時に確認するToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 移動用にコピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 説明HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem;
    }
}
