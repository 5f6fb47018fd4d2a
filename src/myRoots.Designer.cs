namespace 家系
{
    partial class myRoots
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を編集しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(myRoots));
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.家系図Doc = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.表示P = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ステータスL = new System.Windows.Forms.ToolStripStatusLabel();
            this.表示PB = new System.Windows.Forms.PictureBox();
            this.メニューTS = new System.Windows.Forms.ToolStrip();
            this.終了SL = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.UNDOL = new System.Windows.Forms.ToolStripLabel();
            this.REDOL = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.条件設定SL = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.再描画L = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.印刷TSDDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.家系図ページ設定TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.家系図プレビューTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.家系図印刷TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.血統TSL = new System.Windows.Forms.ToolStripLabel();
            this.行事照会L = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ヘルプTSDDM = new System.Windows.Forms.ToolStripDropDownButton();
            this.ヘルプTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.和暦変換TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.パス登録TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.画像ファイル = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.表示P.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.表示PB)).BeginInit();
            this.メニューTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // 家系図Doc
            // 
            this.家系図Doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // 表示P
            // 
            this.表示P.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.表示P.AutoScroll = true;
            this.表示P.BackColor = System.Drawing.Color.White;
            this.表示P.Controls.Add(this.statusStrip1);
            this.表示P.Controls.Add(this.表示PB);
            this.表示P.Location = new System.Drawing.Point(0, 25);
            this.表示P.Name = "表示P";
            this.表示P.Size = new System.Drawing.Size(699, 436);
            this.表示P.TabIndex = 3;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ステータスL});
            this.statusStrip1.Location = new System.Drawing.Point(0, 414);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(699, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Click += new System.EventHandler(this.statusStrip1_Click);
            // 
            // ステータスL
            // 
            this.ステータスL.Name = "ステータスL";
            this.ステータスL.Size = new System.Drawing.Size(0, 17);
            // 
            // 表示PB
            // 
            this.表示PB.BackColor = System.Drawing.SystemColors.Window;
            this.表示PB.Location = new System.Drawing.Point(0, 0);
            this.表示PB.Name = "表示PB";
            this.表示PB.Size = new System.Drawing.Size(18, 20);
            this.表示PB.TabIndex = 2;
            this.表示PB.TabStop = false;
            this.toolTip1.SetToolTip(this.表示PB, "・入力されている家系図データを読込、画面に表示します。\r\n・氏名の枠内を左クリックしますと、主人公になります。" +
                    "\r\n・氏名の枠内を右クリックしますと、個人照会画面が表示されます。");
            this.表示PB.Paint += new System.Windows.Forms.PaintEventHandler(this.表示PB_Paint);
            this.表示PB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.表示PB_MouseClick);
            this.表示PB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.表示PB_MouseDoubleClick);
            this.表示PB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.表示PB_MouseDown);
            this.表示PB.MouseEnter += new System.EventHandler(this.表示PB_MouseEnter);
            this.表示PB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.表示PB_MouseMove);
            this.表示PB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.表示PB_MouseUp);
            // 
            // メニューTS
            // 
            this.メニューTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.終了SL,
            this.toolStripSeparator1,
            this.UNDOL,
            this.REDOL,
            this.toolStripSeparator3,
            this.条件設定SL,
            this.toolStripSeparator8,
            this.再描画L,
            this.toolStripSeparator9,
            this.印刷TSDDB,
            this.toolStripSeparator7,
            this.血統TSL,
            this.行事照会L,
            this.toolStripSeparator2,
            this.ヘルプTSDDM,
            this.toolStripSeparator6});
            this.メニューTS.Location = new System.Drawing.Point(0, 0);
            this.メニューTS.Name = "メニューTS";
            this.メニューTS.Size = new System.Drawing.Size(699, 25);
            this.メニューTS.TabIndex = 4;
            this.メニューTS.Text = "toolStrip1";
            // 
            // 終了SL
            // 
            this.終了SL.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.終了SL.Image = global::家系.Properties.Resources.error;
            this.終了SL.Name = "終了SL";
            this.終了SL.Size = new System.Drawing.Size(48, 22);
            this.終了SL.Text = "終了";
            this.終了SL.ToolTipText = "myRootsを終了します。";
            this.終了SL.Click += new System.EventHandler(this.終了SL_Click);
            this.終了SL.MouseEnter += new System.EventHandler(this.終了SL_MouseEnter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // UNDOL
            // 
            this.UNDOL.Image = ((System.Drawing.Image)(resources.GetObject("UNDOL.Image")));
            this.UNDOL.Name = "UNDOL";
            this.UNDOL.Size = new System.Drawing.Size(90, 22);
            this.UNDOL.Text = "前に戻る(&Z)";
            this.UNDOL.ToolTipText = "保存データを前に戻します。";
            this.UNDOL.Click += new System.EventHandler(this.UNDOL_Click);
            // 
            // REDOL
            // 
            this.REDOL.Image = ((System.Drawing.Image)(resources.GetObject("REDOL.Image")));
            this.REDOL.Name = "REDOL";
            this.REDOL.Size = new System.Drawing.Size(90, 22);
            this.REDOL.Text = "次に進む(&Y)";
            this.REDOL.ToolTipText = "保存データを次に進めます。";
            this.REDOL.Click += new System.EventHandler(this.REDOL_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // 条件設定SL
            // 
            this.条件設定SL.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.条件設定SL.Image = global::家系.Properties.Resources.inifile;
            this.条件設定SL.Name = "条件設定SL";
            this.条件設定SL.Size = new System.Drawing.Size(72, 22);
            this.条件設定SL.Text = "条件設定";
            this.条件設定SL.ToolTipText = "家系図の描画条件を設定します。";
            this.条件設定SL.Click += new System.EventHandler(this.条件設定SL_Click);
            this.条件設定SL.MouseEnter += new System.EventHandler(this.条件設定SL_MouseEnter);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // 再描画L
            // 
            this.再描画L.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.再描画L.Image = global::家系.Properties.Resources.モニタ;
            this.再描画L.Name = "再描画L";
            this.再描画L.Size = new System.Drawing.Size(60, 22);
            this.再描画L.Text = "再描画";
            this.再描画L.ToolTipText = "家系図のデータを再読み込みし、再描画します。";
            this.再描画L.Click += new System.EventHandler(this.再描画L_Click);
            this.再描画L.MouseEnter += new System.EventHandler(this.再描画L_MouseEnter);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // 印刷TSDDB
            // 
            this.印刷TSDDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.家系図ページ設定TSMI,
            this.家系図プレビューTSMI,
            this.家系図印刷TSMI});
            this.印刷TSDDB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.印刷TSDDB.Image = global::家系.Properties.Resources.printer;
            this.印刷TSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.印刷TSDDB.Name = "印刷TSDDB";
            this.印刷TSDDB.Size = new System.Drawing.Size(61, 22);
            this.印刷TSDDB.Text = "印刷";
            this.印刷TSDDB.ToolTipText = "家系図印刷のメニューです。";
            this.印刷TSDDB.MouseEnter += new System.EventHandler(this.印刷TSDDB_MouseEnter);
            // 
            // 家系図ページ設定TSMI
            // 
            this.家系図ページ設定TSMI.Enabled = false;
            this.家系図ページ設定TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.家系図ページ設定TSMI.Image = global::家系.Properties.Resources.PrintSetupHS;
            this.家系図ページ設定TSMI.Name = "家系図ページ設定TSMI";
            this.家系図ページ設定TSMI.Size = new System.Drawing.Size(172, 22);
            this.家系図ページ設定TSMI.Text = "家系図ページ設定";
            this.家系図ページ設定TSMI.ToolTipText = "家系図のページ設定をします。";
            this.家系図ページ設定TSMI.Visible = false;
            this.家系図ページ設定TSMI.Click += new System.EventHandler(this.家系図ページ設定TSMI_Click);
            // 
            // 家系図プレビューTSMI
            // 
            this.家系図プレビューTSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.家系図プレビューTSMI.Image = global::家系.Properties.Resources.PrintPreviewHS;
            this.家系図プレビューTSMI.Name = "家系図プレビューTSMI";
            this.家系図プレビューTSMI.Size = new System.Drawing.Size(172, 22);
            this.家系図プレビューTSMI.Text = "家系図プレビュー";
            this.家系図プレビューTSMI.ToolTipText = "家系図をプレビューします。";
            this.家系図プレビューTSMI.Click += new System.EventHandler(this.家系図プレビューTSMI_Click);
            // 
            // 家系図印刷TSMI
            // 
            this.家系図印刷TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.家系図印刷TSMI.Image = global::家系.Properties.Resources.printer;
            this.家系図印刷TSMI.Name = "家系図印刷TSMI";
            this.家系図印刷TSMI.Size = new System.Drawing.Size(172, 22);
            this.家系図印刷TSMI.Text = "家系図印刷";
            this.家系図印刷TSMI.ToolTipText = "家系図を印刷します。";
            this.家系図印刷TSMI.Click += new System.EventHandler(this.家系図印刷TSMI_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // 血統TSL
            // 
            this.血統TSL.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.血統TSL.Image = global::家系.Properties.Resources.search;
            this.血統TSL.Name = "血統TSL";
            this.血統TSL.Size = new System.Drawing.Size(72, 22);
            this.血統TSL.Text = "血統照会";
            this.血統TSL.ToolTipText = "血統照会画面を表示します。";
            this.血統TSL.Click += new System.EventHandler(this.血統TSL_Click);
            this.血統TSL.MouseEnter += new System.EventHandler(this.血統TSL_MouseEnter);
            // 
            // 行事照会L
            // 
            this.行事照会L.Image = global::家系.Properties.Resources.search;
            this.行事照会L.Name = "行事照会L";
            this.行事照会L.Size = new System.Drawing.Size(72, 22);
            this.行事照会L.Text = "行事照会";
            this.行事照会L.ToolTipText = "行事照会画面を表示します。";
            this.行事照会L.Click += new System.EventHandler(this.行事照会L_Click);
            this.行事照会L.MouseEnter += new System.EventHandler(this.行事照会L_MouseEnter);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ヘルプTSDDM
            // 
            this.ヘルプTSDDM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプTSMI,
            this.バージョン情報TSMI,
            this.和暦変換TSMI,
            this.パス登録TSMI,
            this.画像ファイル});
            this.ヘルプTSDDM.Image = global::家系.Properties.Resources.help;
            this.ヘルプTSDDM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ヘルプTSDDM.Name = "ヘルプTSDDM";
            this.ヘルプTSDDM.Size = new System.Drawing.Size(73, 22);
            this.ヘルプTSDDM.Text = "ヘルプ";
            this.ヘルプTSDDM.ToolTipText = "ヘルプとバージョンを表示します。\r\n元号と西暦(グレゴリオ暦)との変換をします。\r\n「参照」" +
                "するパスを設定します。\r\n「Files」以下の「画像」ファイルを表示します。";
            this.ヘルプTSDDM.MouseEnter += new System.EventHandler(this.ヘルプTSDDM_MouseEnter);
            // 
            // ヘルプTSMI
            // 
            this.ヘルプTSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.ヘルプTSMI.Image = global::家系.Properties.Resources.help;
            this.ヘルプTSMI.Name = "ヘルプTSMI";
            this.ヘルプTSMI.Size = new System.Drawing.Size(160, 22);
            this.ヘルプTSMI.Text = "ヘルプ";
            this.ヘルプTSMI.ToolTipText = "ヘルプを表示します。";
            this.ヘルプTSMI.Click += new System.EventHandler(this.ヘルプTSMI_Click);
            // 
            // バージョン情報TSMI
            // 
            this.バージョン情報TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.バージョン情報TSMI.Image = global::家系.Properties.Resources.help;
            this.バージョン情報TSMI.Name = "バージョン情報TSMI";
            this.バージョン情報TSMI.Size = new System.Drawing.Size(160, 22);
            this.バージョン情報TSMI.Text = "バージョン情報";
            this.バージョン情報TSMI.ToolTipText = "バージョン情報を表示します。";
            this.バージョン情報TSMI.Click += new System.EventHandler(this.バージョン情報TSMI_Click);
            // 
            // 和暦変換TSMI
            // 
            this.和暦変換TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.和暦変換TSMI.Image = global::家系.Properties.Resources.search;
            this.和暦変換TSMI.Name = "和暦変換TSMI";
            this.和暦変換TSMI.Size = new System.Drawing.Size(160, 22);
            this.和暦変換TSMI.Text = "和暦変換";
            this.和暦変換TSMI.ToolTipText = "元号と西暦(グレゴリオ暦)との変換をします。\r\n\r\n";
            this.和暦変換TSMI.Click += new System.EventHandler(this.和暦変換TSMI_Click);
            // 
            // パス登録TSMI
            // 
            this.パス登録TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.パス登録TSMI.Image = global::家系.Properties.Resources.search;
            this.パス登録TSMI.Name = "パス登録TSMI";
            this.パス登録TSMI.Size = new System.Drawing.Size(160, 22);
            this.パス登録TSMI.Text = "パス登録";
            this.パス登録TSMI.ToolTipText = "「参照」するパスを設定します。";
            this.パス登録TSMI.Click += new System.EventHandler(this.パス登録TSMI_Click);
            // 
            // 画像ファイル
            // 
            this.画像ファイル.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.画像ファイル.Image = global::家系.Properties.Resources.search;
            this.画像ファイル.Name = "画像ファイル";
            this.画像ファイル.Size = new System.Drawing.Size(160, 22);
            this.画像ファイル.Text = "画像ファイル";
            this.画像ファイル.ToolTipText = "・実行ファイルと同一のフォルダに格納されている「Files」フォルダ内の「画像ファイル」を参照し" +
                "ます。\r\n・「画像ファイル」を読み込む大きさと、全体の領域の大きさを設定します。\r\n・ディフォルトは、60" +
                "0ピクセルと40Mです。";
            this.画像ファイル.Click += new System.EventHandler(this.画像ファイル_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // myRoots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(699, 463);
            this.Controls.Add(this.メニューTS);
            this.Controls.Add(this.表示P);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "myRoots";
            this.Text = "myRoots";
            this.toolTip1.SetToolTip(this, "・入力されている家系図データを読込、画面に表示します。\r\n・氏名の枠内を左クリックしますと、" +
                    "主人公になります。\r\n・氏名の枠内を右クリックしますと、個人照会画面が表示されます。");
            this.Load += new System.EventHandler(this.家系図_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myRoots_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.myRoots_KeyUp);
            this.表示P.ResumeLayout(false);
            this.表示P.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.表示PB)).EndInit();
            this.メニューTS.ResumeLayout(false);
            this.メニューTS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
