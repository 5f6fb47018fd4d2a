/*
 * Event handlers for the form's attached-item settings, where each item sits in either the left
 * list or the right list of c.s_付随情報.付随位置. 付随左右CB picks the list (index 0 is left, any other index
 * is right), and s_付随_no gives the item's 1-based position in that list. The check-box and combo
 * handlers copy one control value into the chosen item, call Program.Add_SAVE, then redraw unless
 * s_from_myExp or s_first is set. 付随PB_Paint lays out one preview box per output item and records
 * each box and its list index in s_割付 and s_位置. 付随PB_MouseClick hit-tests those recorded boxes, so
 * a click only finds what the last paint stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Microsoft.Win32;
using Microsoft.VisualBasic;


namespace 家系 {
	public partial class 条件設定 : Form {
		/// <summary>
		/// Stores the auto-width check state in the chosen item. When s_付随_no is outside 1..Count,
		/// nothing is written, but the save and redraw below still run.
		/// </summary>
		private void 幅自動CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			// With no side chosen there is no list to edit, so the handler leaves before saving.
			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				// s_付随_no is 1-based, so both bounds are tested before indexing. With 3 items, 3
				// reads index 2, while 0 or 4 skips the write.
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.b_幅自動 = 付随幅自動CB.Checked;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.b_幅自動 = 付随幅自動CB.Checked;
				}
            }

			Program.Add_SAVE();
			// Redraws only outside the two states flagged by s_from_myExp and s_first. Those flags
			// keep programmatic control updates from repainting on every change.
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Also returns when the vertical-position combo has no selection, because the item stores
		/// that combo's SelectedIndex directly as i_縦位置.
		/// </summary>
		private void 付随縦位置CB_SelectedIndexChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			if (付随縦位置CB.SelectedIndex == -1) return;
			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.i_縦位置 = 付随縦位置CB.SelectedIndex;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.i_縦位置 = 付随縦位置CB.SelectedIndex;
				}
            }

			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Same pattern as the auto-width handler, writing b_横書き.
		/// </summary>
		private void 付随横書きCB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.b_横書き = 付随横書きCB.Checked;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.b_横書き = 付随横書きCB.Checked;
				}
            }

			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Same pattern, writing b_漢数字.
		/// </summary>
		private void 付随漢数字CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.b_漢数字 = 付随漢数字CB.Checked;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.b_漢数字 = 付随漢数字CB.Checked;
                }
            }

			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Same pattern, writing OUT. Items with OUT false get no box in 付随PB_Paint and cannot be
		/// clicked there.
		/// </summary>
		private void 付随出力CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.OUT = 付随出力CB.Checked;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.OUT = 付随出力CB.Checked;
				}
            }

			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Same pattern, writing b_全角変換.
		/// </summary>
		private void 付随全角変換CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
					temp.b_全角変換 = 付随全角変換CB.Checked;
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
					temp.b_全角変換 = 付随全角変換CB.Checked;
				}
            }

			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// A single flag, not tied to any item. Each open lookup view (those not null) is refilled,
		/// and the tree is drawn with Draw unconditionally, without the s_from_myExp/s_first guard
		/// the other handlers use.
		/// </summary>
		private void 和暦表示CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();


			c.b_和暦表示 = 和暦表示CB.Checked;

			if (myRoots.s_Form_家系図.s_血統照会 != null) myRoots.s_Form_家系図.s_血統照会.set_親等照会LV();
			if (myRoots.s_Form_家系図.s_個人照会 != null) myRoots.s_Form_家系図.s_個人照会.set_個人名CB();
			if (myRoots.s_Form_家系図.s_行事照会 != null) myRoots.s_Form_家系図.s_行事照会.set_行事LV();
			myRoots.s_Form_家系図.Draw();

			Program.Add_SAVE();
		}

		/// <summary>
		/// A right click edits the colour; any other button edits the font. Each dialog is first
		/// primed from s_付随情報明細, then overridden by the chosen item's value when s_付随_no is in
		/// range. Add_SAVE and the redraw at the end run even when the dialog is cancelled.
		/// </summary>
		private void 付随テキスト表示L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			Program.L c = Program.L.GetInstance();


			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				System.Windows.Forms.ColorDialog f = new System.Windows.Forms.ColorDialog();

				f.Color = s_付随情報明細.COLOR;

				if (付随左右CB.SelectedIndex == 0) {
					if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
						Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
						f.Color = temp.COLOR;
					}
				} else {
					if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
						Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
						f.Color = temp.COLOR;
					}
                }

				if (f.ShowDialog() == DialogResult.OK) {
					// On OK, the new colour goes to three places: s_付随情報明細, the sample label and
					// the chosen item. set_付随情報 then refreshes the controls.
					s_付随情報明細.COLOR = f.Color;
					付随テキスト表示L.ForeColor = f.Color;

					if (付随左右CB.SelectedIndex == 0) {
						if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
							Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
							temp.COLOR = f.Color;
						}
					} else {
						if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
							Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
							temp.COLOR = f.Color;
						}
                    }

					set_付随情報();
				}
			} else {
				System.Windows.Forms.FontDialog f = new System.Windows.Forms.FontDialog();

				f.Font = s_付随情報明細.FONT;

				if (付随左右CB.SelectedIndex == 0) {
					if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
						Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
						f.Font = temp.FONT;
					}
				} else {
					if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
						Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
						f.Font = temp.FONT;
					}
                }

				if (f.ShowDialog() == DialogResult.OK) {
					s_付随情報明細.FONT = f.Font;
					// The sample label keeps the chosen face and style at a fixed 9 points, so it
					// stays the same size. The item itself stores the full font, size included.
					付随テキスト表示L.Font = new System.Drawing.Font(f.Font.Name, 9, f.Font.Style);

					if (付随左右CB.SelectedIndex == 0) {
						if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
							Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_左[s_付随_no - 1];
							temp.FONT = f.Font;
						}
					} else {
						if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
							Program.付随情報明細 temp = (Program.付随情報明細)c.s_付随情報.付随位置.al_右[s_付随_no - 1];
							temp.FONT = f.Font;
						}
                    }

					set_付随情報();
				}
			}
			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Draws a preview: a central box a with the right-side and left-side items stacked beside
		/// it. The scale d starts at 1. Whenever box a or any item box falls outside 付随PB, d is
		/// multiplied by 0.9 and the whole picture is cleared and redrawn. Each pass also rebuilds
		/// s_割付 and s_位置, which the click handler reads.
		/// </summary>
		private void 付随PB_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			int x, y;
			double d = 1;
			Rectangle a;
			Rectangle b;

			System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black);
			p.Width = 2;

			System.Drawing.Pen pG = new System.Drawing.Pen(System.Drawing.Color.Green);
			pG.Width = 2;

			System.Drawing.Pen pB = new System.Drawing.Pen(System.Drawing.Color.Blue);
			pB.Width = 2;

			System.Drawing.Pen pR = new System.Drawing.Pen(System.Drawing.Color.Red);
			pR.Width = 2;

			System.Drawing.Pen pV = new System.Drawing.Pen(System.Drawing.Color.Violet);
			pV.Width = 2;

			System.Drawing.Pen pY = new System.Drawing.Pen(System.Drawing.Color.Yellow);
			pY.Width = 2;

			System.Drawing.Pen pGR = new System.Drawing.Pen(System.Drawing.Color.Gray);
			pGR.Width = 2;
			pGR.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

			System.Drawing.Brush s = new System.Drawing.SolidBrush(System.Drawing.Color.Aqua);
			System.Drawing.Brush s2 = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);

			Program.L c = Program.L.GetInstance();

			// In vertical mode, a is 2·WidthH wide and 2·HightH high, scaled by d. Right items
			// stack rightward from a.Right and left items stack leftward from a.Left. The other
			// branch swaps the axes.
			if (c.b_縦表示) {
				x = 付随PB.Width / 2;
				y = 付随PB.Height / 2;

				while (true) {
					bool retry = false;

					e.Graphics.Clear(System.Drawing.Color.White);

					// Example: with WidthH 30, HightH 30 and a picture 50 high (y = 25), d = 1
					// gives Top −5. d = 0.9 gives Top (int)(25−27) = −2. d = 0.81 gives Top
					// (int)0.7 = 0 and height (int)48.6 = 48, which fits.
					a = new Rectangle((int)(x - c.i_Unit_Text_WidthH * d), (int)(y - c.i_Unit_Text_HightH * d), (int)(c.i_Unit_Text_WidthH * 2 * d), (int)(c.i_Unit_Text_HightH * 2 * d));
					if (a.Right < 0) { d *= 0.9; continue; }
					if (a.Left > 付随PB.Width) { d *= 0.9; continue; }
					if (a.Top < 0) { d *= 0.9; continue; }
					if (a.Bottom > 付随PB.Height) { d *= 0.9; continue; }

					s_割付.al_右.Clear();
					s_位置.al_右.Clear();

					if (c.s_付随情報.付随位置.al_右.Count > 0) {
						// A zero-width anchor on a's right edge, spanning a's height, with
						// position −1. Any item that overlaps a vertically is pushed out to
						// a.Right. The click handler skips this entry at index 0.
						b = new Rectangle(a.Right, a.Top, 0, a.Height);
						s_割付.al_右.Add(b);
						s_位置.al_右.Add(-1);

						int i = 0;
						foreach (Program.付随情報明細 temp in c.s_付随情報.付随位置.al_右) {
							i++;
							if (temp.OUT == false) {
								// 何もしない
							} else {
								// Each box starts at the centre x. 位置 and 高さ are percentages of
								// a's height; 幅 is a percentage of a's width. For example, with
								// a.Height 60, 位置 50 and 高さ 25, the box starts at a.Top+30 and is
								// 15 high.
								b = new Rectangle(
									x,
									a.Top + a.Height * temp.位置 / 100,
									(int)((c.i_Unit_Text_WidthH * 2 * d) * temp.幅 / 100),
									a.Height * temp.高さ / 100);

								// Walks the boxes already placed, in placement order. Each one
								// that overlaps b vertically and reaches past b.Left moves b to
								// its right edge, so b ends up right of everything beside it.
								// Passing the picture's right edge shrinks d and restarts.
								foreach (Rectangle b2 in s_割付.al_右) {
									if (b2.Bottom > b.Top) {
										if (b2.Top < b.Bottom) {
											if (b2.Right > b.Left) {
												b.X = b2.Right;

												if (b.Right > 付随PB.Width) {
													d *= 0.9;
													retry = true;
													break;
												}
											}
										}
									}
								}
								// Leaves the item loop; the check after the loop then restarts the
								// whole layout at the new scale.
								if (retry) break;

								s_割付.al_右.Add(b);
								// Stores i−1, the item's list index. Hidden items still advance i,
								// so a hit box maps back to the right list entry.
								s_位置.al_右.Add(i - 1);

								// The aqua fill marks the chosen item only while the right side is
								// being edited. i counts hidden items too, so it matches the
								// 1-based s_付随_no.
								if (付随左右CB.SelectedIndex != 0 && c.s_付随情報.付随位置.al_右.Count >= i && i >= 1 && i == s_付随_no) {
									e.Graphics.FillRectangle(s, b);
								}

								// The outline colour follows 種類. A kind not listed here gets no
								// outline, only the fill when it is chosen.
								switch (temp.種類) {
									case "文章":
										e.Graphics.DrawRectangle(pB, b);
										break;
									case "画像":
										e.Graphics.DrawRectangle(pR, b);
										break;
									case "誕生日":
									case "死亡日":
									case "満年齢":
									case "読み":
									case "備考":
										e.Graphics.DrawRectangle(pG, b);
										break;
									case "参照":
										e.Graphics.DrawRectangle(pV, b);
										break;
									case "URL":
										e.Graphics.DrawRectangle(pY, b);
										break;
									case "空白":
										e.Graphics.DrawRectangle(pGR, b);
										break;
								}
							}
						}
					}
					if (retry) continue;

					// The left side is laid out only after the right side has fitted. A retry from
					// either side rebuilds both.
					s_割付.al_左.Clear();
					s_位置.al_左.Clear();

					if (c.s_付随情報.付随位置.al_左.Count > 0) {
						b = new Rectangle(a.Left, a.Top, 0, a.Height);
						s_割付.al_左.Add(b);
						s_位置.al_左.Add(-1);

						int i = 0;
						foreach (Program.付随情報明細 temp in c.s_付随情報.付随位置.al_左) {
							i++;
							if (temp.OUT == false) {
								// 何もしない
							} else {
								b = new Rectangle(
									x,
									a.Top + a.Height * temp.位置 / 100,
									(int)((c.i_Unit_Text_WidthH * 2 * d) * temp.幅 / 100),
									a.Height * temp.高さ / 100);

								// The mirror of the right-side push: b is moved so that its right
								// edge meets b2.Left. Going below x = 0 shrinks d and restarts.
								foreach (Rectangle b2 in s_割付.al_左) {
									if (b2.Bottom > b.Top) {
										if (b2.Top < b.Bottom) {
											if (b2.Left < b.Right) {
												b.X = b2.Left - b.Width;

												if (b.Left < 0) {
													d *= 0.9;
													retry = true;
													break;
												}
											}
										}
									}
								}
								if (retry) break;

								s_割付.al_左.Add(b);
								s_位置.al_左.Add(i - 1);

								if (付随左右CB.SelectedIndex == 0 && c.s_付随情報.付随位置.al_左.Count >= i && i >= 1 && i == s_付随_no) {
									e.Graphics.FillRectangle(s, b);
								}

								switch (temp.種類) {
									case "文章":
										e.Graphics.DrawRectangle(pB, b);
										break;
									case "画像":
										e.Graphics.DrawRectangle(pR, b);
										break;
									case "誕生日":
									case "死亡日":
									case "満年齢":
									case "読み":
									case "備考":
										e.Graphics.DrawRectangle(pG, b);
										break;
									case "参照":
										e.Graphics.DrawRectangle(pV, b);
										break;
									case "URL":
										e.Graphics.DrawRectangle(pY, b);
										break;
									case "空白":
										e.Graphics.DrawRectangle(pGR, b);
										break;
								}
							}
						}
					}
					if (retry) continue;

					// a is filled and outlined after the items, so it covers any item box that was
					// not pushed clear of it.
					e.Graphics.FillRectangle(s2, a);

					e.Graphics.DrawRectangle(p, a);

					break;
				}
			} else {
				x = 付随PB.Width / 2;
				y = 付随PB.Height / 2;

				while (true) {
					bool retry = false;

					e.Graphics.Clear(System.Drawing.Color.White);

					// In horizontal mode, a is 2·HightH wide and 2·WidthH high. Right items stack
					// upward above a.Top and left items stack downward below a.Bottom.
					a = new Rectangle((int)(x - c.i_Unit_Text_HightH * d), (int)(y - c.i_Unit_Text_WidthH * d), (int)(c.i_Unit_Text_HightH * 2 * d), (int)(c.i_Unit_Text_WidthH * 2 * d));
					if (a.Right < 0) { d *= 0.9; continue; }
					if (a.Left > 付随PB.Width) { d *= 0.9; continue; }
					if (a.Top < 0) { d *= 0.9; continue; }
					if (a.Bottom > 付随PB.Height) { d *= 0.9; continue; }

					s_割付.al_右.Clear();
					s_位置.al_右.Clear();

					if (c.s_付随情報.付随位置.al_右.Count > 0) {
						// A zero-height anchor along a's top edge, so overlapping right items are
						// pushed above it.
						b = new Rectangle(a.Left, a.Top, a.Width, 0);
						s_割付.al_右.Add(b);
						s_位置.al_右.Add(-1);

						int i = 0;
						foreach (Program.付随情報明細 temp in c.s_付随情報.付随位置.al_右) {
							i++;
							if (temp.OUT == false) {
								// 何もしない
							} else {
								// Each box starts at the centre y. 位置 and 高さ now act along the
								// width as percentages of a.Width. 幅 sets the height as a
								// percentage of 2·WidthH·d, which equals a's height here.
								b = new Rectangle(
									a.Left + a.Width * temp.位置 / 100,
									y,
									a.Width * temp.高さ / 100,
									(int)((c.i_Unit_Text_WidthH * 2 * d) * temp.幅 / 100));

								// Each placed box that overlaps b horizontally and has its top
								// above b's bottom lifts b to sit on top of it. A top above 0
								// shrinks d and restarts.
								foreach (Rectangle b2 in s_割付.al_右) {
									if (b2.Left < b.Right) {
										if (b2.Right > b.Left) {
											if (b2.Top < b.Bottom) {
												b.Y = b2.Top - b.Height;

												if (b.Top < 0) {
													d *= 0.9;
													retry = true;
													break;
												}
											}
										}
									}
								}
								if (retry) break;

								s_割付.al_右.Add(b);
								s_位置.al_右.Add(i - 1);

								if (付随左右CB.SelectedIndex != 0 && c.s_付随情報.付随位置.al_右.Count >= i && i >= 1 && i == s_付随_no) {
									e.Graphics.FillRectangle(s, b);
								}

								switch (temp.種類) {
									case "文章":
										e.Graphics.DrawRectangle(pB, b);
										break;
									case "画像":
										e.Graphics.DrawRectangle(pR, b);
										break;
									case "誕生日":
									case "死亡日":
									case "満年齢":
									case "読み":
									case "備考":
										e.Graphics.DrawRectangle(pG, b);
										break;
									case "参照":
										e.Graphics.DrawRectangle(pV, b);
										break;
									case "URL":
										e.Graphics.DrawRectangle(pY, b);
										break;
									case "空白":
										e.Graphics.DrawRectangle(pGR, b);
										break;
								}
							}
						}
					}
					if (retry) continue;

					s_割付.al_左.Clear();
					s_位置.al_左.Clear();

					if (c.s_付随情報.付随位置.al_左.Count > 0) {
						// The anchor sits on a's bottom edge, so left items are pushed below a.
						b = new Rectangle(a.Left, a.Bottom, a.Width, 0);
						s_割付.al_左.Add(b);
						s_位置.al_左.Add(-1);

						int i = 0;
						foreach (Program.付随情報明細 temp in c.s_付随情報.付随位置.al_左) {
							i++;
							if (temp.OUT == false) {
								// 何もしない
							} else {
								b = new Rectangle(
									a.Left + a.Width * temp.位置 / 100,
									y,
									a.Width * temp.高さ / 100,
									(int)((c.i_Unit_Text_WidthH * 2 * d) * temp.幅 / 100));

								// Each overlapping placed box pushes b down to its bottom edge.
								// Passing the picture's height shrinks d and restarts.
								foreach (Rectangle b2 in s_割付.al_左) {
									if (b2.Left < b.Right) {
										if (b2.Right > b.Left) {
											if (b2.Bottom > b.Top) {
												b.Y = b2.Bottom;

												if (b.Bottom > 付随PB.Height) {
													d *= 0.9;
													retry = true;
													break;
												}
											}
										}
									}
								}
								if (retry) break;

								s_割付.al_左.Add(b);
								s_位置.al_左.Add(i - 1);

								if (付随左右CB.SelectedIndex == 0 && c.s_付随情報.付随位置.al_左.Count >= i && i >= 1 && i == s_付随_no) {
									e.Graphics.FillRectangle(s, b);
								}

								switch (temp.種類) {
									case "文章":
										e.Graphics.DrawRectangle(pB, b);
										break;
									case "画像":
										e.Graphics.DrawRectangle(pR, b);
										break;
									case "誕生日":
									case "死亡日":
									case "満年齢":
									case "読み":
									case "備考":
										e.Graphics.DrawRectangle(pG, b);
										break;
									case "参照":
										e.Graphics.DrawRectangle(pV, b);
										break;
									case "URL":
										e.Graphics.DrawRectangle(pY, b);
										break;
									case "空白":
										e.Graphics.DrawRectangle(pGR, b);
										break;
								}
							}
						}
					}
					if (retry) continue;

					e.Graphics.FillRectangle(s2, a);

					e.Graphics.DrawRectangle(p, a);

					break;
				}
			}
		}

		/// <summary>
		/// Finds the box under the click among those stored by the last paint. Edges count as hits,
		/// and index 0 (the anchor) is skipped. Right boxes are tested first, so they win where
		/// boxes overlap. On a hit, the handler switches the side combo, sets s_付随_no to the stored
		/// index + 1 and refreshes via set_付随情報.
		/// </summary>
		private void 付随PB_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			int i;
			Rectangle b;
			Program.L c = Program.L.GetInstance();

			// With no side chosen, clicks are ignored even though boxes may have been drawn.
			if (付随左右CB.SelectedIndex == -1) return;

			for (i = 1; i < s_割付.al_右.Count; i++) {
				b = (Rectangle)s_割付.al_右[i];
				if (b.Left <= e.X && b.Right >= e.X && b.Top <= e.Y && b.Bottom >= e.Y) {
					if (付随左右CB.SelectedIndex == 0) 付随左右CB.SelectedIndex = 1;
					s_付随_no = (int)s_位置.al_右[i] + 1;
					set_付随情報();
					return;
				}
			}

			for (i = 1; i < s_割付.al_左.Count; i++) {
				b = (Rectangle)s_割付.al_左[i];
				if (b.Left <= e.X && b.Right >= e.X && b.Top <= e.Y && b.Bottom >= e.Y) {
					if (付随左右CB.SelectedIndex != 0) 付随左右CB.SelectedIndex = 0;
					s_付随_no = (int)s_位置.al_左[i] + 1;
					set_付随情報();
					return;
				}
			}
		}

		/// <summary>
		/// Sets one flag, not tied to any item, then saves and redraws under the same guard as the
		/// item handlers. The next three handlers follow this pattern.
		/// </summary>
		private void 全付随情報出力B_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();


			c.b_全付随情報出力 = 全付随情報出力B.Checked;
			Program.Add_SAVE();

			if (!s_from_myExp && !s_first) 再描画();
		}

		private void 参照出力CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();

			c.b_参照出力 = 参照出力CB.Checked;
			Program.Add_SAVE();

			if (!s_from_myExp && !s_first) 再描画();
		}

		private void 参照名表示CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();


			c.b_参照名 = 参照名表示CB.Checked;
			Program.Add_SAVE();

			if (!s_from_myExp && !s_first) 再描画();
		}

		private void URLCB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L c = Program.L.GetInstance();


			c.b_URL = URLCB.Checked;
			Program.Add_SAVE();

			if (!s_from_myExp && !s_first) 再描画();
		}

		/// <summary>
		/// Asks for confirmation, then removes the chosen item. An empty list or a No answer
		/// returns before saving. When s_付随_no is out of range nothing is removed, but the refresh,
		/// save and redraw still run.
		/// </summary>
		private void 付随削除B_Click(object sender, System.EventArgs e) {
			DialogResult a;
			Program.L c = Program.L.GetInstance();

			if (付随左右CB.SelectedIndex == -1) return;

			if (付随左右CB.SelectedIndex == 0) {
				if (c.s_付随情報.付随位置.al_左.Count == 0) return;

				if (c.s_付随情報.付随位置.al_左.Count >= s_付随_no && s_付随_no >= 1) {
					a = System.Windows.Forms.MessageBox.Show(Convert.ToString(s_付随_no) + "件目の付随情報が削除されます。", c.st_題名, System.Windows.Forms.MessageBoxButtons.YesNo);
					if (a != DialogResult.Yes) return;

					// s_付随_no is left as it was. After removal it names the following item, or
					// lies past the end when the last item was removed.
					c.s_付随情報.付随位置.al_左.RemoveAt(s_付随_no - 1);
				}
			} else {
				if (c.s_付随情報.付随位置.al_右.Count == 0) return;
				if (c.s_付随情報.付随位置.al_右.Count >= s_付随_no && s_付随_no >= 1) {
					a = System.Windows.Forms.MessageBox.Show(Convert.ToString(s_付随_no) + "件目の付随情報が削除されます。", c.st_題名, System.Windows.Forms.MessageBoxButtons.YesNo);
					if (a != DialogResult.Yes) return;

					c.s_付随情報.付随位置.al_右.RemoveAt(s_付随_no - 1);
				}
			}

			set_付随情報();
			Program.Add_SAVE();
			if (!s_from_myExp && !s_first) 再描画();

		}
	}
}
