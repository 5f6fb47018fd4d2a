/*
 * Shifts a unit and the units that must follow it to the right by a given amount, then works
 * through each level's queues of pending downward and upward moves until none remain. Each unit
 * carries a pending shift in value, a lock flag that stops further spreading, and stretch fields
 * that record any temporary widening. Moves spread to relatives through the 移動_ helpers. Each
 * QUEUE entry holds an index into l.al_data in INT[1] and a shift amount in INT[2]. The final pass
 * adds the pending values to p_center.X and clears every lock and stretch field, so overlap tests
 * made while spreading use pre-shift centers plus the pending amount.
 */
using System.Diagnostics;
using System.Collections;

namespace 家系
{
	static partial class Program
	{
		//右の人から移動する。
		public static void DRAW_UNIT_SHIFT_RIGHT(DRAW_UNIT u, int value)
		{
			int i, k, m, q, r;
			int lv_position = -1, 	//移動対象位置のレベル
				pos = -1;			//移動対象位置の水準
			ArrayList al_tmp = new ArrayList();
			DRAW_LEVEL	l1, l2=null, l3=null, lw;
			DRAW_UNIT u1, u2, u3, u4;
			QUEUE queue = null;
			L l = L.GetInstance();


			//右シフト
			System.Diagnostics.Debug.Assert(!u.b_lock9, "移動基固定");
			if (u.kind == DRAW_UNIT.TYPE_CENTER)
				System.Diagnostics.Debug.WriteLine("　　　　　右移動 no =" + u.no +
					" 値=" + value + " L=" + u.level);
			else
				System.Diagnostics.Debug.WriteLine("　　　　　右移動 no =" + u.no + " " + u.k.human.p.name +
					" 値=" + value + " L=" + u.level);

			// Finds u's level index and slot: l1 is that level, and pos indexes u inside
			// l1.al_assign.
			DRAW_UNIT_GET_位置(u, ref lv_position, ref pos);
			l1 = (DRAW_LEVEL)l.al_level[lv_position];						//すぐ下
			if (lv_position < 2)
				l2 = null;
			else
				l2 = (DRAW_LEVEL)l.al_level[lv_position - 2];	//2つ上
			if (lv_position >= l.al_level.Count - 2)
				l3 = null;
			else
				l3 = (DRAW_LEVEL)l.al_level[lv_position + 2];	//2つ下

			// A center-kind unit pulls its left-joined chain with it: the loop steps left two
			// slots at a time over (unit, left neighbour) pairs and collects them so they move by
			// the same amount.
			if (u.kind == DRAW_UNIT.TYPE_CENTER)
			{
				//flag9の解除
				for (i = pos, al_tmp.Clear(); ; )
				{
					if ((u1 = (DRAW_UNIT)l1.al_assign[i]).b_lock9)
					{
						// Reaching a locked unit after stepping left means the chain ends there,
						// so that unit is widened by value instead of moved.
						if (i < pos)
						{
							u1.rect_area.Width +=  value;
							u1.b_移動 = true;
							u1.b_lock9 = true;
						}
						break;
					}
					u2 = (DRAW_UNIT)l1.al_assign[i - 1];
					// A locked left neighbour, or one with left or adopted children, must stay
					// put, so u1 is stretched leftward: X shrinks and Width grows by value, and
					// once its center moves by value its left edge stays where it was.
					if (u2.b_lock9 || u2.i_左子数 > 0 || u2.i_養子数 > 0)
					{
						u1.rect_area.X -=  value;
						u1.rect_area.Width +=  value;
						u1.b_移動 = true;
						u1.b_lock9 = true;
						u2.b_lock9 = true;
						// Only units left of pos go into al_tmp; pos itself is handled by the
						// rightward sweep.
						if (i != pos)
							al_tmp.Add(u1);
						break;
					}
					if (u2.親 || u2.i_養親数 > 0)
						移動_親連動(1, u2, value);
					al_tmp.Add(u1);
					al_tmp.Add(u2);
					// The chain ends once the pair's left unit has no further left partner.
					if (u2.左連れ合い == false)
						break;
					i -=  2;
				}
				foreach (DRAW_UNIT u0 in al_tmp)
				{
					u0.value = value;
					u0.b_移動 = true;
					u0.b_lock9 = true;
				}
			}
			else
			{
				// For a person with a left partner, slot i-1 holds the unit between them and slot
				// i-2 holds the partner; the whole chain moves as a block until something anchors
				// it.
				if (u.左連れ合い)
				{
					for (i = pos, al_tmp.Clear(); ; )
					{
						if ((u1 = (DRAW_UNIT)l1.al_assign[i - 1]).b_lock9)
						{
							u1.rect_area.Width += value;
							u1.b_移動 = true;
							break;
						}
						u2 = (DRAW_UNIT)l1.al_assign[i - 2];
						if (u2.b_lock9)
							break;
						// A partner with children, parents or adoptions is anchored, so only the
						// unit in between is widened.
						if (u2.i_左子数 > 0 ||
							u2.i_右子数 > 0 ||
							u2.親 ||
							u2.i_養親数 > 0 || u2.i_養子数 > 0)
						{
							u1.rect_area.Width += value;	//本人は動かない
							u1.b_移動 = true;
							u1.b_lock9 = true;
							break;
						}
						al_tmp.Add(u1);
						al_tmp.Add(u2);
						if (u2.左連れ合い == false)
							break;
						i -=  2;
					}
					foreach (DRAW_UNIT u0 in al_tmp)
					{
						u0.value = value;
						u0.b_移動 = true;
						u0.b_lock9 = true;
					}
				}
			}
			//つづく水準
			for (k = i = 0; i < pos; i++)
			{
				// Everything left of pos is locked so that later spreading cannot shift it.
				u2 = (DRAW_UNIT)l1.al_assign[i];
				u2.b_lock9 = true;
			}
			// Rightward sweep: u and each following unit get value and drag their relatives with
			// them; the sweep goes on past right-joined partners, or while the next unit would
			// overlap.
			for (i = pos; i < l1.al_assign.Count; i++)
			{
				u1 = (DRAW_UNIT)l1.al_assign[i];
				u1.value = value;
				u1.b_移動 = true;
				u1.b_lock9 = true;
				if (u1.親 || u1.i_養親数 > 0)
					移動_親連動(1, u1, value);
				if (u1.i_養子数 > 0)
					移動_養子連動(u1, value);
				if (u1.i_右子数 > 0)
					移動_子連動(1, u1, value);
				if (i == l1.al_assign.Count - 1)
					goto nk_L60;
				if (u1.右連れ合い)
					continue;
				// Overlap example: u1 has center 100, right offset 30 and value 20, so its shifted
				// right edge is 150. u2 has center 160 and left offset -20, and with a side space
				// of 5 that gives 135. Since 135 is less than 150, u2 is pushed too.
				u2 = (DRAW_UNIT)l1.al_assign[i + 1];
				if (u2.b_lock9)
					goto nk_L60;
				
				//つづける？
				if (u2.p_center.X + u2.rect_area.Left - l.i_Unit_Text_Side_Space <
					u1.p_center.X + u1.value + u1.rect_area.Right)
					continue;
				goto nk_L60;
			}
		// Work loop: each pass handles one queued move, then jumps to nk_L65 to rescan from the
		// start. As a result, every downward move is drained before any upward move, and the loop
		// ends only when every level's queues are empty.
		nk_L60:

			for(; ;)
			{
				//下水準
				for (r = 0; r < l.al_level.Count; r++)
				{
					lw = (DRAW_LEVEL)l.al_level[r];
					if (lw.al_下移動.Count == 0)
						continue;
					queue = (QUEUE)lw.al_下移動[0];
					lw.al_下移動.RemoveAt(0);
					u2 = (DRAW_UNIT)l.al_data[queue.INT[1]];
					DRAW_UNIT_GET_位置(u2, ref lv_position, ref pos);
					
					//固定
					set_右移動先固定(lw, pos, queue.INT[2]);
					// A target that is already locked has been moved already, so the entry is just
					// dropped.
					if (u2.b_lock9)
						goto nk_L65;

					// Collects the zero-value units left of pos that come after the first unit
					// with a pending value, meaning units sitting between moved ones. Example:
					// values 0, 20, 0, 0 collect slots 2 and 3, which then take the queued amount
					// with their relatives.
					for (q = 0, al_tmp.Clear(), i = 0; i < pos; i++)
					{
						u3 = (DRAW_UNIT)lw.al_assign[i];
						if (u3.value != 0)
							q = 1;
						if (u3.value == 0 && q == 1)
							al_tmp.Add(u3);
					}
					if (al_tmp.Count > 0)
					{
						foreach (DRAW_UNIT u0 in al_tmp)
						{
							u0.value = queue.INT[2];
							u0.b_移動 = true;
							u0.b_lock9 = true;
							if (u0.親 || u0.i_養親数 > 0)
								移動_親連動(1, u0, queue.INT[2]);
							if (u0.i_養子数 > 0)
								移動_養子連動(u0, queue.INT[2]);
							if (u0.i_左子数 > 0)
								移動_子連動(1, u0, queue.INT[2]);
							if (u0.i_右子数 > 0)
								移動_子連動(-1, u0, queue.INT[2]);
						}
					}
					else
					{
						// Otherwise a target with a left partner pulls its chain as in the first
						// step. At a locked in-between unit, that unit is widened only if it has
						// no pending value and touches u4 edge to edge.
						if (u2.左連れ合い)
						{
							for(i = pos, al_tmp.Clear(); ; )
							{
								u1 = (DRAW_UNIT)lw.al_assign[i - 1];
								if (u1.b_lock9)
								{
									u4 = (DRAW_UNIT)lw.al_assign[i];
									if (u1.value == 0 &&
										u1.p_center.X + u1.rect_area.Right == u4.p_center.X + u4.rect_area.Left)
										u1.rect_area.Width +=  queue.INT[2];
									break;
								}
								u3 = (DRAW_UNIT)lw.al_assign[i - 2];
								if (u3.b_lock9 && u3.value != 0)
									break;
								// An anchored partner keeps its place: the target moves, and the
								// in-between unit is widened, with the widening recorded in
								// i_伸_Width.
								if (u3.b_lock9 || u3.i_養親数 > 0 || u3.親)
								{
									u2.value = queue.INT[2];
									u2.b_移動 = true;
									u2.b_lock9 = true;
									u1.rect_area.Width += queue.INT[2];
									u1.i_伸_Width = queue.INT[2];
									u1.b_移動 = true;
									u1.b_lock9 = true;
									u3.b_移動 = true;
									u3.b_lock9 = true;
									break;
								}
								al_tmp.Add(u1);
								al_tmp.Add(u3);
								if (u3.左連れ合い == false)
									break;
								i -=  2;
							}
							foreach (DRAW_UNIT u0 in al_tmp)
							{
								u0.value = queue.INT[2];
								u0.b_移動 = true;
								u0.b_lock9 = true;
							}
						}
					}

					k = queue.INT[2];
					// Rightward sweep on this level; unlike the first sweep, it also drags left
					// children (direction -1).
					for (i = pos; i < lw.al_assign.Count; i++)
					{
						u2 = (DRAW_UNIT)lw.al_assign[i];
						u2.value = k;
						u2.b_移動 = true;
						u2.b_lock9 = true;
						if (u2.親 || u2.i_養親数 > 0)
							移動_親連動(1, u2, k);
						if (u2.i_養子数 > 0)
							移動_養子連動(u2, k);
						if (u2.i_右子数 > 0)
							移動_子連動(1, u2, k);
						if (u2.i_左子数 > 0)
							移動_子連動(-1, u2, k);
						if (i == lw.al_assign.Count - 1)
							break;

						u3 = (DRAW_UNIT)lw.al_assign[i + 1];
						if (u3.b_lock9)
							break;
						
						//つづける？
						if (!(u3.p_center.X + u3.rect_area.Left - l.i_Unit_Text_Side_Space <
							u2.p_center.X + k + u2.rect_area.Right))
						{
							// Once there is no overlap, a remaining queued down move ends the
							// sweep; if none remain, u3 is locked so that it stays in place.
							if (lw.al_下移動.Count > 0)
								break;
							else
							{	//もう下がない
								u3.b_lock9 = true;
								break;
							}
						}
						if (u2.kind != DRAW_UNIT.TYPE_CENTER && u3.kind != DRAW_UNIT.TYPE_CENTER)
							m = (int)(u3.p_center.X + u3.rect_area.Left - (u2.p_center.X + u2.rect_area.Right)) -
								l.i_Unit_Text_Side_Space;
						
						// If u3 has its own queued down move, that entry takes the current amount
						// and the scan restarts, so u3 is handled as a queue entry.
						foreach (QUEUE q2 in lw.al_下移動)
							if (q2.INT[1] == u3.no)
							{
								q2.INT[2] = k;
								goto nk_L65;
							}
					}
					goto nk_L65;
				}
				//上水準
				for (r = l.al_level.Count - 1; r >= 0; r--)
				{
					// Upward moves are taken starting from the last level and working backwards,
					// one entry per restart.
					lw = (DRAW_LEVEL)l.al_level[r];
					if (lw.al_上移動.Count == 0)
						continue;
					queue = (QUEUE)lw.al_上移動[0];
					lw.al_上移動.RemoveAt(0);
					u2 = (DRAW_UNIT)l.al_data[queue.INT[1]];
					DRAW_UNIT_GET_位置(u2, ref lv_position, ref pos);

					if (u2.kind == DRAW_UNIT.TYPE_CENTER)
					{
						for (q = 0, al_tmp.Clear(), i = 0; i < pos; i++)
						{
							u3 = (DRAW_UNIT)lw.al_assign[i];
							if (u3.value != 0)
								q = 1;
							if (u3.value == 0 && q == 1)
								al_tmp.Add(u3);
						}
						if (al_tmp.Count > 0)
						{
							al_tmp.Add(u2);
							foreach (DRAW_UNIT u0 in al_tmp)
							{
								u0.value = queue.INT[2];
								u0.b_移動 = true;
								u0.b_lock9 = true;
								if (u0.親 || u0.i_養親数 > 0)
									移動_親連動(1, u0, queue.INT[2]);
								if (u0.i_養子数 > 0)
									移動_養子連動(u0, queue.INT[2]);
								if (u0.i_左子数 > 0)
									移動_子連動(1, u0, queue.INT[2]);
								if (u0.i_右子数 > 0)
									移動_子連動(-1, u0, queue.INT[2]);
							}
						}
						else
						{
							// With no gap units, the unit just left of a center target decides
							// what happens: if it is locked and already moving, the target adopts
							// that amount; if it is anchored, the target is stretched instead of
							// moved.
							if ((u3 = (DRAW_UNIT)lw.al_assign[pos - 1]).b_lock9 &&
								u3.value != 0)
							{
								queue.INT[2] = u3.value;
								u2.value = queue.INT[2];
								u2.b_移動 = true;
								u2.b_lock9 = true;
							}
							else if ((u3.b_lock9 && u3.value == 0)
								|| u3.i_左子数 > 0 || u3.i_養子数 > 0)
							{
								// Stretch example with amount 20: the center moves +20, rect X
								// moves -20 and Width grows by 20, so the left edge stays and the
								// right edge moves 20; i_伸, i_伸_X and i_伸_Width record this for
								// the final pass.
								u2.p_center.X +=  queue.INT[2];
								u2.i_伸 = queue.INT[2];
								u2.rect_area.X -=  queue.INT[2];
								u2.i_伸_X = -queue.INT[2];
								u2.rect_area.Width +=  queue.INT[2];
								u2.i_伸_Width = queue.INT[2];
								u2.b_移動 = true;
								u2.b_lock9 = true;
							}
							else
							{
								for(i = pos, al_tmp.Clear(); ; )
								{
									u1 = (DRAW_UNIT)lw.al_assign[i];
									if (u1.b_lock9)
									{
										if (i < pos)
											u1.rect_area.Width +=  queue.INT[2];
										break;
									}
									u2 = (DRAW_UNIT)lw.al_assign[i - 1];
									if (u2.b_lock9)
									{
										if (i < pos)
											u1.rect_area.Width +=  queue.INT[2];
										break;
									}
									if (u2.i_左子数 > 0 || u2.i_養子数 > 0)
									{
										u1.p_center.X +=  queue.INT[2];
										u1.i_伸 = queue.INT[2];
										u1.rect_area.X -=  queue.INT[2];
										u1.i_伸_X = -queue.INT[2];
										u1.rect_area.Width +=  queue.INT[2];
										u1.i_伸_Width = queue.INT[2];
										u1.b_移動 = true;
										u1.b_lock9 = true;
										break;
									}
									if (u2.親 || u2.i_養親数 > 0) 
										移動_親連動(1, u2, queue.INT[2]);
									al_tmp.Add(u1);
									al_tmp.Add(u2);
									if (u2.左連れ合い == false)
										break;
									i -=  2;
								}
								foreach (DRAW_UNIT u0 in al_tmp)
								{
									u0.value = queue.INT[2];
									u0.b_移動 = true;
									u0.b_lock9 = true;
								}
							}
						}

						k = queue.INT[2];
						// The center target was handled above, so this sweep starts at pos+1; a
						// unit found in the up queue takes the amount, and the loop restarts.
						for (i = pos + 1; i < lw.al_assign.Count; i++)
						{
							u2 = (DRAW_UNIT)lw.al_assign[i];
							foreach (QUEUE q2 in lw.al_上移動)
								if (q2.INT[1] == u2.no)
								{
									q2.INT[2] = k;
									goto nk_L65;
								}
							u2.value = k;
							u2.b_移動 = true;
							u2.b_lock9 = true;
							if (u2.親 || u2.i_養親数 > 0)
								移動_親連動(1, u2, k);
							if (u2.i_養子数 > 0)
								移動_養子連動(u2, k);
							if (u2.i_右子数 > 0)
								移動_子連動(1, u2, k);

							//つづける？
							if (i == lw.al_assign.Count - 1)
								break;
							u3 = (DRAW_UNIT)lw.al_assign[i + 1];
							if (u2.右連れ合い)
								continue;
							if (u3.b_lock9)
							{
								break;
							}

							//移動位置ならつづける
							if (!(u3.p_center.X + u3.rect_area.Left - l.i_Unit_Text_Side_Space <
								u2.p_center.X + k + u2.rect_area.Right))
							{
								// Once there is no overlap, a unit for which IS_SHIFT holds ends
								// the sweep unlocked, and any other unit is locked.
								if (IS_SHIFT(u3))
									break;
								else
								{	//もう下がない
									u3.b_lock9 = true;
									break;
								}
							}
							if (u2.kind != DRAW_UNIT.TYPE_CENTER && u3.kind != DRAW_UNIT.TYPE_CENTER)
								m = (int)(u3.p_center.X + u3.rect_area.Left - (u2.p_center.X + u2.rect_area.Right)) -
									l.i_Unit_Text_Side_Space;
						}
						goto nk_L65;
					}
					{
						// Non-center upward target: the same gap-unit rule applies, then its
						// left-joined chain, which stops at an in-between unit that is already
						// moving or stretched.
						for (q = 0, al_tmp.Clear(), i = 0; i < pos; i++)
						{
							u3 = (DRAW_UNIT)lw.al_assign[i];
							if (u3.value != 0)
								q = 1;
							if (u3.value == 0 && q == 1)
								al_tmp.Add(u3);
						}
						if (al_tmp.Count > 0)
						{
							foreach (DRAW_UNIT u0 in al_tmp)
							{
								u0.value = queue.INT[2];
								u0.b_移動 = true;
								u0.b_lock9 = true;
								if (u0.親 || u0.i_養親数 > 0)
									移動_親連動(1, u0, queue.INT[2]);
								if (u0.i_養子数 > 0)
									移動_養子連動(u0, queue.INT[2]);
								if (u0.i_左子数 > 0)
									移動_子連動(1, u0, queue.INT[2]);
								if (u0.i_右子数 > 0)
									移動_子連動(-1, u0, queue.INT[2]);
							}
						}
						else
						{
							if (u2.左連れ合い)
							{
								for (i = pos, al_tmp.Clear(); ; )
								{
									u1 = (DRAW_UNIT)lw.al_assign[i - 1];
									if (u1.value != 0 || u1.i_伸 != 0)
										break;
									if (u1.b_lock9)
									{
										u1.rect_area.Width +=  queue.INT[2];
										break;
									}
									u2 = (DRAW_UNIT)lw.al_assign[i - 2];
									if (u2.b_lock9)
									{
										u1.rect_area.Width +=  queue.INT[2];
										break;
									}
									if (u2.i_左子数 > 0 ||
										u2.i_右子数 > 0 ||
										u2.親 ||
										u2.i_養親数 > 0 || u2.i_養子数 > 0)
									{
										u1.rect_area.Width +=  queue.INT[2];
										u1.i_伸_Width = queue.INT[2];
										u1.b_移動 = true;
										u1.b_lock9 = true;
										break;
									}
									al_tmp.Add(u1);
									al_tmp.Add(u2);
									if (u2.左連れ合い == false)
										break;
									i -=  2;
								}
								foreach (DRAW_UNIT u0 in al_tmp)
								{
									u0.value = queue.INT[2];
									u0.b_移動 = true;
									u0.b_lock9 = true;
								}
							}
						}

						k = queue.INT[2];
						//移動対象より右にあり自然移動するもの
						//つづく限り再移動
						for (i = pos; i < lw.al_assign.Count; i++)
						{
							u2 = (DRAW_UNIT)lw.al_assign[i];
							foreach (QUEUE q2 in lw.al_上移動)
								if (q2.INT[1] == u2.no)
								{
									q2.INT[2] = k;
									goto nk_L65;
								}
							// This sweep starts at pos, so the target itself also moves by the
							// queued amount.
							u2.value = queue.INT[2];
							u2.b_移動 = true;
							u2.b_lock9 = true;
							if (u2.親 || u2.i_養親数 > 0)
								移動_親連動(1, u2, k);
							if (u2.i_養子数 > 0)
								移動_養子連動(u2, k);
							if (u2.i_右子数 > 0)
								移動_子連動(1, u2, k);

							//つづける？
							if (i == lw.al_assign.Count - 1)
								break;
							if (u2.右連れ合い)
								continue;
							u3 = (DRAW_UNIT)lw.al_assign[i + 1];
							if (u3.b_lock9)
								break;

							//移動位置ならつづける
							if (!(u3.p_center.X + u3.rect_area.Left - l.i_Unit_Text_Side_Space <
								u2.p_center.X + k + u2.rect_area.Right))
							{
								if (IS_SHIFT(u3))
									break;
								break;
							}
							if (u2.kind != DRAW_UNIT.TYPE_CENTER && u3.kind != DRAW_UNIT.TYPE_CENTER)
								m = u3.p_center.X + u3.rect_area.Left - (u2.p_center.X + u2.rect_area.Right) -
									l.i_Unit_Text_Side_Space;
						}
						goto nk_L65;
					}
				}
				break;
			nk_L65: ;
			}

			// Final pass over all units: a unit with a pending value and a recorded stretch first
			// has the stretch undone, then its center moves by value. For example, a center
			// stretched from 100 to 120 with value 20 ends at 120, not 140. Locks and stretch
			// records are cleared on every unit.
			foreach (DRAW_UNIT u0 in l.al_data)
			{
				if (u0.value != 0)
				{
					if (u0.i_伸_Width != 0)
					{
						u0.p_center.X -= u0.i_伸;
						u0.rect_area.X -= u0.i_伸_X;
						u0.rect_area.Width -= u0.i_伸_Width;
					}
					u0.b_移動 = true;
					u0.p_center.X +=  u0.value;
					u0.value = 0;
				}
				u0.b_lock9 = false;
				u0.i_伸_X = u0.i_伸_Width = u0.i_伸 = 0;
			}
		}


	}
}
