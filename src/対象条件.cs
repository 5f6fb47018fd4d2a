/*
 * Lets the user choose, for each family event in the 行事CB drop-down, which people it covers and
 * which event-specific options apply, and stores every choice in the settings object returned by
 * Program.L.GetInstance(). Choosing an event sets s_op, and Set_行事LV then shows only that event's
 * option controls, loads their values, fills 対象者LB from al_PERSONAL, reselects the saved names and
 * drops saved names that are no longer listed. Each control handler writes its value back to the
 * field that belongs to s_op, usually rebuilds the form through Set_行事LV, and then, if the 行事照会
 * form on myRoots.s_Form_家系図 is open, asks it to refresh through set_行事LV. The s_first flag is
 * raised whenever the code itself sets a control, so the handlers ignore those events and only the
 * user's own changes reach the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
    public partial class 対象条件 : Form
    {
        /// <summary>
        /// Index of the chosen event in 行事CB (0 お七夜 through 11 忌日・年忌), and the key that every
        /// handler and Set_行事LV switch on. It stays -1 until the first selection, and -1 matches no
        /// case, so Set_行事LV would only empty the people list.
        /// </summary>
        public int s_op = -1;
        public static 対象条件 s_Form_対象条件;
        /// <summary>
        /// Smallest outer width and height of the form, taken in Load from the designer size, that
        /// the Resize handler enforces.
        /// </summary>
        public int sc_Width_Min;
        public int sc_Height_Min;
        public Point sc_CB位置;
        public int sc_変位;
        /// <summary>
        /// Screen position that Load copies into Location, so it has to be assigned before the form
        /// loads.
        /// </summary>
        public Point s_location;
        /// <summary>
        /// Guard flag. While it is true, every change handler returns at once. It starts true so
        /// that events raised while InitializeComponent sets the designer values are ignored, and
        /// Load clears it as its last step.
        /// </summary>
        public bool s_first = true;

        public 対象条件()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The minimum size is read before any control moves. Next, every option group is stacked
        /// onto one row. Last, event index 10 is selected, which runs Set_行事LV, so the form opens
        /// on 長寿祝い.
        /// </summary>
        private void 対象条件_Load(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            sc_Width_Min = Width;
            sc_Height_Min = Height;
            // Only one event's options are visible at a time, so each group is lifted to the row
            // of the お宮参り day boxes, which is y 44 in the designer. For example, 御百日祝い日数CB moves
            // from y 109 to y 44, and the 成人の日 controls move from y 178 to y 44.
            御百日祝い日数CB.Location = new Point(御百日祝い日数CB.Location.X, お宮参り男の子日数NUD.Location.Y);
            誕生日上限年齢L.Location = new Point(誕生日上限年齢L.Location.X, お宮参り男の子日数NUD.Location.Y);
            誕生日上限年齢NUD.Location = new Point(誕生日上限年齢NUD.Location.X, お宮参り男の子日数NUD.Location.Y);
            満年齢CB.Location = new Point(満年齢CB.Location.X, お宮参り男の子日数NUD.Location.Y);
            成人の日指定CB.Location = new Point(成人の日指定CB.Location.X, お宮参り男の子日数NUD.Location.Y);
            // The label sits 3 pixels below the box top so that its text lines up with the box.
            // This is the same 47 versus 44 offset the designer uses for the お宮参り labels and
            // boxes.
            指定成人の月L.Location = new Point(指定成人の月L.Location.X, お宮参り男の子日数NUD.Location.Y+3);
            指定成人の月NUD.Location = new Point(指定成人の月NUD.Location.X, お宮参り男の子日数NUD.Location.Y);
            // The day row is placed 19 pixels under the month row, so with the month box at y 44
            // the day box lands at y 63. The day label takes the month label's X so the two labels
            // line up.
            指定成人の日L.Location = new Point(指定成人の月L.Location.X, 指定成人の月L.Location.Y + 19);
            指定成人の日NUD.Location = new Point(指定成人の日NUD.Location.X, 指定成人の月NUD.Location.Y + 19);
            Location = s_location;
            // Index 10 is 長寿祝い. 行事CB_SelectedIndexChanged does not check s_first, so this
            // assignment builds the lists right away, while s_first is still true from
            // construction.
            行事CB.SelectedIndex = 10;

            // From here on, a user edit to any control reaches its handler and is written into the
            // settings.
            s_first = false;
        }
        private void 対象条件_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the reference to this form that myRoots.s_Form_家系図 keeps, once the form has
            // closed.
            myRoots.s_Form_家系図.s_対象条件 = null;
        }
        private void 対象条件_Resize(object sender, EventArgs e)
        {
            // Resizing is allowed but never below the load-time size. For example, a drag that
            // makes the width smaller than sc_Width_Min snaps the width back to it.
            if (Width < sc_Width_Min) Width = sc_Width_Min;
            if (Height < sc_Height_Min) Height = sc_Height_Min;
        }

        private void 行事CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared. Returning here keeps s_op and the
            // lists on the last real event.
            if (行事CB.SelectedIndex == -1) return;
            s_op = 行事CB.SelectedIndex;
            Set_行事LV();
        }
        /// <summary>
        /// Rebuilds the whole form for event s_op. Each case follows the same steps: set which
        /// option controls are visible, load their values from the settings with s_first raised,
        /// add every qualifying person from al_PERSONAL to 対象者LB, reselect the people saved for the
        /// event, then remove saved names that were not listed. It is called when the event changes
        /// and again from most option handlers, because some options, such as excluding deceased
        /// people, change who is listed.
        /// </summary>
        public void Set_行事LV()
        {
            int i = 0;
            string name;
            Program.L lcl = Program.L.GetInstance();
            // The list is emptied first, so each call shows only the current event's people.
            対象者LB.Items.Clear();
            switch (s_op)
            {
                case 0: // お七夜
                    // Only the 死亡者を除く checkbox is shown for お七夜; every other option control and
                    // the item list are hidden.
                    死亡者を除くCB.Visible = true;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    // Setting Checked raises CheckedChanged. Without the raised flag, that handler
                    // would write back the value that was just loaded and call Set_行事LV again from
                    // inside this call.
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_お七夜死亡者を除く;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        // People whose birth date is 0 are never listed. When exclusion is on,
                        // people who have any death date are skipped as well.
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_お七夜死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        // Exact-match search of the saved names against org_name; i becomes 1 when
                        // the person was saved for this event.
                        foreach(string b in lcl.al_お七夜)
                        {
                            if (b==p.p.org_name) { i = 1; break; }
                        }
                        // Every qualifying person is added whether saved or not; only saved ones
                        // are selected.
                        対象者LB.Items.Add(p.p.org_name);
                        if (i==1)
                        {
                            // SetSelected raises 対象者LB_SelectedIndexChanged, which clears the
                            // saved list and refills it from the current selection. If saved names
                            // are A and C, an unguarded select of A would leave only A saved, and
                            // C would no longer be found when its turn comes.
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    // Drops saved names that did not make it into the list, such as people now
                    // excluded as deceased. The loop runs backward so that RemoveAt does not shift
                    // entries that are still to be checked.
                    for (i = lcl.al_お七夜.Count-1; i >= 0; i--)
                    {
                        name = (string)lcl.al_お七夜[i];
                        // FindString returns the first item that begins with the given text, or a
                        // negative value if none does. A saved name is therefore kept whenever
                        // some listed item begins with it.
                        if (対象者LB.FindString(name) < 0) lcl.al_お七夜.RemoveAt(i);
                    }
                    break;
                case 1: // お宮参り
                    死亡者を除くCB.Visible = true;
                    // お宮参り also shows the two day-count boxes, one for boys and one for girls.
                    お宮参り男子L.Visible = true;
                    お宮参り男の子日数NUD.Visible = true;
                    お宮参り女子L.Visible = true;
                    お宮参り女の子日数NUD.Visible = true;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_お宮参り死亡者を除く;
                    // Values come from the settings. The designer limits both boxes to 30 through
                    // 99, with defaults of 31 and 32.
                    お宮参り男の子日数NUD.Value = lcl.i_お宮参り男の子日数;
                    お宮参り女の子日数NUD.Value = lcl.i_お宮参り女の子日数;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_お宮参り死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_お宮参り)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_お宮参り.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_お宮参り[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_お宮参り.RemoveAt(i);
                    }
                    break;
                case 2: // 御百日祝い
                    死亡者を除くCB.Visible = true;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    // 御百日祝い also shows the drop-down that picks the day count.
                    御百日祝い日数CB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_御百日祝い死亡者を除く;
                    // The saved text is turned back into a drop-down index; the order matches the
                    // designer items. Any other text leaves the current selection unchanged.
                    switch (lcl.st_御百日祝い日数)
                    {
                        case "百日目": 御百日祝い日数CB.SelectedIndex = 0; break;
                        case "百十日目": 御百日祝い日数CB.SelectedIndex = 1; break;
                        case "百二十日目": 御百日祝い日数CB.SelectedIndex = 2; break;
                    }
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_御百日祝い死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_御百日祝い)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_御百日祝い.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_御百日祝い[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_御百日祝い.RemoveAt(i);
                    }
                    break;
                case 3: // 初正月
                    死亡者を除くCB.Visible = true;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_初正月死亡者を除く;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_初正月死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_初正月)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_初正月.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_初正月[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_初正月.RemoveAt(i);
                    }
                    break;
                case 4: // 誕生日
                    死亡者を除くCB.Visible = true;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    // 誕生日 also shows the upper-age label and box.
                    誕生日上限年齢L.Visible = true;
                    誕生日上限年齢NUD.Visible = true;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_誕生日死亡者を除く;
                    // The settings value becomes the box value; the designer range is 1 through
                    // 10000, with a default of 100.
                    誕生日上限年齢NUD.Value = lcl.i_誕生日上限年齢;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_誕生日死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_誕生日)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_誕生日.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_誕生日[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_誕生日.RemoveAt(i);
                    }
                    break;
                case 5: // 初節句
                    死亡者を除くCB.Visible = true;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_初節句死亡者を除く;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_初節句死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_初節句)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_初節句.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_初節句[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_初節句.RemoveAt(i);
                    }
                    break;
                case 6: // 七五三
                    死亡者を除くCB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    // 七五三 shows the full-age checkbox and the boys' three-year checkbox. Both are
                    // loaded below under the same guard as the 死亡者を除く checkbox.
                    満年齢CB.Visible = true;
                    男子三歳祝いCB.Visible = true;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_七五三死亡者を除く;
                    満年齢CB.Checked = lcl.b_七五三満年齢;
                    男子三歳祝いCB.Checked = lcl.b_男子三歳;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_七五三死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_七五三等)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_七五三等.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_七五三等[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_七五三等.RemoveAt(i);
                    }
                    break;
                case 7: // 幼稚園・保育園
                    死亡者を除くCB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    // 幼稚園 uses 項目LB to choose which age classes are covered.
                    項目LB.Visible = true;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_幼稚園死亡者を除く;
                    // Items are rebuilt on each call. Item index equals the age in years, from
                    // "０歳児" at 0 to "５歳児(年長)" at 5, which is why al_保育園対象年齢 stores integers that
                    // are used directly as indices.
                    項目LB.Items.Clear();
                    項目LB.Items.Add("０歳児");
                    項目LB.Items.Add("１歳児");
                    項目LB.Items.Add("２歳児");
                    項目LB.Items.Add("３歳児(年少)");
                    項目LB.Items.Add("４歳児(年中)");
                    項目LB.Items.Add("５歳児(年長)");
                    // All items are deselected before the saved indices are applied, still under
                    // the raised flag so that 項目LB_SelectedIndexChanged ignores each step.
                    for (i = 0; i < 項目LB.Items.Count; i++) { 項目LB.SetSelected(i, false); }
                    foreach (int b in lcl.al_保育園対象年齢)
                    {
                        項目LB.SetSelected(b, true);
                    }
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_幼稚園死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_幼稚園入園)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_幼稚園入園.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_幼稚園入園[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_幼稚園入園.RemoveAt(i);
                    }
                    break;
                case 8: // 小学校
                    死亡者を除くCB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    // For 学校入学, 項目LB lists the school kinds.
                    項目LB.Visible = true;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_小学校死亡者を除く;
                    項目LB.Items.Clear();
                    項目LB.Items.Add("小学校");
                    項目LB.Items.Add("中学校");
                    項目LB.Items.Add("高等学校");
                    項目LB.Items.Add("高等専門学校");
                    項目LB.Items.Add("短期大学");
                    項目LB.Items.Add("大学");
                    for (i = 0; i < 項目LB.Items.Count; i++) { 項目LB.SetSelected(i, false); }
                    // Saved school names are mapped to item indices in the same order the items
                    // were added above. For example, "高等学校" selects index 2.
                    foreach (string b in lcl.al_学校)
                    {
                        switch(b)
                        {
                            case "小学校": i = 0; break;
                            case "中学校": i = 1; break;
                            case "高等学校": i = 2; break;
                            case "高等専門学校": i = 3; break;
                            case "短期大学": i = 4; break;
                            case "大学": i = 5; break;
                        }
                        項目LB.SetSelected(i, true);
                    }
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_小学校死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_小学校入学)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_小学校入学.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_小学校入学[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_小学校入学.RemoveAt(i);
                    }
                    break;
                case 9: // 成人祝い
                    死亡者を除くCB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    // 成人の日 shows the fixed-date checkbox and the month and day boxes.
                    成人の日指定CB.Visible = true;
                    指定成人の月L.Visible = true;
                    指定成人の月NUD.Visible = true;
                    指定成人の日L.Visible = true;
                    指定成人の日NUD.Visible = true;
                    項目LB.Visible = false;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_成人祝い死亡者を除く;
                    成人の日指定CB.Checked = lcl.b_指定日;
                    // A month or day of 0 in the settings is replaced with August 15, the designer
                    // defaults. The replacement is written into lcl.d_成人の日 itself, so the stored
                    // date and the boxes agree.
                    if (lcl.d_成人の日.MONTH == 0) lcl.d_成人の日.MONTH = 8;
                    指定成人の月NUD.Value = lcl.d_成人の日.MONTH;
                    if (lcl.d_成人の日.DAY == 0) lcl.d_成人の日.DAY = 15;
                    指定成人の日NUD.Value = lcl.d_成人の日.DAY;
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_成人祝い死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_成人祝い)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_成人祝い.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_成人祝い[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_成人祝い.RemoveAt(i);
                    }
                    break;
                case 10: // 長寿
                    死亡者を除くCB.Visible = true;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    // 長寿祝い uses 項目LB for the named milestone ages.
                    項目LB.Visible = true;
                    s_first = true;
                    死亡者を除くCB.Checked = lcl.b_長寿祝い死亡者を除く;
                    // The flag is lowered here, before the people loop, which raises and lowers it
                    // again around each SetSelected.
                    s_first = false;
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        if (p.birthday.DATE == 0) continue;
                        if (lcl.b_長寿祝い死亡者を除く && p.deathday.DATE != 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_長寿祝い)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_長寿祝い.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_長寿祝い[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_長寿祝い.RemoveAt(i);
                    }
                    // The milestone list is filled after the people list. Each saved milestone is
                    // then selected by matching its exact item text.
                    項目LB.Items.Clear();
                    項目LB.Items.Add("還暦(60歳)");
                    項目LB.Items.Add("緑寿(66歳)");
                    項目LB.Items.Add("古希・古稀(70歳)");
                    項目LB.Items.Add("喜寿(77歳)");
                    項目LB.Items.Add("傘寿(80歳)");
                    項目LB.Items.Add("米寿(88歳)");
                    項目LB.Items.Add("卒寿・卆寿(90歳)");
                    項目LB.Items.Add("白寿(99歳)");
                    項目LB.Items.Add("百寿(100歳)");
                    項目LB.Items.Add("茶寿(108歳)");
                    項目LB.Items.Add("皇寿(111歳)");
                    項目LB.Items.Add("大還暦(120歳)");
                    foreach (string b in lcl.al_長寿項目)
                    {
                        s_first = true;
                        // Setting SelectedItem raises 項目LB_SelectedIndexChanged. That handler
                        // would clear and refill al_長寿項目, the very collection this loop is
                        // enumerating.
                        項目LB.SelectedItem = b;
                        s_first = false;
                    }
                    break;
                case 11: // 忌日法事年忌
                    // 忌日・年忌 hides the 死亡者を除く checkbox. Its CheckedChanged handler has no case 11,
                    // and this case lists only deceased people in any case.
                    死亡者を除くCB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    お宮参り男子L.Visible = false;
                    お宮参り男の子日数NUD.Visible = false;
                    お宮参り女子L.Visible = false;
                    お宮参り女の子日数NUD.Visible = false;
                    御百日祝い日数CB.Visible = false;
                    誕生日上限年齢L.Visible = false;
                    誕生日上限年齢NUD.Visible = false;
                    満年齢CB.Visible = false;
                    男子三歳祝いCB.Visible = false;
                    成人の日指定CB.Visible = false;
                    指定成人の月L.Visible = false;
                    指定成人の月NUD.Visible = false;
                    指定成人の日L.Visible = false;
                    指定成人の日NUD.Visible = false;
                    項目LB.Visible = true;
                    // This case has no option values to load, so no guard is set before the loop.
                    foreach (Program.PERSONAL p in lcl.al_PERSONAL)
                    {
                        // This is the reverse of the other events: only people with a death date
                        // are listed, and a birth date is not required.
                        if (p.deathday.DATE == 0) continue;
                        i = 0;
                        foreach (string b in lcl.al_年忌)
                        {
                            if (b == p.p.org_name) { i = 1; break; }
                        }
                        対象者LB.Items.Add(p.p.org_name);
                        if (i == 1)
                        {
                            s_first = true;
                            対象者LB.SetSelected(対象者LB.Items.Count - 1, true);
                            s_first = false;
                        }
                    }
                    for (i = lcl.al_年忌.Count - 1; i >= 0; i--)
                    {
                        name = (string)lcl.al_年忌[i];
                        if (対象者LB.FindString(name) < 0) lcl.al_年忌.RemoveAt(i);
                    }
                    // The memorial-service list runs from 初七日 to 五十回忌. Saved entries are matched
                    // by exact text, so renaming an item here drops it from existing settings.
                    項目LB.Items.Clear();
                    項目LB.Items.Add("初七日");
                    項目LB.Items.Add("二七日");
                    項目LB.Items.Add("三七日");
                    項目LB.Items.Add("四七日");
                    項目LB.Items.Add("五七日");
                    項目LB.Items.Add("六七日");
                    項目LB.Items.Add("四十九日");
                    項目LB.Items.Add("百ケ日");
                    項目LB.Items.Add("一周忌");
                    項目LB.Items.Add("三回忌");
                    項目LB.Items.Add("七回忌");
                    項目LB.Items.Add("十三回忌");
                    項目LB.Items.Add("十七回忌");
                    項目LB.Items.Add("二十三回忌");
                    項目LB.Items.Add("二十五回忌");
                    項目LB.Items.Add("二十七回忌");
                    項目LB.Items.Add("三十三回忌");
                    項目LB.Items.Add("三十七回忌");
                    項目LB.Items.Add("五十回忌");
                    foreach (string b in lcl.al_年忌項目)
                    {
                        s_first = true;
                        項目LB.SelectedItem = b;
                        s_first = false;
                    }
                    break;
            }
        }

        // 死亡者を除く
        private void 誕生日死亡者を除くCB_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is shared by all events, so the flag is written to the field that
            // belongs to s_op. There is no case 11, because the checkbox is hidden for that event.
            Program.L lcl = Program.L.GetInstance();
            if (s_first == true) return;
            switch (s_op)
            {
                case 0: lcl.b_お七夜死亡者を除く = 死亡者を除くCB.Checked; break;
                case 1: lcl.b_お宮参り死亡者を除く = 死亡者を除くCB.Checked; break;
                case 2: lcl.b_御百日祝い死亡者を除く = 死亡者を除くCB.Checked; break;
                case 3: lcl.b_初正月死亡者を除く = 死亡者を除くCB.Checked; break;
                case 4: lcl.b_誕生日死亡者を除く = 死亡者を除くCB.Checked; break;
                case 5: lcl.b_初節句死亡者を除く = 死亡者を除くCB.Checked; break;
                case 6: lcl.b_七五三死亡者を除く = 死亡者を除くCB.Checked; break;
                case 7: lcl.b_幼稚園死亡者を除く = 死亡者を除くCB.Checked; break;
                case 8: lcl.b_小学校死亡者を除く = 死亡者を除くCB.Checked; break;
                case 9: lcl.b_成人祝い死亡者を除く = 死亡者を除くCB.Checked; break;
                case 10: lcl.b_長寿祝い死亡者を除く = 死亡者を除くCB.Checked; break;
            }
            // The people list is rebuilt because the flag changes who qualifies. The rebuild can
            // also prune saved names of people who are now excluded.
            Set_行事LV();
            // s_行事照会 is null when that form is not open, so the refresh only runs while it is
            // shown.
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // お宮参り男の子日数
        private void お宮参り男の子日数NUD_ValueChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The decimal box value is stored as an int; the box keeps it within 30 through 99.
            lcl.i_お宮参り男の子日数 = (int)お宮参り男の子日数NUD.Value;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }
        // お宮参り女の子日数
        private void お宮参り女の子日数NUD_ValueChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // Same as the boys' box, but for the girls' day count.
            lcl.i_お宮参り女の子日数 = (int)お宮参り女の子日数NUD.Value;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 御百日祝い日数
        private void 御百日祝い日数CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // An index of -1 means nothing is selected, and in that case the stored text is left
            // as it is.
            if (御百日祝い日数CB.SelectedIndex == -1) return;
            // The index is stored as the item text, which case 2 of Set_行事LV maps back to an
            // index.
            switch (御百日祝い日数CB.SelectedIndex)
            {
                case 0: lcl.st_御百日祝い日数 = "百日目"; break;
                case 1: lcl.st_御百日祝い日数 = "百十日目"; break;
                case 2: lcl.st_御百日祝い日数 = "百二十日目"; break;
            }
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 誕生日上限年齢
        private void 誕生日上限年齢NUD_ValueChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // Only the 行事照会 form is refreshed here. Set_行事LV does not use the upper age when it
            // builds the people list, so the list is not rebuilt.
            lcl.i_誕生日上限年齢 = (int)誕生日上限年齢NUD.Value;
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 七五三満年齢計算
        private void 満年齢CB_CheckedChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The full-age flag is stored for 七五三, and then both forms are rebuilt.
            lcl.b_七五三満年齢 = 満年齢CB.Checked;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 男子三歳祝い
        private void 男子三歳祝いCB_CheckedChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The boys' three-year flag is stored for 七五三, and then both forms are rebuilt.
            lcl.b_男子三歳 = 男子三歳祝いCB.Checked;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 成人の日指定
        private void 成人の日指定CB_CheckedChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The fixed-date flag for 成人の日 is stored, and then both forms are rebuilt.
            lcl.b_指定日 = 成人の日指定CB.Checked;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 成人の月
        private void 指定成人の月NUD_ValueChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The month is stored first. The day box's upper limit is then fitted to that month:
            // 28 for February, 30 for April, June, September and November, and 31 otherwise.
            lcl.d_成人の日.MONTH =(int) 指定成人の月NUD.Value;
            if (指定成人の月NUD.Value==2)
            {
                // The limit is only lowered when it is still above 28. For example, with day 31,
                // choosing month 2 sets the day to 28, saves DAY as 28, and then sets the limit to
                // 28.
                if (指定成人の日NUD.Maximum > 28)
                {
                    s_first = true;
                    // The day value is lowered before Maximum, while the flag is raised. The day
                    // handler therefore ignores the change, so DAY has to be stored here directly.
                    if (指定成人の日NUD.Value>28) { 指定成人の日NUD.Value = 28; lcl.d_成人の日.DAY = 28; }
                    指定成人の日NUD.Maximum = 28;
                    s_first = false;
                }
            }
            else if (指定成人の月NUD.Value==4 || 指定成人の月NUD.Value==6 || 指定成人の月NUD.Value==9 || 指定成人の月NUD.Value==11)
            {
                // For example, with day 31, choosing June sets the day and DAY to 30. Coming from
                // February, only the limit moves up to 30, and the day stays at its current value.
                if (指定成人の日NUD.Maximum != 30)
                {
                    s_first = true;
                    if (指定成人の日NUD.Value>30) { 指定成人の日NUD.Value = 30; lcl.d_成人の日.DAY = 30; }
                    指定成人の日NUD.Maximum = 30;
                    s_first = false;
                }
            }
            else 指定成人の日NUD.Maximum = 31;
            // The else branch above reopens day 31 for every other month without touching the day
            // value, and then both forms are rebuilt.
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }
        // 成人の日
        private void 指定成人の日NUD_ValueChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            // The day is stored as given; its range was already fitted to the month by the month
            // handler.
            lcl.d_成人の日.DAY = (int)指定成人の日NUD.Value;
            Set_行事LV();
            if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
        }

        // 項目LB
        private void 項目LB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the events that show 項目LB (7, 8, 10 and 11) store its selection. For any other
            // s_op the switch does nothing, and only the refresh below runs.
            Program.L lcl = Program.L.GetInstance();

            if (s_first == true) return;
            int i;
            string name;
            switch (s_op)
            {
                case 7: // 保育園
                    lcl.al_保育園対象年齢.Clear();
                    for (i=0; i<項目LB.Items.Count; i++)
                    {
                        // Indices are stored, not text. For example, selecting ３歳児 and ５歳児 stores
                        // 3 and 5.
                        if (項目LB.GetSelected(i)) lcl.al_保育園対象年齢.Add(i);
                    }
                    break;
                case 8: // 学校
                    lcl.al_学校.Clear();
                    // The school kinds are stored as item text; case 8 of Set_行事LV maps that text
                    // back to indices.
                    foreach (string st in 項目LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_学校.Add(name);
                    }
                    break;
                case 10: // 長寿
                    lcl.al_長寿項目.Clear();
                    foreach (string st in 項目LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_長寿項目.Add(name);
                    }
                    break;
                case 11: // 年忌法事
                    lcl.al_年忌項目.Clear();
                    foreach (string st in 項目LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_年忌項目.Add(name);
                    }
                    break;
            }
            if (s_first == false)
            {
                // Only the 行事照会 form is refreshed. This form's people list does not depend on
                // these items.
                if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
            }

        }
        // 対象者LB
        private void 対象者LB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.L lcl = Program.L.GetInstance();

            // The saved list for s_op is cleared and refilled from the whole current selection.
            // Its order therefore follows 対象者LB, which follows the order of al_PERSONAL.
            if (s_first == true) return;
            string name;
            switch (s_op)
            {
                case 0: // お七夜
                    lcl.al_お七夜.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_お七夜.Add(name);
                    }
                    break;
                case 1: // お宮参り
                    lcl.al_お宮参り.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_お宮参り.Add(name);
                    }
                    break;
                case 2: // 御百日祝い
                    lcl.al_御百日祝い.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_御百日祝い.Add(name);
                    }
                    break;
                case 3: // 初正月
                    lcl.al_初正月.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_初正月.Add(name);
                    }
                    break;
                case 4: // 誕生日
                    lcl.al_誕生日.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_誕生日.Add(name);
                    }
                    break;
                case 5: // 初節句
                    lcl.al_初節句.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_初節句.Add(name);
                    }
                    break;
                case 6: // 七五三
                    lcl.al_七五三等.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_七五三等.Add(name);
                    }
                    break;
                case 7: // 幼稚園・保育園
                    lcl.al_幼稚園入園.Clear();
                    foreach (string st in 対象者LB.SelectedItems)
                    {
                        name = st;
                        lcl.al_幼稚園入園.Add(name);
                    }
                    break;
                case 8: // 小学校
                    lcl.al_小学校入学.Clear();
                    // These cases read each item as object and cast it to string; the items are
                    // the org_name strings added by Set_行事LV.
                    foreach (object o in 対象者LB.SelectedItems)
                    {
                        name = (string)o;
                        lcl.al_小学校入学.Add(name);
                    }
                    break;
                case 9: // 成人祝い
                    lcl.al_成人祝い.Clear();
                    foreach (object o in 対象者LB.SelectedItems)
                    {
                        name = (string)o;
                        lcl.al_成人祝い.Add(name);
                    }
                    break;
                case 10: // 長寿祝い
                    lcl.al_長寿祝い.Clear();
                    foreach (object o in 対象者LB.SelectedItems)
                    {
                        name = (string)o;
                        lcl.al_長寿祝い.Add(name);
                    }
                    break;
                case 11: // 年忌法事
                    lcl.al_年忌.Clear();
                    foreach (object o in 対象者LB.SelectedItems)
                    {
                        name = (string)o;
                        lcl.al_年忌.Add(name);
                    }
                    break;
            }
            if (s_first == false)
            {
                // After the saved names change, the 行事照会 form, if it is open, rebuilds its list.
                if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
            }
        }
    }
}
