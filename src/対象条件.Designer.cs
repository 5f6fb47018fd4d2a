namespace 家系
{
    partial class 対象条件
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(対象条件));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.対象者LB = new System.Windows.Forms.ListBox();
            this.死亡者を除くCB = new System.Windows.Forms.CheckBox();
            this.誕生日上限年齢L = new System.Windows.Forms.Label();
            this.誕生日上限年齢NUD = new System.Windows.Forms.NumericUpDown();
            this.満年齢CB = new System.Windows.Forms.CheckBox();
            this.男子三歳祝いCB = new System.Windows.Forms.CheckBox();
            this.項目LB = new System.Windows.Forms.ListBox();
            this.行事CB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.お宮参り男子L = new System.Windows.Forms.Label();
            this.お宮参り女子L = new System.Windows.Forms.Label();
            this.お宮参り男の子日数NUD = new System.Windows.Forms.NumericUpDown();
            this.お宮参り女の子日数NUD = new System.Windows.Forms.NumericUpDown();
            this.御百日祝い日数CB = new System.Windows.Forms.ComboBox();
            this.成人の日指定CB = new System.Windows.Forms.CheckBox();
            this.指定成人の月L = new System.Windows.Forms.Label();
            this.指定成人の月NUD = new System.Windows.Forms.NumericUpDown();
            this.指定成人の日NUD = new System.Windows.Forms.NumericUpDown();
            this.指定成人の日L = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.誕生日上限年齢NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.お宮参り男の子日数NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.お宮参り女の子日数NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.指定成人の月NUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.指定成人の日NUD)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "行事：";
            this.toolTip1.SetToolTip(this.label1, "処理行事を選択します。");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(111, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "対象者：";
            this.toolTip1.SetToolTip(this.label2, "・表示対象者を選択します。\r\n・クリックにより選択/解除します。\r\n");
            // 
            // 対象者LB
            // 
            this.対象者LB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.対象者LB.FormattingEnabled = true;
            this.対象者LB.ItemHeight = 12;
            this.対象者LB.Location = new System.Drawing.Point(156, 26);
            this.対象者LB.Name = "対象者LB";
            this.対象者LB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.対象者LB.Size = new System.Drawing.Size(162, 256);
            this.対象者LB.TabIndex = 5;
            this.toolTip1.SetToolTip(this.対象者LB, "・表示対象者を選択します。\r\n・クリックにより選択/解除します。\r\n");
            this.対象者LB.SelectedIndexChanged += new System.EventHandler(this.対象者LB_SelectedIndexChanged);
            // 
            // 死亡者を除くCB
            // 
            this.死亡者を除くCB.AutoSize = true;
            this.死亡者を除くCB.Location = new System.Drawing.Point(5, 25);
            this.死亡者を除くCB.Name = "死亡者を除くCB";
            this.死亡者を除くCB.Size = new System.Drawing.Size(87, 16);
            this.死亡者を除くCB.TabIndex = 7;
            this.死亡者を除くCB.Text = "死亡者を除く";
            this.toolTip1.SetToolTip(this.死亡者を除くCB, "チェックしますと、死亡者を除きます。");
            this.死亡者を除くCB.UseVisualStyleBackColor = true;
            this.死亡者を除くCB.CheckedChanged += new System.EventHandler(this.誕生日死亡者を除くCB_CheckedChanged);
            // 
            // 誕生日上限年齢L
            // 
            this.誕生日上限年齢L.AutoSize = true;
            this.誕生日上限年齢L.Location = new System.Drawing.Point(8, 135);
            this.誕生日上限年齢L.Name = "誕生日上限年齢L";
            this.誕生日上限年齢L.Size = new System.Drawing.Size(59, 12);
            this.誕生日上限年齢L.TabIndex = 9;
            this.誕生日上限年齢L.Text = "上限年齢：";
            this.toolTip1.SetToolTip(this.誕生日上限年齢L, "誕生日の上限年齢を指定します。");
            // 
            // 誕生日上限年齢NUD
            // 
            this.誕生日上限年齢NUD.Location = new System.Drawing.Point(64, 132);
            this.誕生日上限年齢NUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.誕生日上限年齢NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.誕生日上限年齢NUD.Name = "誕生日上限年齢NUD";
            this.誕生日上限年齢NUD.Size = new System.Drawing.Size(47, 19);
            this.誕生日上限年齢NUD.TabIndex = 11;
            this.誕生日上限年齢NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.誕生日上限年齢NUD, "誕生日の上限年齢を指定します。");
            this.誕生日上限年齢NUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.誕生日上限年齢NUD.ValueChanged += new System.EventHandler(this.誕生日上限年齢NUD_ValueChanged);
            // 
            // 満年齢CB
            // 
            this.満年齢CB.AutoSize = true;
            this.満年齢CB.Location = new System.Drawing.Point(5, 157);
            this.満年齢CB.Name = "満年齢CB";
            this.満年齢CB.Size = new System.Drawing.Size(139, 16);
            this.満年齢CB.TabIndex = 12;
            this.満年齢CB.Text = "七五三を満年齢で計算";
            this.toolTip1.SetToolTip(this.満年齢CB, "チェックしますと、七五三を満年齢で計算します。");
            this.満年齢CB.UseVisualStyleBackColor = true;
            this.満年齢CB.CheckedChanged += new System.EventHandler(this.満年齢CB_CheckedChanged);
            // 
            // 男子三歳祝いCB
            // 
            this.男子三歳祝いCB.AutoSize = true;
            this.男子三歳祝いCB.Location = new System.Drawing.Point(5, 64);
            this.男子三歳祝いCB.Name = "男子三歳祝いCB";
            this.男子三歳祝いCB.Size = new System.Drawing.Size(94, 16);
            this.男子三歳祝いCB.TabIndex = 13;
            this.男子三歳祝いCB.Text = "男子三歳祝い";
            this.toolTip1.SetToolTip(this.男子三歳祝いCB, "チェックしますと、男子の三歳を祝います。");
            this.男子三歳祝いCB.UseVisualStyleBackColor = true;
            this.男子三歳祝いCB.CheckedChanged += new System.EventHandler(this.男子三歳祝いCB_CheckedChanged);
            // 
            // 項目LB
            // 
            this.項目LB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.項目LB.FormattingEnabled = true;
            this.項目LB.ItemHeight = 12;
            this.項目LB.Location = new System.Drawing.Point(2, 50);
            this.項目LB.Name = "項目LB";
            this.項目LB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.項目LB.Size = new System.Drawing.Size(153, 232);
            this.項目LB.TabIndex = 14;
            this.toolTip1.SetToolTip(this.項目LB, "表示する項目を選択します。");
            this.項目LB.SelectedIndexChanged += new System.EventHandler(this.項目LB_SelectedIndexChanged);
            // 
            // 行事CB
            // 
            this.行事CB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.行事CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.行事CB.FormattingEnabled = true;
            this.行事CB.Items.AddRange(new object[] {
            "お七夜",
            "お宮参り",
            "御百日祝い・お食い初め",
            "初正月",
            "誕生日",
            "初節句",
            "七五三",
            "幼稚園・保育園入園",
            "学校入学",
            "成人の日",
            "長寿祝い",
            "忌日・年忌"});
            this.行事CB.Location = new System.Drawing.Point(32, 1);
            this.行事CB.Name = "行事CB";
            this.行事CB.Size = new System.Drawing.Size(144, 20);
            this.行事CB.TabIndex = 15;
            this.toolTip1.SetToolTip(this.行事CB, "処理行事を選択します。");
            this.行事CB.SelectedIndexChanged += new System.EventHandler(this.行事CB_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(182, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 22);
            this.label3.TabIndex = 16;
            this.label3.Text = "(Ctrlキーを押下しながらの\r\nクリックにより選択/解除します)";
            this.toolTip1.SetToolTip(this.label3, "対象者を選択します。");
            // 
            // お宮参り男子L
            // 
            this.お宮参り男子L.AutoSize = true;
            this.お宮参り男子L.Location = new System.Drawing.Point(2, 47);
            this.お宮参り男子L.Name = "お宮参り男子L";
            this.お宮参り男子L.Size = new System.Drawing.Size(45, 12);
            this.お宮参り男子L.TabIndex = 17;
            this.お宮参り男子L.Text = "男の子：";
            this.toolTip1.SetToolTip(this.お宮参り男子L, "男の子のお宮参りの日数を指定します。");
            // 
            // お宮参り女子L
            // 
            this.お宮参り女子L.AutoSize = true;
            this.お宮参り女子L.Location = new System.Drawing.Point(77, 47);
            this.お宮参り女子L.Name = "お宮参り女子L";
            this.お宮参り女子L.Size = new System.Drawing.Size(45, 12);
            this.お宮参り女子L.TabIndex = 19;
            this.お宮参り女子L.Text = "女の子：";
            this.toolTip1.SetToolTip(this.お宮参り女子L, "女の子のお宮参りの日数を指定します。");
            // 
            // お宮参り男の子日数NUD
            // 
            this.お宮参り男の子日数NUD.Location = new System.Drawing.Point(43, 44);
            this.お宮参り男の子日数NUD.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.お宮参り男の子日数NUD.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.お宮参り男の子日数NUD.Name = "お宮参り男の子日数NUD";
            this.お宮参り男の子日数NUD.Size = new System.Drawing.Size(34, 19);
            this.お宮参り男の子日数NUD.TabIndex = 21;
            this.お宮参り男の子日数NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.お宮参り男の子日数NUD, "・男の子のお宮参りの日数を指定します。\r\n・男の子は生後31日,32日が多い。\r\n・30～100を入力します。\r\n");
            this.お宮参り男の子日数NUD.Value = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.お宮参り男の子日数NUD.ValueChanged += new System.EventHandler(this.お宮参り男の子日数NUD_ValueChanged);
            // 
            // お宮参り女の子日数NUD
            // 
            this.お宮参り女の子日数NUD.Location = new System.Drawing.Point(119, 44);
            this.お宮参り女の子日数NUD.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.お宮参り女の子日数NUD.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.お宮参り女の子日数NUD.Name = "お宮参り女の子日数NUD";
            this.お宮参り女の子日数NUD.Size = new System.Drawing.Size(34, 19);
            this.お宮参り女の子日数NUD.TabIndex = 22;
            this.お宮参り女の子日数NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.お宮参り女の子日数NUD, "・女の子のお宮参りの日数を指定します。\r\n・女の子は生後32日や33日が多い。\r\n・30～100を入力します。\r\n");
            this.お宮参り女の子日数NUD.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.お宮参り女の子日数NUD.ValueChanged += new System.EventHandler(this.お宮参り女の子日数NUD_ValueChanged);
            // 
            // 御百日祝い日数CB
            // 
            this.御百日祝い日数CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.御百日祝い日数CB.FormattingEnabled = true;
            this.御百日祝い日数CB.Items.AddRange(new object[] {
            "百日目",
            "百十日目",
            "百二十日目"});
            this.御百日祝い日数CB.Location = new System.Drawing.Point(7, 109);
            this.御百日祝い日数CB.Name = "御百日祝い日数CB";
            this.御百日祝い日数CB.Size = new System.Drawing.Size(107, 20);
            this.御百日祝い日数CB.TabIndex = 23;
            this.toolTip1.SetToolTip(this.御百日祝い日数CB, "・子供が一生、食べ物に困らないように願い赤ちゃんに食べ物を食べさせる儀式が「お食い初め（おくいぞめ）」\r\n・百日目に行なうのが一般的です。地方によって百十日目、百二十日目などに祝うところもあります。\r\n・「百日（ももか）の祝い」,「歯がため」,「真魚（まな）始め」,「箸揃え」,「箸祝い」ともいわれます。");
            this.御百日祝い日数CB.SelectedIndexChanged += new System.EventHandler(this.御百日祝い日数CB_SelectedIndexChanged);
            // 
            // 成人の日指定CB
            // 
            this.成人の日指定CB.AutoSize = true;
            this.成人の日指定CB.Location = new System.Drawing.Point(5, 179);
            this.成人の日指定CB.Name = "成人の日指定CB";
            this.成人の日指定CB.Size = new System.Drawing.Size(60, 16);
            this.成人の日指定CB.TabIndex = 24;
            this.成人の日指定CB.Text = "指定日";
            this.toolTip1.SetToolTip(this.成人の日指定CB, "チェックしますと、「成人の日」を指定します。");
            this.成人の日指定CB.UseVisualStyleBackColor = true;
            this.成人の日指定CB.CheckedChanged += new System.EventHandler(this.成人の日指定CB_CheckedChanged);
            // 
            // 指定成人の月L
            // 
            this.指定成人の月L.AutoSize = true;
            this.指定成人の月L.Location = new System.Drawing.Point(65, 180);
            this.指定成人の月L.Name = "指定成人の月L";
            this.指定成人の月L.Size = new System.Drawing.Size(23, 12);
            this.指定成人の月L.TabIndex = 25;
            this.指定成人の月L.Text = "月：";
            this.toolTip1.SetToolTip(this.指定成人の月L, "「成人の日」の月を指定します。");
            // 
            // 指定成人の月NUD
            // 
            this.指定成人の月NUD.Location = new System.Drawing.Point(85, 178);
            this.指定成人の月NUD.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.指定成人の月NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.指定成人の月NUD.Name = "指定成人の月NUD";
            this.指定成人の月NUD.Size = new System.Drawing.Size(34, 19);
            this.指定成人の月NUD.TabIndex = 26;
            this.指定成人の月NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.指定成人の月NUD, "「成人の日」の月を指定します。");
            this.指定成人の月NUD.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.指定成人の月NUD.ValueChanged += new System.EventHandler(this.指定成人の月NUD_ValueChanged);
            // 
            // 指定成人の日NUD
            // 
            this.指定成人の日NUD.Location = new System.Drawing.Point(85, 197);
            this.指定成人の日NUD.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.指定成人の日NUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.指定成人の日NUD.Name = "指定成人の日NUD";
            this.指定成人の日NUD.Size = new System.Drawing.Size(34, 19);
            this.指定成人の日NUD.TabIndex = 27;
            this.指定成人の日NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.指定成人の日NUD, "「成人の日」の日を指定します。\r\n");
            this.指定成人の日NUD.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.指定成人の日NUD.ValueChanged += new System.EventHandler(this.指定成人の日NUD_ValueChanged);
            // 
            // 指定成人の日L
            // 
            this.指定成人の日L.AutoSize = true;
            this.指定成人の日L.Location = new System.Drawing.Point(65, 199);
            this.指定成人の日L.Name = "指定成人の日L";
            this.指定成人の日L.Size = new System.Drawing.Size(23, 12);
            this.指定成人の日L.TabIndex = 28;
            this.指定成人の日L.Text = "日：";
            this.toolTip1.SetToolTip(this.指定成人の日L, "「成人の日」の日を指定します。\r\n");
            // 
            // 対象条件
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 286);
            this.Controls.Add(this.指定成人の日NUD);
            this.Controls.Add(this.指定成人の日L);
            this.Controls.Add(this.指定成人の月NUD);
            this.Controls.Add(this.指定成人の月L);
            this.Controls.Add(this.成人の日指定CB);
            this.Controls.Add(this.男子三歳祝いCB);
            this.Controls.Add(this.満年齢CB);
            this.Controls.Add(this.誕生日上限年齢NUD);
            this.Controls.Add(this.誕生日上限年齢L);
            this.Controls.Add(this.御百日祝い日数CB);
            this.Controls.Add(this.お宮参り女の子日数NUD);
            this.Controls.Add(this.お宮参り男の子日数NUD);
            this.Controls.Add(this.お宮参り女子L);
            this.Controls.Add(this.お宮参り男子L);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.行事CB);
            this.Controls.Add(this.項目LB);
            this.Controls.Add(this.死亡者を除くCB);
            this.Controls.Add(this.対象者LB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "対象条件";
            this.Text = "対象条件";
            this.toolTip1.SetToolTip(this, "行事照会の項目毎の対象者と、選択条件を指定します。");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.対象条件_FormClosed);
            this.Load += new System.EventHandler(this.対象条件_Load);
            this.Resize += new System.EventHandler(this.対象条件_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.誕生日上限年齢NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.お宮参り男の子日数NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.お宮参り女の子日数NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.指定成人の月NUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.指定成人の日NUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox 対象者LB;
        private System.Windows.Forms.CheckBox 死亡者を除くCB;
        private System.Windows.Forms.Label 誕生日上限年齢L;
        private System.Windows.Forms.NumericUpDown 誕生日上限年齢NUD;
        private System.Windows.Forms.CheckBox 満年齢CB;
        private System.Windows.Forms.CheckBox 男子三歳祝いCB;
        private System.Windows.Forms.ListBox 項目LB;
        private System.Windows.Forms.ComboBox 行事CB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label お宮参り男子L;
        private System.Windows.Forms.Label お宮参り女子L;
        private System.Windows.Forms.NumericUpDown お宮参り男の子日数NUD;
        private System.Windows.Forms.NumericUpDown お宮参り女の子日数NUD;
        private System.Windows.Forms.ComboBox 御百日祝い日数CB;
        private System.Windows.Forms.CheckBox 成人の日指定CB;
        private System.Windows.Forms.Label 指定成人の月L;
        private System.Windows.Forms.NumericUpDown 指定成人の月NUD;
        private System.Windows.Forms.NumericUpDown 指定成人の日NUD;
        private System.Windows.Forms.Label 指定成人の日L;
    }
}
