using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections;
using System.Diagnostics;
using System.IO;
using static 家系.Program;

namespace 家系
{
    public partial class myRoots : Form
    {
        /*------------------------------------
		'
		'	画面の再描画
		'
		'------------------------------------*/
        public void Draw(Graphics myG)
        {
            if (s_draw)
                return;
            s_draw = true;

#if DEBUG
            System.Diagnostics.Debug.WriteLine("START Draw(Graphics myG)");
#endif

            int k = 0,
                iti,
                span,
                i;
            int pos_1 = 0;
            string str;
            string[] fnames = null;

            Point p = new Point(), p1 = new Point(), p2, scr, scr2, gPoint = new Point();
            Point[] pts = null;
            Rectangle rc2;
            ArrayList data_create = new ArrayList();
            ArrayList di_man = new ArrayList();
            ArrayList di_woman = new ArrayList();
            Font myFont, myFont12 = new Font("MS UI Gothic", 9, FontStyle.Regular);
            Color myColor;
            Pen myPen = new Pen(Color.Red);
            myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            SolidBrush myBrush;
            StringFormat sTate_center = new StringFormat();
            sTate_center.LineAlignment = StringAlignment.Center;
            sTate_center.Alignment = StringAlignment.Center;

            StringFormat sYoko_center = new StringFormat();
            sYoko_center.LineAlignment = StringAlignment.Center;
            sYoko_center.Alignment = StringAlignment.Center;
            sYoko_center.FormatFlags = StringFormatFlags.DirectionVertical;

            IMAGE image = new IMAGE();
            DRAW_LEVEL output_level;
            DRAW_UNIT unit, unit_curr;
            DRAW_SIDES sides = null;
            QUEUE queue = new QUEUE(), qFuzoku, qFuzokuLeft;
            HEADER header;
            PERSONAL personal = new PERSONAL();
            DATE_CNV toody = new DATE_CNV();
            付随データ fu_date = new 付随データ(), 左画像データ, 右画像データ;
            付随情報明細 komoku = new 付随情報明細();

            L l = L.GetInstance();

            Pen line_Pen = new Pen(l.c_line);
            line_Pen.Width = BIAS_float(l.d_line_span);
            switch (l.i_line_kind)
            {
                case 1: line_Pen.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen.DashStyle = DashStyle.DashDotDot; break;
            }
            Pen line_Pen_man = new Pen(l.c_line_man);
            line_Pen_man.Width = (BIAS_float(l.d_line_span_man));
            switch (l.i_line_kind_man)
            {
                case 1: line_Pen_man.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen_man.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen_man.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen_man.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen_man.DashStyle = DashStyle.DashDotDot; break;
            }
            Pen line_Pen_woman = new Pen(l.c_line_woman);
            line_Pen_woman.Width = (float)(BIAS_float(l.d_line_span_woman));
            switch (l.i_line_kind_woman)
            {
                case 1: line_Pen_woman.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen_woman.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen_woman.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen_woman.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen_woman.DashStyle = DashStyle.DashDotDot; break;
            }
            Pen line_Pen_強調 = new Pen(l.c_強調線色);
            line_Pen_強調.Width = (BIAS_float(l.d_強調_span));
            switch (l.i_強調_kind)
            {
                case 1: line_Pen_強調.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen_強調.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen_強調.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen_強調.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen_強調.DashStyle = DashStyle.DashDotDot; break;
            }
            Pen line_Pen_connect = new Pen(l.c_connect);
            line_Pen_connect.Width = BIAS_float(l.d_connect_Width);
            switch (l.i_line_kind_connect)
            {
                case 1: line_Pen_connect.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen_connect.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen_connect.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen_connect.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen_connect.DashStyle = DashStyle.DashDotDot; break;
            }
            Pen line_Pen_xconnect = new Pen(l.c_connect);
            line_Pen_xconnect.Width = (BIAS_float(l.d_connect_Width));
            line_Pen_xconnect.DashStyle = DashStyle.Dash;

            Pen line_Pen_infomation = new Pen(l.c_info);
            line_Pen_infomation.Width = BIAS_float(l.d_info_Width);
            switch (l.i_line_kind_info)
            {
                case 1: line_Pen_infomation.DashStyle = DashStyle.Solid; break;
                case 2: line_Pen_infomation.DashStyle = DashStyle.Dot; break;
                case 3: line_Pen_infomation.DashStyle = DashStyle.Dash; break;
                case 4: line_Pen_infomation.DashStyle = DashStyle.DashDot; break;
                case 5: line_Pen_infomation.DashStyle = DashStyle.DashDotDot; break;
            }

            Pen line_Pen_Err = new Pen(Color.Green);
            line_Pen_Err.DashStyle = DashStyle.Dot;

            try
            {
                if (l.b_same_printer && l.st_PrinterName != "")
                    l.b_用紙 = true;
                else
                    l.b_用紙 = false;
                Text = "myRoots(" + l.st_INIFILE_NAME + ")";

                if (l.st_基準日 == "" || l.st_基準日 == "$処理日")
                    toody.MOJI = DateTime.Today.ToString();
                else
                    toody.MOJI = l.st_基準日;
                str = toody.INP_DATE_CHECK();
                if (str != null)
                {
                    toody.MOJI = l.st_基準日;
                    str = toody.INP_DATE_CHECK();
                }

                REDOL.Enabled = false;
                UNDOL.Enabled = false;
                if (l.al_SAVE.Count > 1)
                {
                    if (l.i_POS > 0) UNDOL.Enabled = true;
                    if (l.i_POS < l.al_SAVE.Count - 1) REDOL.Enabled = true;
                }

                myG.Clear(表示PB.BackColor);

                if (l.al_PERSONAL.Count == 0)
                {
                    if (l.b_用紙)
                    {
                        if (l.papersize.Kind == PaperKind.Custom && s_custom_width != 0)
                        {
                            if (l.b_tate)
                                scr = new Point(s_custom_width, s_custom_height);
                            else
                                scr = new Point(s_custom_height, s_custom_width);
                        }
                        else
                        {
                            if (l.b_tate)
                                scr = new Point(家系図Doc.DefaultPageSettings.PaperSize.Width, 家系図Doc.DefaultPageSettings.PaperSize.Height);
                            else
                                scr = new Point(家系図Doc.DefaultPageSettings.PaperSize.Height, 家系図Doc.DefaultPageSettings.PaperSize.Width);
                        }
                        l.p_範囲原寸 = scr;
                        scr = BIAS_Point(scr);

                        if (scr.Y + statusStrip1.Height + SystemInformation.FrameBorderSize.Width * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height <= l.p_max_size.Y)
                        {
                            if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                            {
                                scr.Y += SystemInformation.HorizontalScrollBarHeight;
                                if (scr.Y + SystemInformation.HorizontalScrollBarHeight + statusStrip1.Height + SystemInformation.FrameBorderSize.Width * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height > l.p_max_size.Y)
                                    scr.X += SystemInformation.VerticalScrollBarWidth;
                            }
                        }
                        else
                        {
                            scr.X += SystemInformation.VerticalScrollBarWidth;
                            if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                            {
                                scr.Y += SystemInformation.HorizontalScrollBarHeight;
                            }
                        }
                        if (s_old_p != scr)
                        {
                            s_skip = true;
                            Width = scr.X + SystemInformation.FrameBorderSize.Width * 2;
                            Height = scr.Y + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.Height + 2;
                            s_skip = false;
                            l.p_bias.Y = l.p_bias.X = 0;
                            表示PB.Width = scr.X;
                            表示PB.Height = scr.Y;
                        }
                    }
                    else
                    {
                        表示PB.Size = new Size(表示P.ClientSize.Width, 表示P.ClientSize.Height - statusStrip1.Height);
                    }

                    //固定情報
                    if (l.al_HEADER.Count > 0)
                    {
                        foreach (HEADER curr in l.al_HEADER)
                        {
                            if (!curr.OUT)
                                continue;
                            p1 = new Point(l.p_範囲原寸.X * curr.LEFT / 10000, l.p_範囲原寸.Y * curr.TOP / 10000);
                            p1 = BIAS_Point(p1);
                            k = p1.Y;
                            if (curr.KIND != 1)
                            {
                                if (curr.image != null)
                                {
                                    p = new Point(curr.画像幅, curr.画像高さ);
                                    p = BIAS_Point(p);
                                    myG.DrawImage(curr.image, p1.X, p1.Y, p.X, p.Y);
                                    curr.範囲 = new Rectangle(p1.X, p1.Y, p.X, p.Y);
                                }
                            }
                            else
                            {
                                if (curr.TEXT == "")
                                    continue;
                                myBrush = new SolidBrush(curr.COLOR);
                                myFont = BIAS_Font(curr.FONT);
                                fu_date.矩形 = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
                                SET_文字範囲算出(curr, myG, ref p, fu_date.al);
                                if (fu_date.al.Count == 0)
                                    continue;
                                curr.範囲 = new Rectangle(p1, new Size(p.X, p.Y));
                                if (curr.横書き)
                                {
                                    foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                    {
                                        myG.DrawString(w.STR[0], curr.FONT, myBrush, p1.X, p1.Y);
                                        p1.Y += w.INT[0] + w.INT[1];
                                    }
                                }
                                else
                                {
                                    foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                    {
                                        p1.Y = k;
                                        foreach (QUEUE y in w.al_左)
                                        {
                                            if (IS_回転文字(y.STR[0]))
                                            {
                                                myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y);
                                                myG.RotateTransform(90);
                                                myG.DrawString(y.STR[0], myFont, myBrush, w.INT[0] / 2, 0, sTate_center);
                                                myG.ResetTransform();
                                            }
                                            else
                                            {
                                                if (y.STR[0] != " " && y.STR[0] != "　")
                                                {
                                                    myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y + y.INT[1] / 2);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
                                                    myG.DrawString(y.STR[0], myFont, myBrush, 0, 0, sYoko_center);
                                                    myG.ResetTransform();
                                                }
                                            }
                                            p1.Y += y.INT[1];
                                        }
                                        p1.X += (w.INT[0] + w.INT[1]);
                                    }
                                }
                            }
                        }
                    }
                    s_old_p = new Point(表示PB.Width, 表示PB.Height);
                    s_first = false;
                    s_draw = false;
                    myG.DrawRectangle(line_Pen_Err, 0, 0, 表示PB.Width - 1, 表示PB.Height - 1);
                    return;
                }

