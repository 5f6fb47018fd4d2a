/*
 * Looks up family relations in the shared l.al_CHILD rows; each row holds a child, father, mother,
 * seq and blood_relation. People are identified by name plus suffix in l.al_PERSONAL, and set_NAME
 * splits that key out of a cell value. The Set_expand_ methods return parents or children as lists
 * of positions. The GET_ methods build KINSHIP lists whose kinship is one more than that of the
 * starting person or parents. Each method that fills a list clears its ArrayList first.
 */
using System;
using System.Collections;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// 氏名を NAME に設定する（末尾の「(n)」は同名の者を区別する添え字）
        /// 戻り値：null（正常）、エラー文字列
        /// </summary>
        public static string set_NAME(string s, ref NAME n)
        {
            int pos;

            // org_name keeps the cell text as given, while name and suffix form the lookup key
            // used in every comparison below.
            n.org_name = s;
            n.name = Omit_space(s);
            n.suffix = 0;
            if (n.name.EndsWith(")"))
            {
                // Example: "A(2)" gives name "A" and suffix 2. "A()" fails conversion, "A(0)" is
                // rejected, and a name ending in ")" with no "(" keeps its ")" with suffix 0.
                pos = n.name.LastIndexOf("(");
                if (pos != -1)
                {
                    try
                    {
                        n.suffix = Convert.ToInt32(n.name.Substring(pos + 1, n.name.Length - pos - 2));
                    }
                    catch
                    {
                        return "添え字変換エラー";
                    }
                    if (n.suffix < 1) return "添え字1～以外";
                    n.name = n.name.Substring(0, pos);
                }
            }
            // A value that is only a suffix, such as "(1)", leaves no name and is an error; an
            // empty input is accepted with an empty name.
            if (n.name == "" && s != "") return "氏名無し";
            return null;
        }

        /// <summary>
        /// 全角の空白を除き、前後の空白を詰める（日付セルの「yyyy/MM/dd H:mm:ss」の空白は残す）
        /// </summary>
        public static string Omit_space(string s)
        {
            // Full-width spaces are removed everywhere, half-width ones only at the ends.
            return s.Replace("　", "").Trim();
        }

        /// <summary>
        /// 親の一覧（INT[3]：l.al_PERSONAL の位置）
        /// </summary>
        public static void Set_expand_upper(PERSONAL p, ArrayList al)
        {
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                // A person may be the child in several rows; each named parent from every such row
                // is added once, keyed by position.
                if (cld.child.name != p.p.name || cld.child.suffix != p.p.suffix) continue;

                foreach (NAME w in new NAME[] { cld.father, cld.mother })
                {
                    // An empty name marks a missing parent.
                    if (w.name == "") continue;
                    位置追加(al, GET_HUMAN_POS(w.name, w.suffix));
                }
            }
        }

        /// <summary>
        /// 子の一覧（INT[3]：l.al_PERSONAL の位置）
        /// </summary>
        public static void Set_expand_lower(PERSONAL p, ArrayList al)
        {
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                // A row counts when p is either its father or its mother.
                if ((cld.father.name != p.p.name || cld.father.suffix != p.p.suffix)
                    && (cld.mother.name != p.p.name || cld.mother.suffix != p.p.suffix)) continue;
                if (cld.child.name == "") continue;
                位置追加(al, GET_HUMAN_POS(cld.child.name, cld.child.suffix));
            }
        }

        // al に INT[3]=i の QUEUE を加える（既に在る時は加えない）
        private static void 位置追加(ArrayList al, int i)
        {
            foreach (QUEUE q in al)
            {
                // Duplicates are detected by position only.
                if (q.INT[3] == i) return;
            }
            QUEUE q2 = new QUEUE();
            q2.INT[3] = i;
            al.Add(q2);
        }

        /// <summary>
        /// 氏名・添え字の l.al_PERSONAL の位置（無い時は -1）
        /// </summary>
        public static int GET_HUMAN_POS(string name, int suffix)
        {
            int i;
            L l = L.GetInstance();

            // A linear scan in which the first matching entry wins.
            for (i = 0; i < l.al_PERSONAL.Count; i++)
            {
                PERSONAL p = (PERSONAL)l.al_PERSONAL[i];
                if (p.p.name == name && p.p.suffix == suffix) return i;
            }
            return -1;
        }

        /// <summary>
        /// 実の父母（無い時は共に null）
        /// </summary>
        public static void GET_PARENT(DRAW_UNIT u, ref KINSHIP father, ref KINSHIP mother)
        {
            PERSONAL per = u.k.human;
            L l = L.GetInstance();

            father = mother = null;
            foreach (CHILD cld in l.al_CHILD)
            {
                if (cld.child.name != per.p.name || cld.child.suffix != per.p.suffix) continue;
                // Only rows that name both parents are used, and the first such row wins; if there
                // is none, both outputs stay null.
                if (cld.father.name == "") continue;
                if (cld.mother.name == "") continue;

                father = new KINSHIP();
                father.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(cld.father.name, cld.father.suffix)];
                father.seq = cld.seq;
                father.blood_relation = cld.blood_relation;
                // Parents sit one kinship step beyond the person.
                father.kinship = u.k.kinship + 1;

                mother = new KINSHIP();
                mother.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(cld.mother.name, cld.mother.suffix)];
                mother.seq = cld.seq;
                mother.blood_relation = cld.blood_relation;
                mother.kinship = u.k.kinship + 1;
                break;
            }
        }

        /// <summary>
        /// 父母の子供全て（順序、同順序は誕生日順）
        /// </summary>
        public static void GET_CHILD_ALL(KINSHIP father, KINSHIP mother, ArrayList al)
        {
            int i;
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                if (cld.father.name != father.human.p.name || cld.father.suffix != father.human.p.suffix) continue;
                if (cld.mother.name != mother.human.p.name || cld.mother.suffix != mother.human.p.suffix) continue;
                if (cld.child.name == "") continue;

                KINSHIP k = new KINSHIP();
                k.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(cld.child.name, cld.child.suffix)];
                k.seq = cld.seq;
                k.blood_relation = cld.blood_relation;
                // A child is one step beyond the nearer of the two parents, so parents at kinship
                // 1 and 3 give 2.
                k.kinship = Math.Min(father.kinship, mother.kinship) + 1;

                // Insertion sort: the new child goes before the first entry with a higher seq, or
                // with the same seq and a later birthday when both birthdays are filled in. Given
                // seq 1 and then a later-born seq 2, a new earlier-born seq 2 lands at index 1.
                i = 0;
                foreach (KINSHIP k2 in al)
                {
                    if (k2.seq > k.seq) break;
                    if (k2.seq == k.seq && k2.human.birthday.MOJI != "" && k.human.birthday.MOJI != ""
                        && k2.human.birthday.DATE > k.human.birthday.DATE) break;
                    i++;
                }
                al.Insert(i, k);
            }
        }

        /// <summary>
        /// 伴侶全て
        /// </summary>
        public static void GET_PARTNER_ALL(DRAW_UNIT u, ArrayList al)
        {
            int i;
            NAME w;
            PERSONAL per = u.k.human;
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                // Any sex other than "男" is matched on the mother column, and the father is taken
                // as the partner.
                if (per.sex == "男")
                {
                    if (cld.father.name != per.p.name || cld.father.suffix != per.p.suffix) continue;
                    w = cld.mother;
                }
                else
                {
                    if (cld.mother.name != per.p.name || cld.mother.suffix != per.p.suffix) continue;
                    w = cld.father;
                }
                if (w.name == "") continue;

                i = 0;
                // i serves as a found flag. A partner already listed is skipped, so seq and
                // blood_relation come from the first row naming that pair.
                foreach (KINSHIP k2 in al)
                {
                    if (k2.human.p.name == w.name && k2.human.p.suffix == w.suffix)
                    {
                        i = 1;
                        break;
                    }
                }
                if (i == 1) continue;

                KINSHIP k = new KINSHIP();
                k.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(w.name, w.suffix)];
                k.seq = cld.seq;
                k.blood_relation = cld.blood_relation;
                k.kinship = u.k.kinship + 1;
                al.Add(k);
            }
        }

        /// <summary>
        /// 養子全て（順序、同順序は誕生日順）
        /// </summary>
        public static void GET_CHILD_ADOPT_ALL(KINSHIP parent, ArrayList al)
        {
            int i;
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                // blood_relation 0 marks an adoption row, and the parent may be in either column.
                if (cld.blood_relation != 0) continue;
                if (cld.child.name == "") continue;
                if ((cld.father.name != parent.human.p.name || cld.father.suffix != parent.human.p.suffix)
                    && (cld.mother.name != parent.human.p.name || cld.mother.suffix != parent.human.p.suffix)) continue;

                KINSHIP k = new KINSHIP();
                k.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(cld.child.name, cld.child.suffix)];
                k.seq = cld.seq;
                k.blood_relation = cld.blood_relation;
                // Unlike GET_CHILD_ALL, kinship is taken from the single adoptive parent.
                k.kinship = parent.kinship + 1;

                i = 0;
                foreach (KINSHIP k2 in al)
                {
                    if (k2.seq > k.seq) break;
                    if (k2.seq == k.seq && k2.human.birthday.MOJI != "" && k.human.birthday.MOJI != ""
                        && k2.human.birthday.DATE > k.human.birthday.DATE) break;
                    i++;
                }
                al.Insert(i, k);
            }
        }

        /// <summary>
        /// 養親全て（養子関係は1行に親1名）
        /// </summary>
        public static void GET_PARENT_ADOPT_ALL(DRAW_UNIT u, ArrayList al)
        {
            NAME w;
            PERSONAL per = u.k.human;
            L l = L.GetInstance();

            al.Clear();
            foreach (CHILD cld in l.al_CHILD)
            {
                // Each row gives one adoptive parent, from the father column when it is filled and
                // otherwise the mother. Nothing is deduplicated, so each matching row adds its own
                // entry.
                if (cld.blood_relation != 0) continue;
                if (cld.child.name != per.p.name || cld.child.suffix != per.p.suffix) continue;
                if (cld.father.name != "") w = cld.father;
                else w = cld.mother;

                KINSHIP k = new KINSHIP();
                k.human = (PERSONAL)l.al_PERSONAL[GET_HUMAN_POS(w.name, w.suffix)];
                k.seq = cld.seq;
                k.blood_relation = cld.blood_relation;
                k.kinship = u.k.kinship + 1;
                al.Add(k);
            }
        }

        /// <summary>
        /// 1行表示用に改行を除く
        /// </summary>
        public static string reset_string(string s)
        {
            // Line breaks are dropped, not replaced by spaces: "a\r\nb" becomes "ab".
            return s.Replace("\r", "").Replace("\n", "");
        }
    }
}
