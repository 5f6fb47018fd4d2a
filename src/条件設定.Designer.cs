namespace 家系
{
    partial class 条件設定
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.個人名CB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.保存B = new System.Windows.Forms.Button();
            this.父系優先CB = new System.Windows.Forms.CheckBox();
            this.生存者二重枠CB = new System.Windows.Forms.CheckBox();
            this.生存者背景塗潰しL = new System.Windows.Forms.Label();
            this.生存者背景塗潰しCB = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.枠指定GB = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.四角RB = new System.Windows.Forms.RadioButton();
            this.丸RB = new System.Windows.Forms.RadioButton();
            this.主人公枠表示CB = new System.Windows.Forms.CheckBox();
            this.結合線種L = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.女性線種L = new System.Windows.Forms.Label();
            this.男性線種L = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.主人公線種L = new System.Windows.Forms.Label();
            this.女性線種LB = new System.Windows.Forms.ListBox();
            this.男性線種LB = new System.Windows.Forms.ListBox();
            this.主人公線種LB = new System.Windows.Forms.ListBox();
            this.親子結合高さTB = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.氏名間隔TB = new System.Windows.Forms.TextBox();
            this.婚姻幅TB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.女性枠表示CB = new System.Windows.Forms.CheckBox();
            this.男性枠表示CB = new System.Windows.Forms.CheckBox();
            this.氏名幅TB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.氏名高さTB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.行追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.回転文字TB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.再読み込みCB = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.切替 = new System.Windows.Forms.Button();
            this.新規保存B = new System.Windows.Forms.Button();
            this.EXCEL切替B = new System.Windows.Forms.Button();
            this.死亡者背景塗潰しL = new System.Windows.Forms.Label();
            this.死亡者背景塗潰しCB = new System.Windows.Forms.CheckBox();
            this.死亡者二重枠CB = new System.Windows.Forms.CheckBox();
            this.TAB = new System.Windows.Forms.TabControl();
            this.固定情報TB = new System.Windows.Forms.TabPage();
            this.フォント色指定TB = new System.Windows.Forms.TabPage();
            this.フォントLV = new System.Windows.Forms.ListView();
            this.項目 = new System.Windows.Forms.ColumnHeader();
            this.フォント名 = new System.Windows.Forms.ColumnHeader();
            this.スタイル = new System.Windows.Forms.ColumnHeader();
            this.サイズ = new System.Windows.Forms.ColumnHeader();
            this.ステータスSS = new System.Windows.Forms.StatusStrip();
            this.ステータスTSSL = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.付随情報TB = new System.Windows.Forms.TabPage();
            this.付随次データB = new System.Windows.Forms.Button();
            this.付随前データB = new System.Windows.Forms.Button();
            this.付随件数L = new System.Windows.Forms.Label();
            this.付随NOTB = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.付随左右CB = new System.Windows.Forms.ComboBox();
            this.付随PB = new System.Windows.Forms.PictureBox();
            this.左右L = new System.Windows.Forms.Label();
            this.付随列CB = new System.Windows.Forms.ComboBox();
            this.付随種類CB = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.付随幅TB = new System.Windows.Forms.TextBox();
            this.位置幅L = new System.Windows.Forms.Label();
            this.付随高さTB = new System.Windows.Forms.TextBox();
            this.位置高さL = new System.Windows.Forms.Label();
            this.付随位置TB = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.付随幅自動CB = new System.Windows.Forms.CheckBox();
            this.付随横書きCB = new System.Windows.Forms.CheckBox();
            this.付随テキスト表示L = new System.Windows.Forms.Label();
            this.付随削除B = new System.Windows.Forms.Button();
            this.付随確定B = new System.Windows.Forms.Button();
            this.付随漢数字CB = new System.Windows.Forms.CheckBox();
            this.付随出力CB = new System.Windows.Forms.CheckBox();
            this.付随縦位置CB = new System.Windows.Forms.ComboBox();
            this.縦横位置L = new System.Windows.Forms.Label();
            this.付随枠表示CB = new System.Windows.Forms.CheckBox();
            this.線表示TB = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.付随線種LB = new System.Windows.Forms.ListBox();
            this.付随線種L = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.結合線種LB = new System.Windows.Forms.ListBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.付随全角変換CB = new System.Windows.Forms.CheckBox();
            this.和暦表示CB = new System.Windows.Forms.CheckBox();
            this.全付随情報出力B = new System.Windows.Forms.CheckBox();
            this.サイズL = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.強調塗潰しCB = new System.Windows.Forms.CheckBox();
            this.強調塗潰しL = new System.Windows.Forms.Label();
            this.強調表示CB = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.強調枠表示CB = new System.Windows.Forms.CheckBox();
            this.強調線種L = new System.Windows.Forms.Label();
            this.強調線種LB = new System.Windows.Forms.ListBox();
            this.label32 = new System.Windows.Forms.Label();
            this.参照出力CB = new System.Windows.Forms.CheckBox();
            this.参照名表示CB = new System.Windows.Forms.CheckBox();
            this.順番変更B = new System.Windows.Forms.Button();
            this.年齢TB = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.縦表示CB = new System.Windows.Forms.CheckBox();
            this.氏名左寄せCB = new System.Windows.Forms.CheckBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.死亡者を除くCB = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.基準日TB = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.満表示CB = new System.Windows.Forms.CheckBox();
            this.小数表示CB = new System.Windows.Forms.CheckBox();
            this.基準日和暦表示CB = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.行間TB = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.氏名左右縁間TB = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.氏名上下縁間TB = new System.Windows.Forms.TextBox();
            this.縁間TB = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.基準日全角表示CB = new System.Windows.Forms.CheckBox();
            this.右上B = new System.Windows.Forms.Button();
            this.左下B = new System.Windows.Forms.Button();
            this.主人公線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.強調線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.付随線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.結合線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.女性線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.男性線幅NUD = new System.Windows.Forms.NumericUpDown();
            this.印刷指定TB = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.横RB = new System.Windows.Forms.RadioButton();
            this.縦RB = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.用紙CB = new System.Windows.Forms.ComboBox();
            this.プリンタCB = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.上余白TB = new System.Windows.Forms.TextBox();
            this.上余白L = new System.Windows.Forms.Label();
            this.画像PB = new System.Windows.Forms.PictureBox();
            this.縮小B = new System.Windows.Forms.Button();
            this.拡大B = new System.Windows.Forms.Button();
            this.削除B = new System.Windows.Forms.Button();
            this.確定B = new System.Windows.Forms.Button();
            this.高さUD = new System.Windows.Forms.NumericUpDown();
            this.幅UD = new System.Windows.Forms.NumericUpDown();
            this.高さL = new System.Windows.Forms.Label();
            this.幅L = new System.Windows.Forms.Label();
            this.参照ファイル名CB = new System.Windows.Forms.ComboBox();
            this.参照ファイル名L = new System.Windows.Forms.Label();
            this.横書きCB = new System.Windows.Forms.CheckBox();
            this.テキスト表示L = new System.Windows.Forms.Label();
            this.印刷対象CB = new System.Windows.Forms.CheckBox();
            this.次データB = new System.Windows.Forms.Button();
            this.前データB = new System.Windows.Forms.Button();
            this.画像データCB = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.件数L = new System.Windows.Forms.Label();
            this.TEXTNOTB = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.テキストTB = new System.Windows.Forms.TextBox();
            this.印刷イメージ表示 = new System.Windows.Forms.CheckBox();
            this.倍率CB = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.補正係数NUD = new System.Windows.Forms.NumericUpDown();
            this.縦均等CB = new System.Windows.Forms.CheckBox();
            this.現フォントCB = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.新フォントCB = new System.Windows.Forms.ComboBox();
            this.一括変更B = new System.Windows.Forms.Button();
            this.追加B = new System.Windows.Forms.Button();
            this.左余白TB = new System.Windows.Forms.TextBox();
            this.左余白L = new System.Windows.Forms.Label();
            this.横均等CB = new System.Windows.Forms.CheckBox();
            this.縦位置NUD = new System.Windows.Forms.NumericUpDown();
            this.横位置NUD = new System.Windows.Forms.NumericUpDown();
            this.背景CB = new System.Windows.Forms.CheckBox();
            this.URLCB = new System.Windows.Forms.CheckBox();
            this.TAB.SuspendLayout();
            this.固定情報TB.SuspendLayout();
            this.フォント色指定TB.SuspendLayout();
            this.付随情報TB.SuspendLayout();
            this.線表示TB.SuspendLayout();
            this.年齢TB.SuspendLayout();
            this.印刷指定TB.SuspendLayout();
            this.枠指定GB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.ステータスSS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.付随PB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.主人公線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.強調線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.付随線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.結合線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.女性線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.男性線幅NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.画像PB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.高さUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.幅UD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.補正係数NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.縦位置NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.横位置NUD)).BeginInit();
            this.SuspendLayout();
            // 
            // TAB
            // 
            this.TAB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TAB.Controls.Add(this.固定情報TB);
            this.TAB.Controls.Add(this.フォント色指定TB);
            this.TAB.Controls.Add(this.付随情報TB);
            this.TAB.Controls.Add(this.線表示TB);
            this.TAB.Controls.Add(this.年齢TB);
            this.TAB.Controls.Add(this.印刷指定TB);
            this.TAB.Location = new System.Drawing.Point(4, 154);
            this.TAB.Name = "TAB";
            this.TAB.SelectedIndex = 0;
            this.TAB.Size = new System.Drawing.Size(632, 380);
            this.TAB.TabIndex = 23;
            // 
            // 固定情報TB
            // 
            this.固定情報TB.Controls.Add(this.画像PB);
            this.固定情報TB.Controls.Add(this.テキストTB);
            this.固定情報TB.Controls.Add(this.縮小B);
            this.固定情報TB.Controls.Add(this.拡大B);
            this.固定情報TB.Controls.Add(this.高さUD);
            this.固定情報TB.Controls.Add(this.高さL);
            this.固定情報TB.Controls.Add(this.幅UD);
            this.固定情報TB.Controls.Add(this.幅L);
            this.固定情報TB.Controls.Add(this.参照ファイル名CB);
            this.固定情報TB.Controls.Add(this.参照ファイル名L);
            this.固定情報TB.Controls.Add(this.テキスト表示L);
            this.固定情報TB.Controls.Add(this.横書きCB);
            this.固定情報TB.Controls.Add(this.横位置NUD);
            this.固定情報TB.Controls.Add(this.label17);
            this.固定情報TB.Controls.Add(this.縦位置NUD);
            this.固定情報TB.Controls.Add(this.label16);
            this.固定情報TB.Controls.Add(this.背景CB);
            this.固定情報TB.Controls.Add(this.印刷対象CB);
            this.固定情報TB.Controls.Add(this.画像データCB);
            this.固定情報TB.Controls.Add(this.削除B);
            this.固定情報TB.Controls.Add(this.確定B);
            this.固定情報TB.Controls.Add(this.順番変更B);
            this.固定情報TB.Controls.Add(this.追加B);
            this.固定情報TB.Controls.Add(this.次データB);
            this.固定情報TB.Controls.Add(this.前データB);
            this.固定情報TB.Controls.Add(this.件数L);
            this.固定情報TB.Controls.Add(this.TEXTNOTB);
            this.固定情報TB.Controls.Add(this.label15);
            this.固定情報TB.Location = new System.Drawing.Point(4, 22);
            this.固定情報TB.Name = "固定情報TB";
            this.固定情報TB.Padding = new System.Windows.Forms.Padding(3);
            this.固定情報TB.Size = new System.Drawing.Size(624, 354);
            this.固定情報TB.TabIndex = 0;
            this.固定情報TB.Text = "固定情報";
            this.固定情報TB.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "NO：";
            this.toolTip1.SetToolTip(this.label15, "固定情報の番号です。空白は新規です。");
            // 
            // TEXTNOTB
            // 
            this.TEXTNOTB.Location = new System.Drawing.Point(36, 6);
            this.TEXTNOTB.Name = "TEXTNOTB";
            this.TEXTNOTB.Size = new System.Drawing.Size(36, 19);
            this.TEXTNOTB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.TEXTNOTB, "固定情報の番号です。空白は新規です。");
            this.TEXTNOTB.TextChanged += new System.EventHandler(this.TEXTNOTB_TextChanged);
            // 
            // 件数L
            // 
            this.件数L.AutoSize = true;
            this.件数L.Location = new System.Drawing.Point(78, 10);
            this.件数L.Name = "件数L";
            this.件数L.Size = new System.Drawing.Size(17, 12);
            this.件数L.TabIndex = 2;
            this.件数L.Text = "0件";
            this.toolTip1.SetToolTip(this.件数L, "登録されている固定情報の件数です。");
            // 
            // 前データB
            // 
            this.前データB.Location = new System.Drawing.Point(118, 4);
            this.前データB.Name = "前データB";
            this.前データB.Size = new System.Drawing.Size(40, 23);
            this.前データB.TabIndex = 3;
            this.前データB.Text = "前";
            this.前データB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.前データB, "前の固定情報を表示します。");
            this.前データB.Click += new System.EventHandler(this.前データB_Click);
            // 
            // 次データB
            // 
            this.次データB.Location = new System.Drawing.Point(160, 4);
            this.次データB.Name = "次データB";
            this.次データB.Size = new System.Drawing.Size(40, 23);
            this.次データB.TabIndex = 4;
            this.次データB.Text = "次";
            this.次データB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.次データB, "次の固定情報を表示します。");
            this.次データB.Click += new System.EventHandler(this.次データB_Click);
            // 
            // 追加B
            // 
            this.追加B.Location = new System.Drawing.Point(202, 4);
            this.追加B.Name = "追加B";
            this.追加B.Size = new System.Drawing.Size(50, 23);
            this.追加B.TabIndex = 5;
            this.追加B.Text = "追加";
            this.追加B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.追加B, "新しい固定情報を入力します。");
            this.追加B.Click += new System.EventHandler(this.追加B_Click);
            // 
            // 順番変更B
            // 
            this.順番変更B.Location = new System.Drawing.Point(254, 4);
            this.順番変更B.Name = "順番変更B";
            this.順番変更B.Size = new System.Drawing.Size(70, 23);
            this.順番変更B.TabIndex = 6;
            this.順番変更B.Text = "順番変更";
            this.順番変更B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.順番変更B, "固定情報の順番(重なり順)を変更します。");
            this.順番変更B.Click += new System.EventHandler(this.順番変更B_Click);
            // 
            // 確定B
            // 
            this.確定B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.確定B.Location = new System.Drawing.Point(466, 4);
            this.確定B.Name = "確定B";
            this.確定B.Size = new System.Drawing.Size(75, 23);
            this.確定B.TabIndex = 7;
            this.確定B.Text = "確定";
            this.確定B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.確定B, "入力した固定情報を登録します。");
            this.確定B.Click += new System.EventHandler(this.確定B_Click);
            // 
            // 削除B
            // 
            this.削除B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.削除B.Location = new System.Drawing.Point(543, 4);
            this.削除B.Name = "削除B";
            this.削除B.Size = new System.Drawing.Size(75, 23);
            this.削除B.TabIndex = 8;
            this.削除B.Text = "削除";
            this.削除B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.削除B, "表示中の固定情報を削除します。");
            this.削除B.Click += new System.EventHandler(this.削除B_Click);
            // 
            // 画像データCB
            // 
            this.画像データCB.AutoSize = true;
            this.画像データCB.Location = new System.Drawing.Point(6, 35);
            this.画像データCB.Name = "画像データCB";
            this.画像データCB.Size = new System.Drawing.Size(75, 16);
            this.画像データCB.TabIndex = 9;
            this.画像データCB.Text = "画像データ";
            this.画像データCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.画像データCB, "チェックしますと、画像を表示します。\r\n・画像は Files フォルダのファイルです。");
            this.画像データCB.CheckedChanged += new System.EventHandler(this.画像データCB_CheckedChanged);
            // 
            // 印刷対象CB
            // 
            this.印刷対象CB.AutoSize = true;
            this.印刷対象CB.Location = new System.Drawing.Point(96, 35);
            this.印刷対象CB.Name = "印刷対象CB";
            this.印刷対象CB.Size = new System.Drawing.Size(63, 16);
            this.印刷対象CB.TabIndex = 10;
            this.印刷対象CB.Text = "印刷対象";
            this.印刷対象CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.印刷対象CB, "チェックしますと、印刷します。");
            this.印刷対象CB.CheckedChanged += new System.EventHandler(this.印刷対象CB_CheckedChanged);
            // 
            // 背景CB
            // 
            this.背景CB.AutoSize = true;
            this.背景CB.Location = new System.Drawing.Point(178, 35);
            this.背景CB.Name = "背景CB";
            this.背景CB.Size = new System.Drawing.Size(39, 16);
            this.背景CB.TabIndex = 11;
            this.背景CB.Text = "背景";
            this.背景CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.背景CB, "チェックしますと、家系図の背景に表示します。");
            this.背景CB.CheckedChanged += new System.EventHandler(this.背景CB_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(240, 36);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "縦位置：";
            this.toolTip1.SetToolTip(this.label16, "用紙上端からの縦位置を 1/10000 単位(0～9990)で指定します。");
            // 
            // 縦位置NUD
            // 
            this.縦位置NUD.Location = new System.Drawing.Point(290, 33);
            this.縦位置NUD.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
            this.縦位置NUD.Name = "縦位置NUD";
            this.縦位置NUD.Size = new System.Drawing.Size(60, 19);
            this.縦位置NUD.TabIndex = 13;
            this.toolTip1.SetToolTip(this.縦位置NUD, "用紙上端からの縦位置を 1/10000 単位(0～9990)で指定します。");
            this.縦位置NUD.ValueChanged += new System.EventHandler(this.縦位置NUD_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(362, 36);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(47, 12);
            this.label17.TabIndex = 14;
            this.label17.Text = "横位置：";
            this.toolTip1.SetToolTip(this.label17, "用紙左端からの横位置を 1/10000 単位(0～9990)で指定します。");
            // 
            // 横位置NUD
            // 
            this.横位置NUD.Location = new System.Drawing.Point(412, 33);
            this.横位置NUD.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
            this.横位置NUD.Name = "横位置NUD";
            this.横位置NUD.Size = new System.Drawing.Size(60, 19);
            this.横位置NUD.TabIndex = 15;
            this.toolTip1.SetToolTip(this.横位置NUD, "用紙左端からの横位置を 1/10000 単位(0～9990)で指定します。");
            this.横位置NUD.ValueChanged += new System.EventHandler(this.横位置NUD_ValueChanged);
            // 
            // 横書きCB
            // 
            this.横書きCB.AutoSize = true;
            this.横書きCB.Location = new System.Drawing.Point(6, 61);
            this.横書きCB.Name = "横書きCB";
            this.横書きCB.Size = new System.Drawing.Size(51, 16);
            this.横書きCB.TabIndex = 16;
            this.横書きCB.Text = "横書き";
            this.横書きCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.横書きCB, "チェックしますと、テキストが横書きになります。");
            this.横書きCB.CheckedChanged += new System.EventHandler(this.横書きCB_CheckedChanged);
            // 
            // テキスト表示L
            // 
            this.テキスト表示L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.テキスト表示L.Location = new System.Drawing.Point(80, 61);
            this.テキスト表示L.Name = "テキスト表示L";
            this.テキスト表示L.Size = new System.Drawing.Size(400, 16);
            this.テキスト表示L.TabIndex = 17;
            this.テキスト表示L.Text = "MS UI Gothic(標準)(9)";
            this.toolTip1.SetToolTip(this.テキスト表示L, "・クリックによりフォントを指定します。\r\n・右クリックにより色を指定します。");
            this.テキスト表示L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.テキスト表示L_MouseClick);
            // 
            // 参照ファイル名L
            // 
            this.参照ファイル名L.AutoSize = true;
            this.参照ファイル名L.Location = new System.Drawing.Point(6, 63);
            this.参照ファイル名L.Name = "参照ファイル名L";
            this.参照ファイル名L.Size = new System.Drawing.Size(83, 12);
            this.参照ファイル名L.TabIndex = 18;
            this.参照ファイル名L.Text = "画像ファイル：";
            this.参照ファイル名L.Visible = false;
            this.toolTip1.SetToolTip(this.参照ファイル名L, "表示する画像ファイルを選択します。");
            // 
            // 参照ファイル名CB
            // 
            this.参照ファイル名CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.参照ファイル名CB.FormattingEnabled = true;
            this.参照ファイル名CB.Location = new System.Drawing.Point(86, 59);
            this.参照ファイル名CB.Name = "参照ファイル名CB";
            this.参照ファイル名CB.Size = new System.Drawing.Size(180, 20);
            this.参照ファイル名CB.TabIndex = 19;
            this.参照ファイル名CB.Visible = false;
            this.toolTip1.SetToolTip(this.参照ファイル名CB, "表示する画像ファイルを選択します。");
            this.参照ファイル名CB.SelectedIndexChanged += new System.EventHandler(this.参照ファイル名CB_SelectedIndexChanged);
            // 
            // 幅L
            // 
            this.幅L.AutoSize = true;
            this.幅L.Location = new System.Drawing.Point(276, 63);
            this.幅L.Name = "幅L";
            this.幅L.Size = new System.Drawing.Size(23, 12);
            this.幅L.TabIndex = 20;
            this.幅L.Text = "幅：";
            this.幅L.Visible = false;
            this.toolTip1.SetToolTip(this.幅L, "表示画像の幅(10～)を指定します。");
            // 
            // 幅UD
            // 
            this.幅UD.Location = new System.Drawing.Point(302, 60);
            this.幅UD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.幅UD.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.幅UD.Name = "幅UD";
            this.幅UD.Size = new System.Drawing.Size(60, 19);
            this.幅UD.TabIndex = 21;
            this.幅UD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.幅UD.Visible = false;
            this.toolTip1.SetToolTip(this.幅UD, "表示画像の幅(10～)を指定します。");
            this.幅UD.ValueChanged += new System.EventHandler(this.幅UD_ValueChanged);
            // 
            // 高さL
            // 
            this.高さL.AutoSize = true;
            this.高さL.Location = new System.Drawing.Point(372, 63);
            this.高さL.Name = "高さL";
            this.高さL.Size = new System.Drawing.Size(35, 12);
            this.高さL.TabIndex = 22;
            this.高さL.Text = "高さ：";
            this.高さL.Visible = false;
            this.toolTip1.SetToolTip(this.高さL, "表示画像の高さ(10～)を指定します。");
            // 
            // 高さUD
            // 
            this.高さUD.Location = new System.Drawing.Point(410, 60);
            this.高さUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.高さUD.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.高さUD.Name = "高さUD";
            this.高さUD.Size = new System.Drawing.Size(60, 19);
            this.高さUD.TabIndex = 23;
            this.高さUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.高さUD.Visible = false;
            this.toolTip1.SetToolTip(this.高さUD, "表示画像の高さ(10～)を指定します。");
            this.高さUD.ValueChanged += new System.EventHandler(this.高さUD_ValueChanged);
            // 
            // 拡大B
            // 
            this.拡大B.Location = new System.Drawing.Point(480, 58);
            this.拡大B.Name = "拡大B";
            this.拡大B.Size = new System.Drawing.Size(60, 23);
            this.拡大B.TabIndex = 24;
            this.拡大B.Text = "拡大";
            this.拡大B.UseVisualStyleBackColor = true;
            this.拡大B.Visible = false;
            this.toolTip1.SetToolTip(this.拡大B, "画像を 1% 拡大します。");
            this.拡大B.Click += new System.EventHandler(this.拡大B_Click);
            // 
            // 縮小B
            // 
            this.縮小B.Location = new System.Drawing.Point(544, 58);
            this.縮小B.Name = "縮小B";
            this.縮小B.Size = new System.Drawing.Size(60, 23);
            this.縮小B.TabIndex = 25;
            this.縮小B.Text = "縮小";
            this.縮小B.UseVisualStyleBackColor = true;
            this.縮小B.Visible = false;
            this.toolTip1.SetToolTip(this.縮小B, "画像を 1% 縮小します。");
            this.縮小B.Click += new System.EventHandler(this.縮小B_Click);
            // 
            // テキストTB
            // 
            this.テキストTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.テキストTB.Location = new System.Drawing.Point(6, 86);
            this.テキストTB.Multiline = true;
            this.テキストTB.Name = "テキストTB";
            this.テキストTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.テキストTB.Size = new System.Drawing.Size(612, 262);
            this.テキストTB.TabIndex = 26;
            this.toolTip1.SetToolTip(this.テキストTB, "表示するテキストを入力します。\r\n・「$基準日」または「$処理日」は、その日付に置換えます。");
            // 
            // 画像PB
            // 
            this.画像PB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.画像PB.BackColor = System.Drawing.Color.White;
            this.画像PB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.画像PB.Location = new System.Drawing.Point(6, 86);
            this.画像PB.Name = "画像PB";
            this.画像PB.Size = new System.Drawing.Size(612, 262);
            this.画像PB.TabIndex = 27;
            this.画像PB.TabStop = false;
            this.画像PB.Visible = false;
            this.画像PB.Paint += new System.Windows.Forms.PaintEventHandler(this.画像PB_Paint);
            // 
            // フォント色指定TB
            // 
            this.フォント色指定TB.Controls.Add(this.一括変更B);
            this.フォント色指定TB.Controls.Add(this.新フォントCB);
            this.フォント色指定TB.Controls.Add(this.label39);
            this.フォント色指定TB.Controls.Add(this.現フォントCB);
            this.フォント色指定TB.Controls.Add(this.label20);
            this.フォント色指定TB.Controls.Add(this.フォントLV);
            this.フォント色指定TB.Location = new System.Drawing.Point(4, 22);
            this.フォント色指定TB.Name = "フォント色指定TB";
            this.フォント色指定TB.Padding = new System.Windows.Forms.Padding(3);
            this.フォント色指定TB.Size = new System.Drawing.Size(624, 354);
            this.フォント色指定TB.TabIndex = 1;
            this.フォント色指定TB.Text = "フォント色指定";
            this.フォント色指定TB.UseVisualStyleBackColor = true;
            // 
            // フォントLV
            // 
            this.フォントLV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.フォントLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.項目,
            this.フォント名,
            this.スタイル,
            this.サイズ});
            this.フォントLV.FullRowSelect = true;
            this.フォントLV.GridLines = true;
            this.フォントLV.HideSelection = false;
            this.フォントLV.Location = new System.Drawing.Point(6, 6);
            this.フォントLV.MultiSelect = false;
            this.フォントLV.Name = "フォントLV";
            this.フォントLV.Size = new System.Drawing.Size(612, 150);
            this.フォントLV.TabIndex = 0;
            this.フォントLV.UseCompatibleStateImageBehavior = false;
            this.フォントLV.View = System.Windows.Forms.View.Details;
            this.toolTip1.SetToolTip(this.フォントLV, "・クリックによりフォントを指定します。\r\n・右クリックにより色を指定します。");
            this.フォントLV.MouseClick += new System.Windows.Forms.MouseEventHandler(this.フォントLV_MouseClick);
            // 
            // 項目
            // 
            this.項目.Text = "項目";
            this.項目.Width = 90;
            // 
            // フォント名
            // 
            this.フォント名.Text = "フォント名";
            this.フォント名.Width = 200;
            // 
            // スタイル
            // 
            this.スタイル.Text = "スタイル";
            this.スタイル.Width = 120;
            // 
            // サイズ
            // 
            this.サイズ.Text = "サイズ";
            this.サイズ.Width = 60;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 172);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "現フォント：";
            this.toolTip1.SetToolTip(this.label20, "変更するフォントを選択します。");
            // 
            // 現フォントCB
            // 
            this.現フォントCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.現フォントCB.FormattingEnabled = true;
            this.現フォントCB.Location = new System.Drawing.Point(76, 168);
            this.現フォントCB.Name = "現フォントCB";
            this.現フォントCB.Size = new System.Drawing.Size(220, 20);
            this.現フォントCB.TabIndex = 2;
            this.toolTip1.SetToolTip(this.現フォントCB, "変更するフォントを選択します。");
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 200);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(71, 12);
            this.label39.TabIndex = 3;
            this.label39.Text = "新フォント：";
            this.toolTip1.SetToolTip(this.label39, "新しいフォントを選択します。\r\n・入力しますと、候補を絞り込みます。");
            // 
            // 新フォントCB
            // 
            this.新フォントCB.FormattingEnabled = true;
            this.新フォントCB.Location = new System.Drawing.Point(76, 196);
            this.新フォントCB.Name = "新フォントCB";
            this.新フォントCB.Size = new System.Drawing.Size(220, 20);
            this.新フォントCB.TabIndex = 4;
            this.toolTip1.SetToolTip(this.新フォントCB, "新しいフォントを選択します。\r\n・入力しますと、候補を絞り込みます。");
            this.新フォントCB.SelectedIndexChanged += new System.EventHandler(this.新フォントCB_SelectedIndexChanged);
            this.新フォントCB.TextChanged += new System.EventHandler(this.新フォントCB_TextChanged);
            // 
            // 一括変更B
            // 
            this.一括変更B.Location = new System.Drawing.Point(306, 195);
            this.一括変更B.Name = "一括変更B";
            this.一括変更B.Size = new System.Drawing.Size(75, 23);
            this.一括変更B.TabIndex = 5;
            this.一括変更B.Text = "一括変更";
            this.一括変更B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.一括変更B, "現フォントを新フォントに一括して変更します。");
            this.一括変更B.Click += new System.EventHandler(this.一括変更B_Click);
            // 
            // 付随情報TB
            // 
            this.付随情報TB.Controls.Add(this.付随PB);
            this.付随情報TB.Controls.Add(this.URLCB);
            this.付随情報TB.Controls.Add(this.参照名表示CB);
            this.付随情報TB.Controls.Add(this.参照出力CB);
            this.付随情報TB.Controls.Add(this.全付随情報出力B);
            this.付随情報TB.Controls.Add(this.右上B);
            this.付随情報TB.Controls.Add(this.左下B);
            this.付随情報TB.Controls.Add(this.付随削除B);
            this.付随情報TB.Controls.Add(this.付随確定B);
            this.付随情報TB.Controls.Add(this.サイズL);
            this.付随情報TB.Controls.Add(this.付随テキスト表示L);
            this.付随情報TB.Controls.Add(this.label29);
            this.付随情報TB.Controls.Add(this.付随出力CB);
            this.付随情報TB.Controls.Add(this.付随全角変換CB);
            this.付随情報TB.Controls.Add(this.付随漢数字CB);
            this.付随情報TB.Controls.Add(this.付随横書きCB);
            this.付随情報TB.Controls.Add(this.付随縦位置CB);
            this.付随情報TB.Controls.Add(this.縦横位置L);
            this.付随情報TB.Controls.Add(this.groupBox4);
            this.付随情報TB.Controls.Add(this.付随種類CB);
            this.付随情報TB.Controls.Add(this.label24);
            this.付随情報TB.Controls.Add(this.付随列CB);
            this.付随情報TB.Controls.Add(this.label21);
            this.付随情報TB.Controls.Add(this.付随次データB);
            this.付随情報TB.Controls.Add(this.付随前データB);
            this.付随情報TB.Controls.Add(this.付随件数L);
            this.付随情報TB.Controls.Add(this.付随NOTB);
            this.付随情報TB.Controls.Add(this.label22);
            this.付随情報TB.Controls.Add(this.付随左右CB);
            this.付随情報TB.Controls.Add(this.左右L);
            this.付随情報TB.Location = new System.Drawing.Point(4, 22);
            this.付随情報TB.Name = "付随情報TB";
            this.付随情報TB.Padding = new System.Windows.Forms.Padding(3);
            this.付随情報TB.Size = new System.Drawing.Size(624, 354);
            this.付随情報TB.TabIndex = 2;
            this.付随情報TB.Text = "付随情報";
            this.付随情報TB.UseVisualStyleBackColor = true;
            // 
            // 左右L
            // 
            this.左右L.AutoSize = true;
            this.左右L.Location = new System.Drawing.Point(6, 10);
            this.左右L.Name = "左右L";
            this.左右L.Size = new System.Drawing.Size(35, 12);
            this.左右L.TabIndex = 0;
            this.左右L.Text = "左右：";
            this.toolTip1.SetToolTip(this.左右L, "「付随情報」の 左側か右側かを指定します。");
            // 
            // 付随左右CB
            // 
            this.付随左右CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.付随左右CB.FormattingEnabled = true;
            this.付随左右CB.Items.AddRange(new object[] {
            "左",
            "右"});
            this.付随左右CB.Location = new System.Drawing.Point(46, 6);
            this.付随左右CB.Name = "付随左右CB";
            this.付随左右CB.Size = new System.Drawing.Size(50, 20);
            this.付随左右CB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.付随左右CB, "「付随情報」の 左側か右側かを指定します。");
            this.付随左右CB.SelectedIndexChanged += new System.EventHandler(this.付随左右CB_SelectedIndexChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(104, 10);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "NO：";
            this.toolTip1.SetToolTip(this.label22, "付随情報の番号(1～25)です。空白は新規です。");
            // 
            // 付随NOTB
            // 
            this.付随NOTB.Location = new System.Drawing.Point(134, 6);
            this.付随NOTB.Name = "付随NOTB";
            this.付随NOTB.Size = new System.Drawing.Size(30, 19);
            this.付随NOTB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.付随NOTB, "付随情報の番号(1～25)です。空白は新規です。");
            this.付随NOTB.TextChanged += new System.EventHandler(this.付随NOTB_TextChanged);
            // 
            // 付随件数L
            // 
            this.付随件数L.AutoSize = true;
            this.付随件数L.Location = new System.Drawing.Point(170, 10);
            this.付随件数L.Name = "付随件数L";
            this.付随件数L.Size = new System.Drawing.Size(17, 12);
            this.付随件数L.TabIndex = 4;
            this.付随件数L.Text = "0件";
            this.toolTip1.SetToolTip(this.付随件数L, "登録されている付随情報の件数です。");
            // 
            // 付随前データB
            // 
            this.付随前データB.Location = new System.Drawing.Point(206, 4);
            this.付随前データB.Name = "付随前データB";
            this.付随前データB.Size = new System.Drawing.Size(40, 23);
            this.付随前データB.TabIndex = 5;
            this.付随前データB.Text = "前";
            this.付随前データB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随前データB, "前の付随情報を表示します。");
            this.付随前データB.Click += new System.EventHandler(this.付随前データB_Click);
            // 
            // 付随次データB
            // 
            this.付随次データB.Location = new System.Drawing.Point(248, 4);
            this.付随次データB.Name = "付随次データB";
            this.付随次データB.Size = new System.Drawing.Size(40, 23);
            this.付随次データB.TabIndex = 6;
            this.付随次データB.Text = "次";
            this.付随次データB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随次データB, "次の付随情報を表示します。");
            this.付随次データB.Click += new System.EventHandler(this.付随次データB_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 36);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 12);
            this.label21.TabIndex = 7;
            this.label21.Text = "列：";
            this.toolTip1.SetToolTip(this.label21, "EXCELの列(B～Z)を指定します。\r\n・空白は本人の情報(誕生日等)です。");
            // 
            // 付随列CB
            // 
            this.付随列CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.付随列CB.FormattingEnabled = true;
            this.付随列CB.Items.AddRange(new object[] {
            "",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.付随列CB.Location = new System.Drawing.Point(46, 32);
            this.付随列CB.Name = "付随列CB";
            this.付随列CB.Size = new System.Drawing.Size(50, 20);
            this.付随列CB.TabIndex = 8;
            this.toolTip1.SetToolTip(this.付随列CB, "EXCELの列(B～Z)を指定します。\r\n・空白は本人の情報(誕生日等)です。");
            this.付随列CB.SelectedIndexChanged += new System.EventHandler(this.付随列CB_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(104, 36);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 12);
            this.label24.TabIndex = 9;
            this.label24.Text = "種類：";
            this.toolTip1.SetToolTip(this.label24, "付随情報の種類を指定します。");
            // 
            // 付随種類CB
            // 
            this.付随種類CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.付随種類CB.FormattingEnabled = true;
            this.付随種類CB.Items.AddRange(new object[] {
            "文章",
            "画像",
            "誕生日",
            "死亡日",
            "満年齢",
            "読み",
            "備考",
            "参照",
            "URL",
            "空白"});
            this.付随種類CB.Location = new System.Drawing.Point(140, 32);
            this.付随種類CB.Name = "付随種類CB";
            this.付随種類CB.Size = new System.Drawing.Size(90, 20);
            this.付随種類CB.TabIndex = 10;
            this.toolTip1.SetToolTip(this.付随種類CB, "付随情報の種類を指定します。");
            this.付随種類CB.SelectedIndexChanged += new System.EventHandler(this.付随種類CB_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.付随幅自動CB);
            this.groupBox4.Controls.Add(this.付随幅TB);
            this.groupBox4.Controls.Add(this.位置幅L);
            this.groupBox4.Controls.Add(this.付随高さTB);
            this.groupBox4.Controls.Add(this.位置高さL);
            this.groupBox4.Controls.Add(this.付随位置TB);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Location = new System.Drawing.Point(6, 58);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(324, 64);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "割付";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 19);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(35, 12);
            this.label25.TabIndex = 0;
            this.label25.Text = "位置：";
            this.toolTip1.SetToolTip(this.label25, "氏名高さに対する「位置」を 0～99 で指定します。");
            // 
            // 付随位置TB
            // 
            this.付随位置TB.Location = new System.Drawing.Point(46, 15);
            this.付随位置TB.Name = "付随位置TB";
            this.付随位置TB.Size = new System.Drawing.Size(36, 19);
            this.付随位置TB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.付随位置TB, "氏名高さに対する「位置」を 0～99 で指定します。");
            this.付随位置TB.TextChanged += new System.EventHandler(this.付随位置TB_TextChanged);
            // 
            // 位置高さL
            // 
            this.位置高さL.AutoSize = true;
            this.位置高さL.Location = new System.Drawing.Point(96, 19);
            this.位置高さL.Name = "位置高さL";
            this.位置高さL.Size = new System.Drawing.Size(35, 12);
            this.位置高さL.TabIndex = 2;
            this.位置高さL.Text = "高さ：";
            this.toolTip1.SetToolTip(this.位置高さL, "氏名高さに対する「高さ」を 1～100 で指定します。");
            // 
            // 付随高さTB
            // 
            this.付随高さTB.Location = new System.Drawing.Point(134, 15);
            this.付随高さTB.Name = "付随高さTB";
            this.付随高さTB.Size = new System.Drawing.Size(36, 19);
            this.付随高さTB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.付随高さTB, "氏名高さに対する「高さ」を 1～100 で指定します。");
            this.付随高さTB.TextChanged += new System.EventHandler(this.付随高さTB_TextChanged);
            // 
            // 位置幅L
            // 
            this.位置幅L.AutoSize = true;
            this.位置幅L.Location = new System.Drawing.Point(184, 19);
            this.位置幅L.Name = "位置幅L";
            this.位置幅L.Size = new System.Drawing.Size(35, 12);
            this.位置幅L.TabIndex = 4;
            this.位置幅L.Text = "　幅：";
            this.toolTip1.SetToolTip(this.位置幅L, "氏名幅に対する「幅」を 1～ (%)で指定します。");
            // 
            // 付随幅TB
            // 
            this.付随幅TB.Location = new System.Drawing.Point(222, 15);
            this.付随幅TB.Name = "付随幅TB";
            this.付随幅TB.Size = new System.Drawing.Size(36, 19);
            this.付随幅TB.TabIndex = 5;
            this.toolTip1.SetToolTip(this.付随幅TB, "氏名幅に対する「幅」を 1～ (%)で指定します。");
            this.付随幅TB.TextChanged += new System.EventHandler(this.付随幅TB_TextChanged);
            // 
            // 付随幅自動CB
            // 
            this.付随幅自動CB.AutoSize = true;
            this.付随幅自動CB.Location = new System.Drawing.Point(8, 41);
            this.付随幅自動CB.Name = "付随幅自動CB";
            this.付随幅自動CB.Size = new System.Drawing.Size(51, 16);
            this.付随幅自動CB.TabIndex = 6;
            this.付随幅自動CB.Text = "幅自動";
            this.付随幅自動CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随幅自動CB, "チェックしますと、テキストに合わせて幅を自動にします。");
            this.付随幅自動CB.CheckedChanged += new System.EventHandler(this.幅自動CB_CheckedChanged);
            // 
            // 縦横位置L
            // 
            this.縦横位置L.AutoSize = true;
            this.縦横位置L.Location = new System.Drawing.Point(6, 132);
            this.縦横位置L.Name = "縦横位置L";
            this.縦横位置L.Size = new System.Drawing.Size(47, 12);
            this.縦横位置L.TabIndex = 12;
            this.縦横位置L.Text = "縦位置：";
            this.toolTip1.SetToolTip(this.縦横位置L, "・文字の表示方法を設定します。\r\n・中央・・・・中心より上下に等しい高さにします\r\n・上詰め・・・上端より表示します\r\n・均等・・・・均等に割付ます\r\n・下詰め・・・下端につけて表示します\r\n");
            // 
            // 付随縦位置CB
            // 
            this.付随縦位置CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.付随縦位置CB.FormattingEnabled = true;
            this.付随縦位置CB.Items.AddRange(new object[] {
            "中央",
            "上詰め",
            "均等",
            "下詰め"});
            this.付随縦位置CB.Location = new System.Drawing.Point(58, 128);
            this.付随縦位置CB.Name = "付随縦位置CB";
            this.付随縦位置CB.Size = new System.Drawing.Size(80, 20);
            this.付随縦位置CB.TabIndex = 13;
            this.toolTip1.SetToolTip(this.付随縦位置CB, "・中央・・・・中心より上下に等しい高さにします\r\n・上詰め・・・上端より表示します\r\n・均等・・・・均等に割付ます\r\n・下詰め・・・下端につけて表示します\r\n");
            this.付随縦位置CB.SelectedIndexChanged += new System.EventHandler(this.付随縦位置CB_SelectedIndexChanged);
            // 
            // 付随横書きCB
            // 
            this.付随横書きCB.AutoSize = true;
            this.付随横書きCB.Location = new System.Drawing.Point(6, 156);
            this.付随横書きCB.Name = "付随横書きCB";
            this.付随横書きCB.Size = new System.Drawing.Size(51, 16);
            this.付随横書きCB.TabIndex = 14;
            this.付随横書きCB.Text = "横書き";
            this.付随横書きCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随横書きCB, "チェックしますと、テキストが横書きになります。");
            this.付随横書きCB.CheckedChanged += new System.EventHandler(this.付随横書きCB_CheckedChanged);
            // 
            // 付随漢数字CB
            // 
            this.付随漢数字CB.AutoSize = true;
            this.付随漢数字CB.Location = new System.Drawing.Point(80, 156);
            this.付随漢数字CB.Name = "付随漢数字CB";
            this.付随漢数字CB.Size = new System.Drawing.Size(51, 16);
            this.付随漢数字CB.TabIndex = 15;
            this.付随漢数字CB.Text = "漢数字";
            this.付随漢数字CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随漢数字CB, "チェックしますと、数字を漢数字にします。");
            this.付随漢数字CB.CheckedChanged += new System.EventHandler(this.付随漢数字CB_CheckedChanged);
            // 
            // 付随全角変換CB
            // 
            this.付随全角変換CB.AutoSize = true;
            this.付随全角変換CB.Location = new System.Drawing.Point(154, 156);
            this.付随全角変換CB.Name = "付随全角変換CB";
            this.付随全角変換CB.Size = new System.Drawing.Size(63, 16);
            this.付随全角変換CB.TabIndex = 16;
            this.付随全角変換CB.Text = "全角変換";
            this.付随全角変換CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随全角変換CB, "チェックしますと、半角文字を全角に変換します。");
            this.付随全角変換CB.CheckedChanged += new System.EventHandler(this.付随全角変換CB_CheckedChanged);
            // 
            // 付随出力CB
            // 
            this.付随出力CB.AutoSize = true;
            this.付随出力CB.Location = new System.Drawing.Point(240, 156);
            this.付随出力CB.Name = "付随出力CB";
            this.付随出力CB.Size = new System.Drawing.Size(39, 16);
            this.付随出力CB.TabIndex = 17;
            this.付随出力CB.Text = "出力";
            this.付随出力CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随出力CB, "チェックしますと、この付随情報を表示します。");
            this.付随出力CB.CheckedChanged += new System.EventHandler(this.付随出力CB_CheckedChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 183);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(35, 12);
            this.label29.TabIndex = 18;
            this.label29.Text = "文字：";
            this.toolTip1.SetToolTip(this.label29, "・クリックによりフォントを指定します。\r\n・右クリックにより色を指定します。");
            // 
            // 付随テキスト表示L
            // 
            this.付随テキスト表示L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.付随テキスト表示L.Location = new System.Drawing.Point(46, 181);
            this.付随テキスト表示L.Name = "付随テキスト表示L";
            this.付随テキスト表示L.Size = new System.Drawing.Size(190, 16);
            this.付随テキスト表示L.TabIndex = 19;
            this.付随テキスト表示L.Text = "付随情報テキスト";
            this.toolTip1.SetToolTip(this.付随テキスト表示L, "・クリックによりフォントを指定します。\r\n・右クリックにより色を指定します。");
            this.付随テキスト表示L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.付随テキスト表示L_MouseClick);
            // 
            // サイズL
            // 
            this.サイズL.AutoSize = true;
            this.サイズL.Location = new System.Drawing.Point(244, 183);
            this.サイズL.Name = "サイズL";
            this.サイズL.Size = new System.Drawing.Size(53, 12);
            this.サイズL.TabIndex = 20;
            this.サイズL.Text = "サイズ：9";
            this.toolTip1.SetToolTip(this.サイズL, "付随情報のフォントサイズです。");
            // 
            // 付随確定B
            // 
            this.付随確定B.Location = new System.Drawing.Point(6, 206);
            this.付随確定B.Name = "付随確定B";
            this.付随確定B.Size = new System.Drawing.Size(60, 23);
            this.付随確定B.TabIndex = 21;
            this.付随確定B.Text = "確定";
            this.付随確定B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随確定B, "入力した付随情報を登録します。");
            this.付随確定B.Click += new System.EventHandler(this.付随確定B_Click);
            // 
            // 付随削除B
            // 
            this.付随削除B.Location = new System.Drawing.Point(70, 206);
            this.付随削除B.Name = "付随削除B";
            this.付随削除B.Size = new System.Drawing.Size(60, 23);
            this.付随削除B.TabIndex = 22;
            this.付随削除B.Text = "削除";
            this.付随削除B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随削除B, "表示中の付随情報を削除します。");
            this.付随削除B.Click += new System.EventHandler(this.付随削除B_Click);
            // 
            // 左下B
            // 
            this.左下B.Location = new System.Drawing.Point(150, 206);
            this.左下B.Name = "左下B";
            this.左下B.Size = new System.Drawing.Size(40, 23);
            this.左下B.TabIndex = 23;
            this.左下B.Text = "←";
            this.左下B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.左下B, "左のデータと入替ます。");
            this.左下B.Click += new System.EventHandler(this.左下B_Click);
            // 
            // 右上B
            // 
            this.右上B.Location = new System.Drawing.Point(194, 206);
            this.右上B.Name = "右上B";
            this.右上B.Size = new System.Drawing.Size(40, 23);
            this.右上B.TabIndex = 24;
            this.右上B.Text = "→";
            this.右上B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.右上B, "右のデータと入替ます。");
            this.右上B.Click += new System.EventHandler(this.右上B_Click);
            // 
            // 全付随情報出力B
            // 
            this.全付随情報出力B.AutoSize = true;
            this.全付随情報出力B.Location = new System.Drawing.Point(6, 248);
            this.全付随情報出力B.Name = "全付随情報出力B";
            this.全付随情報出力B.Size = new System.Drawing.Size(99, 16);
            this.全付随情報出力B.TabIndex = 25;
            this.全付随情報出力B.Text = "全付随情報出力";
            this.全付随情報出力B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.全付随情報出力B, "チェックしますと、全ての付随情報を表示します。");
            this.全付随情報出力B.CheckedChanged += new System.EventHandler(this.全付随情報出力B_CheckedChanged);
            // 
            // 参照出力CB
            // 
            this.参照出力CB.AutoSize = true;
            this.参照出力CB.Location = new System.Drawing.Point(140, 248);
            this.参照出力CB.Name = "参照出力CB";
            this.参照出力CB.Size = new System.Drawing.Size(63, 16);
            this.参照出力CB.TabIndex = 26;
            this.参照出力CB.Text = "参照出力";
            this.参照出力CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.参照出力CB, "チェックしますと、参照ファイルを表示します。");
            this.参照出力CB.CheckedChanged += new System.EventHandler(this.参照出力CB_CheckedChanged);
            // 
            // 参照名表示CB
            // 
            this.参照名表示CB.AutoSize = true;
            this.参照名表示CB.Location = new System.Drawing.Point(6, 272);
            this.参照名表示CB.Name = "参照名表示CB";
            this.参照名表示CB.Size = new System.Drawing.Size(75, 16);
            this.参照名表示CB.TabIndex = 27;
            this.参照名表示CB.Text = "参照名表示";
            this.参照名表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.参照名表示CB, "チェックしますと、参照ファイル名を表示します。");
            this.参照名表示CB.CheckedChanged += new System.EventHandler(this.参照名表示CB_CheckedChanged);
            // 
            // URLCB
            // 
            this.URLCB.AutoSize = true;
            this.URLCB.Location = new System.Drawing.Point(140, 272);
            this.URLCB.Name = "URLCB";
            this.URLCB.Size = new System.Drawing.Size(57, 16);
            this.URLCB.TabIndex = 28;
            this.URLCB.Text = "URL出力";
            this.URLCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.URLCB, "チェックしますと、URLを表示します。");
            this.URLCB.CheckedChanged += new System.EventHandler(this.URLCB_CheckedChanged);
            // 
            // 付随PB
            // 
            this.付随PB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.付随PB.BackColor = System.Drawing.Color.White;
            this.付随PB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.付随PB.Location = new System.Drawing.Point(340, 6);
            this.付随PB.Name = "付随PB";
            this.付随PB.Size = new System.Drawing.Size(278, 342);
            this.付随PB.TabIndex = 29;
            this.付随PB.TabStop = false;
            this.toolTip1.SetToolTip(this.付随PB, "・現在の割付情報が、中心の黒枠の左右に表示されます。\r\n・「空色」の塗潰しは、処理中の枠です。\r\n・「緑色」の枠は「誕生日」、「死亡日」、「満年齢」、「読み」または「備考」です。\r\n・「青色」の枠は、「文章等」です。\r\n・「赤色」の枠は、「画像」です。\r\n・「紫色」の枠は、「参照」です。\r\n・「黄色」の枠は、「URL」です。\r\n・「灰色」の2点鎖線枠は、「空白」です。");
            this.付随PB.Paint += new System.Windows.Forms.PaintEventHandler(this.付随PB_Paint);
            this.付随PB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.付随PB_MouseClick);
            // 
            // 線表示TB
            // 
            this.線表示TB.Controls.Add(this.groupBox10);
            this.線表示TB.Controls.Add(this.groupBox9);
            this.線表示TB.Controls.Add(this.groupBox8);
            this.線表示TB.Controls.Add(this.groupBox7);
            this.線表示TB.Controls.Add(this.groupBox6);
            this.線表示TB.Controls.Add(this.groupBox5);
            this.線表示TB.Location = new System.Drawing.Point(4, 22);
            this.線表示TB.Name = "線表示TB";
            this.線表示TB.Padding = new System.Windows.Forms.Padding(3);
            this.線表示TB.Size = new System.Drawing.Size(624, 354);
            this.線表示TB.TabIndex = 3;
            this.線表示TB.Text = "線表示";
            this.線表示TB.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.主人公線幅NUD);
            this.groupBox5.Controls.Add(this.主人公線種LB);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.主人公線種L);
            this.groupBox5.Controls.Add(this.主人公枠表示CB);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(200, 116);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "主人公線";
            // 
            // 主人公枠表示CB
            // 
            this.主人公枠表示CB.AutoSize = true;
            this.主人公枠表示CB.Location = new System.Drawing.Point(8, 18);
            this.主人公枠表示CB.Name = "主人公枠表示CB";
            this.主人公枠表示CB.Size = new System.Drawing.Size(51, 16);
            this.主人公枠表示CB.TabIndex = 0;
            this.主人公枠表示CB.Text = "枠表示";
            this.主人公枠表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.主人公枠表示CB, "チェックしますと、主人公の枠を表示します。");
            this.主人公枠表示CB.CheckedChanged += new System.EventHandler(this.主人公枠表示CB_CheckedChanged);
            // 
            // 主人公線種L
            // 
            this.主人公線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.主人公線種L.Location = new System.Drawing.Point(8, 42);
            this.主人公線種L.Name = "主人公線種L";
            this.主人公線種L.Size = new System.Drawing.Size(60, 18);
            this.主人公線種L.TabIndex = 1;
            this.主人公線種L.Text = "線色";
            this.主人公線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.主人公線種L, "右クリック(クリック)により主人公の線色を指定します。");
            this.主人公線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.主人公線種L_MouseClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "線幅：";
            this.toolTip1.SetToolTip(this.label8, "主人公の線幅を指定します。");
            // 
            // 主人公線種LB
            // 
            this.主人公線種LB.FormattingEnabled = true;
            this.主人公線種LB.ItemHeight = 12;
            this.主人公線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.主人公線種LB.Location = new System.Drawing.Point(80, 16);
            this.主人公線種LB.Name = "主人公線種LB";
            this.主人公線種LB.Size = new System.Drawing.Size(112, 64);
            this.主人公線種LB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.主人公線種LB, "主人公の線種を指定します。");
            this.主人公線種LB.SelectedIndexChanged += new System.EventHandler(this.主人公線種LB_SelectedIndexChanged);
            // 
            // 主人公線幅NUD
            // 
            this.主人公線幅NUD.DecimalPlaces = 1;
            this.主人公線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.主人公線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.主人公線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.主人公線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.主人公線幅NUD.Name = "主人公線幅NUD";
            this.主人公線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.主人公線幅NUD.TabIndex = 4;
            this.主人公線幅NUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.主人公線幅NUD, "主人公の線幅(0.1～100)を指定します。");
            this.主人公線幅NUD.ValueChanged += new System.EventHandler(this.主人公線幅NUD_ValueChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.男性線幅NUD);
            this.groupBox6.Controls.Add(this.男性線種LB);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.男性線種L);
            this.groupBox6.Controls.Add(this.男性枠表示CB);
            this.groupBox6.Location = new System.Drawing.Point(212, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(200, 116);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "男性線";
            // 
            // 男性枠表示CB
            // 
            this.男性枠表示CB.AutoSize = true;
            this.男性枠表示CB.Location = new System.Drawing.Point(8, 18);
            this.男性枠表示CB.Name = "男性枠表示CB";
            this.男性枠表示CB.Size = new System.Drawing.Size(51, 16);
            this.男性枠表示CB.TabIndex = 0;
            this.男性枠表示CB.Text = "枠表示";
            this.男性枠表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.男性枠表示CB, "チェックしますと、男性の枠を表示します。");
            this.男性枠表示CB.CheckedChanged += new System.EventHandler(this.男性枠表示CB_CheckedChanged);
            // 
            // 男性線種L
            // 
            this.男性線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.男性線種L.Location = new System.Drawing.Point(8, 42);
            this.男性線種L.Name = "男性線種L";
            this.男性線種L.Size = new System.Drawing.Size(60, 18);
            this.男性線種L.TabIndex = 1;
            this.男性線種L.Text = "線色";
            this.男性線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.男性線種L, "右クリック(クリック)により男性の線色を指定します。");
            this.男性線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.男性線種L_MouseClick);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 70);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 2;
            this.label11.Text = "線幅：";
            this.toolTip1.SetToolTip(this.label11, "男性の線幅を指定します。");
            // 
            // 男性線種LB
            // 
            this.男性線種LB.FormattingEnabled = true;
            this.男性線種LB.ItemHeight = 12;
            this.男性線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.男性線種LB.Location = new System.Drawing.Point(80, 16);
            this.男性線種LB.Name = "男性線種LB";
            this.男性線種LB.Size = new System.Drawing.Size(112, 64);
            this.男性線種LB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.男性線種LB, "男性の線種を指定します。");
            this.男性線種LB.SelectedIndexChanged += new System.EventHandler(this.男性線種LB_SelectedIndexChanged);
            // 
            // 男性線幅NUD
            // 
            this.男性線幅NUD.DecimalPlaces = 1;
            this.男性線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.男性線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.男性線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.男性線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.男性線幅NUD.Name = "男性線幅NUD";
            this.男性線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.男性線幅NUD.TabIndex = 4;
            this.男性線幅NUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.男性線幅NUD, "男性の線幅(0.1～100)を指定します。");
            this.男性線幅NUD.ValueChanged += new System.EventHandler(this.男性線幅NUD_ValueChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.女性線幅NUD);
            this.groupBox7.Controls.Add(this.女性線種LB);
            this.groupBox7.Controls.Add(this.label12);
            this.groupBox7.Controls.Add(this.女性線種L);
            this.groupBox7.Controls.Add(this.女性枠表示CB);
            this.groupBox7.Location = new System.Drawing.Point(418, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(200, 116);
            this.groupBox7.TabIndex = 2;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "女性線";
            // 
            // 女性枠表示CB
            // 
            this.女性枠表示CB.AutoSize = true;
            this.女性枠表示CB.Location = new System.Drawing.Point(8, 18);
            this.女性枠表示CB.Name = "女性枠表示CB";
            this.女性枠表示CB.Size = new System.Drawing.Size(51, 16);
            this.女性枠表示CB.TabIndex = 0;
            this.女性枠表示CB.Text = "枠表示";
            this.女性枠表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.女性枠表示CB, "チェックしますと、女性の枠を表示します。");
            this.女性枠表示CB.CheckedChanged += new System.EventHandler(this.女性枠表示CB_CheckedChanged);
            // 
            // 女性線種L
            // 
            this.女性線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.女性線種L.Location = new System.Drawing.Point(8, 42);
            this.女性線種L.Name = "女性線種L";
            this.女性線種L.Size = new System.Drawing.Size(60, 18);
            this.女性線種L.TabIndex = 1;
            this.女性線種L.Text = "線色";
            this.女性線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.女性線種L, "右クリック(クリック)により女性の線色を指定します。");
            this.女性線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.女性線種L_MouseClick);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 2;
            this.label12.Text = "線幅：";
            this.toolTip1.SetToolTip(this.label12, "女性の線幅を指定します。");
            // 
            // 女性線種LB
            // 
            this.女性線種LB.FormattingEnabled = true;
            this.女性線種LB.ItemHeight = 12;
            this.女性線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.女性線種LB.Location = new System.Drawing.Point(80, 16);
            this.女性線種LB.Name = "女性線種LB";
            this.女性線種LB.Size = new System.Drawing.Size(112, 64);
            this.女性線種LB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.女性線種LB, "女性の線種を指定します。");
            this.女性線種LB.SelectedIndexChanged += new System.EventHandler(this.女性線種LB_SelectedIndexChanged);
            // 
            // 女性線幅NUD
            // 
            this.女性線幅NUD.DecimalPlaces = 1;
            this.女性線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.女性線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.女性線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.女性線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.女性線幅NUD.Name = "女性線幅NUD";
            this.女性線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.女性線幅NUD.TabIndex = 4;
            this.女性線幅NUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.女性線幅NUD, "女性の線幅(0.1～100)を指定します。");
            this.女性線幅NUD.ValueChanged += new System.EventHandler(this.女性線幅NUD_ValueChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.結合線幅NUD);
            this.groupBox8.Controls.Add(this.結合線種LB);
            this.groupBox8.Controls.Add(this.結合線種L);
            this.groupBox8.Location = new System.Drawing.Point(6, 128);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(200, 116);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "結合線";
            // 
            // 結合線種L
            // 
            this.結合線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.結合線種L.Location = new System.Drawing.Point(8, 42);
            this.結合線種L.Name = "結合線種L";
            this.結合線種L.Size = new System.Drawing.Size(60, 18);
            this.結合線種L.TabIndex = 0;
            this.結合線種L.Text = "線色";
            this.結合線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.結合線種L, "右クリック(クリック)により結合の線色を指定します。");
            this.結合線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.結合線色L_MouseClick);
            // 
            // 結合線種LB
            // 
            this.結合線種LB.FormattingEnabled = true;
            this.結合線種LB.ItemHeight = 12;
            this.結合線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.結合線種LB.Location = new System.Drawing.Point(80, 16);
            this.結合線種LB.Name = "結合線種LB";
            this.結合線種LB.Size = new System.Drawing.Size(112, 64);
            this.結合線種LB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.結合線種LB, "結合の線種を指定します。");
            this.結合線種LB.SelectedIndexChanged += new System.EventHandler(this.結合線種LB_SelectedIndexChanged);
            // 
            // 結合線幅NUD
            // 
            this.結合線幅NUD.DecimalPlaces = 1;
            this.結合線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.結合線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.結合線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.結合線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.結合線幅NUD.Name = "結合線幅NUD";
            this.結合線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.結合線幅NUD.TabIndex = 2;
            this.結合線幅NUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.結合線幅NUD, "結合の線幅(0.1～100)を指定します。");
            this.結合線幅NUD.ValueChanged += new System.EventHandler(this.結合線幅NUD_ValueChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.付随線幅NUD);
            this.groupBox9.Controls.Add(this.付随線種LB);
            this.groupBox9.Controls.Add(this.label30);
            this.groupBox9.Controls.Add(this.付随線種L);
            this.groupBox9.Controls.Add(this.付随枠表示CB);
            this.groupBox9.Location = new System.Drawing.Point(212, 128);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(200, 116);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "付随枠線";
            // 
            // 付随枠表示CB
            // 
            this.付随枠表示CB.AutoSize = true;
            this.付随枠表示CB.Location = new System.Drawing.Point(8, 18);
            this.付随枠表示CB.Name = "付随枠表示CB";
            this.付随枠表示CB.Size = new System.Drawing.Size(51, 16);
            this.付随枠表示CB.TabIndex = 0;
            this.付随枠表示CB.Text = "枠表示";
            this.付随枠表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.付随枠表示CB, "チェックしますと、付随の枠を表示します。");
            this.付随枠表示CB.CheckedChanged += new System.EventHandler(this.付随枠表示CB_CheckedChanged);
            // 
            // 付随線種L
            // 
            this.付随線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.付随線種L.Location = new System.Drawing.Point(8, 42);
            this.付随線種L.Name = "付随線種L";
            this.付随線種L.Size = new System.Drawing.Size(60, 18);
            this.付随線種L.TabIndex = 1;
            this.付随線種L.Text = "線色";
            this.付随線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.付随線種L, "右クリック(クリック)により付随の線色を指定します。");
            this.付随線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.付随線色L_MouseClick);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 70);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(35, 12);
            this.label30.TabIndex = 2;
            this.label30.Text = "線幅：";
            this.toolTip1.SetToolTip(this.label30, "付随の線幅を指定します。");
            // 
            // 付随線種LB
            // 
            this.付随線種LB.FormattingEnabled = true;
            this.付随線種LB.ItemHeight = 12;
            this.付随線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.付随線種LB.Location = new System.Drawing.Point(80, 16);
            this.付随線種LB.Name = "付随線種LB";
            this.付随線種LB.Size = new System.Drawing.Size(112, 64);
            this.付随線種LB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.付随線種LB, "付随の線種を指定します。");
            this.付随線種LB.SelectedIndexChanged += new System.EventHandler(this.付随線種LB_SelectedIndexChanged);
            // 
            // 付随線幅NUD
            // 
            this.付随線幅NUD.DecimalPlaces = 1;
            this.付随線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.付随線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.付随線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.付随線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.付随線幅NUD.Name = "付随線幅NUD";
            this.付随線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.付随線幅NUD.TabIndex = 4;
            this.付随線幅NUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.付随線幅NUD, "付随の線幅(0.1～100)を指定します。");
            this.付随線幅NUD.ValueChanged += new System.EventHandler(this.付随線幅NUD_ValueChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.強調線幅NUD);
            this.groupBox10.Controls.Add(this.強調線種LB);
            this.groupBox10.Controls.Add(this.label32);
            this.groupBox10.Controls.Add(this.強調線種L);
            this.groupBox10.Controls.Add(this.強調枠表示CB);
            this.groupBox10.Location = new System.Drawing.Point(418, 128);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(200, 116);
            this.groupBox10.TabIndex = 5;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "強調枠線";
            // 
            // 強調枠表示CB
            // 
            this.強調枠表示CB.AutoSize = true;
            this.強調枠表示CB.Location = new System.Drawing.Point(8, 18);
            this.強調枠表示CB.Name = "強調枠表示CB";
            this.強調枠表示CB.Size = new System.Drawing.Size(51, 16);
            this.強調枠表示CB.TabIndex = 0;
            this.強調枠表示CB.Text = "枠表示";
            this.強調枠表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.強調枠表示CB, "チェックしますと、強調の枠を表示します。");
            this.強調枠表示CB.CheckedChanged += new System.EventHandler(this.強調枠表示CB_CheckedChanged);
            // 
            // 強調線種L
            // 
            this.強調線種L.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.強調線種L.Location = new System.Drawing.Point(8, 42);
            this.強調線種L.Name = "強調線種L";
            this.強調線種L.Size = new System.Drawing.Size(60, 18);
            this.強調線種L.TabIndex = 1;
            this.強調線種L.Text = "線色";
            this.強調線種L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.強調線種L, "右クリック(クリック)により強調の線色を指定します。");
            this.強調線種L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.強調線種L_MouseClick);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 70);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(35, 12);
            this.label32.TabIndex = 2;
            this.label32.Text = "線幅：";
            this.toolTip1.SetToolTip(this.label32, "強調の線幅を指定します。");
            // 
            // 強調線種LB
            // 
            this.強調線種LB.FormattingEnabled = true;
            this.強調線種LB.ItemHeight = 12;
            this.強調線種LB.Items.AddRange(new object[] {
            "実線",
            "点線",
            "破線",
            "一点鎖線",
            "二点鎖線"});
            this.強調線種LB.Location = new System.Drawing.Point(80, 16);
            this.強調線種LB.Name = "強調線種LB";
            this.強調線種LB.Size = new System.Drawing.Size(112, 64);
            this.強調線種LB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.強調線種LB, "強調の線種を指定します。");
            this.強調線種LB.SelectedIndexChanged += new System.EventHandler(this.強調線種LB_SelectedIndexChanged);
            // 
            // 強調線幅NUD
            // 
            this.強調線幅NUD.DecimalPlaces = 1;
            this.強調線幅NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.強調線幅NUD.Location = new System.Drawing.Point(8, 86);
            this.強調線幅NUD.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.強調線幅NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.強調線幅NUD.Name = "強調線幅NUD";
            this.強調線幅NUD.Size = new System.Drawing.Size(60, 19);
            this.強調線幅NUD.TabIndex = 4;
            this.強調線幅NUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.強調線幅NUD, "強調の線幅(0.1～100)を指定します。");
            this.強調線幅NUD.ValueChanged += new System.EventHandler(this.強調線幅NUD_ValueChanged);
            // 
            // 年齢TB
            // 
            this.年齢TB.Controls.Add(this.groupBox13);
            this.年齢TB.Controls.Add(this.groupBox12);
            this.年齢TB.Controls.Add(this.groupBox11);
            this.年齢TB.Location = new System.Drawing.Point(4, 22);
            this.年齢TB.Name = "年齢TB";
            this.年齢TB.Padding = new System.Windows.Forms.Padding(3);
            this.年齢TB.Size = new System.Drawing.Size(624, 354);
            this.年齢TB.TabIndex = 4;
            this.年齢TB.Text = "年齢・表示向き";
            this.年齢TB.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.氏名左寄せCB);
            this.groupBox11.Controls.Add(this.縦表示CB);
            this.groupBox11.Location = new System.Drawing.Point(6, 6);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(160, 68);
            this.groupBox11.TabIndex = 0;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "表示向き";
            // 
            // 縦表示CB
            // 
            this.縦表示CB.AutoSize = true;
            this.縦表示CB.Location = new System.Drawing.Point(10, 20);
            this.縦表示CB.Name = "縦表示CB";
            this.縦表示CB.Size = new System.Drawing.Size(51, 16);
            this.縦表示CB.TabIndex = 0;
            this.縦表示CB.Text = "縦表示";
            this.縦表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.縦表示CB, "チェックしますと、家系図を縦に表示します。\r\n・外しますと、横に表示します。");
            this.縦表示CB.CheckedChanged += new System.EventHandler(this.縦表示CB_CheckedChanged);
            // 
            // 氏名左寄せCB
            // 
            this.氏名左寄せCB.AutoSize = true;
            this.氏名左寄せCB.Location = new System.Drawing.Point(10, 42);
            this.氏名左寄せCB.Name = "氏名左寄せCB";
            this.氏名左寄せCB.Size = new System.Drawing.Size(75, 16);
            this.氏名左寄せCB.TabIndex = 1;
            this.氏名左寄せCB.Text = "氏名左寄せ";
            this.氏名左寄せCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.氏名左寄せCB, "チェックしますと、氏名を左(上)に寄せて表示します。");
            this.氏名左寄せCB.CheckedChanged += new System.EventHandler(this.氏名左寄せCB_CheckedChanged);
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.基準日全角表示CB);
            this.groupBox12.Controls.Add(this.基準日和暦表示CB);
            this.groupBox12.Controls.Add(this.小数表示CB);
            this.groupBox12.Controls.Add(this.満表示CB);
            this.groupBox12.Controls.Add(this.死亡者を除くCB);
            this.groupBox12.Controls.Add(this.label23);
            this.groupBox12.Controls.Add(this.基準日TB);
            this.groupBox12.Controls.Add(this.label26);
            this.groupBox12.Location = new System.Drawing.Point(172, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(446, 96);
            this.groupBox12.TabIndex = 1;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "年齢";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(8, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(47, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "基準日：";
            this.toolTip1.SetToolTip(this.label26, "年齢計算の基準日を指定します。");
            // 
            // 基準日TB
            // 
            this.基準日TB.Location = new System.Drawing.Point(60, 17);
            this.基準日TB.Name = "基準日TB";
            this.基準日TB.Size = new System.Drawing.Size(100, 19);
            this.基準日TB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.基準日TB, "年齢計算の基準日を指定します。\r\n・空白は本日、「$処理日」は処理日です。");
            this.基準日TB.TextChanged += new System.EventHandler(this.基準日TB_TextChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(166, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(161, 12);
            this.label23.TabIndex = 2;
            this.label23.Text = "(空白：本日、$処理日、日付)";
            // 
            // 死亡者を除くCB
            // 
            this.死亡者を除くCB.AutoSize = true;
            this.死亡者を除くCB.Location = new System.Drawing.Point(8, 46);
            this.死亡者を除くCB.Name = "死亡者を除くCB";
            this.死亡者を除くCB.Size = new System.Drawing.Size(87, 16);
            this.死亡者を除くCB.TabIndex = 3;
            this.死亡者を除くCB.Text = "死亡者を除く";
            this.死亡者を除くCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.死亡者を除くCB, "チェックしますと、死亡者の年齢を表示しません。");
            this.死亡者を除くCB.CheckedChanged += new System.EventHandler(this.死亡者を除くCB_CheckedChanged);
            // 
            // 満表示CB
            // 
            this.満表示CB.AutoSize = true;
            this.満表示CB.Location = new System.Drawing.Point(130, 46);
            this.満表示CB.Name = "満表示CB";
            this.満表示CB.Size = new System.Drawing.Size(75, 16);
            this.満表示CB.TabIndex = 4;
            this.満表示CB.Text = "「満」表示";
            this.満表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.満表示CB, "チェックしますと、年齢に「満」を付けます。");
            this.満表示CB.CheckedChanged += new System.EventHandler(this.満表示CB_CheckedChanged);
            // 
            // 小数表示CB
            // 
            this.小数表示CB.AutoSize = true;
            this.小数表示CB.Location = new System.Drawing.Point(240, 46);
            this.小数表示CB.Name = "小数表示CB";
            this.小数表示CB.Size = new System.Drawing.Size(63, 16);
            this.小数表示CB.TabIndex = 5;
            this.小数表示CB.Text = "小数表示";
            this.小数表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.小数表示CB, "チェックしますと、年齢を小数で表示します。");
            this.小数表示CB.CheckedChanged += new System.EventHandler(this.小数表示CB_CheckedChanged);
            // 
            // 基準日和暦表示CB
            // 
            this.基準日和暦表示CB.AutoSize = true;
            this.基準日和暦表示CB.Location = new System.Drawing.Point(8, 70);
            this.基準日和暦表示CB.Name = "基準日和暦表示CB";
            this.基準日和暦表示CB.Size = new System.Drawing.Size(99, 16);
            this.基準日和暦表示CB.TabIndex = 6;
            this.基準日和暦表示CB.Text = "基準日和暦表示";
            this.基準日和暦表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.基準日和暦表示CB, "チェックしますと、基準日を和暦で表示します。");
            this.基準日和暦表示CB.CheckedChanged += new System.EventHandler(this.基準日和暦表示CB_CheckedChanged);
            // 
            // 基準日全角表示CB
            // 
            this.基準日全角表示CB.AutoSize = true;
            this.基準日全角表示CB.Location = new System.Drawing.Point(130, 70);
            this.基準日全角表示CB.Name = "基準日全角表示CB";
            this.基準日全角表示CB.Size = new System.Drawing.Size(99, 16);
            this.基準日全角表示CB.TabIndex = 7;
            this.基準日全角表示CB.Text = "基準日全角表示";
            this.基準日全角表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.基準日全角表示CB, "チェックしますと、基準日を全角で表示します。");
            this.基準日全角表示CB.CheckedChanged += new System.EventHandler(this.基準日全角表示CB_CheckedChanged);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.label37);
            this.groupBox13.Controls.Add(this.氏名左右縁間TB);
            this.groupBox13.Controls.Add(this.label36);
            this.groupBox13.Controls.Add(this.label34);
            this.groupBox13.Controls.Add(this.氏名上下縁間TB);
            this.groupBox13.Controls.Add(this.label35);
            this.groupBox13.Controls.Add(this.label31);
            this.groupBox13.Controls.Add(this.縁間TB);
            this.groupBox13.Controls.Add(this.label33);
            this.groupBox13.Controls.Add(this.label27);
            this.groupBox13.Controls.Add(this.行間TB);
            this.groupBox13.Controls.Add(this.label28);
            this.groupBox13.Location = new System.Drawing.Point(6, 108);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(612, 72);
            this.groupBox13.TabIndex = 2;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "間隔";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(35, 12);
            this.label28.TabIndex = 0;
            this.label28.Text = "行間：";
            this.toolTip1.SetToolTip(this.label28, "行間の割合(フォントサイズの%)(-20～2000)を指定します。");
            // 
            // 行間TB
            // 
            this.行間TB.Location = new System.Drawing.Point(104, 17);
            this.行間TB.Name = "行間TB";
            this.行間TB.Size = new System.Drawing.Size(40, 19);
            this.行間TB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.行間TB, "行間の割合(フォントサイズの%)(-20～2000)を指定します。");
            this.行間TB.TextChanged += new System.EventHandler(this.行間TB_TextChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(150, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(5, 12);
            this.label27.TabIndex = 2;
            this.label27.Text = "%";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 46);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(59, 12);
            this.label33.TabIndex = 3;
            this.label33.Text = "付随縁間：";
            this.toolTip1.SetToolTip(this.label33, "付随文字情報の縁と文字との間隔(0～200)を指定します。");
            // 
            // 縁間TB
            // 
            this.縁間TB.Location = new System.Drawing.Point(104, 43);
            this.縁間TB.Name = "縁間TB";
            this.縁間TB.Size = new System.Drawing.Size(40, 19);
            this.縁間TB.TabIndex = 4;
            this.toolTip1.SetToolTip(this.縁間TB, "付随文字情報の縁と文字との間隔(0～200)を指定します。");
            this.縁間TB.TextChanged += new System.EventHandler(this.縁間TB_TextChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(150, 46);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(47, 12);
            this.label31.TabIndex = 5;
            this.label31.Text = "ピクセル";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(250, 20);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(83, 12);
            this.label35.TabIndex = 6;
            this.label35.Text = "氏名上下縁間：";
            this.toolTip1.SetToolTip(this.label35, "氏名の上下の縁と文字との間隔(0～20)を指定します。");
            // 
            // 氏名上下縁間TB
            // 
            this.氏名上下縁間TB.Location = new System.Drawing.Point(340, 17);
            this.氏名上下縁間TB.Name = "氏名上下縁間TB";
            this.氏名上下縁間TB.Size = new System.Drawing.Size(40, 19);
            this.氏名上下縁間TB.TabIndex = 7;
            this.toolTip1.SetToolTip(this.氏名上下縁間TB, "氏名の上下の縁と文字との間隔(0～20)を指定します。");
            this.氏名上下縁間TB.TextChanged += new System.EventHandler(this.氏名上下縁間TB_TextChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(386, 20);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(47, 12);
            this.label34.TabIndex = 8;
            this.label34.Text = "ピクセル";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(250, 46);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(83, 12);
            this.label36.TabIndex = 9;
            this.label36.Text = "氏名左右縁間：";
            this.toolTip1.SetToolTip(this.label36, "氏名の左右の縁と文字との間隔(0～20)を指定します。");
            // 
            // 氏名左右縁間TB
            // 
            this.氏名左右縁間TB.Location = new System.Drawing.Point(340, 43);
            this.氏名左右縁間TB.Name = "氏名左右縁間TB";
            this.氏名左右縁間TB.Size = new System.Drawing.Size(40, 19);
            this.氏名左右縁間TB.TabIndex = 10;
            this.toolTip1.SetToolTip(this.氏名左右縁間TB, "氏名の左右の縁と文字との間隔(0～20)を指定します。");
            this.氏名左右縁間TB.TextChanged += new System.EventHandler(this.氏名左右縁間TB_TextChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(386, 46);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(47, 12);
            this.label37.TabIndex = 11;
            this.label37.Text = "ピクセル";
            // 
            // 印刷指定TB
            // 
            this.印刷指定TB.Controls.Add(this.label10);
            this.印刷指定TB.Controls.Add(this.左余白TB);
            this.印刷指定TB.Controls.Add(this.左余白L);
            this.印刷指定TB.Controls.Add(this.横均等CB);
            this.印刷指定TB.Controls.Add(this.上余白TB);
            this.印刷指定TB.Controls.Add(this.上余白L);
            this.印刷指定TB.Controls.Add(this.縦均等CB);
            this.印刷指定TB.Controls.Add(this.補正係数NUD);
            this.印刷指定TB.Controls.Add(this.label38);
            this.印刷指定TB.Controls.Add(this.倍率CB);
            this.印刷指定TB.Controls.Add(this.label18);
            this.印刷指定TB.Controls.Add(this.印刷イメージ表示);
            this.印刷指定TB.Controls.Add(this.groupBox2);
            this.印刷指定TB.Controls.Add(this.用紙CB);
            this.印刷指定TB.Controls.Add(this.label19);
            this.印刷指定TB.Controls.Add(this.プリンタCB);
            this.印刷指定TB.Controls.Add(this.label7);
            this.印刷指定TB.Location = new System.Drawing.Point(4, 22);
            this.印刷指定TB.Name = "印刷指定TB";
            this.印刷指定TB.Padding = new System.Windows.Forms.Padding(3);
            this.印刷指定TB.Size = new System.Drawing.Size(624, 354);
            this.印刷指定TB.TabIndex = 5;
            this.印刷指定TB.Text = "印刷指定";
            this.印刷指定TB.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "プリンタ：";
            this.toolTip1.SetToolTip(this.label7, "印刷するプリンタを選択します。");
            // 
            // プリンタCB
            // 
            this.プリンタCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.プリンタCB.FormattingEnabled = true;
            this.プリンタCB.Location = new System.Drawing.Point(70, 6);
            this.プリンタCB.Name = "プリンタCB";
            this.プリンタCB.Size = new System.Drawing.Size(260, 20);
            this.プリンタCB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.プリンタCB, "印刷するプリンタを選択します。");
            this.プリンタCB.SelectedIndexChanged += new System.EventHandler(this.プリンタCB_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 36);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 12);
            this.label19.TabIndex = 2;
            this.label19.Text = "用紙：";
            this.toolTip1.SetToolTip(this.label19, "印刷する用紙を選択します。");
            // 
            // 用紙CB
            // 
            this.用紙CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.用紙CB.FormattingEnabled = true;
            this.用紙CB.Location = new System.Drawing.Point(70, 32);
            this.用紙CB.Name = "用紙CB";
            this.用紙CB.Size = new System.Drawing.Size(260, 20);
            this.用紙CB.TabIndex = 3;
            this.toolTip1.SetToolTip(this.用紙CB, "印刷する用紙を選択します。");
            this.用紙CB.SelectedIndexChanged += new System.EventHandler(this.用紙CB_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.横RB);
            this.groupBox2.Controls.Add(this.縦RB);
            this.groupBox2.Location = new System.Drawing.Point(340, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(120, 52);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用紙方向";
            // 
            // 縦RB
            // 
            this.縦RB.AutoSize = true;
            this.縦RB.Location = new System.Drawing.Point(12, 22);
            this.縦RB.Name = "縦RB";
            this.縦RB.Size = new System.Drawing.Size(27, 16);
            this.縦RB.TabIndex = 0;
            this.縦RB.TabStop = true;
            this.縦RB.Text = "縦";
            this.縦RB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.縦RB, "用紙を縦に使います。");
            this.縦RB.CheckedChanged += new System.EventHandler(this.縦RB_CheckedChanged);
            // 
            // 横RB
            // 
            this.横RB.AutoSize = true;
            this.横RB.Location = new System.Drawing.Point(60, 22);
            this.横RB.Name = "横RB";
            this.横RB.Size = new System.Drawing.Size(27, 16);
            this.横RB.TabIndex = 1;
            this.横RB.TabStop = true;
            this.横RB.Text = "横";
            this.横RB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.横RB, "用紙を横に使います。");
            // 
            // 印刷イメージ表示
            // 
            this.印刷イメージ表示.AutoSize = true;
            this.印刷イメージ表示.Location = new System.Drawing.Point(6, 62);
            this.印刷イメージ表示.Name = "印刷イメージ表示";
            this.印刷イメージ表示.Size = new System.Drawing.Size(111, 16);
            this.印刷イメージ表示.TabIndex = 5;
            this.印刷イメージ表示.Text = "印刷イメージ表示";
            this.印刷イメージ表示.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.印刷イメージ表示, "チェックしますと、印刷イメージ(用紙)で表示します。");
            this.印刷イメージ表示.CheckedChanged += new System.EventHandler(this.印刷イメージ表示_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 92);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 12);
            this.label18.TabIndex = 6;
            this.label18.Text = "倍率：";
            this.toolTip1.SetToolTip(this.label18, "表示倍率を選択または入力(Enter)します。");
            // 
            // 倍率CB
            // 
            this.倍率CB.FormattingEnabled = true;
            this.倍率CB.Items.AddRange(new object[] {
            "200%",
            "150%",
            "100%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.倍率CB.Location = new System.Drawing.Point(70, 88);
            this.倍率CB.Name = "倍率CB";
            this.倍率CB.Size = new System.Drawing.Size(80, 20);
            this.倍率CB.TabIndex = 7;
            this.toolTip1.SetToolTip(this.倍率CB, "表示倍率を選択または入力(Enter)します。");
            this.倍率CB.SelectedIndexChanged += new System.EventHandler(this.倍率CB_SelectedIndexChanged);
            this.倍率CB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.倍率CB_KeyDown);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(170, 92);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(59, 12);
            this.label38.TabIndex = 8;
            this.label38.Text = "補正係数：";
            this.toolTip1.SetToolTip(this.label38, "印刷結果の補正係数(0.5～2)を指定します。");
            // 
            // 補正係数NUD
            // 
            this.補正係数NUD.DecimalPlaces = 2;
            this.補正係数NUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.補正係数NUD.Location = new System.Drawing.Point(236, 89);
            this.補正係数NUD.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.補正係数NUD.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.補正係数NUD.Name = "補正係数NUD";
            this.補正係数NUD.Size = new System.Drawing.Size(60, 19);
            this.補正係数NUD.TabIndex = 9;
            this.補正係数NUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.補正係数NUD, "印刷結果の補正係数(0.5～2)を指定します。");
            this.補正係数NUD.ValueChanged += new System.EventHandler(this.補正係数NUD_ValueChanged);
            // 
            // 縦均等CB
            // 
            this.縦均等CB.AutoSize = true;
            this.縦均等CB.Location = new System.Drawing.Point(6, 122);
            this.縦均等CB.Name = "縦均等CB";
            this.縦均等CB.Size = new System.Drawing.Size(51, 16);
            this.縦均等CB.TabIndex = 10;
            this.縦均等CB.Text = "縦均等";
            this.縦均等CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.縦均等CB, "チェックしますと、用紙の上下に均等に配置します。");
            this.縦均等CB.CheckedChanged += new System.EventHandler(this.縦均等CB_CheckedChanged);
            // 
            // 上余白L
            // 
            this.上余白L.AutoSize = true;
            this.上余白L.Location = new System.Drawing.Point(80, 123);
            this.上余白L.Name = "上余白L";
            this.上余白L.Size = new System.Drawing.Size(47, 12);
            this.上余白L.TabIndex = 11;
            this.上余白L.Text = "上余白：";
            this.toolTip1.SetToolTip(this.上余白L, "上余白を 1/10000 単位(0～9990)で指定します。");
            // 
            // 上余白TB
            // 
            this.上余白TB.Location = new System.Drawing.Point(130, 120);
            this.上余白TB.Name = "上余白TB";
            this.上余白TB.Size = new System.Drawing.Size(50, 19);
            this.上余白TB.TabIndex = 12;
            this.toolTip1.SetToolTip(this.上余白TB, "上余白を 1/10000 単位(0～9990)で指定します。");
            this.上余白TB.TextChanged += new System.EventHandler(this.上余白TB_TextChanged);
            // 
            // 横均等CB
            // 
            this.横均等CB.AutoSize = true;
            this.横均等CB.Location = new System.Drawing.Point(6, 148);
            this.横均等CB.Name = "横均等CB";
            this.横均等CB.Size = new System.Drawing.Size(51, 16);
            this.横均等CB.TabIndex = 13;
            this.横均等CB.Text = "横均等";
            this.横均等CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.横均等CB, "チェックしますと、用紙の左右に均等に配置します。");
            this.横均等CB.CheckedChanged += new System.EventHandler(this.横均等CB_CheckedChanged);
            // 
            // 左余白L
            // 
            this.左余白L.AutoSize = true;
            this.左余白L.Location = new System.Drawing.Point(80, 149);
            this.左余白L.Name = "左余白L";
            this.左余白L.Size = new System.Drawing.Size(47, 12);
            this.左余白L.TabIndex = 14;
            this.左余白L.Text = "左余白：";
            this.toolTip1.SetToolTip(this.左余白L, "左余白を 1/10000 単位(0～9990)で指定します。");
            // 
            // 左余白TB
            // 
            this.左余白TB.Location = new System.Drawing.Point(130, 146);
            this.左余白TB.Name = "左余白TB";
            this.左余白TB.Size = new System.Drawing.Size(50, 19);
            this.左余白TB.TabIndex = 15;
            this.toolTip1.SetToolTip(this.左余白TB, "左余白を 1/10000 単位(0～9990)で指定します。");
            this.左余白TB.TextChanged += new System.EventHandler(this.左余白TB_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(190, 136);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(293, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "(余白は用紙の1/10000単位。均等指定の無い時に有効)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "主人公：";
            this.toolTip1.SetToolTip(this.label2, "家系図の中心になる主人公を指定します。\r\n・氏名の先頭を入力しますと、候補を絞り込みます。");
            // 
            // 個人名CB
            // 
            this.個人名CB.FormattingEnabled = true;
            this.個人名CB.Location = new System.Drawing.Point(54, 7);
            this.個人名CB.Name = "個人名CB";
            this.個人名CB.Size = new System.Drawing.Size(170, 20);
            this.個人名CB.TabIndex = 1;
            this.toolTip1.SetToolTip(this.個人名CB, "家系図の中心になる主人公を指定します。\r\n・氏名の先頭を入力しますと、候補を絞り込みます。");
            this.個人名CB.SelectedIndexChanged += new System.EventHandler(this.個人名CB_SelectedIndexChanged);
            this.個人名CB.TextChanged += new System.EventHandler(this.個人名CB_TextChanged);
            this.個人名CB.TextUpdate += new System.EventHandler(this.個人名CB_TextUpdate);
            // 
            // 父系優先CB
            // 
            this.父系優先CB.AutoSize = true;
            this.父系優先CB.Location = new System.Drawing.Point(236, 9);
            this.父系優先CB.Name = "父系優先CB";
            this.父系優先CB.Size = new System.Drawing.Size(63, 16);
            this.父系優先CB.TabIndex = 2;
            this.父系優先CB.Text = "父系優先";
            this.父系優先CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.父系優先CB, "チェックしますと、父系を優先して表示します。");
            this.父系優先CB.Click += new System.EventHandler(this.父系優先CB_Click);
            // 
            // 和暦表示CB
            // 
            this.和暦表示CB.AutoSize = true;
            this.和暦表示CB.Location = new System.Drawing.Point(316, 9);
            this.和暦表示CB.Name = "和暦表示CB";
            this.和暦表示CB.Size = new System.Drawing.Size(63, 16);
            this.和暦表示CB.TabIndex = 3;
            this.和暦表示CB.Text = "和暦表示";
            this.和暦表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.和暦表示CB, "チェックしますと、日付を和暦で表示します。\r\n・701年(大寶元年)以降を換算します。");
            this.和暦表示CB.CheckedChanged += new System.EventHandler(this.和暦表示CB_CheckedChanged);
            // 
            // 再読み込みCB
            // 
            this.再読み込みCB.AutoSize = true;
            this.再読み込みCB.Location = new System.Drawing.Point(396, 9);
            this.再読み込みCB.Name = "再読み込みCB";
            this.再読み込みCB.Size = new System.Drawing.Size(99, 16);
            this.再読み込みCB.TabIndex = 4;
            this.再読み込みCB.Text = "再描画時再読込";
            this.再読み込みCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.再読み込みCB, "チェックしますと、再描画時にEXCELファイルを再読込します。");
            this.再読み込みCB.CheckedChanged += new System.EventHandler(this.再読み込みCB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "氏名高さ：";
            this.toolTip1.SetToolTip(this.label1, "氏名枠の高さの半分を指定します(20以上)。");
            // 
            // 氏名高さTB
            // 
            this.氏名高さTB.Location = new System.Drawing.Point(66, 35);
            this.氏名高さTB.Name = "氏名高さTB";
            this.氏名高さTB.Size = new System.Drawing.Size(40, 19);
            this.氏名高さTB.TabIndex = 6;
            this.toolTip1.SetToolTip(this.氏名高さTB, "氏名枠の高さの半分を指定します(20以上)。");
            this.氏名高さTB.TextChanged += new System.EventHandler(this.氏名高さTB_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(116, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "氏名幅：";
            this.toolTip1.SetToolTip(this.label3, "氏名枠の幅の半分を指定します(3以上)。");
            // 
            // 氏名幅TB
            // 
            this.氏名幅TB.Location = new System.Drawing.Point(164, 35);
            this.氏名幅TB.Name = "氏名幅TB";
            this.氏名幅TB.Size = new System.Drawing.Size(40, 19);
            this.氏名幅TB.TabIndex = 8;
            this.toolTip1.SetToolTip(this.氏名幅TB, "氏名枠の幅の半分を指定します(3以上)。");
            this.氏名幅TB.TextChanged += new System.EventHandler(this.氏名幅TB_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(214, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "婚姻幅：";
            this.toolTip1.SetToolTip(this.label4, "婚姻線の幅の半分を指定します(2以上)。");
            // 
            // 婚姻幅TB
            // 
            this.婚姻幅TB.Location = new System.Drawing.Point(262, 35);
            this.婚姻幅TB.Name = "婚姻幅TB";
            this.婚姻幅TB.Size = new System.Drawing.Size(40, 19);
            this.婚姻幅TB.TabIndex = 10;
            this.toolTip1.SetToolTip(this.婚姻幅TB, "婚姻線の幅の半分を指定します(2以上)。");
            this.婚姻幅TB.TextChanged += new System.EventHandler(this.婚姻幅TB_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(312, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "氏名間隔：";
            this.toolTip1.SetToolTip(this.label5, "氏名枠の横の間隔を指定します(2以上)。");
            // 
            // 氏名間隔TB
            // 
            this.氏名間隔TB.Location = new System.Drawing.Point(372, 35);
            this.氏名間隔TB.Name = "氏名間隔TB";
            this.氏名間隔TB.Size = new System.Drawing.Size(40, 19);
            this.氏名間隔TB.TabIndex = 12;
            this.toolTip1.SetToolTip(this.氏名間隔TB, "氏名枠の横の間隔を指定します(2以上)。");
            this.氏名間隔TB.TextChanged += new System.EventHandler(this.氏名間隔TB_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(422, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "親子結合高さ：";
            this.toolTip1.SetToolTip(this.label6, "親子を結ぶ線の高さを指定します(5以上)。");
            // 
            // 親子結合高さTB
            // 
            this.親子結合高さTB.Location = new System.Drawing.Point(506, 35);
            this.親子結合高さTB.Name = "親子結合高さTB";
            this.親子結合高さTB.Size = new System.Drawing.Size(40, 19);
            this.親子結合高さTB.TabIndex = 14;
            this.toolTip1.SetToolTip(this.親子結合高さTB, "親子を結ぶ線の高さを指定します(5以上)。");
            this.親子結合高さTB.TextChanged += new System.EventHandler(this.親子結合高さTB_TextChanged);
            // 
            // 枠指定GB
            // 
            this.枠指定GB.Controls.Add(this.強調塗潰しL);
            this.枠指定GB.Controls.Add(this.強調塗潰しCB);
            this.枠指定GB.Controls.Add(this.強調表示CB);
            this.枠指定GB.Controls.Add(this.死亡者背景塗潰しL);
            this.枠指定GB.Controls.Add(this.死亡者背景塗潰しCB);
            this.枠指定GB.Controls.Add(this.死亡者二重枠CB);
            this.枠指定GB.Controls.Add(this.label14);
            this.枠指定GB.Controls.Add(this.生存者背景塗潰しL);
            this.枠指定GB.Controls.Add(this.生存者背景塗潰しCB);
            this.枠指定GB.Controls.Add(this.生存者二重枠CB);
            this.枠指定GB.Controls.Add(this.label9);
            this.枠指定GB.Location = new System.Drawing.Point(6, 60);
            this.枠指定GB.Name = "枠指定GB";
            this.枠指定GB.Size = new System.Drawing.Size(300, 88);
            this.枠指定GB.TabIndex = 15;
            this.枠指定GB.TabStop = false;
            this.枠指定GB.Text = "枠指定";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "生存者：";
            // 
            // 生存者二重枠CB
            // 
            this.生存者二重枠CB.AutoSize = true;
            this.生存者二重枠CB.Location = new System.Drawing.Point(62, 18);
            this.生存者二重枠CB.Name = "生存者二重枠CB";
            this.生存者二重枠CB.Size = new System.Drawing.Size(51, 16);
            this.生存者二重枠CB.TabIndex = 1;
            this.生存者二重枠CB.Text = "二重枠";
            this.生存者二重枠CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.生存者二重枠CB, "チェックしますと、生存者の枠を二重にします。");
            this.生存者二重枠CB.Click += new System.EventHandler(this.生存者二重枠CB_Click);
            // 
            // 生存者背景塗潰しCB
            // 
            this.生存者背景塗潰しCB.AutoSize = true;
            this.生存者背景塗潰しCB.Location = new System.Drawing.Point(132, 18);
            this.生存者背景塗潰しCB.Name = "生存者背景塗潰しCB";
            this.生存者背景塗潰しCB.Size = new System.Drawing.Size(75, 16);
            this.生存者背景塗潰しCB.TabIndex = 2;
            this.生存者背景塗潰しCB.Text = "背景塗潰し";
            this.生存者背景塗潰しCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.生存者背景塗潰しCB, "チェックしますと、生存者の背景を塗潰します。");
            this.生存者背景塗潰しCB.CheckedChanged += new System.EventHandler(this.生存者背景塗潰しCB_CheckedChanged);
            // 
            // 生存者背景塗潰しL
            // 
            this.生存者背景塗潰しL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.生存者背景塗潰しL.Location = new System.Drawing.Point(230, 17);
            this.生存者背景塗潰しL.Name = "生存者背景塗潰しL";
            this.生存者背景塗潰しL.Size = new System.Drawing.Size(60, 18);
            this.生存者背景塗潰しL.TabIndex = 3;
            this.生存者背景塗潰しL.Text = "背景色";
            this.生存者背景塗潰しL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.生存者背景塗潰しL, "・クリックにより背景塗潰しを設定/解除します。\r\n・右クリックにより背景色を指定します。");
            this.生存者背景塗潰しL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.生存者背景塗潰しL_MouseClick);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(47, 12);
            this.label14.TabIndex = 4;
            this.label14.Text = "死亡者：";
            // 
            // 死亡者二重枠CB
            // 
            this.死亡者二重枠CB.AutoSize = true;
            this.死亡者二重枠CB.Location = new System.Drawing.Point(62, 42);
            this.死亡者二重枠CB.Name = "死亡者二重枠CB";
            this.死亡者二重枠CB.Size = new System.Drawing.Size(51, 16);
            this.死亡者二重枠CB.TabIndex = 5;
            this.死亡者二重枠CB.Text = "二重枠";
            this.死亡者二重枠CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.死亡者二重枠CB, "チェックしますと、死亡者の枠を二重にします。");
            this.死亡者二重枠CB.Click += new System.EventHandler(this.死亡者二重枠CB_Click);
            // 
            // 死亡者背景塗潰しCB
            // 
            this.死亡者背景塗潰しCB.AutoSize = true;
            this.死亡者背景塗潰しCB.Location = new System.Drawing.Point(132, 42);
            this.死亡者背景塗潰しCB.Name = "死亡者背景塗潰しCB";
            this.死亡者背景塗潰しCB.Size = new System.Drawing.Size(75, 16);
            this.死亡者背景塗潰しCB.TabIndex = 6;
            this.死亡者背景塗潰しCB.Text = "背景塗潰し";
            this.死亡者背景塗潰しCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.死亡者背景塗潰しCB, "チェックしますと、死亡者の背景を塗潰します。");
            this.死亡者背景塗潰しCB.CheckedChanged += new System.EventHandler(this.死亡者背景塗潰しCB_CheckedChanged);
            // 
            // 死亡者背景塗潰しL
            // 
            this.死亡者背景塗潰しL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.死亡者背景塗潰しL.Location = new System.Drawing.Point(230, 41);
            this.死亡者背景塗潰しL.Name = "死亡者背景塗潰しL";
            this.死亡者背景塗潰しL.Size = new System.Drawing.Size(60, 18);
            this.死亡者背景塗潰しL.TabIndex = 7;
            this.死亡者背景塗潰しL.Text = "背景色";
            this.死亡者背景塗潰しL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.死亡者背景塗潰しL, "・クリックにより背景塗潰しを設定/解除します。\r\n・右クリックにより背景色を指定します。");
            this.死亡者背景塗潰しL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.死亡者背景塗潰しL_MouseClick);
            // 
            // 強調表示CB
            // 
            this.強調表示CB.AutoSize = true;
            this.強調表示CB.Location = new System.Drawing.Point(8, 66);
            this.強調表示CB.Name = "強調表示CB";
            this.強調表示CB.Size = new System.Drawing.Size(63, 16);
            this.強調表示CB.TabIndex = 8;
            this.強調表示CB.Text = "強調表示";
            this.強調表示CB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.強調表示CB, "チェックしますと、強調者を強調フォントで表示します。");
            this.強調表示CB.CheckedChanged += new System.EventHandler(this.強調表示CB_CheckedChanged);
            // 
            // 強調塗潰しCB
            // 
            this.強調塗潰しCB.AutoSize = true;
            this.強調塗潰しCB.Location = new System.Drawing.Point(132, 66);
            this.強調塗潰しCB.Name = "強調塗潰しCB";
            this.強調塗潰しCB.Size = new System.Drawing.Size(75, 16);
            this.強調塗潰しCB.TabIndex = 9;
            this.強調塗潰しCB.Text = "強調塗潰し";
            this.強調塗潰しCB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.強調塗潰しCB, "チェックしますと、強調者の背景を塗潰します。");
            this.強調塗潰しCB.CheckedChanged += new System.EventHandler(this.強調塗潰しCB_CheckedChanged);
            // 
            // 強調塗潰しL
            // 
            this.強調塗潰しL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.強調塗潰しL.Location = new System.Drawing.Point(230, 65);
            this.強調塗潰しL.Name = "強調塗潰しL";
            this.強調塗潰しL.Size = new System.Drawing.Size(60, 18);
            this.強調塗潰しL.TabIndex = 10;
            this.強調塗潰しL.Text = "背景色";
            this.強調塗潰しL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.強調塗潰しL, "・クリックにより強調塗潰しを設定/解除します。\r\n・右クリックにより背景色を指定します。");
            this.強調塗潰しL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.強調塗潰しL_MouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.四角RB);
            this.groupBox1.Controls.Add(this.丸RB);
            this.groupBox1.Location = new System.Drawing.Point(312, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(100, 62);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "結合数字枠";
            // 
            // 丸RB
            // 
            this.丸RB.AutoSize = true;
            this.丸RB.Location = new System.Drawing.Point(12, 18);
            this.丸RB.Name = "丸RB";
            this.丸RB.Size = new System.Drawing.Size(27, 16);
            this.丸RB.TabIndex = 0;
            this.丸RB.TabStop = true;
            this.丸RB.Text = "丸";
            this.丸RB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.丸RB, "結合数字を丸で囲みます。");
            this.丸RB.CheckedChanged += new System.EventHandler(this.丸RB_CheckedChanged);
            // 
            // 四角RB
            // 
            this.四角RB.AutoSize = true;
            this.四角RB.Location = new System.Drawing.Point(12, 38);
            this.四角RB.Name = "四角RB";
            this.四角RB.Size = new System.Drawing.Size(39, 16);
            this.四角RB.TabIndex = 1;
            this.四角RB.TabStop = true;
            this.四角RB.Text = "四角";
            this.四角RB.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.四角RB, "結合数字を四角で囲みます。");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(312, 131);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 17;
            this.label13.Text = "回転文字：";
            this.toolTip1.SetToolTip(this.label13, "縦表示の時に、回転させて表示する文字を指定します。");
            // 
            // 回転文字TB
            // 
            this.回転文字TB.Location = new System.Drawing.Point(372, 128);
            this.回転文字TB.Name = "回転文字TB";
            this.回転文字TB.Size = new System.Drawing.Size(100, 19);
            this.回転文字TB.TabIndex = 18;
            this.toolTip1.SetToolTip(this.回転文字TB, "縦表示の時に、回転させて表示する文字を指定します。");
            this.回転文字TB.TextChanged += new System.EventHandler(this.回転文字TB_TextChanged);
            // 
            // 保存B
            // 
            this.保存B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.保存B.Location = new System.Drawing.Point(556, 6);
            this.保存B.Name = "保存B";
            this.保存B.Size = new System.Drawing.Size(80, 23);
            this.保存B.TabIndex = 19;
            this.保存B.Text = "保存";
            this.保存B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.保存B, "設定条件を現在の条件ファイル(ini)に保存します。");
            this.保存B.Click += new System.EventHandler(this.保存B_Click);
            // 
            // 新規保存B
            // 
            this.新規保存B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.新規保存B.Location = new System.Drawing.Point(556, 33);
            this.新規保存B.Name = "新規保存B";
            this.新規保存B.Size = new System.Drawing.Size(80, 23);
            this.新規保存B.TabIndex = 20;
            this.新規保存B.Text = "新規保存";
            this.新規保存B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.新規保存B, "設定条件を新しい条件ファイル(ini)に保存します。");
            this.新規保存B.Click += new System.EventHandler(this.新規保存_Click);
            // 
            // 切替
            // 
            this.切替.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.切替.Location = new System.Drawing.Point(556, 60);
            this.切替.Name = "切替";
            this.切替.Size = new System.Drawing.Size(80, 23);
            this.切替.TabIndex = 21;
            this.切替.Text = "切替";
            this.切替.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.切替, "条件ファイル(ini)を切替ます(読み直します)。");
            this.切替.Click += new System.EventHandler(this.切替_Click);
            // 
            // EXCEL切替B
            // 
            this.EXCEL切替B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EXCEL切替B.Location = new System.Drawing.Point(556, 87);
            this.EXCEL切替B.Name = "EXCEL切替B";
            this.EXCEL切替B.Size = new System.Drawing.Size(80, 23);
            this.EXCEL切替B.TabIndex = 22;
            this.EXCEL切替B.Text = "EXCEL切替";
            this.EXCEL切替B.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.EXCEL切替B, "myRoots EXCELファイルを切替ます。");
            this.EXCEL切替B.Click += new System.EventHandler(this.EXCEL切替B_Click);
            // 
            // ステータスSS
            // 
            this.ステータスSS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ステータスTSSL});
            this.ステータスSS.Location = new System.Drawing.Point(0, 538);
            this.ステータスSS.Name = "ステータスSS";
            this.ステータスSS.Size = new System.Drawing.Size(640, 22);
            this.ステータスSS.TabIndex = 24;
            this.ステータスSS.Text = "statusStrip1";
            // 
            // ステータスTSSL
            // 
            this.ステータスTSSL.Name = "ステータスTSSL";
            this.ステータスTSSL.Size = new System.Drawing.Size(0, 17);
            // 
            // 行追加ToolStripMenuItem
            // 
            this.行追加ToolStripMenuItem.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.行追加ToolStripMenuItem.Text = "行追加";
            // 
            // 行削除ToolStripMenuItem
            // 
            this.行削除ToolStripMenuItem.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
            this.行削除ToolStripMenuItem.Text = "行削除";
            // 
            // 条件設定
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.ステータスSS);
            this.Controls.Add(this.TAB);
            this.Controls.Add(this.EXCEL切替B);
            this.Controls.Add(this.切替);
            this.Controls.Add(this.新規保存B);
            this.Controls.Add(this.保存B);
            this.Controls.Add(this.回転文字TB);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.枠指定GB);
            this.Controls.Add(this.親子結合高さTB);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.氏名間隔TB);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.婚姻幅TB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.氏名幅TB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.氏名高さTB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.再読み込みCB);
            this.Controls.Add(this.和暦表示CB);
            this.Controls.Add(this.父系優先CB);
            this.Controls.Add(this.個人名CB);
            this.Controls.Add(this.label2);
            this.Name = "条件設定";
            this.Text = "条件設定";
            this.toolTip1.SetToolTip(this, "家系図の描画条件を設定します。");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.表示条件_FormClosed);
            this.Load += new System.EventHandler(this.表示条件_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.表示条件_Paint);
            this.Resize += new System.EventHandler(this.条件設定_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.付随PB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.主人公線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.強調線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.付随線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.結合線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.女性線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.男性線幅NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.画像PB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.高さUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.幅UD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.補正係数NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.縦位置NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.横位置NUD)).EndInit();
            this.TAB.ResumeLayout(false);
            this.固定情報TB.ResumeLayout(false);
            this.固定情報TB.PerformLayout();
            this.フォント色指定TB.ResumeLayout(false);
            this.フォント色指定TB.PerformLayout();
            this.付随情報TB.ResumeLayout(false);
            this.付随情報TB.PerformLayout();
            this.線表示TB.ResumeLayout(false);
            this.線表示TB.PerformLayout();
            this.年齢TB.ResumeLayout(false);
            this.年齢TB.PerformLayout();
            this.印刷指定TB.ResumeLayout(false);
            this.印刷指定TB.PerformLayout();
            this.枠指定GB.ResumeLayout(false);
            this.枠指定GB.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ステータスSS.ResumeLayout(false);
            this.ステータスSS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
