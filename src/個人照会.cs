/*
 * Shows one person chosen from l.al_PERSONAL, with their own details and three tables of spouses,
 * children and parents, all found by scanning the records in l.al_CHILD. set_個人名CB fills the name
 * combo, filtered by the prefix in s_個人_name and sorted, and keeps s_al_個人名 parallel to the combo
 * items so a selected index leads back to a position in l.al_PERSONAL. Selecting an entry stores
 * its name and suffix and invalidates the form; Paint then calls set_個人照会, which rebuilds
 * s_al_伴侶照会, s_al_子供照会, s_al_父母照会 and the three ListViews. The clipboard button exports those
 * lists as they stood after the last rebuild, and the two checkboxes write their state into flags
 * on l before rebuilding.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.Diagnostics;

namespace 家系
{
    public partial class 個人照会 : Form
    {

        /// <summary>
        /// The size the form has when Load runs; 個人照会_Resize never lets the form get smaller than
        /// this.
        /// </summary>
        public int sc_Width_Min;
        public int sc_Height_Min;

        /// <summary>
        /// Set to this instance in 個人照会_Load.
        /// </summary>
        public static 個人照会 s_Form_個人照会;

        /// <summary>
        /// Does two jobs. While the user types, it is the prefix that set_個人名CB filters by. After a
        /// selection, it holds the selected person's full name, and together with s_個人_suffix it
        /// picks which entry is reselected.
        /// </summary>
        public string s_個人_name = "";  // 個人名
        public int s_個人_suffix = 0;   // 添字 

        /// <summary>
        /// Holds one QUEUE per combo item, at the same index. STR[0] is the name, INT[0] the suffix
        /// and INT[1] the person's index in l.al_PERSONAL.
        /// </summary>
        public ArrayList s_al_個人名 = new ArrayList();   // 個人名
        /// <summary>
        /// This list and the next two are rebuilt by set_個人照会 and read again by クリップポートB_Click.
        /// </summary>
        public ArrayList s_al_伴侶照会 = new ArrayList();
        public ArrayList s_al_子供照会 = new ArrayList();
        public ArrayList s_al_父母照会 = new ArrayList();


        public 個人照会()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Setting the checkboxes here fires their CheckedChanged handlers. Those write the same
        /// values back to l and return early, because the combo has no selection yet.
        /// </summary>
        private void 個人照会_Load(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            s_Form_個人照会 = this;

            // The owner is the main form, and the other handlers reach that form through the same
            // static reference.
            this.Owner = myRoots.s_Form_家系図;

            // The size is recorded after InitializeComponent, so the designer size becomes the
            // minimum.
            sc_Width_Min = Width;
            sc_Height_Min = Height;

            読みCB.Checked = l.b_読み;
            和暦表示CB.Checked = l.b_和暦表示;

            // A caller may already have put a name and suffix in s_個人_name and s_個人_suffix. If so,
            // they act as the filter and the preselection here.
            set_個人名CB();

        }
        private void 個人照会_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the main form's reference, so it no longer points at this closed form.
            myRoots.s_Form_家系図.s_個人照会 = null;

        }

        /// <summary>
        /// Snaps the form back to the minimum whenever a resize makes it smaller.
        /// </summary>
        private void 個人照会_Resize(object sender, EventArgs e)
        {

            if (Width < sc_Width_Min) Width = sc_Width_Min;
            if (Height < sc_Height_Min) Height = sc_Height_Min;
        }

        /// <summary>
        /// Rebuilds the combo items and s_al_個人名 from l.al_PERSONAL. Only names that start with
        /// s_個人_name are kept, in ascending String.Compare order. The entry whose name and suffix
        /// exactly match s_個人_name and s_個人_suffix is reselected, or none at all.
        /// </summary>
        public void set_個人名CB()
        {
            int i, j;
            string str;

            Program.L l = Program.L.GetInstance();

            // If this changes the checkbox, 和暦表示CB_CheckedChanged runs before the list is rebuilt.
            和暦表示CB.Checked = l.b_和暦表示;

            // Both lists are cleared together so that their indexes stay parallel.
            個人名CB.Items.Clear();
            s_al_個人名.Clear();
            i = 0;

            // 照会したい個人ﾒﾝﾊﾞｰに絞り込む
            foreach (Program.PERSONAL per in l.al_PERSONAL)
            {
                // 昇順で登録する
                if (s_個人_name != "")
                {
                    // A name shorter than the prefix cannot start with it. This test also keeps
                    // the Substring below from going out of range. i is still advanced, because it
                    // must track the position in l.al_PERSONAL.
                    if (s_個人_name.Length > per.p.name.Length)
                    {
                        i++; continue;
                    }
                    // Prefix test. For example, the prefix "山" keeps "山田" and drops "田山".
                    if (s_個人_name != per.p.name.Substring(0, s_個人_name.Length))
                    {
                        i++; continue;
                    }
                }

                // INT[1] stores i, this person's position in l.al_PERSONAL, which set_個人照会 and the
                // selection handlers use to find the person again.
                Program.QUEUE q = new Program.QUEUE();
                q.STR[0] = per.p.name;
                q.INT[0] = per.p.suffix;
                q.INT[1] = i;

                if (s_al_個人名.Count == 0)
                {
                    s_al_個人名.Add(q);
                    i++;
                    continue;
                }

                // 挿入場所を決める
                j = 0;
                // Insertion sort. The new entry goes in front of the first entry whose name is
                // greater, or at the end when none is. For example, inserting B into [A, C] stops
                // at C and inserts at 1, while inserting D appends. Equal names never compare
                // greater, so they keep their l.al_PERSONAL order. Changing the list inside
                // foreach is allowed only because each change is followed at once by break.
                foreach (Program.QUEUE q2 in s_al_個人名)
                {
                    if (String.Compare(q2.STR[0], q.STR[0]) > 0)
                    {
                        s_al_個人名.Insert(j, q);
                        break;
                    }
                    j++;
                    // After the last existing entry has been compared without an insert, the new
                    // entry is appended.
                    if (j == s_al_個人名.Count)
                    {
                        s_al_個人名.Add(q);
                        break;
                    }

                }
                i++;
            }

            // j stays -1 unless an exact match turns up, and then the combo is left with no
            // selection.
            i = 0;
            j = -1;
            foreach (Program.QUEUE q in s_al_個人名)
            {
                // The display text is built from the l.al_PERSONAL record that INT[1] points to. A
                // non-zero suffix is shown as "(n)" and the reading as "(…)", the reading only
                // when the l.b_読み flag is on.
                Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[q.INT[1]];

                str = p.p.name;
                if (p.p.suffix != 0) str += "(" + Convert.ToString(p.p.suffix) + ")";
                if (l.b_読み == true && p.reading != "") str += "(" + p.reading + ")";

                個人名CB.Items.Add(str);

                // Both name and suffix must match, because the same name can belong to several
                // people whose suffixes differ.
                if (q.STR[0].Length == s_個人_name.Length && q.STR[0] == s_個人_name && p.p.suffix == s_個人_suffix)
                    j = i;


                i++;
            }
            // When this changes the index, 個人名CB_SelectedIndexChanged stores the selection and
            // invalidates the form.
            個人名CB.SelectedIndex = j;
        }


        /// <summary>
        /// Every repaint rebuilds all three tables from the shared data, so they always reflect the
        /// current l.al_PERSONAL and l.al_CHILD.
        /// </summary>
        private void 個人照会_Paint(object sender, PaintEventArgs e)
        {
            if (個人名CB.SelectedIndex == -1) return;
            set_個人照会();
        }

        /// <summary>
        /// Fills 個人TB, then the spouse, child and parent lists, and then the ListViews from those
        /// lists. The lists are left filled for クリップポートB_Click to use.
        /// </summary>
        private void set_個人照会()
        {
            int i, j;
            string str, str2, str3;
            ListViewItem li;
            ColumnHeader ch;

            Program.DATE_CNV dt = new Program.DATE_CNV();
            Program.DATE_CNV dt2 = new Program.DATE_CNV();

            Program.L l = Program.L.GetInstance();

            if (個人名CB.SelectedIndex == -1) return;

            // The selected index maps through s_al_個人名 to the person's record in l.al_PERSONAL.
            Program.QUEUE xq = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            Program.PERSONAL per = (Program.PERSONAL)l.al_PERSONAL[xq.INT[1]];

            // 個人デーダ
            str = per.sex;
            if (per.reading != "") str += "　" + per.reading;

            // Birth and death dates are shown only when their MOJI text is non-empty, in the
            // WAREKI or the MOJI form depending on l.b_和暦表示. An age of -1 and an empty remark are
            // left out.
            if (l.b_和暦表示 == true)
            {
                if (per.birthday.MOJI != "") str += "　誕生日(" + per.birthday.WAREKI + ")";
                if (per.deathday.MOJI != "") str += "　死亡日(" + per.deathday.WAREKI + ")";
            }
            else
            {
                if (per.birthday.MOJI != "") str += "　誕生日(" + per.birthday.MOJI + ")";
                if (per.deathday.MOJI != "") str += "　死亡日(" + per.deathday.MOJI + ")";
            }

            // 満 年齢
            if (per.age != -1) str += "　"+Convert.ToString(per.age ) +"歳";

            // 備考
            if (per.remarks != "") str += "　" + per.remarks;

            個人TB.Text = str;



            // 伴侶照会
            s_al_伴侶照会.Clear();
            // A person whose sex is "男" is matched on the father side of each l.al_CHILD record
            // and gets the mothers as spouses. Any other value takes the else branch and is
            // matched on the mother side.
            if (per.sex == "男")
            {
                foreach (Program.CHILD cld in l.al_CHILD)
                {
                    // Only records where this person is the father count, and only if a mother is
                    // recorded.
                    if (cld.father.name != per.p.name || cld.father.suffix != per.p.suffix) continue;
                    if (cld.mother.name == "") continue;

                    // i works as a found flag here. A spouse who shares several children is listed
                    // only once, keyed by name and suffix.
                    i = 0;
                    foreach (Program.QUEUE q in s_al_伴侶照会)
                    {
                        if (q.STR[0] == cld.mother.name && q.INT[0] == cld.mother.suffix)
                        {
                            i = 1;
                            break;
                        }
                    }
                    if (i == 1) continue;

                    Program.QUEUE q2 = new Program.QUEUE();
                    // The spouse's full record is found through Program.GET_HUMAN_POS from the
                    // name and suffix.
                    Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.mother.name, cld.mother.suffix)];

                    // Spouse QUEUE layout: STR[0] name, STR[1] age or "" when it is -1,
                    // STR[2]/STR[3] MOJI birth and death dates, STR[4] reading, STR[5] remarks,
                    // STR[6]/STR[7] WAREKI dates.
                    q2.STR[0] = p.p.name;
                    if (p.age == -1)
                    {
                        q2.STR[1] = "";
                    }
                    else q2.STR[1] = Convert.ToString(p.age);
                    q2.STR[2] = p.birthday.MOJI;
                    q2.STR[3] = p.deathday.MOJI;
                    q2.STR[4] = p.reading;
                    q2.STR[5] = p.remarks;
                    q2.STR[6] = p.birthday.WAREKI;
                    q2.STR[7] = p.deathday.WAREKI;

                    // INT[1] is 0 for every spouse entry. That makes the comparison in the
                    // insertion loop below never true, so spouses come out in the order they first
                    // appear in l.al_CHILD.
                    q2.INT[0] = p.p.suffix; // 添え字
                    q2.INT[1] = 0;  // 子供の順序


                    if (s_al_伴侶照会.Count == 0)
                    {
                        s_al_伴侶照会.Add(q2);
                        continue;
                    }

                    // Each new entry is inserted before the first entry with a larger INT[1], or
                    // appended after the last one.
                    i = 0;
                    foreach (Program.QUEUE q in s_al_伴侶照会)
                    {
                        if (q.INT[1] > q2.INT[1])
                        {
                            s_al_伴侶照会.Insert(i, q2);
                            break;
                        }
                        i++;

                        if (i == s_al_伴侶照会.Count)
                        {
                            s_al_伴侶照会.Add(q2);
                            break;
                        }
                    }
                }
            }
            else
            {

                // This mirrors the branch above with the parents swapped: records where this
                // person is the mother, collecting distinct fathers.
                foreach (Program.CHILD cld in l.al_CHILD)
                {
                    if (cld.mother.name != per.p.name || cld.mother.suffix != per.p.suffix) continue;
                    if (cld.father.name == "") continue;

                    i = 0;
                    foreach (Program.QUEUE q in s_al_伴侶照会)
                    {
                        if (q.STR[0] == cld.father.name && q.INT[0] == cld.father.suffix)
                        {
                            i = 1;
                            break;
                        }
                    }
                    if (i == 1) continue;

                    Program.QUEUE q2 = new Program.QUEUE();
                    Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.father.name, cld.father.suffix)];

                    q2.STR[0] = p.p.name;
                    if (p.age == -1)
                    {
                        q2.STR[1] = "";
                    }
                    else q2.STR[1] = Convert.ToString(p.age);
                    q2.STR[2] = p.birthday.MOJI;
                    q2.STR[3] = p.deathday.MOJI;
                    q2.STR[4] = p.reading;
                    q2.STR[5] = p.remarks;
                    q2.STR[6] = p.birthday.WAREKI;
                    q2.STR[7] = p.deathday.WAREKI;

                    q2.INT[0] = p.p.suffix;
                    q2.INT[1] = 0;


                    if (s_al_伴侶照会.Count == 0)
                    {
                        s_al_伴侶照会.Add(q2);
                        continue;
                    }
                    i = 0;
                    foreach (Program.QUEUE q in s_al_伴侶照会)
                    {
                        if (q.INT[1] > q2.INT[1])
                        {
                            s_al_伴侶照会.Insert(i, q2);
                            break;
                        }
                        i++;

                        if (i == s_al_伴侶照会.Count)
                        {
                            s_al_伴侶照会.Add(q2);
                            break;
                        }
                    }

                }
            }



            伴侶照会LV.Items.Clear();

            // The row numbers are left-padded with spaces to the width of the total count. With 12
            // rows, for example, "1" becomes " 1", which lines up the column.
            str2 = Convert.ToString(s_al_伴侶照会.Count);
            i = 0;
            foreach (Program.QUEUE q in s_al_伴侶照会)
            {
                i++;

                str = Convert.ToString(i);

                str3 = "";
                if (str2.Length > str.Length)
                {
                    for (j = 0; j < str2.Length - str.Length; j++)
                        str3 += " ";
                }
                str = str3 + str;


                li =  new ListViewItem(str);

                str = q.STR[0];
                if (q.INT[0] != 0) str += "(" + Convert.ToString(q.INT[0]) + ")";
                // Program.reset_string is applied to the reading before it is shown in brackets
                // after the name and suffix.
                if (l.b_読み == true && q.STR[4] != "") li.SubItems.Add(str + "(" + Program.reset_string(q.STR[4]) + ")");
                else li.SubItems.Add(str);
                li.SubItems.Add(q.STR[1]);
                // The column order here must match the designer's: №, name, age, birth, death,
                // remarks.
                if (l.b_和暦表示 == true)
                {
                    li.SubItems.Add(q.STR[6]);
                    li.SubItems.Add(q.STR[7]);
                }
                else
                {
                    li.SubItems.Add(q.STR[2]);
                    li.SubItems.Add(q.STR[3]);
                }
                li.SubItems.Add(q.STR[5]);

                伴侶照会LV.Items.Add(li);

            }


            // A width of -2 makes each column fit both its header text and its widest item.
            foreach (ColumnHeader xch in 伴侶照会LV.Columns)
            {
                ch = (ColumnHeader)xch;
                ch.Width = -2;
            }


            // 子供照会
            s_al_子供照会.Clear();
            // The same father or mother split as for spouses. Each l.al_CHILD record that names a
            // child becomes one row.
            if (per.sex == "男")
            {
                foreach (Program.CHILD cld in l.al_CHILD)
                {
                    if (cld.father.name != per.p.name || cld.father.suffix != per.p.suffix) continue;
                    if (cld.child.name == "") continue;

                    Program.QUEUE q2 = new Program.QUEUE();

                    // 母親名
                    if (cld.mother.name == "")
                    {
                         // When the other parent is unknown, the row gets an empty name, and
                         // suffix 0 marks it as a separate group.
                         q2.STR[0] = q2.STR[1] = "";

                         q2.INT[0] = 0;
                    }
                    else
                    {
                        Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.mother.name, cld.mother.suffix)];

                        q2.STR[0] = p.p.name;
                        
                        q2.STR[1] = p.reading;

                        q2.INT[0] = p.p.suffix; // 添え字
                    }

                    //  子供の名前（順序）
                    Program.PERSONAL per2 = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.child.name, cld.child.suffix)];
                    // Child QUEUE layout: STR[0]/STR[1] other parent's name and reading, STR[2]
                    // child name, STR[3] reading, STR[4] sex, STR[5] age or "", STR[6]/STR[7] MOJI
                    // dates, STR[8] remarks, STR[9]/STR[10] WAREKI dates. INT[0] is the other
                    // parent's suffix, INT[1] the child's suffix and INT[2] the order number from
                    // the record.
                    q2.STR[2] = per2.p.name;
                    q2.STR[3] = per2.reading;
                    q2.STR[4] = per2.sex;
                    if (per2.age == -1)
                    {
                        q2.STR[5] = "";
                    }
                    else q2.STR[5] = Convert.ToString(per2.age);
                    q2.STR[6] = per2.birthday.MOJI;
                    q2.STR[7] = per2.deathday.MOJI;
                    q2.STR[8] = per2.remarks;
                    q2.STR[9] = per2.birthday.WAREKI;
                    q2.STR[10] = per2.deathday.WAREKI;

                    q2.INT[1] = per2.p.suffix; // 添え字
                    q2.INT[2] = cld.seq;  // 子供の順序


                    // 母親毎にまとめる
                    if (s_al_子供照会.Count == 0) 
                    {
                        s_al_子供照会.Add(q2);
                        continue;
                    }
                    i = 0;
                    foreach (Program.QUEUE q in s_al_子供照会)
                    {
                        // Only rows in the same group are compared. A row with a larger INT[2]
                        // means the new row goes in front of it.
                        if (q.STR[0] == q2.STR[0] && q.INT[0] == q2.INT[0])
                        {
                            if (q.INT[2] > q2.INT[2])
                            {
                                s_al_子供照会.Insert(i, q2);
                                break;
                            }
                            else if (q.INT[2] == q2.INT[2])
                            {
                                // On an equal INT[2], the birthday decides, but only when both
                                // rows have one. Otherwise the new row goes after the existing
                                // one.
                                if (q.STR[6] != "" && q2.STR[6] != "")
                                {
                                    // INP_DATE_CHECK parses MOJI. The assertions expect it to
                                    // return null, which DATE depends on before the comparison.
                                    dt.MOJI = q.STR[6];
                                    str = dt.INP_DATE_CHECK();
                                    Debug.Assert(str == null);
                                    dt2.MOJI = q2.STR[6];
                                    str = dt2.INP_DATE_CHECK();
                                    Debug.Assert(str == null);

                                    if (dt.DATE > dt2.DATE)
                                    {
                                        s_al_子供照会.Insert(i, q2);
                                        break;
                                    }
                                }
                            }
                        }
                        // At the end of the list the new row is appended, which also starts a new
                        // group when no row matched.
                        i++;

                        if (i == s_al_子供照会.Count)
                        {
                            s_al_子供照会.Add(q2);
                            break;
                        }
                        // q is the last row of the matching group when the next row q3 belongs to
                        // another group, so the new row is inserted there. For example, with [A
                        // seq1, A seq3, B seq1], a new A seq5 goes to index 2, in front of B,
                        // while a new A seq2 goes to index 1.
                        Program.QUEUE q3 = (Program.QUEUE)s_al_子供照会[i];
                        if (q.STR[0] == q2.STR[0] && q.INT[0] == q2.INT[0] && (q3.STR[0] != q2.STR[0] || q3.INT[0] != q2.INT[0]))
                        {
                            s_al_子供照会.Insert(i, q2);
                            break;
                        }


                    }

                }
            }
            else
            {

                // Mirror of the father branch: records where this person is the mother, grouped by
                // father.
                foreach (Program.CHILD cld in l.al_CHILD)
                {
                    if (cld.mother.name != per.p.name || cld.mother.suffix != per.p.suffix) continue;
                    if (cld.child.name == "") continue;

                    Program.QUEUE q2 = new Program.QUEUE();

                    // 父親名
                    if (cld.father.name == "")
                    {
                        q2.STR[0] = q2.STR[1] = "";

                        q2.INT[0] = 0;
                    }
                    else
                    {
                        Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.father.name, cld.father.suffix)];

                        q2.STR[0] = p.p.name;

                        q2.STR[1] = p.reading;

                        q2.INT[0] = p.p.suffix; // 添え字
                    }

                    //  子供の名前（順序）
                    Program.PERSONAL per2 = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.child.name, cld.child.suffix)];
                    q2.STR[2] = per2.p.name;
                    q2.STR[3] = per2.reading;
                    q2.STR[4] = per2.sex;
                    if (per2.age == -1)
                    {
                        q2.STR[5] = "";
                    }
                    else q2.STR[5] = Convert.ToString(per2.age);
                    q2.STR[6] = per2.birthday.MOJI;
                    q2.STR[7] = per2.deathday.MOJI;
                    q2.STR[8] = per2.remarks;
                    q2.STR[9] = per2.birthday.WAREKI;
                    q2.STR[10] = per2.deathday.WAREKI;

                    q2.INT[1] = per2.p.suffix; // 添え字
                    q2.INT[2] = cld.seq;  // 子供の順序



                    // 父親毎にまとめる
                    if (s_al_子供照会.Count == 0)
                    {
                        s_al_子供照会.Add(q2);
                        continue;
                    }
                    i = 0;
                    foreach (Program.QUEUE q in s_al_子供照会)
                    {
                        if (q.STR[0] == q2.STR[0] && q.INT[0] == q2.INT[0])
                        {
                            if (q.INT[2] > q2.INT[2])
                            {
                                s_al_子供照会.Insert(i, q2);
                                break;
                            }
                            else if (q.INT[2] == q2.INT[2])
                            {
                                if (q.STR[6] != "" && q2.STR[6] != "")
                                {
                                    dt.MOJI = q.STR[6];
                                    str = dt.INP_DATE_CHECK();
                                    Debug.Assert(str == null);
                                    dt2.MOJI = q2.STR[6];
                                    str = dt2.INP_DATE_CHECK();
                                    Debug.Assert(str == null);

                                    if (dt.DATE > dt2.DATE)
                                    {
                                        s_al_子供照会.Insert(i, q2);
                                        break;
                                    }
                                }
                            }
                        }

                        i++;

                        if (i == s_al_子供照会.Count)
                        {
                            s_al_子供照会.Add(q2);
                            break;
                        }

                        Program.QUEUE q3 = (Program.QUEUE)s_al_子供照会[i];
                        if (q.STR[0] == q2.STR[0] && q.INT[0] == q2.INT[0] && (q3.STR[0] != q2.STR[0] || q3.INT[0] != q2.INT[0]))
                        {
                            s_al_子供照会.Insert(i, q2);
                            break;
                        }

                    }

                }
            }

            子供照会LV.Items.Clear();

            str2 = Convert.ToString(s_al_子供照会.Count);
            i = 0;
            foreach (Program.QUEUE q in s_al_子供照会)
            {
                i++;

                str = Convert.ToString(i);
                str3 = "";
                if (str2.Length > str.Length)
                {
                    for (j = 0; j < str2.Length - str.Length; j++)
                        str3 += " ";
                }
                str = str3 + str;

                li = new ListViewItem(str);

                str = q.STR[0];
                if (q.INT[0] != 0) str += "(" + Convert.ToString(q.INT[0]) + ")";
                // The other parent's reading follows l.b_読み.
                if (l.b_読み == true && q.STR[1] != "") li.SubItems.Add(str + "(" + Program.reset_string(q.STR[1]) + ")");
                else li.SubItems.Add(str);


                str = q.STR[2];
                if (q.INT[1] != 0) str += "(" + Convert.ToString(q.INT[1]) + ")";
                // The child's reading follows 読みCB.Checked, which 読みCB_CheckedChanged keeps equal
                // to l.b_読み.
                if (読みCB.Checked == true && q.STR[3] != "") li.SubItems.Add(str + "(" + Program.reset_string(q.STR[3]) + ")");
                else li.SubItems.Add(str);


                li.SubItems.Add(q.STR[4]);
                li.SubItems.Add(q.STR[5]);
                if (l.b_和暦表示 == true)
                {
                    li.SubItems.Add(q.STR[9]);
                    li.SubItems.Add(q.STR[10]);
                }
                else
                {
                    li.SubItems.Add(q.STR[6]);
                    li.SubItems.Add(q.STR[7]);
                }

                li.SubItems.Add(q.STR[8]);

                子供照会LV.Items.Add(li);

            }

            foreach (ColumnHeader xch in 子供照会LV.Columns)
            {
                ch = (ColumnHeader)xch;
                ch.Width = -2;
            }

            // 父母照会
            s_al_父母照会.Clear();
            // First pass: each l.al_CHILD record that names this person as child with both parents
            // gives two rows, father then mother. Parent QUEUE layout: STR[0] name, STR[1]
            // reading, STR[2] age or "", STR[3]/STR[4] MOJI dates, STR[5] remarks, STR[6]/STR[7]
            // WAREKI dates, INT[0] suffix.
            foreach (Program.CHILD cld in l.al_CHILD)
            {
                if (cld.child.name != per.p.name || cld.child.suffix != per.p.suffix) continue;
                if (cld.father.name == "") continue;
                if (cld.mother.name == "") continue;

                Program.QUEUE q2 = new Program.QUEUE();
                Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.father.name, cld.father.suffix)];

                q2.STR[0] = p.p.name;
                q2.STR[1] = p.reading;
                if (p.age == -1)
                {
                    q2.STR[2] = "";
                }
                else q2.STR[2] = Convert.ToString(p.age);
                q2.STR[3] = p.birthday.MOJI;
                q2.STR[4] = p.deathday.MOJI;
                q2.STR[5] = p.remarks;
                q2.STR[6] = p.birthday.WAREKI;
                q2.STR[7] = p.deathday.WAREKI;

                q2.INT[0] = p.p.suffix; // 添え字

                s_al_父母照会.Add(q2);

                q2 = new Program.QUEUE();
                p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.mother.name, cld.mother.suffix)];

                q2.STR[0] = p.p.name;
                q2.STR[1] = p.reading;
                if (p.age == -1)
                {
                    q2.STR[2] = "";
                }
                else q2.STR[2] = Convert.ToString(p.age);
                q2.STR[3] = p.birthday.MOJI;
                q2.STR[4] = p.deathday.MOJI;
                q2.STR[5] = p.remarks;
                q2.STR[6] = p.birthday.WAREKI;
                q2.STR[7] = p.deathday.WAREKI;

                q2.INT[0] = p.p.suffix; // 添え字

                s_al_父母照会.Add(q2);
            }

            // 片親のみの場合
            foreach (Program.CHILD cld in l.al_CHILD)
            {
                // Second pass: records with only one parent are added after all the full pairs,
                // one row each.
                if (cld.child.name != per.p.name || cld.child.suffix != per.p.suffix) continue;
                // Records with both parents were already handled in the first pass and are skipped
                // here.
                if (cld.father.name != "" && cld.mother.name != "") continue;

                if (cld.father.name != "")
                {
                    Program.QUEUE q2 = new Program.QUEUE();
                    Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.father.name, cld.father.suffix)];

                    q2.STR[0] = p.p.name;
                    q2.STR[1] = p.reading;
                    if (p.age == -1)
                    {
                        q2.STR[2] = "";
                    }
                    else q2.STR[2] = Convert.ToString(p.age);
                    q2.STR[3] = p.birthday.MOJI;
                    q2.STR[4] = p.deathday.MOJI;
                    q2.STR[5] = p.remarks;
                    q2.STR[6] = p.birthday.WAREKI;
                    q2.STR[7] = p.deathday.WAREKI;

                    q2.INT[0] = p.p.suffix; // 添え字

                    s_al_父母照会.Add(q2);



                }
                if (cld.mother.name != "")
                {
                    Program.QUEUE q2 = new Program.QUEUE();
                    Program.PERSONAL p = (Program.PERSONAL)l.al_PERSONAL[Program.GET_HUMAN_POS(cld.mother.name, cld.mother.suffix)];

                    q2.STR[0] = p.p.name;
                    q2.STR[1] = p.reading;
                    if (p.age == -1)
                    {
                        q2.STR[2] = "";
                    }
                    else q2.STR[2] = Convert.ToString(p.age);
                    q2.STR[3] = p.birthday.MOJI;
                    q2.STR[4] = p.deathday.MOJI;
                    q2.STR[5] = p.remarks;
                    q2.STR[6] = p.birthday.WAREKI;
                    q2.STR[7] = p.deathday.WAREKI;

                    q2.INT[0] = p.p.suffix; // 添え字

                    s_al_父母照会.Add(q2);

                }
            }
            

            父母照会LV.Items.Clear();

            str2 = Convert.ToString(s_al_父母照会.Count);
            i = 0;
            foreach (Program.QUEUE q in s_al_父母照会)
            {
                i++;
                str = Convert.ToString(i);

                str3 = "";
                if (str2.Length > str.Length)
                {
                    for (j = 0; j < str2.Length - str.Length; j++)
                        str3 += " ";
                }
                str = str3 + str;

                li = new ListViewItem(str);

                str = q.STR[0];
                if (q.INT[0] != 0) str += "(" + Convert.ToString(q.INT[0]) + ")";
                if (l.b_読み == true && q.STR[1] != "") li.SubItems.Add(str + "(" + Program.reset_string(q.STR[1]) + ")");
                else li.SubItems.Add(str);
                li.SubItems.Add(q.STR[2]);
                if (l.b_和暦表示 == true)
                {
                    li.SubItems.Add(q.STR[6]);
                    li.SubItems.Add(q.STR[7]);
                }
                else
                {
                    li.SubItems.Add(q.STR[3]);
                    li.SubItems.Add(q.STR[4]);
                }
                li.SubItems.Add(q.STR[5]);

                父母照会LV.Items.Add(li);

            }

            foreach (ColumnHeader xch in 父母照会LV.Columns)
            {
                ch = (ColumnHeader)xch;
                ch.Width = -2;
            }


        }

        /// <summary>
        /// Stores the chosen person's name and suffix, so a later set_個人名CB reselects the same
        /// person. Invalidate leads to Paint, which calls set_個人照会.
        /// </summary>
        private void 個人名CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            if (個人名CB.SelectedIndex == -1) return;
            Program.QUEUE q = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            Program.PERSONAL per = (Program.PERSONAL)l.al_PERSONAL[q.INT[1]];
            s_個人_name = per.p.name;
            s_個人_suffix = per.p.suffix;

            this.Invalidate();
        }

        /// <summary>
        /// Does the same as the SelectedIndexChanged handler, but also runs when the text changes
        /// while an entry stays selected.
        /// </summary>
        private void 個人名CB_TextChanged(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            if (個人名CB.SelectedIndex == -1) return;
            Program.QUEUE q = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            Program.PERSONAL per = (Program.PERSONAL)l.al_PERSONAL[q.INT[1]];
            s_個人_name = per.p.name;
            s_個人_suffix = per.p.suffix;

            this.Invalidate();
        }

        /// <summary>
        /// Runs only on typing. The typed text becomes the prefix filter, and the combo list is
        /// rebuilt to the matching names.
        /// </summary>
        private void 個人名CB_TextUpdate(object sender, EventArgs e)
        {


            s_個人_name = 個人名CB.Text;
            set_個人名CB();

            // Rebuilding the items can move the caret, so it is put back at the end of the text
            // for continued typing.
            個人名CB.SelectionStart = 個人名CB.Text.Length;  // カーソルを末尾に移動する

        }

        /// <summary>
        /// Stores the flag in l, then rebuilds the combo texts and the tables so that readings
        /// appear or disappear.
        /// </summary>
        private void 読みCB_CheckedChanged(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            l.b_読み = 読みCB.Checked;
            // With no selection, the flag is still stored, but nothing is rebuilt until a person
            // is chosen.
            if (個人名CB.SelectedIndex == -1) return;
            set_個人名CB();
            set_個人照会();
        }

        /// <summary>
        /// Stores the calendar flag in l and rebuilds this form. It then asks the other forms held
        /// by myRoots.s_Form_家系図 to redraw, each only when that reference is non-null.
        /// </summary>
        private void 和暦表示CB_CheckedChanged(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            l.b_和暦表示 = 和暦表示CB.Checked;
            // This early return also skips the refresh of the other forms and the main drawing
            // when nothing is selected here.
            if (個人名CB.SelectedIndex == -1) return;
            set_個人名CB();
            set_個人照会();

            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();

            if (myRoots.s_Form_家系図.s_表示条件 != null) myRoots.s_Form_家系図.s_表示条件.Invalidate();

            if (myRoots.s_Form_家系図.s_血統照会 != null) myRoots.s_Form_家系図.s_血統照会.set_親等照会LV();

            // The main form is redrawn last, after the dependent forms have refreshed.
            myRoots.s_Form_家系図.Draw();

        }

        /// <summary>
        /// Builds tab-separated text with CRLF row ends. A spreadsheet paste splits it into cells
        /// and rows. The text has the person's row, then the spouse, child and parent tables, with
        /// a blank line before each table. It uses the lists filled by the last set_個人照会.
        /// </summary>
        private void クリップポートB_Click(object sender, EventArgs e)
        {
            int i;
            string str, str2;
            Program.L l = Program.L.GetInstance();

            if (個人名CB.SelectedIndex == -1) return;

            // The person's row has the header and a single data row. Age is written with "歳", or
            // as an empty cell when it is -1, so the columns stay aligned.
            str = "主人公\t誕生日\t満年齢\t死亡日\t備考\r\n";

            Program.QUEUE q = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            Program.PERSONAL per = (Program.PERSONAL)l.al_PERSONAL[q.INT[1]];
            // 主人公
            str2 = q.STR[0];
            if (per.p.suffix != 0) str2 += "(" + Convert.ToString(per.p.suffix) + ")";
            if (l.b_読み == true && per.reading != "") str2 += "(" + per.reading + ")";

            // 誕生日、年齢、死亡日、備考

            str += str2;
            if (l.b_和暦表示 == true) str += "\t" + per.birthday.WAREKI;
            else str += "\t" + per.birthday.MOJI;
            if (per.age != -1) str += "\t" + Convert.ToString(per.age) + "歳";
            else str += "\t";
            if (l.b_和暦表示 == true) str += "\t" + per.deathday.WAREKI;
            else str += "\t" + per.deathday.MOJI;
            str += "\t" + per.remarks;
            str += "\r\n";


            str += "\r\n";  // 空行

            // Row numbers restart at 1 for each table and are written without the padding used in
            // the ListViews.
            i = 0;
            // 伴侶照会
            str += "NO\t伴侶名\t満年齢\t誕生日\t死亡日\t備考\r\n";
            foreach (Program.QUEUE q2 in s_al_伴侶照会)
            {
                i++;
                str += Convert.ToString(i);

                q = q2;

                str2 = q.STR[0];
                if (q.INT[0] != 0) str2 += "(" + Convert.ToString(q.INT[0]) + ")";
                if (l.b_読み == true && q.STR[4] != "") str2 += "(" + Program.reset_string(q.STR[4]) + ")";

                str += "\t" + str2;
                str += "\t" + q.STR[1];

                if (l.b_和暦表示 == true)
                {
                    str += "\t" + q.STR[6];
                    str += "\t" + q.STR[7];
                }
                else
                {
                    str += "\t" + q.STR[2];
                    str += "\t" + q.STR[3];
                }

                str += "\t" + q.STR[5];

                str += "\r\n";

            }

            str += "\r\n";  // 空行


            i = 0;
            // 子供照会
            str += "NO\t伴侶名\t子供名\t性別\t満年齢\t誕生日\t死亡日\t備考\r\n";


            // The children table keeps the grouped order from set_個人照会 and writes the other
            // parent's name, then the child's.
            foreach (Program.QUEUE q2 in s_al_子供照会)
            {
                i++;
                str += Convert.ToString(i);

                q = q2;

                str2 =  q.STR[0];
                if (q.INT[0] != 0) str2 += "(" + Convert.ToString(q.INT[0]) + ")";
                if (l.b_読み == true && q.STR[1] != "") str2 += "(" + Program.reset_string(q.STR[1]) + ")";

                str += "\t" + str2;
                str2 =  q.STR[2];
                if (q.INT[1] != 0) str2 += "(" + Convert.ToString(q.INT[1]) + ")";
                if (l.b_読み == true && q.STR[3] != "") str2 += "(" + Program.reset_string(q.STR[3]) + ")";

                str += "\t" + str2;

                str += "\t" + q.STR[4];
                
                str += "\t" + q.STR[5];

                if (l.b_和暦表示 == true)
                {
                    str += "\t" + q.STR[9];
                    str += "\t" + q.STR[10];
                }
                else
                {
                    str += "\t" + q.STR[6];
                    str += "\t" + q.STR[7];
                }

                str += "\t" + q.STR[8];

                str += "\r\n";
                
            }

            str += "\r\n";  // 空行

            i = 0;
            // 父母照会
            str += "NO\t父母名\t満年齢\t誕生日\t死亡日\t備考\r\n";
            foreach (Program.QUEUE q2 in s_al_父母照会)
            {
                i++;
                str += Convert.ToString(i);

                q = q2;

                str2 = q.STR[0];
                if (q.INT[0] != 0) str2 += "(" + Convert.ToString(q.INT[0]) + ")";
                if (l.b_読み == true && q.STR[1] != "") str2 += "(" + Program.reset_string(q.STR[1]) + ")";

                str += "\t" + str2;

                str += "\t" + q.STR[2];

                if (l.b_和暦表示 == true)
                {
                    str += "\t" + q.STR[6];
                    str += "\t" + q.STR[7];
                }
                else
                {
                    str += "\t" + q.STR[3];
                    str += "\t" + q.STR[4];
                }

                str += "\t" + q.STR[5];

                str += "\r\n";
                
            }



            // Passing true asks the clipboard to keep the text after this application exits.
            Clipboard.SetDataObject(str,true);

        }


    }
}