                myG.Clear(表示PB.BackColor);

                l.al_level.Clear();
                l.al_data.Clear();
                l.i_al_data = 0;
                l.al_font.Clear();
                l.al_color.Clear();
                l.i_connector = 0;

                foreach (PERSONAL curr in l.al_PERSONAL)
                {
                    curr.al_set.Clear();
                }

                if (l.i_al_pos_start == -1 || l.i_al_pos_start >= l.al_PERSONAL.Count)
                    l.i_al_pos_start = 0;

                PERSONAL h2 = (PERSONAL)(l.al_PERSONAL[l.i_al_pos_start]);
                l.personal.p.org_name = h2.p.org_name;
                l.al_付随除外.Clear();
                foreach (PERSONAL curr in l.al_PERSONAL)
                {
                    curr.d_線幅 = 0;
                    if (curr.p.org_name == l.personal.p.org_name)
                    {
                        if (curr.b_強調)
                        {
                            if (l.b_強調見出し && l.b_強調表示 && l.b_強調_frame)
                                curr.d_線幅 = (double)l.d_強調_span;
                        }
                        else
                        {
                            if (l.b_frame)
                                curr.d_線幅 = (double)l.d_line_span;
                        }
                    }
                    else
                    {
                        if (curr.b_強調)
                        {
                            if (l.b_強調見出し && l.b_強調表示 && l.b_強調_frame)
                                curr.d_線幅 = (double)l.d_強調_span;
                        }
                        else
                        {
                            if (curr.sex == "男" && l.b_man_frame)
                                curr.d_線幅 = (double)l.d_line_span_man;
                            if (curr.sex == "女" && l.b_woman_frame)
                                curr.d_線幅 = (double)l.d_line_span_woman;
                        }
                    }

                    curr.付随.INT[0] = -l.i_Unit_Text_WidthH;
                    curr.付随.INT[1] = l.i_Unit_Text_WidthH;
                    foreach (付随データ el in curr.付随.al_左)
                    {
                        if (el.image != null)
                            el.image = null;
                    }
                    curr.付随.al_左.Clear();
                    foreach (付随データ el in curr.付随.al_右)
                    {
                        if (el.image != null)
                            el.image = null;
                    }
                    curr.付随.al_右.Clear();
                    if (l.s_付随情報.付随位置.al_右.Count == 0 && l.s_付随情報.付随位置.al_左.Count == 0)
                        continue;

                    qFuzoku = null;
                    foreach (QUEUE w in l.s_付随情報.al_付随情報)
                    {
                        if (curr.p.org_name == w.STR[0])
                        {
                            qFuzoku = w;
                            break;
                        }
                    }

                    foreach (付随情報明細 o in l.s_付随情報.付随位置.al_左)
                    {
                        if (!l.b_全付随情報出力)
                            break;
                        if (!o.OUT)
                            continue;
                        左画像データ = new 付随データ();
                        左画像データ.種類 = o.種類;
                        //　真ん中の左座標
                        左画像データ.矩形 = new Rectangle(-l.i_Unit_Text_WidthH, -l.i_Unit_Text_HightH + l.i_Unit_Text_HightH * 2 * o.位置 / 100, 0, l.i_Unit_Text_HightH * 2 * o.高さ / 100);
                        //一行に複数の表示有ると隣の画像に係るように見える
                        foreach (付随データ w in curr.付随.al_左)
                        {
                            if (w.矩形.Bottom <= 左画像データ.矩形.Top)
                                continue;

                            if (w.矩形.Top >= 左画像データ.矩形.Bottom)
                                continue;

                            if (w.矩形.Left < 左画像データ.矩形.Right)
                            {
                                左画像データ.矩形.X = w.矩形.Left;
                            }
                        }

                        switch (o.種類)
                        {
                            case "文章":
                                {
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    左画像データ.テキスト = (string)qFuzoku.al_左[i];
                                    if (左画像データ.テキスト == "")
                                        continue;
                                    if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                        continue;
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "画像":
                                {
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    if ((string)qFuzoku.al_左[i] == "")
                                        continue;
                                    k = GET_IMAGE((string)qFuzoku.al_左[i]);
                                    if (k == -1)
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, (string)qFuzoku.al_左[i]);
                                        continue;
                                    }
                                    qFuzokuLeft = (QUEUE)(l.al_画像ファイル[k]);
                                    左画像データ.image = qFuzokuLeft.IMAGE;
                                    左画像データ.al_画像ファイル_位置 = k;
                                    左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                    左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                    左画像データ.path = qFuzokuLeft.STR[1];
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "死亡日":
                                {
                                    if (curr.deathday.DATE == 0)
                                        continue;
                                    if (l.b_和暦表示)
                                    {
                                        左画像データ.テキスト = curr.deathday.WAREKI + "没";
                                        if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        左画像データ.テキスト = curr.deathday.MOJI + "没";
                                        if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "誕生日":
                                {
                                    if (curr.birthday.DATE == 0)
                                        continue;
                                    if (l.b_和暦表示)
                                    {
                                        左画像データ.テキスト = curr.birthday.WAREKI + "生";
                                        if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        左画像データ.テキスト = curr.birthday.MOJI + "生";
                                        if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "満年齢":
                                {
                                    if (curr.birthday.DATE == 0)
                                        continue;
                                    if (l.b_年齢死亡者を除く && curr.deathday.DATE != 0)
                                        continue;
                                    if (l.b_年齢死亡者を除く && curr.alive_flag == 0)
                                        continue;
                                    if (curr.birthday.DATE > toody.DATE)
                                        continue;
                                    //基準日
                                    personal.birthday.DATE = curr.birthday.DATE;
                                    personal.birthday.TO_DATE();
                                    personal.alive_flag = 1;
                                    if (curr.deathday.DATE == 0)
                                    {
                                        if (curr.alive_flag == 0)
                                            continue;
                                        if (l.st_基準日 == "" || l.st_基準日 == "$処理日")
                                            personal.deathday.MOJI = DateTime.Today.ToString();
                                        else
                                            personal.deathday.MOJI = l.st_基準日;
                                        str = personal.deathday.INP_DATE_CHECK();
                                        if (str != null)
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (toody.DATE < curr.deathday.DATE)
                                            personal.deathday.DATE = toody.DATE;
                                        else
                                            personal.deathday.DATE = curr.deathday.DATE;
                                        personal.deathday.TO_DATE();
                                    }
                                    CALC_AGE(personal);

                                    if (personal.age == -1)
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, personal.deathday.MOJI);
                                        continue;
                                    }

                                    str = "";
                                    if (!Edit_満年齢(personal.age, ref str))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, personal.deathday.MOJI);
                                        continue;
                                    }

                                    左画像データ.テキスト = str;
                                    if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                        continue;
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "読み":
                                {
                                    if (curr.reading == "")
                                        continue;
                                    左画像データ.テキスト = curr.reading;
                                    if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                        continue;
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "備考":
                                {
                                    if (curr.remarks == "")
                                        continue;
                                    左画像データ.テキスト = curr.remarks;
                                    if (!set_付随情報_テキスト(myG, 左画像データ, o, true))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 左画像データ.テキスト);
                                        continue;
                                    }
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "参照":
                                {
                                    if (!l.b_参照出力)
                                        continue;
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    str = (string)qFuzoku.al_左[i];
                                    if (str == "")
                                        continue;

                                    pos_1 = str.IndexOf(".");
                                    if (pos_1 == -1)
                                    {
                                        pos_1 = str.IndexOf(":");
                                        if (pos_1 == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && Path.IsPathRooted(str)))
                                        {
                                            image.path = Application.StartupPath + "\\" + str;
                                            k = GET_ICON_FOLDER(image);
                                            //相対パス
                                            if (k == 0)
                                            {
                                                fnames = Directory.GetFiles(image.path, "*.*", SearchOption.AllDirectories);
                                                if (fnames.Length == 0)
                                                    continue;
                                                左画像データ.path = image.path;
                                                左画像データ.image = image.icon;
                                                左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                                左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                                左線補正(左画像データ, curr);
                                                curr.付随.al_左.Add(左画像データ);
                                                continue;
                                            }
                                            i = 0;
                                            foreach (QUEUE w in l.al_PATH)
                                            {
                                                image.path = w.STR[1] + str;
                                                k = GET_ICON_FOLDER(image);
                                                if (k == 0)
                                                {
                                                    fnames = Directory.GetFiles(image.path, "*.*", SearchOption.AllDirectories);
                                                    左画像データ.path = image.path;
                                                    左画像データ.image = image.icon;
                                                    左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                                    左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                                    左線補正(左画像データ, curr);
                                                    curr.付随.al_左.Add(左画像データ);
                                                    i = 1;
                                                    break;
                                                }
                                            }
                                            if (i == 1)
                                                continue;
                                            set_付随除外情報設定(o, curr.p.org_name, str);
                                            continue;
                                        }
                                        //絶対(UNC)パス
                                        if (Directory.Exists(str))
                                        {
                                            fnames = Directory.GetFiles(str, "*.*", SearchOption.AllDirectories);
                                            if (fnames.Length == 0)
                                                continue;
                                            左画像データ.path = str;
                                            左画像データ.image = l.FOLD_ICON;
                                            左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                            左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                            左線補正(左画像データ, curr);
                                            curr.付随.al_左.Add(左画像データ);
                                            continue;
                                        }
                                        set_付随除外情報設定(o, curr.p.org_name, str);
                                        continue;
                                    }
                                    pos_1 = str.IndexOf(":");
                                    if (pos_1 == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && Path.IsPathRooted(str)))
                                    {
                                        image.path = Application.StartupPath + "\\" + str;
                                        k = GET_ICON_FILE(image);
                                        //相対パス
                                        if (k == 0)
                                        {
                                            左画像データ.path = image.path;
                                            左画像データ.image = image.icon;
                                            左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                            左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                            左線補正(左画像データ, curr);
                                            curr.付随.al_左.Add(左画像データ);
                                            continue;
                                        }
                                        i = 0;
                                        foreach (QUEUE w in l.al_PATH)
                                        {
                                            image.path = w.STR[1] + str;
                                            k = GET_ICON_FILE(image);
                                            if (k == 0)
                                            {
                                                左画像データ.path = image.path;
                                                左画像データ.image = image.icon;
                                                左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                                左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                                左線補正(左画像データ, curr);
                                                curr.付随.al_左.Add(左画像データ);
                                                i = 1;
                                                break;
                                            }
                                        }
                                        if (i == 1)
                                            continue;
                                        set_付随除外情報設定(o, curr.p.org_name, str);
                                        continue;
                                    }
                                    //絶対(URL)パス
                                    image.path = str;
                                    k = GET_ICON_FILE(image);
                                    if (k == 0)
                                    {
                                        左画像データ.path = image.path;
                                        左画像データ.image = image.icon;
                                        左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                        左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                        左線補正(左画像データ, curr);
                                        curr.付随.al_左.Add(左画像データ);
                                        continue;
                                    }
                                    set_付随除外情報設定(o, curr.p.org_name, str);
                                    continue;
                                }
                            case "URL":
                                {
                                    if (!l.b_URL)
                                        continue;
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    str = (string)qFuzoku.al_左[i];
                                    if (str == "")
                                        continue;
                                    左画像データ.image = 家系.Properties.Resources.www;
                                    左画像データ.テキスト = str;
                                    if (l.b_縦表示)
                                        左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Width / 左画像データ.image.Height;
                                    else
                                        左画像データ.矩形.Width = 左画像データ.矩形.Height * 左画像データ.image.Height / 左画像データ.image.Width;
                                    左画像データ.矩形.X -= 左画像データ.矩形.Width;
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                            case "空白":
                                {
                                    set_付随情報_テキスト(myG, 左画像データ, o, true);
                                    左線補正(左画像データ, curr);
                                    curr.付随.al_左.Add(左画像データ);
                                    break;
                                }
                        }
                    }

                    //一行に複数の情報を表示すると左右関係無く描写必要
                    foreach (付随情報明細 o in l.s_付随情報.付随位置.al_右)
                    {
                        if (!l.b_全付随情報出力)
                            break;
                        if (!o.OUT)
                            continue;
                        右画像データ = new 付随データ();
                        右画像データ.種類 = o.種類;
                        右画像データ.矩形 = new Rectangle(l.i_Unit_Text_WidthH, -l.i_Unit_Text_HightH + l.i_Unit_Text_HightH * 2 * o.位置 / 100, 0, l.i_Unit_Text_HightH * 2 * o.高さ / 100);
                        //一行に複数の表示有ると隣の画像に係るように見える
                        foreach (付随データ w in curr.付随.al_右)
                        {
                            if (w.矩形.Bottom <= 右画像データ.矩形.Top)
                                continue;

                            if (w.矩形.Top >= 右画像データ.矩形.Bottom)
                                continue;

                            if (w.矩形.Right > 右画像データ.矩形.Left)
                            {
                                右画像データ.矩形.X = w.矩形.Right;
                            }
                        }
                        switch (o.種類)
                        {
                            case "文章":
                                {
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    右画像データ.テキスト = (string)qFuzoku.al_左[i];
                                    if (右画像データ.テキスト == "")
                                        continue;
                                    if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                        continue;
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "画像":
                                {
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    if ((string)qFuzoku.al_左[i] == "")
                                        continue;
                                    k = GET_IMAGE((string)qFuzoku.al_左[i]);
                                    if (k == -1)
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, (string)qFuzoku.al_左[i]);
                                        continue;
                                    }
                                    qFuzokuLeft = (QUEUE)(l.al_画像ファイル[k]);
                                    右画像データ.image = qFuzokuLeft.IMAGE;
                                    右画像データ.al_画像ファイル_位置 = k;
                                    右画像データ.path = qFuzokuLeft.STR[1];
                                    if (l.b_縦表示)
                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                    else
                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "死亡日":
                                {
                                    if (curr.deathday.DATE == 0)
                                        continue;
                                    if (l.b_和暦表示)
                                    {
                                        右画像データ.テキスト = curr.deathday.WAREKI + "没";
                                        if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        右画像データ.テキスト = curr.deathday.MOJI + "没";
                                        if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "誕生日":
                                {
                                    if (curr.birthday.DATE == 0)
                                        continue;
                                    if (l.b_和暦表示)
                                    {
                                        右画像データ.テキスト = curr.birthday.WAREKI + "生";
                                        if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        右画像データ.テキスト = curr.birthday.MOJI + "生";
                                        if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "満年齢":
                                {
                                    if (curr.birthday.DATE == 0)
                                        continue;
                                    if (l.b_年齢死亡者を除く && curr.deathday.DATE != 0)
                                        continue;
                                    if (l.b_年齢死亡者を除く && curr.alive_flag == 0)
                                        continue;
                                    if (curr.birthday.DATE > toody.DATE)
                                        continue;
                                    //基準日
                                    personal.birthday.DATE = curr.birthday.DATE;
                                    personal.birthday.TO_DATE();
                                    personal.alive_flag = 1;
                                    if (curr.deathday.DATE == 0)
                                    {
                                        if (curr.alive_flag == 0)
                                            continue;
                                        if (l.st_基準日 == "" || l.st_基準日 == "$処理日")
                                            personal.deathday.MOJI = DateTime.Today.ToString();
                                        else
                                            personal.deathday.MOJI = l.st_基準日;
                                        str = personal.deathday.INP_DATE_CHECK();
                                        //文字列が日付の形式では無い
                                        if (str != null)
                                        {
                                            set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (toody.DATE < curr.deathday.DATE)
                                            personal.deathday.DATE = toody.DATE;
                                        else
                                            personal.deathday.DATE = curr.deathday.DATE;
                                        personal.deathday.TO_DATE();
                                    }
                                    CALC_AGE(personal);

                                    if (personal.age == -1)
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, personal.deathday.MOJI);
                                        continue;
                                    }

                                    str = "";
                                    if (!Edit_満年齢(personal.age, ref str))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, personal.deathday.MOJI);
                                        continue;
                                    }

                                    右画像データ.テキスト = str;
                                    if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                        continue;
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "読み":
                                {
                                    if (curr.reading == "")
                                        continue;
                                    右画像データ.テキスト = curr.reading;
                                    if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                        continue;
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "備考":
                                {
                                    if (curr.remarks == "")
                                        continue;
                                    右画像データ.テキスト = curr.remarks;
                                    if (!set_付随情報_テキスト(myG, 右画像データ, o, false))
                                    {
                                        set_付随除外情報設定(o, curr.p.org_name, 右画像データ.テキスト);
                                        continue;
                                    }
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                            case "参照":
                                {
                                    if (!l.b_参照出力)
                                        continue;
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    str = (string)qFuzoku.al_左[i];
                                    if (str == "")
                                        continue;

                                    pos_1 = str.IndexOf(".");
                                    if (pos_1 == -1)
                                    {
                                        pos_1 = str.IndexOf(":");
                                        if (pos_1 == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && Path.IsPathRooted(str)))
                                        {
                                            image.path = Application.StartupPath + "\\" + str;
                                            k = GET_ICON_FOLDER(image);
                                            //相対パス
                                            if (k == 0)
                                            {
                                                fnames = Directory.GetFiles(image.path, "*.*", SearchOption.AllDirectories);
                                                if (fnames.Length == 0)
                                                    continue;
                                                右画像データ.path = image.path;
                                                右画像データ.image = image.icon;
                                                if (l.b_縦表示)
                                                    右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                                else
                                                    右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                                curr.付随.al_右.Add(右画像データ);
                                                右線補正(右画像データ, curr);
                                                continue;
                                            }
                                            i = 0;
                                            foreach (QUEUE w in l.al_PATH)
                                            {
                                                image.path = w.STR[1] + str;
                                                k = GET_ICON_FOLDER(image);
                                                if (k == 0)
                                                {
                                                    fnames = Directory.GetFiles(image.path, "*.*", SearchOption.AllDirectories);
                                                    if (fnames.Length == 0)
                                                        break;
                                                    右画像データ.path = image.path;
                                                    右画像データ.image = image.icon;
                                                    if (l.b_縦表示)
                                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                                    else
                                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                                    右線補正(右画像データ, curr);
                                                    curr.付随.al_右.Add(右画像データ);
                                                    i = 1;
                                                    break;
                                                }
                                            }
                                            if (i == 1)
                                                continue;
                                            set_付随除外情報設定(o, curr.p.org_name, str);
                                            continue;
                                        }
                                        //絶対(UNC)パス
                                        if (Directory.Exists(str))
                                        {
                                            fnames = Directory.GetFiles(str, "*.*", SearchOption.AllDirectories);
                                            if (fnames.Length == 0)
                                                continue;
                                            右画像データ.path = str;
                                            右画像データ.image = l.FOLD_ICON;
                                            if (l.b_縦表示)
                                                右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                            else
                                                右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                            右線補正(右画像データ, curr);
                                            curr.付随.al_右.Add(右画像データ);
                                            continue;
                                        }
                                        set_付随除外情報設定(o, curr.p.org_name, str);
                                        continue;
                                    }
                                    pos_1 = str.IndexOf(":");
                                    if (pos_1 == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && Path.IsPathRooted(str)))
                                    {
                                        image.path = Application.StartupPath + "\\" + str;
                                        k = GET_ICON_FILE(image);
                                        //相対パス
                                        if (k == 0)
                                        {
                                            右画像データ.path = image.path;
                                            右画像データ.image = image.icon;
                                            if (l.b_縦表示)
                                                右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                            else
                                                右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                            右線補正(右画像データ, curr);
                                            curr.付随.al_右.Add(右画像データ);
                                            continue;
                                        }
                                        i = 0;
                                        foreach (QUEUE w in l.al_PATH)
                                        {
                                            image.path = w.STR[1] + str;
                                            k = GET_ICON_FILE(image);
                                            if (k == 0)
                                            {
                                                右画像データ.path = image.path;
                                                右画像データ.image = image.icon;
                                                if (l.b_縦表示)
                                                    右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                                else
                                                    右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                                curr.付随.al_右.Add(右画像データ);
                                                右線補正(右画像データ, curr);
                                                i = 1;
                                                break;
                                            }
                                        }
                                        if (i == 1)
                                            continue;
                                        set_付随除外情報設定(o, curr.p.org_name, str);
                                        continue;
                                    }
                                    //絶対(URL)パス
                                    image.path = str;
                                    k = GET_ICON_FILE(image);
                                    if (k == 0)
                                    {
                                        右画像データ.path = image.path;
                                        右画像データ.image = image.icon;
                                        if (l.b_縦表示)
                                            右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                        else
                                            右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                        右線補正(右画像データ, curr);
                                        curr.付随.al_右.Add(右画像データ);
                                        continue;
                                    }
                                    set_付随除外情報設定(o, curr.p.org_name, str);
                                    continue;
                                }
                            case "URL":
                                {
                                    if (!l.b_URL)
                                        continue;
                                    if (qFuzoku == null)
                                        continue;
                                    i = set_付随情報位置設定(o.列);
                                    if (i == -1)
                                        continue;
                                    str = (string)qFuzoku.al_左[i];
                                    if (str == "")
                                        continue;
                                    右画像データ.image = 家系.Properties.Resources.www;
                                    右画像データ.テキスト = str;
                                    if (l.b_縦表示)
                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Width / 右画像データ.image.Height;
                                    else
                                        右画像データ.矩形.Width = 右画像データ.矩形.Height * 右画像データ.image.Height / 右画像データ.image.Width;
                                    curr.付随.al_右.Add(右画像データ);
                                    右線補正(右画像データ, curr);
                                    break;
                                }
                            case "空白":
                                {
                                    set_付随情報_テキスト(myG, 右画像データ, o, false);
                                    右線補正(右画像データ, curr);
                                    curr.付随.al_右.Add(右画像データ);
                                    break;
                                }
                        }
                    }

                    foreach (付随データ w in curr.付随.al_左)
                    {
                        if (w.矩形.Left < curr.付随.INT[0])
                            curr.付随.INT[0] = w.矩形.Left;
                    }
                    foreach (付随データ w in curr.付随.al_右)
                    {
                        if (w.矩形.Right > curr.付随.INT[1])
                            curr.付随.INT[1] = w.矩形.Right;
                    }
                }

                l.ks.human = (PERSONAL)(l.al_PERSONAL[l.i_al_pos_start]);
                output_level = DRAW_LEVEL_GET(0);
                data_create.Clear();
                pts = new Point[1];
                pts[0].X = -l.ks.human.付随.INT[0];
                pts[0].Y = l.ks.human.付随.INT[1];
                DRAW_UNITS_GET(data_create, output_level, pts, 0, ref k);
                unit = (DRAW_UNIT)(data_create[0]);
                unit.kind = 1;
                unit.k = l.ks;
                myFont = l.f_name;
                unit.font_iti = DRAW_FONT_SET(myFont);
                myColor = l.c_name;
                unit.color_iti = DRAW_COLOR_SET(myColor);

                data_create.Clear();

                s_cnt = 0;
                l.al_LOOP.Clear();
                b_stop = false;
                l.b_島表示 = false;
                while (true)
                {
                    iti = int.MaxValue;
                    span = 0;
                    foreach (DRAW_UNIT curr in l.al_data)
                    {
                        if (curr.kind == 2)
                        {
                            continue;
                        }

                        if (curr.b_end)
                        {
                            continue;
                        }

                        if (curr.k == null)
                        {
                            continue;
                        }

                        if (curr.k.kinship == 0)
                        {
                            span = 1;
                        }
                        else if (curr.k.kinship < iti)
                            iti = curr.k.kinship;
                    }

                    if (span == 0 && iti == int.MaxValue)
                    {
                        break;
                    }

                    if (iti == int.MaxValue)
                        iti = 0;

                    //レベル内の人を性別別に集める
                    di_man.Clear();
                    di_woman.Clear();
                    for (i = 0; i < l.al_data.Count; i++)
                    {
                        unit_curr = (DRAW_UNIT)(l.al_data[i]);
                        if (unit_curr.kind == 2)
                        {
                            continue;
                        }
                        if (unit_curr.b_end)
                        {
                            continue;
                        }
                        if (unit_curr.k == null)
                        {
                            continue;
                        }
                        if (unit_curr.k.kinship == iti)
                        {
                            if (unit_curr.k.human.sex == "男")
                                di_man.Add(i);
                            else
                                di_woman.Add(i);
                        }
                    }
                    if (di_man.Count == 0 && di_woman.Count == 0)
                        Debug.Assert(false);
                    k = -1;
                    if (l.b_prioritize_man)
                    {
                        if (di_man.Count > 0)
                            k = (int)(di_man[0]);
                    }
                    else
                    {
                        if (di_woman.Count > 0)
                            k = (int)(di_woman[0]);
                    }

                    if (k == -1)
                    {
                        if (di_man.Count > 0)
                            k = (int)(di_man[0]);
                        if (di_woman.Count > 0)
                            k = (int)(di_woman[0]);
                    }
                    Debug.Assert(k != -1);
                    unit = (DRAW_UNIT)(l.al_data[k]);
                    s_cnt += 1;
                    i = CHECK_ALL_DATA(unit);
                    if (b_stop)
                    {
                        break;
                    }

                    bool sideError = false;
                    foreach (DRAW_LEVEL dl in l.al_level)
                    {
                        foreach (DRAW_UNIT curr in dl.al_assign)
                        {
                            sides = DRAW_UNIT_GET_SIDES(curr);
                            if (sides.left != null)
                            {
                                if (sides.left.kind != 2)
                                {
                                    if (curr.kind != 2)
                                    {
                                        if (sides.left_span < l.i_Unit_Text_Side_Space - 1)
                                        {
                                            Debug.Assert(false, "幅エラー");
                                            sideError = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (sides.left != null)
                            {
                                if (sides.left_span != 0)
                                {
                                    if (sides.left_span < l.i_Unit_Text_Side_Space - 1)
                                    {
                                        Debug.Assert(false, "幅エラー");
                                        sideError = true;
                                        break;
                                    }
                                }
                            }

                            if (sides.right != null)
                            {
                                if (sides.right.kind != 2)
                                {
                                    if (curr.kind != 2)
                                    {
                                        if (sides.right_span < l.i_Unit_Text_Side_Space - 1)
                                        {
                                            Debug.Assert(false, "幅エラー");
                                            sideError = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (sides.right != null)
                            {
                                if (sides.right_span != 0)
                                {
                                    if (sides.right_span < l.i_Unit_Text_Side_Space - 1)
                                    {
                                        Debug.Assert(false, "幅エラー");
                                        sideError = true;
                                        break;
                                    }
                                }
                            }

                            if (curr.kind == 2)
                            {
                                Debug.Assert(sides.left_span == 0, "Tユニットエラー");
                                Debug.Assert(sides.right_span == 0, "Tユニットエラー");
                                continue;
                            }
                        }
                        if (sideError)
                            break;
                    }
                    if (sideError)
                        break;

                    if (i == 0)
                        unit.b_end = true;
                }

                l.b_島表示 = true;

                DRAW_RESET();

                p = new Point(int.MaxValue, int.MaxValue);
                p2 = new Point(int.MinValue, int.MinValue);
                foreach (DRAW_LEVEL curr in l.al_level)
                {
                    foreach (DRAW_UNIT y in curr.al_assign)
                    {
                        if (p.X > y.p_center.X + y.rect_area.X) //↖
                            p.X = y.p_center.X + y.rect_area.X;
                        if (p2.X < y.p_center.X + y.rect_area.X + y.rect_area.Width)
                            p2.X = y.p_center.X + y.rect_area.X + y.rect_area.Width; //↘
                        if (p.Y > y.p_center.Y + y.rect_area.Y)
                            p.Y = y.p_center.Y + y.rect_area.Y; //↖
                        if (p2.Y < y.p_center.Y + y.rect_area.Y + y.rect_area.Height)
                            p2.Y = y.p_center.Y + y.rect_area.Y + y.rect_area.Height; //↘
                    }
                }

                l.p_bias.X = -p.X;
                l.p_bias.Y = -p.Y;
                l.p_範囲 = new Point(p2.X - p.X, p2.Y - p.Y);

                if (l.b_用紙)
                {
                    if (l.papersize.Kind == PaperKind.Custom && s_custom_width != 0)
                    {
                        if (l.b_tate)
                            scr = new Point(s_custom_width, s_custom_height);
                        else
                            scr = new Point(s_custom_height, s_custom_width);
                    }
                    else
                    {
                        if (l.b_tate)
                            scr = new Point(家系図Doc.DefaultPageSettings.PaperSize.Width, 家系図Doc.DefaultPageSettings.PaperSize.Height);
                        else
                            scr = new Point(家系図Doc.DefaultPageSettings.PaperSize.Height, 家系図Doc.DefaultPageSettings.PaperSize.Width);
                    }

                    l.p_範囲原寸 = scr;
                    if (l.b_縦表示)
                    {
                        if (l.b_縦均等)
                        {
                            if (l.b_横均等)
                                l.p_ゼロ座標原寸 = new Point(scr.X / 2 - (p2.X - p.X) / 2, scr.Y / 2 - (p2.Y - p.Y) / 2);
                            else
                                l.p_ゼロ座標原寸 = new Point(l.p_範囲原寸.X * l.i_左余白 / 10000, scr.Y / 2 - (p2.Y - p.Y) / 2);
                        }
                        else
                        {
                            if (l.b_横均等)
                                l.p_ゼロ座標原寸 = new Point(scr.X / 2 - (p2.X - p.X) / 2, l.p_範囲原寸.Y * l.i_上余白 / 10000);
                            else
                                l.p_ゼロ座標原寸 = new Point(l.p_範囲原寸.X * l.i_左余白 / 10000, l.p_範囲原寸.Y * l.i_上余白 / 10000);
                        }
                    }
                    else
                    {
                        if (l.b_縦均等)
                        {
                            if (l.b_横均等)
                                l.p_ゼロ座標原寸 = new Point(scr.X / 2 - (p2.Y - p.Y) / 2, scr.Y / 2 - (p2.X - p.X) / 2);
                            else
                                l.p_ゼロ座標原寸 = new Point(l.p_範囲原寸.X * l.i_左余白 / 10000, scr.Y / 2 - (p2.X - p.X) / 2);
                        }
                        else
                        {
                            if (l.b_横均等)
                                l.p_ゼロ座標原寸 = new Point(scr.X / 2 - (p2.Y - p.Y) / 2, l.p_範囲原寸.Y * l.i_上余白 / 10000);
                            else
                                l.p_ゼロ座標原寸 = new Point(l.p_範囲原寸.X * l.i_左余白 / 10000, l.p_範囲原寸.Y * l.i_上余白 / 10000);
                        }
                    }
                    l.p_ゼロ座標 = BIAS_Point(l.p_ゼロ座標原寸);
                    scr = BIAS_Point(scr);
                    if (scr.Y + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height <= l.p_max_size.Y)
                    {
                        if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                        {
                            scr.Y += SystemInformation.HorizontalScrollBarHeight;
                            if (scr.Y + SystemInformation.HorizontalScrollBarHeight + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height > l.p_max_size.Y)
                                scr.X += SystemInformation.VerticalScrollBarWidth;
                        }
                    }
                    else
                    {
                        scr.X += SystemInformation.VerticalScrollBarWidth;
                        if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                        {
                            scr.Y += SystemInformation.HorizontalScrollBarHeight;
                        }
                    }
                    if (s_old_p.X == 0)
                    {
                        s_skip = true;
                        Width = scr.X + SystemInformation.FrameBorderSize.Width * 2 + 2;
                        Height = scr.Y + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height + 2;
                        s_skip = false;
                        表示PB.Width = scr.X;
                        表示PB.Height = scr.Y;
                        s_old_p = scr;
                    }
                }
                else
                {
                    if (l.b_縦表示)
                        l.p_ゼロ座標原寸 = new Point((int)((p2.X - p.X) * 0.1), (int)((p2.Y - p.Y) * 0.1));
                    else
                        l.p_ゼロ座標原寸 = new Point((int)((p2.Y - p.Y) * 0.1), (int)((p2.X - p.X) * 0.1));
                    l.p_ゼロ座標 = BIAS_Point(l.p_ゼロ座標原寸);

                    if (l.b_縦表示)
                    {
                        scr = new Point((int)((p2.X - p.X) * 1.2), (int)((p2.Y - p.Y) * 1.2));
                    }
                    else
                    {
                        scr = new Point((int)((p2.Y - p.Y) * 1.2), (int)((p2.X - p.X) * 1.2));
                    }
                    scr = BIAS_Point(scr);
                    l.p_範囲原寸 = scr;
                    if (scr.Y + statusStrip1.Height + SystemInformation.FrameBorderSize.Width * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height <= l.p_max_size.Y)
                    {
                        if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                        {
                            scr.Y += SystemInformation.HorizontalScrollBarHeight;
                            if (scr.Y + SystemInformation.HorizontalScrollBarHeight + statusStrip1.Height + SystemInformation.FrameBorderSize.Width * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height > l.p_max_size.Y)
                                scr.X += SystemInformation.VerticalScrollBarWidth;
                        }
                    }
                    else
                    {
                        scr.X += SystemInformation.VerticalScrollBarWidth;
                        if (scr.X + SystemInformation.FrameBorderSize.Width * 2 > l.p_max_size.X)
                        {
                            scr.Y += SystemInformation.HorizontalScrollBarHeight;
                        }
                    }
                    if (メモリオーバ(scr))
                    {
                        s_draw = false;
                        return;
                    }

                    表示PB.Width = scr.X;
                    表示PB.Height = scr.Y;
                    if (s_old_p.X == 0)
                    {
                        if (表示PB.Width + SystemInformation.FrameBorderSize.Width * 2 < l.p_max_size.X)
                            Width = scr.X + SystemInformation.FrameBorderSize.Width * 2 + 2;
                        else
                            Width = l.p_max_size.X;
                        if (表示PB.Height + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height + 2 < l.p_max_size.Y)
                            Height = 表示PB.Height + statusStrip1.Height + SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + メニューTS.DisplayRectangle.Height + 2;
                        else
                            Height = l.p_max_size.Y;
                        s_old_p = new Point(Size.Width, Size.Height);
                    }
                }
                l.p_表示枠 = scr;

                //固定情報(背景)
                if (l.al_HEADER.Count > 0)
                {
                    foreach (HEADER curr in l.al_HEADER)
                    {
                        if (!curr.OUT)
                            continue;
                        if (!curr.背景)
                            continue;
                        p1 = new Point(l.p_範囲原寸.X * curr.LEFT / 10000, l.p_範囲原寸.Y * curr.TOP / 10000);
                        p1 = BIAS_Point(p1);
                        k = p1.Y;
                        if (curr.KIND != 1)
                        {
                            if (curr.image != null)
                            {
                                p = new Point(curr.画像幅, curr.画像高さ);
                                p = BIAS_Point(p);
                                myG.DrawImage(curr.image, p1.X, p1.Y, p.X, p.Y);
                                curr.範囲 = new Rectangle(p1.X, p1.Y, p.X, p.Y);
                            }
                            else
                            {
                                komoku.種類 = "画像ファイル";
                                komoku.列 = " ";
                                set_付随除外情報設定(komoku, "固定情報", curr.下位パスファイル名);
                            }
                        }
                        else
                        {
                            if (curr.TEXT == "")
                                continue;
                            myBrush = new SolidBrush(curr.COLOR);
                            myFont = BIAS_Font(curr.FONT);
                            str = curr.TEXT;
                            Edit_基準日変換(ref str);
                            if (!curr.横書き)
                                str = Reverse_行(str);
                            fu_date.矩形 = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
                            SEP_STRING(str, fu_date.al);
                            if (fu_date.al.Count == 0)
                                continue;
                            curr.範囲 = new Rectangle(p1, new Size(0, 0));

                            if (curr.横書き)
                            {
                                Calc_横書き_文字幅計算(myG, fu_date.al, myFont);
                                foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                {
                                    myG.DrawString(w.STR[0], myFont, myBrush, p1.X, p1.Y);
                                    p1.Y += w.INT[0] + w.INT[1];
                                    if (curr.範囲.Width < w.INT[3])
                                        curr.範囲.Width = w.INT[3];
                                    curr.範囲.Height += (w.INT[0] + w.INT[1]);
                                }
                            }
                            else
                            {
                                Calc_縦書き_文字幅計算(myG, fu_date.al, myFont);
                                foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                {
                                    p1.Y = k;
                                    foreach (QUEUE y in w.al_左)
                                    {
                                        if (IS_回転文字(y.STR[0]))
                                        {
                                            myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y);
                                            myG.RotateTransform(90);
                                            myG.DrawString(y.STR[0], myFont, myBrush, w.INT[0] / 2, 0, sTate_center);
                                            myG.ResetTransform();
                                        }
                                        else
                                        {
                                            if (y.STR[0] != " " && y.STR[0] != "　")
                                            {
                                                myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y + y.INT[1] / 2);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
                                                myG.DrawString(y.STR[0], myFont, myBrush, 0, 0, sYoko_center);
                                                myG.ResetTransform();
                                            }
                                        }
                                        p1.Y += y.INT[1];
                                    }
                                    p1.X += (w.INT[0] + w.INT[1]);
                                    curr.範囲.Width += (w.INT[0] + w.INT[1]);
                                    if (curr.範囲.Height < w.INT[3])
                                        curr.範囲.Height = w.INT[3];
                                }
                            }
                        }
                    }
                }

                //'LEVEL
                foreach (DRAW_LEVEL curr in l.al_level)
                {
                    foreach (DRAW_LINE curr1 in curr.al_line)
                    {
                        p1 = DRAW_GET_POINT(curr1.upper_no, 3, curr1.upper_pos);
                        p2 = DRAW_GET_POINT(curr1.lower_no, 1, curr1.lower_pos);

                        p1 = Set_座標(p1);
                        p1 = BIAS_Point(p1);
                        p1.X += l.p_ゼロ座標.X;
                        p1.Y += l.p_ゼロ座標.Y;
                        p2 = Set_座標(p2);
                        p2 = BIAS_Point(p2);
                        p2.X += l.p_ゼロ座標.X;
                        p2.Y += l.p_ゼロ座標.Y;

                        if (p1.X + 表示PB.Location.X > 表示PB.Width)
                            continue;
                        if (p1.X + 表示PB.Location.X < 0)
                            continue;
                        if (p2.X + 表示PB.Location.X > 表示PB.Width)
                            continue;
                        if (p2.X + 表示PB.Location.X < 0)
                            continue;
                        if (p1.Y + 表示PB.Location.Y > 表示PB.Height)
                            continue;
                        if (p1.Y + 表示PB.Location.Y < 0)
                            continue;
                        if (curr1.kind == 3)
                            DRAW_LINE_CONNECT(myG, line_Pen_xconnect, p1, p2);
                        else
                            DRAW_LINE_CONNECT(myG, line_Pen_connect, p1, p2);
                    }

                    //'ユニットから下線を引く
                    foreach (DRAW_UNIT y in curr.al_assign)
                    {
                        if (y.kind == 2)
                        {
                            p1.X = y.p_center.X + y.rect_area.Left + l.p_bias.X;
                            p2.X = y.p_center.X + y.rect_area.Right + l.p_bias.X;
                            p2.Y = p1.Y = y.p_center.Y - l.i_Unit_T_Bar_HightH + l.p_bias.Y;

                            scr = Set_座標(p1);
                            scr = BIAS_Point(scr);
                            scr.X += l.p_ゼロ座標.X;
                            scr.Y += l.p_ゼロ座標.Y;
                            scr2 = Set_座標(p2);
                            scr2 = BIAS_Point(scr2);
                            scr2.X += l.p_ゼロ座標.X;
                            scr2.Y += l.p_ゼロ座標.Y;
                            if (scr.X + 表示PB.Location.X > 表示PB.Width)
                                continue;
                            if (scr2.X + 表示PB.Location.X < 0)
                                continue;
                            if (scr.Y + 表示PB.Location.Y > 表示PB.Height)
                                continue;
                            if (scr.Y + 表示PB.Location.Y < 0)
                                continue;
                            myG.DrawLine(line_Pen_connect, scr, scr2);
                            p1.Y += (l.i_Unit_T_Bar_HightH * 2) + (int)(l.d_connect_Width);
                            p2.Y = p1.Y;
                            scr = Set_座標(p1);
                            scr = BIAS_Point(scr);
                            scr.X += l.p_ゼロ座標.X;
                            scr.Y += l.p_ゼロ座標.Y;
                            scr2 = Set_座標(p2);
                            scr2 = BIAS_Point(scr2);
                            scr2.X += l.p_ゼロ座標.X;
                            scr2.Y += l.p_ゼロ座標.Y;
                            if (scr.X + 表示PB.Location.X > 表示PB.Width)
                                continue;
                            if (scr2.X + 表示PB.Location.X < 0)
                                continue;
                            if (scr.Y + 表示PB.Location.Y > 表示PB.Height)
                                continue;
                            if (scr.Y + 表示PB.Location.Y < 0)
                                continue;
                            myG.DrawLine(line_Pen_connect, scr, scr2);
                            if (y.b_child)
                            {
                                p2.X = p1.X = y.p_center.X + l.p_bias.X;
                                p1.Y = y.p_center.Y + l.i_Unit_T_Bar_HightH + (int)(l.d_connect_Width) + l.p_bias.Y;
                                p2.Y = y.p_center.Y + y.rect_area.Bottom + l.p_bias.Y;
                                scr = Set_座標(p1);
                                scr = BIAS_Point(scr);
                                scr.X += l.p_ゼロ座標.X;
                                scr.Y += l.p_ゼロ座標.Y;
                                scr2 = Set_座標(p2);
                                scr2 = BIAS_Point(scr2);
                                scr2.X += l.p_ゼロ座標.X;
                                scr2.Y += l.p_ゼロ座標.Y;
                                DRAW_LINE_CONNECT(myG, line_Pen_connect, scr, scr2);
                            }
                        }
                    }
                }

                foreach (DRAW_LEVEL curr in l.al_level)
                {
                    foreach (DRAW_UNIT y in curr.al_assign)
                    {
                        if (y.k == null)
                            continue;
                        if (y.kind == 1)
                        {
                            y.rc = new Rectangle(y.p_center.X + y.rect_area.X + l.p_bias.X, y.p_center.Y + y.rect_area.Y + l.p_bias.Y, y.rect_area.Width, y.rect_area.Height);
                            y.rc = Rotation_Rectangle(y.rc);
                            y.rc = BIAS_Rectangle(y.rc);
                            y.rc.X += l.p_ゼロ座標.X;
                            y.rc.Y += l.p_ゼロ座標.Y;
                            y.rc_氏名 = new Rectangle(y.p_center.X - l.i_Unit_Text_WidthH + l.p_bias.X, y.p_center.Y - l.i_Unit_Text_HightH + l.p_bias.Y, l.i_Unit_Text_WidthH * 2, l.i_Unit_Text_HightH * 2);
                            y.rc_氏名 = Rotation_Rectangle(y.rc_氏名);
                            y.rc_氏名 = BIAS_Rectangle(y.rc_氏名);
                            y.rc_氏名.X += l.p_ゼロ座標.X;
                            y.rc_氏名.Y += l.p_ゼロ座標.Y;
                            if (y.rc.X + 表示PB.Location.X > 表示PB.Width)
                                continue;
                            if (y.rc.Right + 表示PB.Location.X < 0)
                                continue;
                            if (y.rc.Y + 表示PB.Location.Y > 表示PB.Height)
                                continue;
                            if (y.rc.Bottom + 表示PB.Location.Y < 0)
                                continue;
                            if (y.k.human.i_al_pos == l.ks.human.i_al_pos)
                            {
                                gPoint = new Point(y.p_center.X + l.p_bias.X, y.p_center.Y + l.p_bias.Y);
                                if (l.b_強調見出し && l.b_強調塗潰し && y.k.human.b_強調)
                                {
                                    myBrush = new SolidBrush(l.c_強調_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                else
                                {
                                    if (l.b_alive_back && y.k.human.alive_flag == 1)
                                    {
                                        myBrush = new SolidBrush(l.c_alive_back);
                                        myG.FillRectangle(myBrush, y.rc_氏名);
                                    }
                                    if (l.b_dead_back && y.k.human.alive_flag != 1)
                                    {
                                        myBrush = new SolidBrush(l.c_dead_back);
                                        myG.FillRectangle(myBrush, y.rc_氏名);
                                    }
                                }
                                if (y.k.human.付随.al_右.Count > 0 || y.k.human.付随.al_左.Count > 0)
                                {
                                    foreach (付随データ w in y.k.human.付随.al_右)
                                    {
                                        DRAW_付随情報(myG, w, y);
                                    }

                                    foreach (付随データ w in y.k.human.付随.al_左)
                                    {
                                        DRAW_付随情報(myG, w, y);
                                    }
                                }

                                if ((y.k.human.付随.al_右.Count > 0 || y.k.human.付随.al_左.Count > 0) && l.b_info_frame && y.rc != y.rc_氏名)
                                {
                                    myG.DrawRectangle(line_Pen_infomation, y.rc);
                                }

                                if (l.b_強調見出し && l.b_強調表示 && y.k.human.b_強調)
                                {
                                    if (l.b_強調_frame)
                                    {
                                        myG.DrawRectangle(line_Pen_強調, y.rc_氏名);
                                        rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_強調.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_強調.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_強調.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_強調.Width) * 2) - 2);
                                        if (l.b_alive_double && y.k.human.alive_flag == 1)
                                        {
                                            myG.DrawRectangle(line_Pen_強調, rc2);
                                        }
                                        if (l.b_dead_double && y.k.human.alive_flag != 1)
                                        {
                                            myG.DrawRectangle(line_Pen_強調, rc2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (l.b_frame)
                                    {
                                        myG.DrawRectangle(line_Pen, y.rc_氏名);
                                        rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen.Width) + 1, y.rc_氏名.Y + (int)(line_Pen.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen.Width) * 2) - 2);
                                        if (l.b_alive_double && y.k.human.alive_flag == 1)
                                        {
                                            myG.DrawRectangle(line_Pen, rc2);
                                        }
                                        if (l.b_dead_double && y.k.human.alive_flag != 1)
                                        {
                                            myG.DrawRectangle(line_Pen, rc2);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (l.b_強調見出し && l.b_強調塗潰し && y.k.human.b_強調)
                                {
                                    myBrush = new SolidBrush(l.c_強調_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                else
                                {
                                    if (l.b_alive_back && y.k.human.alive_flag == 1)
                                    {
                                        myBrush = new SolidBrush(l.c_alive_back);
                                        myG.FillRectangle(myBrush, y.rc_氏名);
                                    }
                                    if (l.b_dead_back && y.k.human.alive_flag != 1)
                                    {
                                        myBrush = new SolidBrush(l.c_dead_back);
                                        myG.FillRectangle(myBrush, y.rc_氏名);
                                    }
                                }

                                if (y.k.human.付随.al_右.Count > 0 || y.k.human.付随.al_左.Count > 0)
                                {
                                    foreach (付随データ w in y.k.human.付随.al_右)
                                    {
                                        DRAW_付随情報(myG, w, y);
                                    }

                                    foreach (付随データ w in y.k.human.付随.al_左)
                                    {
                                        DRAW_付随情報(myG, w, y);
                                    }
                                }

                                if ((y.k.human.付随.al_右.Count > 0 || y.k.human.付随.al_左.Count > 0) && l.b_info_frame && y.rc != y.rc_氏名)
                                {
                                    myG.DrawRectangle(line_Pen_infomation, y.rc);
                                }

                                if (l.b_強調見出し && l.b_強調表示 && y.k.human.b_強調)
                                {
                                    if (l.b_強調_frame)
                                    {
                                        myG.DrawRectangle(line_Pen_強調, y.rc_氏名);
                                        rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_強調.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_強調.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_強調.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_強調.Width) * 2) - 2);
                                        if (l.b_alive_double && y.k.human.alive_flag == 1)
                                        {
                                            myG.DrawRectangle(line_Pen_強調, rc2);
                                        }
                                        if (l.b_dead_double && y.k.human.alive_flag != 1)
                                        {
                                            myG.DrawRectangle(line_Pen_強調, rc2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (y.k.human.sex == "男" && l.b_man_frame)
                                    {
                                        myG.DrawRectangle(line_Pen_man, y.rc_氏名);
                                        rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_man.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_man.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_man.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_man.Width) * 2) - 2);
                                        if (l.b_alive_double && y.k.human.alive_flag == 1)
                                        {
                                            myG.DrawRectangle(line_Pen_man, rc2);
                                        }
                                        if (l.b_dead_double && y.k.human.alive_flag != 1)
                                        {
                                            myG.DrawRectangle(line_Pen_man, rc2);
                                        }
                                    }
                                    if (y.k.human.sex == "女" && l.b_woman_frame)
                                    {
                                        myG.DrawRectangle(line_Pen_woman, y.rc_氏名);
                                        rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_woman.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_woman.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_woman.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_woman.Width) * 2) - 2);
                                        if (l.b_alive_double && y.k.human.alive_flag == 1)
                                        {
                                            myG.DrawRectangle(line_Pen_woman, rc2);
                                        }
                                        if (l.b_dead_double && y.k.human.alive_flag != 1)
                                        {
                                            myG.DrawRectangle(line_Pen_woman, rc2);
                                        }
                                    }
                                }
                            }

                            if (l.b_強調見出し && l.b_強調表示 && y.k.human.b_強調)
                            {
                                myBrush = new SolidBrush(l.c_強調);
                                myFont = BIAS_Font(l.f_強調);
                                myColor = l.c_強調;
                                k = DRAW_TEXT_EVEN(myG, y.k.human.p.name, myFont, myColor, y.rc_氏名);
                            }
                            else
                            {
                                myBrush = new SolidBrush((Color)(l.al_color[y.color_iti]));
                                myFont = BIAS_Font((Font)(l.al_font[y.font_iti]));
                                myColor = (Color)(l.al_color[y.color_iti]);
                                k = DRAW_TEXT_EVEN(myG, y.k.human.p.name, myFont, myColor, y.rc_氏名);
                            }

                            if (y.connector != 0)
                            {
                                myFont = BIAS_Font(l.f_marumoji);
                                myColor = l.c_marumoji;
                                p1 = new Point(y.p_center.X + l.i_Unit_Text_WidthH + l.p_bias.X, y.p_center.Y + y.rect_area.Y + l.p_bias.Y);
                                p1 = Set_座標(p1);
                                p1 = BIAS_Point(p1);
                                p1.X += l.p_ゼロ座標.X;
                                p1.Y += l.p_ゼロ座標.Y;
                                myBrush = new SolidBrush(myColor);
                                if (l.i_ref == 1)
                                    DRAW_MARUMOJI_RIGHT_TOP(myG, myFont, myColor, p1, y.connector);
                                else
                                    DRAW_KAKUMOJI_RIGHT_TOP(myG, myFont, myColor, p1, y.connector);
                            }
                        }
                        else if (y.kind == 3)
                        {
                            y.rc = new Rectangle(y.p_center.X + y.rect_area.X + l.p_bias.X, y.p_center.Y + y.rect_area.Y + l.p_bias.Y, y.rect_area.Width, y.rect_area.Height);
                            y.rc = Rotation_Rectangle(y.rc);
                            y.rc = BIAS_Rectangle(y.rc);
                            y.rc.X += l.p_ゼロ座標.X;
                            y.rc.Y += l.p_ゼロ座標.Y;
                            y.rc_氏名 = new Rectangle(y.p_center.X - l.i_Unit_Text_WidthH + l.p_bias.X, y.p_center.Y - l.i_Unit_Text_HightH + l.p_bias.Y, l.i_Unit_Text_WidthH * 2, l.i_Unit_Text_HightH * 2);
                            y.rc_氏名 = Rotation_Rectangle(y.rc_氏名);
                            y.rc_氏名 = BIAS_Rectangle(y.rc_氏名);
                            y.rc_氏名.X += l.p_ゼロ座標.X;
                            y.rc_氏名.Y += l.p_ゼロ座標.Y;
                            if (y.rc.X + 表示PB.Location.X > 表示PB.Width)
                                continue;
                            if (y.rc.Right + 表示PB.Location.X < 0)
                                continue;
                            if (y.rc.Y + 表示PB.Location.Y > 表示PB.Height)
                                continue;
                            if (y.rc.Bottom + 表示PB.Location.Y < 0)
                                continue;
                            if (y.k.human.i_al_pos == l.ks.human.i_al_pos)
                            {
                                if (l.b_alive_back && y.k.human.alive_flag == 1)
                                {
                                    myBrush = new SolidBrush(l.c_alive_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                if (l.b_dead_back && y.k.human.alive_flag != 1)
                                {
                                    myBrush = new SolidBrush(l.c_dead_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                if (l.b_frame)
                                {
                                    myG.DrawRectangle(line_Pen, y.rc_氏名);
                                    rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen.Width) + 1, y.rc_氏名.Y + (int)(line_Pen.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen.Width) * 2) - 2);
                                    if (l.b_alive_double && y.k.human.alive_flag == 1)
                                    {
                                        myG.DrawRectangle(line_Pen, rc2);
                                    }
                                    if (l.b_dead_double && y.k.human.alive_flag != 1)
                                    {
                                        myG.DrawRectangle(line_Pen, rc2);
                                    }
                                }
                            }
                            else
                            {
                                if (l.b_alive_back && y.k.human.alive_flag == 1)
                                {
                                    myBrush = new SolidBrush(l.c_alive_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                if (l.b_dead_back && y.k.human.alive_flag != 1)
                                {
                                    myBrush = new SolidBrush(l.c_dead_back);
                                    myG.FillRectangle(myBrush, y.rc_氏名);
                                }
                                if (y.k.human.sex == "男" && l.b_man_frame)
                                {
                                    myG.DrawRectangle(line_Pen_man, y.rc_氏名);
                                    rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_man.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_man.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_man.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_man.Width) * 2) - 2);
                                    if (l.b_alive_double && y.k.human.alive_flag == 1)
                                    {
                                        myG.DrawRectangle(line_Pen_man, rc2);
                                    }
                                    if (l.b_dead_double && y.k.human.alive_flag != 1)
                                    {
                                        myG.DrawRectangle(line_Pen_man, rc2);
                                    }
                                }
                                if (y.k.human.sex == "女" && l.b_woman_frame)
                                {
                                    myG.DrawRectangle(line_Pen_woman, y.rc_氏名);
                                    rc2 = new Rectangle(y.rc_氏名.X + (int)(line_Pen_woman.Width) + 1, y.rc_氏名.Y + (int)(line_Pen_woman.Width) + 1, (y.rc_氏名.Width - (int)(line_Pen_woman.Width) * 2) - 2, (y.rc_氏名.Height - (int)(line_Pen_woman.Width) * 2) - 2);
                                    if (l.b_alive_double && y.k.human.alive_flag == 1)
                                    {
                                        myG.DrawRectangle(line_Pen_woman, rc2);
                                    }
                                    if (l.b_dead_double && y.k.human.alive_flag != 1)
                                    {
                                        myG.DrawRectangle(line_Pen_woman, rc2);
                                    }
                                }
                            }
                            myBrush = new SolidBrush((Color)(l.al_color[y.color_iti]));

                            myFont = BIAS_Font(l.f_marumoji);
                            myColor = l.c_marumoji;
                            p1.X = y.p_center.X + l.p_bias.X;
                            p1.Y = y.p_center.Y + l.p_bias.Y;
                            p1 = Set_座標(p1);
                            p1 = BIAS_Point(p1);
                            p1.X += l.p_ゼロ座標.X;
                            p1.Y += l.p_ゼロ座標.Y;
                            if (l.i_ref == 1)
                                DRAW_MARUMOJI_CENTER(myG, myFont, myColor, p1, y.connector);
                            else
                                DRAW_KAKUMOJI_CENTER(myG, myFont, myColor, p1, y.connector);
                        }
                    }
                }

                //固定情報
                if (l.al_HEADER.Count > 0)
                {
                    foreach (HEADER curr in l.al_HEADER)
                    {
                        if (!curr.OUT)
                            continue;
                        if (curr.背景)
                            continue;
                        p1 = new Point(l.p_範囲原寸.X * curr.LEFT / 10000, l.p_範囲原寸.Y * curr.TOP / 10000);
                        p1 = BIAS_Point(p1);
                        k = p1.Y;
                        if (curr.KIND != 1)
                        {
                            if (curr.image != null)
                            {
                                p = new Point(curr.画像幅, curr.画像高さ);
                                p = BIAS_Point(p);
                                myG.DrawImage(curr.image, p1.X, p1.Y, p.X, p.Y);
                                curr.範囲 = new Rectangle(p1.X, p1.Y, p.X, p.Y);
                            }
                            else
                            {
                                komoku.種類 = "画像ファイル";
                                komoku.列 = " ";
                                set_付随除外情報設定(komoku, "固定情報", curr.下位パスファイル名);
                            }
                        }
                        else
                        {
                            if (curr.TEXT == "")
                                continue;
                            myBrush = new SolidBrush(curr.COLOR);
                            myFont = BIAS_Font(curr.FONT);
                            str = curr.TEXT;
                            Edit_基準日変換(ref str);
                            if (!curr.横書き)
                                str = Reverse_行(str);
                            fu_date.矩形 = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
                            SEP_STRING(str, fu_date.al);
                            if (fu_date.al.Count == 0)
                                continue;
                            curr.範囲 = new Rectangle(p1, new Size(0, 0));

                            if (curr.横書き)
                            {
                                Calc_横書き_文字幅計算(myG, fu_date.al, myFont);
                                foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                {
                                    myG.DrawString(w.STR[0], myFont, myBrush, p1.X, p1.Y);
                                    p1.Y += w.INT[0] + w.INT[1];
                                    if (curr.範囲.Width < w.INT[3])
                                        curr.範囲.Width = w.INT[3];
                                    curr.範囲.Height += (w.INT[0] + w.INT[1]);
                                }
                            }
                            else
                            {
                                Calc_縦書き_文字幅計算(myG, fu_date.al, myFont);
                                foreach (QUEUE w in fu_date.al/*文字列[]*/)
                                {
                                    p1.Y = k;
                                    foreach (QUEUE y in w.al_左)
                                    {
                                        if (IS_回転文字(y.STR[0]))
                                        {
                                            myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y);
                                            myG.RotateTransform(90);
                                            myG.DrawString(y.STR[0], myFont, myBrush, w.INT[0] / 2, 0, sTate_center);
                                            myG.ResetTransform();
                                        }
                                        else
                                        {
                                            if (y.STR[0] != " " && y.STR[0] != "　")
                                            {
                                                myG.TranslateTransform(p1.X + w.INT[0] / 2, p1.Y + y.INT[1] / 2);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
                                                myG.DrawString(y.STR[0], myFont, myBrush, 0, 0, sYoko_center);
                                                myG.ResetTransform();
                                            }
                                        }
                                        p1.Y += y.INT[1];
                                    }
                                    p1.X += (w.INT[0] + w.INT[1]);
                                    curr.範囲.Width += (w.INT[0] + w.INT[1]);
                                    if (curr.範囲.Height < w.INT[3])
                                        curr.範囲.Height = w.INT[3];
                                }
                            }
                        }
                    }
                }

                //付随情報(重複)
                if (l.al_付随除外.Count == 0)
                {
                    ステータスL.Text = "";
                    if (s_付随除外 != null)
                        s_付随除外.Close();
                }
                else
                {
                    str = "非表示付随情報 ";
                    data_create.Clear();
                    foreach (QUEUE w in l.al_付随除外)
                    {
                        qFuzoku = new QUEUE();
                        qFuzoku.copy(w);
                        data_create.Add(qFuzoku);
                    }
                    //付随テキストが同じものをまとめる
                    while (true)
                    {
                        if (data_create.Count == 0)
                            break;
                        qFuzoku = (QUEUE)(data_create[0]);
                        qFuzoku.INT[0] = 1;
                        for (k = data_create.Count - 1; k >= 1; k--)
                        {
                            qFuzokuLeft = (QUEUE)(data_create[k]);
                            if (qFuzoku.STR[1] == qFuzokuLeft.STR[1])
                            {
                                qFuzoku.INT[0] += 1;
                                data_create.RemoveAt(k);
                            }
                        }
                        data_create.RemoveAt(0);
                        str += (qFuzoku.STR[1] + "(" + System.Convert.ToString(qFuzoku.INT[0]) + ") ");
                    }
                    ステータスL.Text = str;
                    Text = "myRoots(" + l.st_INIFILE_NAME + ")　表示されていない付随テキストが在ります。";
                }

                if (s_データ選択_pos != -1 && l.al_HEADER.Count > s_データ選択_pos)
                {
                    header = (HEADER)(l.al_HEADER[s_データ選択_pos]);
                    myG.DrawRectangle(myPen, header.範囲);
                }

                if (s_center)
                {
                    if (表示P.VerticalScroll.Maximum - 表示P.Height > 0)
                    {
                        span = 表示P.VerticalScroll.Maximum - 表示P.Height;
                        if (表示P.HorizontalScroll.Maximum - 表示P.Width > 0)
                            span += l.i_HorizontalScrollBarHeight;
                        pos_1 = gPoint.Y - 表示P.Height / 2;
                        if (pos_1 < 0)
                            pos_1 = 0;
                        if (pos_1 > span)
                            pos_1 = span;
                        表示P.VerticalScroll.Value = pos_1;
                    }
                    if (表示P.HorizontalScroll.Maximum - 表示P.Width > 0)
                    {
                        span = 表示P.HorizontalScroll.Maximum - 表示P.Width;
                        if (表示P.VerticalScroll.Maximum - 表示P.Height > 0)
                            span += l.i_VerticalScrollBarWidth;
                        pos_1 = gPoint.X - 表示P.Width / 2;
                        if (pos_1 < 0)
                            pos_1 = 0;
                        if (pos_1 > span)
                            pos_1 = span;
                        表示P.HorizontalScroll.Value = pos_1;
                    }
                    s_center = false;
                    表示P.Invalidate();
                }
            }
            catch (Exception ex)
            {
                var myRes = MessageBox.Show("例外が発生しました。" + "\n" + "例外の発生源：" + ex.StackTrace + "\n" + "例外の内容：" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            s_first = false;
            s_draw = false;
        }
    }
}
