namespace 家系
{
    partial class 個人照会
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(個人照会));
            this.読みCB = new System.Windows.Forms.CheckBox();
            this.個人名CB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.父母照会LV = new System.Windows.Forms.ListView();
            this.父母NO = new System.Windows.Forms.ColumnHeader();
            this.父母名 = new System.Windows.Forms.ColumnHeader();
            this.父母年齢 = new System.Windows.Forms.ColumnHeader();
            this.父母誕生日 = new System.Windows.Forms.ColumnHeader();
            this.父母死亡日 = new System.Windows.Forms.ColumnHeader();
            this.父母備考 = new System.Windows.Forms.ColumnHeader();
            this.子供照会LV = new System.Windows.Forms.ListView();
            this.子供NO = new System.Windows.Forms.ColumnHeader();
            this.子供伴侶名 = new System.Windows.Forms.ColumnHeader();
            this.子供名 = new System.Windows.Forms.ColumnHeader();
            this.性別 = new System.Windows.Forms.ColumnHeader();
            this.子年齢 = new System.Windows.Forms.ColumnHeader();
            this.子誕生日 = new System.Windows.Forms.ColumnHeader();
            this.子死亡日 = new System.Windows.Forms.ColumnHeader();
            this.子備考 = new System.Windows.Forms.ColumnHeader();
            this.伴侶照会LV = new System.Windows.Forms.ListView();
            this.NO = new System.Windows.Forms.ColumnHeader();
            this.伴侶名 = new System.Windows.Forms.ColumnHeader();
            this.年齢 = new System.Windows.Forms.ColumnHeader();
            this.誕生日 = new System.Windows.Forms.ColumnHeader();
            this.死亡日 = new System.Windows.Forms.ColumnHeader();
            this.備考 = new System.Windows.Forms.ColumnHeader();
            this.個人TB = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.和暦表示CB = new System.Windows.Forms.CheckBox();
            this.クリップポートB = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // 読みCB
            // 
            this.読みCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.読みCB.AutoSize = true;
            this.読みCB.Location = new System.Drawing.Point(305, 12);
            this.読みCB.Name = "読みCB";
            this.読みCB.Size = new System.Drawing.Size(80, 16);
            this.読みCB.TabIndex = 48;
            this.読みCB.Text = "読みを併記";
            this.toolTip1.SetToolTip(this.読みCB, "・チェックしますと「読み」が表示されます。");
            this.読みCB.UseVisualStyleBackColor = true;
            this.読みCB.CheckedChanged += new System.EventHandler(this.読みCB_CheckedChanged);
            // 
            // 個人名CB
            // 
            this.個人名CB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.個人名CB.FormattingEnabled = true;
            this.個人名CB.Location = new System.Drawing.Point(39, 9);
            this.個人名CB.MaxDropDownItems = 30;
            this.個人名CB.Name = "個人名CB";
            this.個人名CB.Size = new System.Drawing.Size(260, 20);
            this.個人名CB.TabIndex = 47;
            this.toolTip1.SetToolTip(this.個人名CB, "・プルダウンリストより照会者を選択します。");
            this.個人名CB.SelectedIndexChanged += new System.EventHandler(this.個人名CB_SelectedIndexChanged);
            this.個人名CB.TextUpdate += new System.EventHandler(this.個人名CB_TextUpdate);
            this.個人名CB.TextChanged += new System.EventHandler(this.個人名CB_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 46;
            this.label2.Text = "名前：";
            this.toolTip1.SetToolTip(this.label2, "・プルダウンリストより照会者を選択します。\r\n・入力した文字と一致する名前が表示されます。");
            // 
            // 父母照会LV
            // 
            this.父母照会LV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.父母照会LV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.父母照会LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.父母NO,
            this.父母名,
            this.父母年齢,
            this.父母誕生日,
            this.父母死亡日,
            this.父母備考});
            this.父母照会LV.Font = new System.Drawing.Font("ＭＳ ゴシック", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.父母照会LV.FullRowSelect = true;
            this.父母照会LV.GridLines = true;
            this.父母照会LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.父母照会LV.Location = new System.Drawing.Point(1, -1);
            this.父母照会LV.MultiSelect = false;
            this.父母照会LV.Name = "父母照会LV";
            this.父母照会LV.Size = new System.Drawing.Size(453, 59);
            this.父母照会LV.TabIndex = 51;
            this.父母照会LV.UseCompatibleStateImageBehavior = false;
            this.父母照会LV.View = System.Windows.Forms.View.Details;
            // 
            // 父母NO
            // 
            this.父母NO.Text = "№";
            // 
            // 父母名
            // 
            this.父母名.Text = "父母名";
            // 
            // 父母年齢
            // 
            this.父母年齢.Text = "満年齢";
            this.父母年齢.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // 父母誕生日
            // 
            this.父母誕生日.Text = "誕生日";
            this.父母誕生日.Width = 59;
            // 
            // 父母死亡日
            // 
            this.父母死亡日.Text = "死亡日";
            // 
            // 父母備考
            // 
            this.父母備考.Text = "備考";
            // 
            // 子供照会LV
            // 
            this.子供照会LV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.子供照会LV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.子供照会LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.子供NO,
            this.子供伴侶名,
            this.子供名,
            this.性別,
            this.子年齢,
            this.子誕生日,
            this.子死亡日,
            this.子備考});
            this.子供照会LV.Font = new System.Drawing.Font("ＭＳ ゴシック", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.子供照会LV.FullRowSelect = true;
            this.子供照会LV.GridLines = true;
            this.子供照会LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.子供照会LV.Location = new System.Drawing.Point(1, -1);
            this.子供照会LV.MultiSelect = false;
            this.子供照会LV.Name = "子供照会LV";
            this.子供照会LV.Size = new System.Drawing.Size(453, 79);
            this.子供照会LV.TabIndex = 50;
            this.子供照会LV.UseCompatibleStateImageBehavior = false;
            this.子供照会LV.View = System.Windows.Forms.View.Details;
            // 
            // 子供NO
            // 
            this.子供NO.Text = "№";
            this.子供NO.Width = 41;
            // 
            // 子供伴侶名
            // 
            this.子供伴侶名.Text = "伴侶名";
            // 
            // 子供名
            // 
            this.子供名.Text = "子供名";
            // 
            // 性別
            // 
            this.性別.Text = "性別";
            this.性別.Width = 44;
            // 
            // 子年齢
            // 
            this.子年齢.Text = "満年齢";
            this.子年齢.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // 子誕生日
            // 
            this.子誕生日.Text = "誕生日";
            // 
            // 子死亡日
            // 
            this.子死亡日.Text = "死亡日";
            this.子死亡日.Width = 47;
            // 
            // 子備考
            // 
            this.子備考.Text = "備考";
            // 
            // 伴侶照会LV
            // 
            this.伴侶照会LV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.伴侶照会LV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.伴侶照会LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NO,
            this.伴侶名,
            this.年齢,
            this.誕生日,
            this.死亡日,
            this.備考});
            this.伴侶照会LV.Font = new System.Drawing.Font("ＭＳ ゴシック", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.伴侶照会LV.FullRowSelect = true;
            this.伴侶照会LV.GridLines = true;
            this.伴侶照会LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.伴侶照会LV.Location = new System.Drawing.Point(1, 54);
            this.伴侶照会LV.MultiSelect = false;
            this.伴侶照会LV.Name = "伴侶照会LV";
            this.伴侶照会LV.Size = new System.Drawing.Size(453, 62);
            this.伴侶照会LV.TabIndex = 49;
            this.伴侶照会LV.UseCompatibleStateImageBehavior = false;
            this.伴侶照会LV.View = System.Windows.Forms.View.Details;
            // 
            // NO
            // 
            this.NO.Text = "№";
            this.NO.Width = 61;
            // 
            // 伴侶名
            // 
            this.伴侶名.Text = "伴侶名";
            // 
            // 年齢
            // 
            this.年齢.Text = "満年齢";
            this.年齢.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // 誕生日
            // 
            this.誕生日.Text = "誕生日";
            this.誕生日.Width = 58;
            // 
            // 死亡日
            // 
            this.死亡日.Text = "死亡日";
            // 
            // 備考
            // 
            this.備考.Text = "備考";
            // 
            // 個人TB
            // 
            this.個人TB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.個人TB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.個人TB.Location = new System.Drawing.Point(40, 35);
            this.個人TB.Name = "個人TB";
            this.個人TB.ReadOnly = true;
            this.個人TB.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.個人TB.Size = new System.Drawing.Size(332, 12);
            this.個人TB.TabIndex = 52;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.和暦表示CB);
            this.splitContainer1.Panel1.Controls.Add(this.クリップポートB);
            this.splitContainer1.Panel1.Controls.Add(this.個人名CB);
            this.splitContainer1.Panel1.Controls.Add(this.個人TB);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.読みCB);
            this.splitContainer1.Panel1.Controls.Add(this.伴侶照会LV);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(459, 270);
            this.splitContainer1.SplitterDistance = 119;
            this.splitContainer1.TabIndex = 53;
            // 
            // 和暦表示CB
            // 
            this.和暦表示CB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.和暦表示CB.AutoSize = true;
            this.和暦表示CB.Location = new System.Drawing.Point(385, 12);
            this.和暦表示CB.Name = "和暦表示CB";
            this.和暦表示CB.Size = new System.Drawing.Size(72, 16);
            this.和暦表示CB.TabIndex = 54;
            this.和暦表示CB.Text = "和暦表示";
            this.toolTip1.SetToolTip(this.和暦表示CB, "・チェックしますと和暦表示になります。\r\n・元号は、西暦701年(大寶元年)以降を変換します。");
            this.和暦表示CB.UseVisualStyleBackColor = true;
            this.和暦表示CB.CheckedChanged += new System.EventHandler(this.和暦表示CB_CheckedChanged);
            // 
            // クリップポートB
            // 
            this.クリップポートB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.クリップポートB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.クリップポートB.Location = new System.Drawing.Point(378, 28);
            this.クリップポートB.Name = "クリップポートB";
            this.クリップポートB.Size = new System.Drawing.Size(76, 23);
            this.クリップポートB.TabIndex = 53;
            this.クリップポートB.Text = "クリップボード";
            this.toolTip1.SetToolTip(this.クリップポートB, "・照会内容をクリップボード経由で、EXCELに貼り付けます。");
            this.クリップポートB.UseVisualStyleBackColor = true;
            this.クリップポートB.Click += new System.EventHandler(this.クリップポートB_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.子供照会LV);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.父母照会LV);
            this.splitContainer2.Size = new System.Drawing.Size(459, 147);
            this.splitContainer2.SplitterDistance = 81;
            this.splitContainer2.TabIndex = 0;
            // 
            // 個人照会
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 270);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "個人照会";
            this.Text = "個人照会";
            this.toolTip1.SetToolTip(this, "・個人の情報および関係者を照会します。");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.個人照会_FormClosed);
            this.Load += new System.EventHandler(this.個人照会_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.個人照会_Paint);
            this.Resize += new System.EventHandler(this.個人照会_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox 読みCB;
        private System.Windows.Forms.ComboBox 個人名CB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView 父母照会LV;
        private System.Windows.Forms.ColumnHeader 父母NO;
        private System.Windows.Forms.ColumnHeader 父母名;
        private System.Windows.Forms.ColumnHeader 父母年齢;
        private System.Windows.Forms.ColumnHeader 父母誕生日;
        private System.Windows.Forms.ColumnHeader 父母死亡日;
        private System.Windows.Forms.ListView 子供照会LV;
        private System.Windows.Forms.ColumnHeader 子供NO;
        private System.Windows.Forms.ColumnHeader 子供伴侶名;
        private System.Windows.Forms.ColumnHeader 子供名;
        private System.Windows.Forms.ColumnHeader 子年齢;
        private System.Windows.Forms.ColumnHeader 子誕生日;
        private System.Windows.Forms.ColumnHeader 子死亡日;
        private System.Windows.Forms.ListView 伴侶照会LV;
        private System.Windows.Forms.ColumnHeader NO;
        private System.Windows.Forms.ColumnHeader 伴侶名;
        private System.Windows.Forms.ColumnHeader 年齢;
        private System.Windows.Forms.ColumnHeader 誕生日;
        private System.Windows.Forms.ColumnHeader 死亡日;
        private System.Windows.Forms.TextBox 個人TB;
        private System.Windows.Forms.ColumnHeader 性別;
        private System.Windows.Forms.ColumnHeader 備考;
        private System.Windows.Forms.ColumnHeader 子備考;
        private System.Windows.Forms.ColumnHeader 父母備考;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button クリップポートB;
        private System.Windows.Forms.CheckBox 和暦表示CB;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
