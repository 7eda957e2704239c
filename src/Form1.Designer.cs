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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新しいフォルダの作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.移動用にコピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.書き出しWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.大きいアイコンToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.小さいアイコンToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.詳細ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.一覧ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォルダ削除時に確認するToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.説明HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.LabelEdit = true;
            this.listView1.Location = new System.Drawing.Point(0, 19);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(584, 321);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.listView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView1_KeyPress);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名前";
            this.columnHeader1.Width = 400;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "サイズ";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 120;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.削除DToolStripMenuItem,
            this.新しいフォルダの作成ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.移動用にコピーToolStripMenuItem,
            this.コピーToolStripMenuItem,
            this.貼り付けToolStripMenuItem,
            this.toolStripSeparator1,
            this.書き出しWToolStripMenuItem,
            this.toolStripMenuItem2,
            this.表示ToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.説明HToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // 削除DToolStripMenuItem
            // 
            this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
            this.削除DToolStripMenuItem.Text = "削除(&D)";
            this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
            // 
            // 新しいフォルダの作成ToolStripMenuItem
            // 
            this.新しいフォルダの作成ToolStripMenuItem.Name = "新しいフォルダの作成ToolStripMenuItem";
            this.新しいフォルダの作成ToolStripMenuItem.Text = "新しいフォルダの作成";
            this.新しいフォルダの作成ToolStripMenuItem.Click += new System.EventHandler(this.新しいフォルダの作成ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // 移動用にコピーToolStripMenuItem
            // 
            this.移動用にコピーToolStripMenuItem.Name = "移動用にコピーToolStripMenuItem";
            this.移動用にコピーToolStripMenuItem.Text = "移動用にコピー";
            this.移動用にコピーToolStripMenuItem.Click += new System.EventHandler(this.移動用にコピーToolStripMenuItem_Click);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem
            // 
            this.貼り付けToolStripMenuItem.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem.Text = "貼り付け";
            this.貼り付けToolStripMenuItem.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 書き出しWToolStripMenuItem
            // 
            this.書き出しWToolStripMenuItem.Name = "書き出しWToolStripMenuItem";
            this.書き出しWToolStripMenuItem.Text = "書き出し(&W)";
            this.書き出しWToolStripMenuItem.Click += new System.EventHandler(this.書き出しWToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // 表示ToolStripMenuItem
            // 
            this.表示ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.大きいアイコンToolStripMenuItem,
            this.小さいアイコンToolStripMenuItem,
            this.詳細ToolStripMenuItem,
            this.一覧ToolStripMenuItem});
            this.表示ToolStripMenuItem.Name = "表示ToolStripMenuItem";
            this.表示ToolStripMenuItem.Text = "表示";
            // 
            // 大きいアイコンToolStripMenuItem
            // 
            this.大きいアイコンToolStripMenuItem.Name = "大きいアイコンToolStripMenuItem";
            this.大きいアイコンToolStripMenuItem.Text = "大きいアイコン";
            this.大きいアイコンToolStripMenuItem.Click += new System.EventHandler(this.大きいアイコンToolStripMenuItem_Click);
            // 
            // 小さいアイコンToolStripMenuItem
            // 
            this.小さいアイコンToolStripMenuItem.Name = "小さいアイコンToolStripMenuItem";
            this.小さいアイコンToolStripMenuItem.Text = "小さいアイコン";
            this.小さいアイコンToolStripMenuItem.Click += new System.EventHandler(this.小さいアイコンToolStripMenuItem_Click);
            // 
            // 詳細ToolStripMenuItem
            // 
            this.詳細ToolStripMenuItem.Name = "詳細ToolStripMenuItem";
            this.詳細ToolStripMenuItem.Text = "詳細";
            this.詳細ToolStripMenuItem.Click += new System.EventHandler(this.詳細ToolStripMenuItem_Click);
            // 
            // 一覧ToolStripMenuItem
            // 
            this.一覧ToolStripMenuItem.Name = "一覧ToolStripMenuItem";
            this.一覧ToolStripMenuItem.Text = "一覧";
            this.一覧ToolStripMenuItem.Click += new System.EventHandler(this.一覧ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォルダ削除時に確認するToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // フォルダ削除時に確認するToolStripMenuItem
            // 
            this.フォルダ削除時に確認するToolStripMenuItem.Name = "フォルダ削除時に確認するToolStripMenuItem";
            this.フォルダ削除時に確認するToolStripMenuItem.Text = "フォルダ削除時に確認する";
            this.フォルダ削除時に確認するToolStripMenuItem.Click += new System.EventHandler(this.フォルダ削除時に確認するToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // 説明HToolStripMenuItem
            // 
            this.説明HToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem,
            this.右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem,
            this.ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem,
            this.ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem,
            this.キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem,
            this.おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem});
            this.説明HToolStripMenuItem.Name = "説明HToolStripMenuItem";
            this.説明HToolStripMenuItem.Text = "説明(&H)";
            // 
            // iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem
            // 
            this.iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem.Name = "iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem";
            this.iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムですToolStripMenuItem.Text = "iPodTouchに付属のUSBケーブルで接続してオフラインで通信するプログラムです";
            // 
            // 右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem
            // 
            this.右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem.Name = "右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem";
            this.右クリックメニューで表示されるコピー切り取り貼り付けあToolStripMenuItem.Text = "右クリックメニューで表示されるコピー切り取り貼り付けあ";
            // 
            // ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem
            // 
            this.ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem.Name = "ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem";
            this.ローカルに保存したいときは書き出しをクリックしてくださいToolStripMenuItem.Text = "ローカルに保存したいときは書き出しをクリックしてください";
            // 
            // ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem
            // 
            this.ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem.Name = "ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem";
            this.ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてくださいToolStripMenuItem.Text = "ローカルから転送したいときはファイルを好きなフォルダを開いた状態でドラッグドロップしてください";
            // 
            // キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem
            // 
            this.キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem.Name = "キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem";
            this.キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてくださいToolStripMenuItem.Text = "キャンセルボタンが右下にあるのでキャンセルしたいときはクリックしてください";
            // 
            // おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem
            // 
            this.おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem.Name = "おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem";
            this.おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できますToolStripMenuItem.Text = "おまけですが上のアドレスバーにパスを入力してEnterを押すとそのフォルダに移動できます";
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(584, 19);
            this.textBox1.TabIndex = 1;
            this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 340);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Form1";
            this.Text = "TouchExplorer";
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
