/*
 * Reads a family-tree worksheet through late-bound COM calls, checks its header row, and turns
 * each data row into a person record and a parent–child link record. It then checks the links
 * against each other and assigns every person two generation levels. Results go into
 * lo.al_PERSONAL and lo.al_CHILD, which are cleared at the start, so this must run before anything
 * reads those lists. Every failure writes a message to lo.st_ERR and returns at once, leaving the
 * lists partly filled. Parent and child names are each passed to set_PERSONAL as rows are read,
 * and the checks afterwards look parents up in lo.al_PERSONAL by name and suffix.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;



namespace 家系
{
	public static partial class Program
	{
		public static void GET_DATA()
		{
			int iExcelLineStart , iExcelLineEnd;
			int iEndFlag;
			int i , j;
			string wk;
			string st;
			object objRange = null;
			object[] objaParam;
			object[,] objaVALUE = null;
			PERSONAL objP;
			CHILD objDummy;
			PERSONAL objLower;
			L lo = L.GetInstance();

			
			try
			{

				//=======================================================
				//     初期化
				//=======================================================
				lo.al_PERSONAL.Clear();
				// Both lists are emptied first so a rerun does not mix in rows from an earlier
				// read.
				lo.al_CHILD.Clear();

				//=======================================================
				//     見出しのチェック
				//=======================================================
				lo.b_強調見出し = false;
				// The header check reads A1:L1, the same twelve columns that are later read for
				// each data row.
				objaParam = new Object[2];
				objaParam[0] = "A" + System.Convert.ToString(1);
				objaParam[1] = "L" + System.Convert.ToString(1);
				objRange = lo.objSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, lo.objSheet, objaParam);
				objaParam = new Object[1];
				objaParam[0] = System.Reflection.Missing.Value;
				// The returned block is indexed from 1 in both dimensions, so [1, 1] is cell A1
				// and [1, 12] is L1.
				objaVALUE = (object[,])objRange.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objRange, objaParam);
				if ((string)objaVALUE[1, 1] != "父親名")
				{
					lo.st_ERR = "見出しが「父親名」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 2] != "母親名")
				{
					lo.st_ERR = "見出しが「母親名」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 3] != "順序")
				{
					lo.st_ERR = "見出しが「順序」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 4] != "子名")
				{
					lo.st_ERR = "見出しが「子名」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 5] != "読み")
				{
					lo.st_ERR = "見出しが「読み」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 6] != "性別")
				{
					lo.st_ERR = "見出しが「性別」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 7] != "誕生日")
				{
					lo.st_ERR = "見出しが「誕生日」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 8] != "死亡日")
				{
					lo.st_ERR = "見出しが「死亡日」ではありません。";
					return;
				}
				if ((string)objaVALUE[1, 9] != "生存フラグ")
				{
					lo.st_ERR = "見出しが「生存フラグ」ではありません。";
					return;
				}
				// Columns J to L may be blank. When K is present it is either remarks or emphasis,
				// and choosing emphasis moves remarks to L and sets lo.b_強調見出し, which later
				// decides which column each row's remarks come from.
				if ((objaVALUE[1, 10] != null) && (objaVALUE[1, 10].ToString() != "実養子"))
				{
					lo.st_ERR = "見出しが「実養子」ではありません。";
					return;
				}
				if ((objaVALUE[1, 11] != null) && (objaVALUE[1, 11].ToString() != "備考"))
				{
					if (objaVALUE[1, 11].ToString() != "強調")
					{
						lo.st_ERR = "見出しが「備考」,「強調」ではありません。";
						return;
					}
					lo.b_強調見出し = true;
					if ((objaVALUE[1, 12] != null) && (objaVALUE[1, 12].ToString() != "備考"))
					{
						lo.st_ERR = "見出しが「備考」ではありません。";
						return;
					}
				}

				//=======================================================
				//     データの読込
				//=======================================================
				iExcelLineStart = 2;
				// Data rows start at row 2 and are read in blocks of lo.i_range_max rows, with the
				// last block clipped to lo.i_excel_line_max; iEndFlag becomes 1 at the first fully
				// blank row. Example: with i_range_max 100 the blocks are rows 2–101, then
				// 102–201, and so on.
				iEndFlag = 0;
				for (; ; )
				{
					try
					{

						objaParam = new Object[2];
						objaParam[0] = "A" + System.Convert.ToString(iExcelLineStart);
						iExcelLineEnd = iExcelLineStart + lo.i_range_max - 1;
						if (iExcelLineEnd > lo.i_excel_line_max) iExcelLineEnd = lo.i_excel_line_max;
						objaParam[1] = "L" + System.Convert.ToString(iExcelLineEnd);
						objRange = lo.objSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, lo.objSheet, objaParam);
						objaParam = new Object[1];
						objaParam[0] = System.Reflection.Missing.Value;
						objaVALUE = (object[,])objRange.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objRange, objaParam);

						for (i = 1; i <= (iExcelLineEnd - iExcelLineStart + 1); i++)
						{
							// A row with all twelve cells empty ends the whole read, so rows below
							// the first blank row are never looked at.
							if ((objaVALUE[i, 1] == null) && (objaVALUE[i, 2] == null) && (objaVALUE[i, 3] == null) && (objaVALUE[i, 4] == null) && (objaVALUE[i, 5] == null)
									&& (objaVALUE[i, 6] == null) && (objaVALUE[i, 7] == null) && (objaVALUE[i, 8] == null) && (objaVALUE[i, 9] == null) && (objaVALUE[i, 10] == null)
									&& (objaVALUE[i, 11] == null)
								&& (objaVALUE[i, 12] == null)
								
								)
							{
								iEndFlag = 1;
								break;
							}
							// objP describes the child of this row and objDummy the link from its
							// parents to it; both keep the sheet row number for error messages.
							objP = new PERSONAL();
							objDummy = new CHILD();
							objP.line = objDummy.line = iExcelLineStart + i - 1;

							// A named father is parsed into its own record, given sex 男 and handed
							// to set_PERSONAL, and only its name part is copied into the link. The
							// mother below follows the same steps with 女.
							if (objaVALUE[i, 1] != null)
							{
								PERSONAL objPF;
								objPF = new PERSONAL();
								st = set_NAME(objaVALUE[i, 1].ToString(), ref objPF.p);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「父親名」がエラー(" + st + ")です。";
									return;
								}
								objPF.line = objP.line;
								objPF.sex = "男";
								st = set_PERSONAL(objPF);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「父親名」がエラー(" + st + ")です。";
									return;
								}
								objDummy.father.COPY(objPF.p);
							}
							if (objaVALUE[i, 2] != null)
							{
								PERSONAL objPM;
								objPM = new PERSONAL();
								st = set_NAME(objaVALUE[i, 2].ToString(), ref objPM.p);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「母親名」がエラー(" + st + ")です。";
									return;
								}
								objPM.line = objP.line;
								objPM.sex = "女";
								st = set_PERSONAL(objPM);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「母親名」がエラー(" + st + ")です。";
									return;
								}
								objDummy.mother.COPY(objPM.p);
							}
							if (objaVALUE[i, 3] != null)
							{
								// The order value must convert to Int32 after trimming, or the row
								// fails.
								wk = objaVALUE[i, 3].ToString().Trim();
								try
								{
									objDummy.seq = System.Convert.ToInt32(wk);
								}
								catch
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「順序」がエラー(" + wk + ")です。";
									return;
								}
							}

							// A row without a child name is a couple record. Every other child
							// column must be blank, and the link is kept only when both father and
							// mother are named.
							if (objaVALUE[i, 4] == null)
							{
								if (objaVALUE[i, 5] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「読み」がエラーです。";
									return;
								}
								if (objaVALUE[i, 6] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「性別(男/女)」がエラーです。";
									return;
								}
								if (objaVALUE[i, 7] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「誕生日(西暦)」がエラーです。";
									return;
								}
								if (objaVALUE[i, 8] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「死亡日(西暦)」がエラーです。";
									return;
								}
								if (objaVALUE[i, 9] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「生存フラグ」がエラーです。";
									return;
								}
								if (objaVALUE[i, 10] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「実養子(実子/養子)」がエラーです。";
									return;
								}
								if (objaVALUE[i, 11] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「強調」がエラーです。";
									return;
								}
								if (objaVALUE[i, 12] != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の子名無設定の時、「備考」がエラーです。";
									return;
								}
								if ((objDummy.father.name !="")&&(objDummy.mother.name !="")) lo.al_CHILD.Add(objDummy);
							}
							else
							{
								// The child name is parsed straight into the link and then copied
								// into the person record, so both carry the same name and suffix.
								st = set_NAME(objaVALUE[i, 4].ToString(), ref objDummy.child);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「子名」がエラー(" + st + ")です。";
									return;
								}
								objP.p.COPY(objDummy.child);
								if (objaVALUE[i, 5] == null) objP.reading = ""; else objP.reading = objaVALUE[i, 5].ToString();
								if (objaVALUE[i, 6] == null) objP.sex = ""; else objP.sex = objaVALUE[i, 6].ToString();
								// Sex may be left blank here, but the check after all rows are
								// read rejects any person still without 男 or 女.
								if (objP.sex != "")
								{
									if ((objP.sex != "男") && (objP.sex != "女"))
									{
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「性別」が「男」もくは「女」でありません。";
										return;
									}
								}
								// Each date is trimmed, passed through Omit_space and checked by
								// INP_DATE_CHECK; a blank result leaves the date unset.
								if (objaVALUE[i, 7] != null)
								{
									wk = objaVALUE[i, 7].ToString().Trim();
									wk = Omit_space(wk);
									if (wk.Length > 0)
									{
										objP.birthday.MOJI = wk;
										st = objP.birthday.INP_DATE_CHECK();
										if (st != null)
										{
											lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「誕生日」がエラーです(" + st + ")。";
											return;
										}
									}
								}
								if (objaVALUE[i, 8] != null)
								{
									wk = objaVALUE[i, 8].ToString().Trim();
									wk = Omit_space(wk);
									if (wk.Length > 0)
									{
										objP.deathday.MOJI = wk;
										st = objP.deathday.INP_DATE_CHECK();
										if (st != null)
										{
											lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「死亡日」がエラーです(" + st + ")。";
											return;
										}
									}
								}
								// The order comparison runs only when both dates have a non-zero
								// DAY, so a row with only one date never fails it.
								if ((objP.birthday.DAY != 0) && (objP.deathday.DAY != 0))
								{
									if (objP.birthday.DATE > objP.deathday.DATE)
									{
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「死亡日」が「誕生日」より前です。";
										return;
									}
								}
								// The living flag accepts only "1" or "0" after trimming; a blank
								// cell leaves alive_flag as it was.
								if (objaVALUE[i, 9] != null)
								{
									wk = objaVALUE[i, 9].ToString().Trim();
									wk = Omit_space(wk);
									if (wk.Length > 0)
									{
										if ((wk != "1") && (wk != "0"))
										{
											lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「生存フラグ」がエラーです。";
											return;
										}
										if (wk == "1") objP.alive_flag = 1; else objP.alive_flag = 0;
									}
								}
								// With column J blank, the relation is inferred: 1 when both
								// parents are named, 0 when only one is, and unchanged when none
								// is. An explicit 実子 gives 1 and 養子 gives 0.
								if (objaVALUE[i, 10] == null)
								{
									if ((objDummy.father.name != "") && (objDummy.mother.name != "")) objDummy.blood_relation = 1;
									else
									{
										if ((objDummy.father.name != "") || (objDummy.mother.name != "")) objDummy.blood_relation = 0;
									}
								}
								else
								{
									if (objaVALUE[i, 10].ToString() == "実子") objDummy.blood_relation = 1;
										if (objaVALUE[i, 10].ToString() == "養子") objDummy.blood_relation = 0;
								}
								// An adoptive link must name exactly one parent, so 養子 with both
								// parents fails.
								if (objDummy.blood_relation == 0)
								{
									if ((objDummy.father.name != "")&&(objDummy.mother.name != ""))
									{
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の養子関係は1名毎です。";
										return;
									}
								}
								// With the emphasis layout, K holds the flag, where only "1" sets
								// b_強調, and L holds the remarks; otherwise K holds the remarks.
								if (lo.b_強調見出し)
								{
									if (objaVALUE[i, 11] != null)
									{
										wk = objaVALUE[i , 11].ToString().Trim();
										wk = Omit_space(wk);
										if (wk.Length > 0)
										{
											if (wk == "1") objP.b_強調 = true;
										}
									}
									if (objaVALUE[i, 12] != null) objP.remarks = objaVALUE[i, 12].ToString();
								}
								else
								{
									if (objaVALUE[i, 11] != null) objP.remarks = objaVALUE[i, 11].ToString();
								}
								// The child record is registered only after all its columns pass,
								// and its link is kept when at least one parent is named.
								st = set_PERSONAL(objP);
								if (st != null)
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目がエラー(" + st + ")です。";
									return;
								}
								if ((objDummy.father.name != "") || (objDummy.mother.name != "")) lo.al_CHILD.Add(objDummy);
							}

						}
						// The blank-row break above leaves only the inner loop, so this flag is
						// needed to leave the outer one.
						if (iEndFlag == 1)
						{
							break;
						}
						iExcelLineStart = iExcelLineEnd + 1;

					}
					finally
					{
						// Each block's COM range is released once its values are copied, whether
						// the block ended normally, with a return or with an exception.
						if (objRange != null)
						{
							if (Marshal.IsComObject(objRange)) Marshal.ReleaseComObject(objRange);
							objRange = null;
						}
					}
				}

				//=======================================================
				//     文法チェック
				//=======================================================
				for(i=0;i<lo.al_PERSONAL.Count;i++){
					// Every registered person, parent or child, must have sex 男 or 女 by now.
					objP = (PERSONAL)lo.al_PERSONAL[i];
					if ((objP.sex != "男") && (objP.sex != "女"))
					{
						lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の「性別」が未設定です。";
						return;
					}
				}
				// i tracks the foreach position by hand, incremented on both the skip path and at
				// the end of the body, so the inner loops can start at i + 1 and compare each pair
				// only once.
				i = 0;
				foreach (CHILD objC in lo.al_CHILD)
				{
					if (objC.b_nop)
					{
						i++;
						continue;
					}
					// Each named parent must match a registered person by name and suffix. The
					// first match decides, and its sex must fit the role.
					if (objC.father.name != "")
					{
						j = 0;
						foreach (object objItem in lo.al_PERSONAL)
						{
							objP = (PERSONAL)objItem;
							if ((objP.p.name == objC.father.name) && (objP.p.suffix == objC.father.suffix))
							{
								j = 1;
								if (objP.sex == "男")
								{
									break;
								}
								lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「父親名」が女性です。";
								return;
							}
						}
						if (j == 0)
						{
							lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「父親名」の個人登録がありません。";
							return;
						}
					}
					if (objC.mother.name != "")
					{
						j = 0;
						foreach (object objItem in lo.al_PERSONAL)
						{
							objP = (PERSONAL)objItem;
							if ((objP.p.name == objC.mother.name) && (objP.p.suffix == objC.mother.suffix))
							{
								j = 1;
								if (objP.sex == "女")
								{
									break;
								}
								lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「母親名」が男性です。";
								return;
							}
						}
						if (j == 0)
						{
							lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「母親名」の個人登録がありません。";
							return;
						}
					}
					// A link whose parent is the same person as the child is rejected.
					if ((objC.father.name == objC.child.name) && (objC.father.suffix == objC.child.suffix))
					{
						lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「父親名」と「子名」が一致しています。";
						return;
					}
					if ((objC.mother.name == objC.child.name) && (objC.mother.suffix == objC.child.suffix))
					{
						lo.st_ERR = "家系シートの" + System.Convert.ToString(objC.line) + "行目の「母親名」と「子名」が一致しています。";
						return;
					}
					// Later links equal in both parents, order, child and relation are marked
					// b_nop, so repeated rows count once and are removed further down.
					for (j = i + 1; j < lo.al_CHILD.Count; j++)
					{
						CHILD objC2;
						objC2 = (CHILD)lo.al_CHILD[j];
						if (objC2.b_nop)
						{
							continue;
						}
						if ((objC.father.name == objC2.father.name) && (objC.father.suffix == objC2.father.suffix)
							&& (objC.mother.name == objC2.mother.name) && (objC.mother.suffix == objC2.mother.suffix)
							&& (objC.seq == objC2.seq) && (objC.child.name == objC2.child.name) && (objC.child.suffix == objC2.child.suffix)
							&& (objC.blood_relation == objC2.blood_relation)
						)
						{
							objC2.b_nop = true;
						}
					}
					// A two-parent link's child may not appear as the child of any later unmarked
					// two-parent link. Exact repeats were already marked, so any remaining match
					// differs in parents, order or relation.
					if ((objC.father.name != "") && (objC.mother.name != ""))
					{
						for (j = i + 1; j < lo.al_CHILD.Count; j++)
						{
							CHILD objC2;
							objC2 = (CHILD)lo.al_CHILD[j];
							if (objC2.b_nop)
							{
								continue;
							}
							if ((objC2.father.name == "") || (objC2.mother.name == ""))
							{
								continue;
							}
							if (objC.child.name == "")
							{
								continue;
							}
							if ((objC.child.name == objC2.child.name) && (objC.child.suffix == objC2.child.suffix))
							{
								lo.st_ERR = "家系シートの" + System.Convert.ToString(objC2.line) + "行目の子名が複数の両親を持っています。";
								return;
							}
						}
					}
					// A blood child may not have a second father link that is also blood. A later
					// adoptive link for the same child is allowed only from a different father.
					// Example: X as blood child of F and adopted by G passes, but X adopted by F
					// fails. The mother block below applies the same rules.
					if ((objC.child.name != "") && (objC.blood_relation == 1))
					{
						if (objC.father.name != "")
						{
							for (j = i + 1; j < lo.al_CHILD.Count; j++)
							{
								CHILD objC2;
								objC2 = (CHILD)lo.al_CHILD[j];
								if (objC2.b_nop)
								{
									continue;
								}
								if (objC2.father.name == "")
								{
									continue;
								}
								if (objC2.child.name == "")
								{
									continue;
								}
								if ((objC.child.name == objC2.child.name) && (objC.child.suffix == objC2.child.suffix))
								{
									if (objC2.blood_relation == 1)
									{
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objC2.line) + "行目の子名が複数の父親を持っています。";
										return;
									}
									else
									{
										if ((objC.father.name != objC2.father.name) || (objC.father.suffix != objC2.father.suffix))
										{
											continue;
										}
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objC2.line) + "行目の子名が実子と養子の父親を持っています。";
										return;
									}
								}
							} // for (j = i + 1; j < lo.al_CHILD.Count; j++)
						} // if(objC.father.name != "")
						if (objC.mother.name != "")
						{
							for (j = i + 1; j < lo.al_CHILD.Count; j++)
							{
								CHILD objC2;
								objC2 = (CHILD)lo.al_CHILD[j];
								if (objC2.b_nop)
								{
									continue;
								}
								if (objC2.mother.name == "")
								{
									continue;
								}
								if (objC2.child.name == "")
								{
									continue;
								}
								if ((objC.child.name == objC2.child.name) && (objC.child.suffix == objC2.child.suffix))
								{
									if (objC2.blood_relation == 1)
									{
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objC2.line) + "行目の子名が複数の母親を持っています。";
										return;
									}
									else
									{
										if ((objC.mother.name != objC2.mother.name) || (objC.mother.suffix != objC2.mother.suffix))
										{
											continue;
										}
										lo.st_ERR = "家系シートの" + System.Convert.ToString(objC2.line) + "行目の子名が実子と養子の母親を持っています。";
										return;
									}
								}
							} // for (j = i + 1; j < lo.al_CHILD.Count; j++)
						} // if(objC.mother.name != "")
					} // if((objC.child.name != "")&&(objC.blood_relation == 1))
					i++;
				}
				// Marked links are removed from the end backward, so each removal does not shift
				// entries not yet visited. Index 0 is never marked here, since marking only
				// touches entries after the current one.
				for (i = lo.al_CHILD.Count - 1; i > 0; i--)
				{
					CHILD objC2 = (CHILD)lo.al_CHILD[i];
					if (objC2.b_nop) lo.al_CHILD.RemoveAt(i);
				}
				//親子関係展開
				foreach (PERSONAL objP3 in lo.al_PERSONAL)
				{
					// MinValue and MaxValue mark both levels as unset until the pass below begins
					// to fill them.
					objP3.LLC = int.MinValue;
					objP3.HLC = int.MaxValue;
					// Set_expand_upper fills al_upper, and more than two entries there is reported
					// as too many parents. Set_expand_lower then fills al_lower, whose entries the
					// next loop reads.
					Set_expand_upper(objP3, objP3.al_upper);
					if (objP3.al_upper.Count > 2)
					{
						lo.st_ERR = "家系シートの" + System.Convert.ToString(objP3.line) + "行目の子名が3人以上の親を持っています。";
						return;
					}
					Set_expand_lower(objP3, objP3.al_lower);
					// b_complete and al_upper_personal are reset so the pass below starts fresh
					// for every person.
					objP3.b_complete = false;
					objP3.al_upper_personal.Clear();
				}
				// Levels settle by repeated relaxation: each person pushes its levels to its
				// children, and any change sends the scan back to index 0, so it stops only when a
				// full sweep changes nothing. LLC rises to the parent's LLC + 1 and HLC falls to
				// the parent's HLC + 1. Example: with A parent of B and B parent of C, LLC ends at
				// 0, 1 and 2.
				for (i = 0; i < lo.al_PERSONAL.Count; i++)
				{
					objP = (PERSONAL)lo.al_PERSONAL[i];
					if (objP.b_complete)
					{
						System.Diagnostics.Debug.WriteLine(objP.p.name + "_" + System.Convert.ToString(objP.p.suffix) + "済");
						continue;
					}
					j = 0;	// LCの値を修正したら「１」とし、i = (-1)から再計算する。
					// A person still unset when reached has not had a level pushed to it by a
					// parent, so it starts at 0.
					if (objP.LLC == int.MinValue) objP.LLC = 0;
					if (objP.HLC == int.MaxValue) objP.HLC = 0;
					System.Diagnostics.Debug.WriteLine(objP.p.name + "_" + System.Convert.ToString(objP.p.suffix) + "開始");
					foreach (QUEUE myQ in objP.al_lower)
					{	//自分の子
						// INT[3] of each al_lower entry is the child's index in lo.al_PERSONAL,
						// the same index space as i and al_upper_personal.
						objLower = (PERSONAL)lo.al_PERSONAL[myQ.INT[3]];
						if (objLower.HLC > (objP.HLC + 1))
						{
							System.Diagnostics.Debug.WriteLine(objP.p.name + "_" + System.Convert.ToString(objP.p.suffix) + objLower.p.name + "_" + System.Convert.ToString(objLower.p.suffix) + " HLC=" + System.Convert.ToString(objLower.HLC) + " to=" + System.Convert.ToString(objP.HLC + 1));
							objLower.HLC = objP.HLC + 1;
							objLower.b_complete = false;
							j = 1;
						}
						// Before the child's LLC is raised, a cycle is reported if the child is
						// already one of this person's ancestors, or if LLC has reached the person
						// count, which a chain with no repeated person cannot reach.
						if (objLower.LLC < (objP.LLC + 1))	
						{	// 再計算
							//----------------------------------------------------------------
							// ループ検知
							foreach (int iU in objP.al_upper_personal)
							{
								if (iU == myQ.INT[3])
								{
									lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の(" + objP.p.name + ")と(" + objLower.p.name + ")の親子関係がループしています。";
									return;
								}
							}
							if (objP.LLC >= lo.al_PERSONAL.Count)
							{
								lo.st_ERR = "家系シートの" + System.Convert.ToString(objP.line) + "行目の(" + objP.p.name + ")の親子関係がループしています。";
								return;
							}
							//----------------------------------------------------------------
							System.Diagnostics.Debug.WriteLine(objP.p.name + "_" + System.Convert.ToString(objP.p.suffix) + objLower.p.name + "_" + System.Convert.ToString(objLower.p.suffix) + " LLC=" + System.Convert.ToString(objLower.LLC) + " to=" + System.Convert.ToString(objP.LLC + 1));
							// 値の修正
							objLower.LLC = objP.LLC + 1;
							j = 1;
							objLower.b_complete = false;
							// The child inherits every ancestor index of this person and then this
							// person's own index i, each added once, so ancestor sets grow down
							// the tree and feed the cycle check above.
							foreach (int iU in objP.al_upper_personal)
							{	// 祖父母ﾚﾍﾞﾙ
								int ii;
								ii = 0;
								foreach (int iD in objLower.al_upper_personal)
								{
									if (iD == iU)
									{
										ii = 1;
										break;
									}
								}
								if (ii == 1) continue;	// 既登録
								objLower.al_upper_personal.Add(iU);	// 祖父母ﾚﾍﾞﾙ登録
							}
							int jj;
							jj = 0;
							foreach (int iD in objLower.al_upper_personal)
							{
								if (iD == i)
								{	// 親ﾚﾍﾞﾙ
									jj = 1;
									break;
								}
							}
							if (jj == 0) objLower.al_upper_personal.Add(i);	// 親ﾚﾍﾞﾙ登録
						}
					}
					// Setting i to -1 makes the loop's increment restart at 0. A person is marked
					// complete only after a visit that changed none of its children.
					if (j == 1)
					{
						i = (-1);	// indexは初期化する
					}
					else
					{
						objP.b_complete = true;
						System.Diagnostics.Debug.WriteLine(objP.p.name + "_" + System.Convert.ToString(objP.p.suffix) + "完了");
					}
				}
				// Debug.WriteLine output appears only in builds with DEBUG defined; this loop
				// dumps the final levels of every person.
				foreach (PERSONAL objP3 in lo.al_PERSONAL)
				{
					System.Diagnostics.Debug.WriteLine(objP3.p.name + "_" + System.Convert.ToString(objP3.p.suffix) + " HLC=" + System.Convert.ToString(objP3.HLC)+ " LLC=" + System.Convert.ToString(objP3.LLC));
				}
			}
			finally
			{
				// Releases a range still held when the method exits, such as the header block
				// after a caption mismatch.
				if (objRange != null)
				{
					if (Marshal.IsComObject(objRange)) Marshal.ReleaseComObject(objRange);
					objRange = null;
				}
				
			}
		}
	}
}
