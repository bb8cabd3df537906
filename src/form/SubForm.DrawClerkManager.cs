/*
 * Draws one frame of several clerk and menu sub-windows, choosing the layout by type_. The layouts
 * are the clerk manager, which places clerks in a store's kitchen or hall slots or in the waiting
 * room; the job-change preview; the learned-skill list; and the menu information pages. Any other
 * type is passed on to _draw1_2. Each cell or button is drawn and registered with
 * GameView.AddTouch in the same step, using a code made from a fixed tag OR'd with an index, so
 * input can be mapped back to slots. The manager view only reads shared state: page_ picks the
 * menu row, page2_ the focused area, select_ the index within it, and p_data.s1_clerkId, s1_page2
 * and s1_aryIndex describe a clerk already picked up. frame_ drives the blinking and animation.
 */
using game;
using data;
using bririlin.unity.ui;
using java.lang;
using surface;
using TouchOption = bririlin.unity.surface.TouchOption;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws everything for the current frame in one pass. Touch areas are registered while
		/// drawing, so a control is touchable only in the frames where its code runs and only where
		/// it is drawn. Sections are drawn top to bottom, and later sections paint over earlier
		/// ones.
		/// </summary>
		private void _draw1_1(Graphics g)
		{
			// Scratch coordinates shared by every section, and overwritten freely between them.
			int nowy = 0;
			int cellX = 0;
			int x = 0;
			int y = 0;
			// The default font is captured before any PushFontSize call, so the width measurement
			// in the menu info page uses an unscaled font.
			Font defFont = g.GetFont(null);
			if(type_ == TYPE_CLERK_MANAGER) {
				apdat_.DrawWindow(g, 222, 205, 0, "店員ﾏﾈｰｼﾞｬｰ");

				// Each clerkM_menu entry is a pair of ints. A first value of 0 means a store whose
				// index into now_store is the second value; any other value is labelled as the
				// waiting room.
				int[] menuSet = (int[])p_data.clerkM_menu.ElementAt(page_);
				// 選択中の店員index（-1で空欄）を取得
				int selectClerkIndex = -1;
				// Finds the clerk under the cursor, for the detail box at the bottom. Store slots
				// hold clerk indices into apdat_.clerkData_, or -1 for an empty slot. A second
				// value above 2 skips the lookup, and so does page2_ 0 (focus on the left list),
				// leaving -1.
				if(menuSet[0] == 0 && menuSet[1] <= 2) {
					// 店
					Store now = p_data.now_store[menuSet[1]];
					if(page2_ == 1) {
						// 厨房
						selectClerkIndex = now.clerk_kitchen[select_];
					} else if(page2_ == 2) {
						// ホール
						selectClerkIndex = now.clerk_hall[select_];
					}
				} else if(menuSet[0] == 1 && page2_ != 0) {
					// 控室
					if(select_ < p_data.clerks_stock.Size()) {
						// Waiting room entries are boxed JInteger clerk indices. The size check
						// leaves -1 when select_ is past the end of the list.
						selectClerkIndex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
					}
				}

				// Left column frame: an outer outline, an inner outline 1 px in, then a fill 2 px
				// in. The same three-step pattern is used for every panel below.
				x = 18;
				y = 50;
				g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
				g.DrawRect(x, y, 53, 130);
				g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
				g.DrawRect(x + 1, y + 1, 51, 128);
				g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
				g.FillRect(x + 2, y + 2, 50, 127);

				// 上部のリスト
				int yofs = 0;
				// yofs2 lifts the list by 18 px and yofs3 widens each row step to 28 px. For
				// example, row 2 is drawn at y = 68 + 28 * 2 = 124.
				int yofs2 = -18;
				int yofs3 = 12; //位置調整用
				x = 46 + yofs;
				y = 86 + yofs2;
				// Rows come straight from clerkM_menu, so adding a store entry adds a row without
				// changing this code.
				for(int i=0; i < p_data.clerkM_menu.Size(); i++) {
					menuSet = (int[])p_data.clerkM_menu.ElementAt(i);
					string str;
					if(menuSet[0] == 0) {
						str = LT("<0>号店", (long)(menuSet[1] + 1));
					} else {
						str = "控室";
					}

					nowy = y + (16 + yofs3) * i;

					// Japanese text is drawn at the current font. Other languages draw at size 10,
					// or 8 for the waiting room, and shift down by msfty to keep the baseline
					// level. PushFontSize and BackFontSize must stay paired within each iteration.
					if(Jp()) {
						if(page_ == i) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(x - 23, nowy - 1, 44, 14);
							g.SetColor(SC_WINDOW_WHITE);
							// 上部（行）
							g.DrawString(str, (float)x, (float)nowy, 2);

							// The seb[31] cursor appears beside the highlighted row only while
							// page2_ is 0, that is, while focus is on this list.
							if(page2_ == 0) {
								apdat_.resCom_.seb[31].Draw(g, x - 27, nowy + 6, apdat_.resCom_.img, -1);
							}
						} else {
							g.SetColor(SC_WINDOW_BLACK);
							// 上部（行）
							g.DrawString(str, (float)x, (float)nowy, 2);
						}
					} else {
						int msft = 10;
						int msfty = 1;
						if(menuSet[0] != 0) {
							msft = 8;
							msfty = 2;
						}
						PushFontSize(g, msft);

						if(page_ == i) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(x - 23, nowy - 1, 44, 14);
							g.SetColor(SC_WINDOW_WHITE);
							// 上部（行）
							g.DrawString(str, (float)x, (float)(nowy + msfty), 2);

							if(page2_ == 0) {
								apdat_.resCom_.seb[31].Draw(g, x - 27, nowy + 6, apdat_.resCom_.img, -1);
							}
						} else {
							g.SetColor(SC_WINDOW_BLACK);
							// 上部（行）
							g.DrawString(str, (float)x, (float)(nowy + msfty), 2);
						}
						BackFontSize(g);
					}

					// While page2_ is 3 the popup menu is open and the list gets no touch area, so
					// it cannot be changed under the popup.
					if(page2_ != 3) {
						int touchAdjXsum = 50;
						int touchAdjYsum = 10;
						// The touch rectangle is widened by 50 px and raised by 5 px. Its left
						// edge is 46 - 23 - 25 - 30 = -32 and its width is 94, so it reaches x 62.
						// The code carries the row index i.
						GameView.AddTouch(g, 27, (x - 23) - ((touchAdjXsum) / 2) - 30, nowy - 1 - (touchAdjYsum / 2), 44 + touchAdjXsum, 14 + touchAdjYsum, 1114112 | (0 + i));
					}
				}

				// 中部
				menuSet = (int[])p_data.clerkM_menu.ElementAt(page_);

				// Store view, kitchen panel: a single row of slots.
				if(menuSet[0] == 0) {
					// 店
					x = 75;
					y = 50;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					// 背景
					g.DrawRect(x, y, 147, 51);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(x + 1, y + 1, 145, 49);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(x + 2, y + 2, 144, 48);
		
					g.DrawImage(apdat_.resCom_.img[100], x + 1, y + 1, 0, 0, 146, 17);
					apdat_.DrawSeb(g, x + 4, y + 3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 1);

					// Unlike the lookup at the top, there is no check here that menuSet[1] is at
					// most 2.
					Store now = p_data.now_store[menuSet[1]];
					int[] clerkIndexs = now.clerk_kitchen;
					nowy = y + 21;
					for(int i=0; i < clerkIndexs.Length; i++) {
						apdat_.DrawSeb(g, x + 16, nowy + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						// Kitchen cells step 21 px from x + 28. For example, i = 2 gives cellX =
						// 75 + 28 + 42 = 145.
						cellX = x + 28 + i * 21;
						g.DrawImage(apdat_.resCom_.img[104], cellX, nowy);
						// A cell is highlighted when the cursor is on it (page2_ 1), or when the
						// popup is open and was opened from this kitchen cell (s1_page2 1 and
						// s1_aryIndex).
						if((page2_ == 1 && i == select_) || (page2_ == 3 && p_data.s1_page2 == 1 && i == p_data.s1_aryIndex)) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(cellX + 1, nowy + 1, 18, 23);
						}

						if(page2_ != 3) {
							int touchAdjXsum = 20;
							int touchAdjYsum = 20;
							// Touch codes 100 + i identify kitchen slots. The rectangle grows by
							// 10 px on every side of the 18x23 cell.
							GameView.AddTouch(g, 27, (cellX + 1) - ((touchAdjXsum) / 2), (nowy + 1) - (touchAdjYsum / 2), 18 + touchAdjXsum, 23 + touchAdjYsum, 1048576 | (100 + i));
						}
						int chonsaId = clerkIndexs[i];
						// -1 marks an empty slot, which shows the placeholder image instead of a
						// clerk.
						if(chonsaId == -1) {
							g.DrawImage(apdat_.resCom_.img[103], cellX + 6, nowy + 5);
						} else {
							ClerkData chonsa = apdat_.clerkData_[chonsaId];
							// The cell the popup was opened from draws its clerk 4 px higher, in a
							// clip that starts 24 px above the cell and is 41 px tall, so the
							// figure rises out of its frame.
							if(page2_ == 3 && (p_data.s1_page2 == 1 && i == p_data.s1_aryIndex)) {
								g.ClipRect(cellX, nowy - 24, 20, 41, true);
								HumanManager.Draw_clerk(
									g,
									tempDisp_human,
									cellX + 11,
									nowy + 27 - 4,
									chonsa.id_,
									0,
									1,
									2,
									false,
									chonsa.job_
									);
							} else {
								// Other cells clip the figure to the 16 px cell interior. The
								// cursor cell is left blank here because it is drawn later, on
								// top. The held clerk blinks, showing for 10 of every 20 frames.
								g.ClipRect(cellX, nowy + 1, 20, 16, true);
								if((page2_ == 1 && i == select_)) {
								} else if(chonsaId == p_data.s1_clerkId) {
									if(frame_ % 20 < 10) {
										HumanManager.Draw_clerk(
											g,
											tempDisp_human,
											cellX + 11,
											nowy + 27,
											chonsa.id_,
											0,
											1,
											2,
											false,
											chonsa.job_
											);
									}
								} else {
									HumanManager.Draw_clerk(
										g,
										tempDisp_human,
										cellX + 11,
										nowy + 27,
										chonsa.id_,
										0,
										1,
										2,
										false,
										chonsa.job_
										);
								}
							}
							// PopClip matches whichever ClipRect ran in the branches above. The
							// level digits and the new_ badge are drawn after the clip is removed,
							// so they are not cut off.
							g.PopClip();
							apdat_.DrawNumImage(g, 7, (long)chonsa.lvUp_num_, cellX + 10, nowy + 19, 1, 18);
							if(chonsa.new_) {
								g.DrawImage(apdat_.resCom_.img[91], cellX - 2, nowy + 17);
							}
						}
					}
					// The cursor cell is drawn after the loop so its raised figure is not covered
					// by later cells. When a clerk is held, that clerk is previewed in the target
					// slot with img[98]. Otherwise the current occupant is shown with the seb[32]
					// cursor. An empty slot with nothing held gets only the cursor, 4 px lower.
					if(page2_ == 1) {
						cellX = x + 28 + select_ * 21;
						int chonsaId;
						if(p_data.s1_clerkId != -1) {
							chonsaId = p_data.s1_clerkId;
						} else {
							chonsaId = clerkIndexs[select_];
						}
						if(chonsaId != -1) {
							ClerkData chonsa = apdat_.clerkData_[chonsaId];
							g.ClipRect(cellX, nowy - 24, 20, 41, true);
							HumanManager.Draw_clerk(
								g,
								tempDisp_human,
								cellX + 11,
								nowy + 27 - 4,
								chonsa.id_,
								0,
								1,
								2,
								false,
								chonsa.job_
								);
							if(p_data.s1_clerkId != -1) {
								g.DrawImage(apdat_.resCom_.img[98], cellX + 4, nowy - 13);
							} else {
								apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12, apdat_.resCom_.img, -1);
							}
							g.PopClip();
						} else {
							apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12 + 4, apdat_.resCom_.img, -1);
						}
					}
				}
				// Store view, hall panel, below the kitchen panel: the same slot logic laid out as
				// a grid.
				if(menuSet[0] == 0) {
					// 店
					x = 75;
					y = 103;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					// 背景
					g.DrawRect(x, y, 147, 77);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(x + 1, y + 1, 145, 75);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(x + 2, y + 2, 144, 74);
					
					g.DrawImage(apdat_.resCom_.img[100], x + 1, y + 1, 0, 0, 146, 17);
					apdat_.DrawSeb(g, x + 4, y + 3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 2);

					Store now = p_data.now_store[menuSet[1]];
					int[] clerkIndexs = now.clerk_hall;
					// This value is overwritten in the loop. It is only used if clerk_hall is
					// empty, in which case the label after the loop is drawn at this height.
					nowy = y + 22;
					for(int i=0; i < clerkIndexs.Length; i++) {
						// The hall grid has 5 columns and a 27 px row step. For example, i = 7 is
						// column 2, row 1: cellX = 145, nowy = 103 + 21 + 27 = 151.
						cellX = x + 28 + (i % 5) * 21;
						nowy = y + 21 + (i / 5) * 27;
						g.DrawImage(apdat_.resCom_.img[104], cellX, nowy);
						if((page2_ == 2 && i == select_) || (page2_ == 3 && p_data.s1_page2 == 2 && i == p_data.s1_aryIndex)) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(cellX + 1, nowy + 1, 18, 23);
						}

						if(page2_ != 3) {
							int touchAdjXsum = 20;
							int touchAdjYsum = 20;
							// Touch codes 200 + i identify hall slots.
							GameView.AddTouch(g, 27, (cellX + 1) - ((touchAdjXsum) / 2), (nowy + 1) - (touchAdjYsum / 2), 18 + touchAdjXsum, 23 + touchAdjYsum, 1048576 | (200 + i));
						}
						int chonsaId = clerkIndexs[i];
						// In the hall, the held clerk replaces the slot's occupant for the cursor
						// cell, so an empty selected slot does not show the placeholder.
						if(page2_ == 2 && i == select_ && p_data.s1_clerkId != -1) {
							chonsaId = p_data.s1_clerkId;
						}
						if(chonsaId == -1) {
							g.DrawImage(apdat_.resCom_.img[103], cellX + 6, nowy + 5);
							if(page2_ == 2 && i == select_) {
								apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12 + 4, apdat_.resCom_.img, -1);
							}
						} else {
							ClerkData chonsa = apdat_.clerkData_[chonsaId];
							g.ClipRect(cellX, nowy - 24, 20, 41, true);
							if(page2_ == 3 && (p_data.s1_page2 == 2 && i == p_data.s1_aryIndex)) {
								HumanManager.Draw_clerk(
									g,
									tempDisp_human,
									cellX + 11,
									nowy + 27 - 4,
									chonsa.id_,
									13,
									1,
									1,
									false,
									chonsa.job_
									);
							} else {
								if((page2_ == 2 && i == select_)) {
								} else if(chonsaId == p_data.s1_clerkId) {
									if(frame_ % 20 < 10) {
										HumanManager.Draw_clerk(
											g,
											tempDisp_human,
											cellX + 11,
											nowy + 27,
											chonsa.id_,
											13,
											1,
											1,
											false,
											chonsa.job_
											);
									}
								} else {
									HumanManager.Draw_clerk(
										g,
										tempDisp_human,
										cellX + 11,
										nowy + 27,
										chonsa.id_,
										13,
										1,
										1,
										false,
										chonsa.job_
										);
								}
							}
							g.PopClip();
							apdat_.DrawNumImage(g, 7, (long)chonsa.lvUp_num_, cellX + 10, nowy + 19, 1, 18);
							if(chonsa.new_) {
								g.DrawImage(apdat_.resCom_.img[91], cellX - 2, nowy + 17);
							}
						}

						// The seb[7] label is drawn beside the first cell of each row of five.
						if(i % 5 == 0) {
							apdat_.DrawSeb(g, x + 16, nowy + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						}
					}

					apdat_.DrawSeb(g, x + 16, nowy + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);

					// The cursor overlay for the hall works like the kitchen one, with the cell
					// position found from the grid row and column of select_.
					if(page2_ == 2) {
						cellX = x + 28 + (select_ % 5) * 21;
						nowy = y + 21 + (select_ / 5) * 27;
						int chonsaId;
						if(p_data.s1_clerkId != -1) {
							chonsaId = p_data.s1_clerkId;
						} else {
							chonsaId = clerkIndexs[select_];
						}
						if(chonsaId != -1) {
							ClerkData chonsa = apdat_.clerkData_[chonsaId];
							g.ClipRect(cellX, nowy - 24, 20, 41, true);
							HumanManager.Draw_clerk(
								g,
								tempDisp_human,
								cellX + 11,
								nowy + 27 - 4,
								chonsa.id_,
								13,
								1,
								1,
								false,
								chonsa.job_
								);
							if(p_data.s1_clerkId != -1) {
								g.DrawImage(apdat_.resCom_.img[98], cellX + 4, nowy - 13);
							} else {
								apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12, apdat_.resCom_.img, -1);
							}
							g.PopClip();
						} else {
							apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12 + 4, apdat_.resCom_.img, -1);
						}
					}
				} else if(menuSet[0] == 1) {
					x = 75;
					y = 50;
					g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
					// 背景
					g.DrawRect(x, y, 147, 130);
					g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
					g.DrawRect(x + 1, y + 1, 145, 128);
					g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
					g.FillRect(x + 2, y + 2, 144, 127);

					if(page2_ != 3) {
						// The scroll bar is hidden while the popup is open. Its row count (size +
						// 4) / 5 is a ceiling division, so 11 clerks give 3 rows.
						apdat_.DrawVerticalScroll3(g, 225, 71, 4, 107, scrollValue_, (p_data.clerks_stock.Size() + 4) / 5, 4);
					}

					g.DrawImage(apdat_.resCom_.img[100], x + 1, y + 1, 0, 0, 146, 17);
					apdat_.DrawSeb(g, x + 4, y + 3, apdat_.resCom_.seb[34], apdat_.resCom_.img[102], 0);

					for(int i=0; i < p_data.clerks_stock.Size(); i++) {
						// scrollValue_ counts rows. With scrollValue_ 1, entries 5 to 24 are shown
						// and entry 5 lands in the first cell. The break is valid because the
						// entries are in order.
						int visibleIndex = i - scrollValue_ * 5;
						if(visibleIndex < 0) continue;
						if(visibleIndex >= 20) break;

						int cindex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(i)).IntValue();
						cellX = x + 28 + (visibleIndex % 5) * 21;
						nowy = y + 21 + (visibleIndex / 5) * 27;
						g.DrawImage(apdat_.resCom_.img[104], cellX, nowy);
						// The waiting room uses page2_ 5 for its cursor and s1_page2 5 to mark the
						// popup origin.
						if((page2_ == 5 && i == select_) || (page2_ == 3 && p_data.s1_page2 == 5 && i == p_data.s1_aryIndex)) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(cellX + 1, nowy + 1, 18, 23);
						}

						if(page2_ != 3) {
							int touchAdjXsum = 20;
							int touchAdjYsum = 20;
							// Touch codes 500 + i carry the absolute list index, not the visible
							// position, so scrolling does not change the code a clerk answers to.
							GameView.AddTouch(g, 27, (cellX + 1) - ((touchAdjXsum) / 2), (nowy + 1) - (touchAdjYsum / 2), 18 + touchAdjXsum, 23 + touchAdjYsum, 1048576 | (500 + i));
						}
						if(cindex == -1) {
							g.DrawImage(apdat_.resCom_.img[103], cellX + 6, nowy + 5);
							if(page2_ == 1 && i == select_) {
								apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12 + 4, apdat_.resCom_.img, -1);
							}
						} else {
							ClerkData chonsa = apdat_.clerkData_[cindex];
							g.ClipRect(cellX, nowy - 24, 20, 41, true);
							// Here the clerk's own jobInfo_ is passed, where the store panels pass
							// fixed values.
							if(page2_ == 3 && (p_data.s1_page2 == 5 && i == p_data.s1_aryIndex)) {
								HumanManager.Draw_clerk(
									g,
									tempDisp_human,
									cellX + 11,
									nowy + 27 - 4,
									chonsa.id_,
									13,
									1,
									chonsa.jobInfo_,
									false,
									chonsa.job_
									);
							} else {
								if((page2_ == 5 && i == select_)) {
								} else if(cindex == p_data.s1_clerkId) {
									if(frame_ % 20 < 10) {
										HumanManager.Draw_clerk(
											g,
											tempDisp_human,
											cellX + 11,
											nowy + 27,
											chonsa.id_,
											13,
											1,
											chonsa.jobInfo_,
											false,
											chonsa.job_
											);
									}
								} else {
									HumanManager.Draw_clerk(
										g,
										tempDisp_human,
										cellX + 11,
										nowy + 27,
										chonsa.id_,
										13,
										1,
										chonsa.jobInfo_,
										false,
										chonsa.job_
										);
								}
							}
							g.PopClip();
							apdat_.DrawNumImage(g, 7, (long)chonsa.lvUp_num_, cellX + 10, nowy + 19, 1, 18);
							if(chonsa.new_) {
								g.DrawImage(apdat_.resCom_.img[91], cellX - 2, nowy + 17);
							}
						}

						if(i % 5 == 0) {
							apdat_.DrawSeb(g, x + 16, nowy + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						}
					}
					// The cursor overlay is drawn only when select_ names an existing entry that
					// is currently scrolled into view.
					if(page2_ == 5) {
						if(select_ < p_data.clerks_stock.Size()) {
							int visibleIndex = select_ - scrollValue_ * 5;
							if(visibleIndex >= 0 && visibleIndex < 20) {
								cellX = x + 28 + (visibleIndex % 5) * 21;
								nowy = y + 21 + (visibleIndex / 5) * 27;

								int cindex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
								ClerkData chonsa = apdat_.clerkData_[cindex];
								g.ClipRect(cellX, nowy - 24, 20, 41, true);
								HumanManager.Draw_clerk(
									g,
									tempDisp_human,
									cellX + 11,
									nowy + 27 - 4,
									chonsa.id_,
									13,
									1,
									chonsa.jobInfo_,
									false,
									chonsa.job_
									);

								if(p_data.s1_clerkId != -1) {
									g.DrawImage(apdat_.resCom_.img[98], cellX + 4, nowy - 13);
								} else {
									apdat_.resCom_.seb[32].Draw(g, cellX + 12, nowy - 12, apdat_.resCom_.img, -1);
								}
								g.PopClip();
							}
						}
					}
				}

				// 下部のその他
				int ox = 107;
				int oy = 183;
				if(p_data.s1_clerkId != -1 && page2_ != 3) {
					ox = 12;
					oy = 183;
					// Every bottom box uses the same pattern: three nested outlines, a portrait
					// frame with a light stripe over a darker fill, and a pale area to its right.
					int innerw = 40;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(ox, oy, innerw, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(ox + 1, oy + 1, innerw - 2, 45 - 2);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(ox + 2, oy + 2, innerw - 4, 45 - 4);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(ox + 3, oy + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(ox + 4, oy + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(ox + 4, oy + 4 + 7, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(ox + 32, oy + 3, 6, 40);
					if(p_data.s1_clerkId != -1) {
						ClerkData ch = apdat_.clerkData_[p_data.s1_clerkId];
						apdat_.DrawSeb(g, ox + 8, oy + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						apdat_.DrawNumImage(g, 7, (long)ch.lvUp_num_, ox + 8 + 19, oy + 5, 1, 20);

						HumanManager.Draw_clerk(
							g,
							tempDisp_human,
							ox + 18,
							oy + 40,
							ch.id_,
							0,
							1,
							ch.jobInfo_,
							true,
							ch.job_
						);

						if(ch.new_) {
							g.DrawImage(apdat_.resCom_.img[91], ox + 5, oy + 32);
						}
					}

					// 右部
					ox = 57;
					oy = 183;
					int innerw2 = 170;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(ox, oy, innerw2, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(ox + 1, oy + 1, innerw2 - 2, 45 - 2);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(ox + 2, oy + 2, innerw2 - 4, 45 - 4);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(ox + 3, oy + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(ox + 4, oy + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(ox + 4, oy + 4 + 7, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(ox + 32, oy + 3, innerw2 - 34, 40);
					// The detail box shows the clerk under the cursor, or the held clerk when the
					// cursor is on nothing. While the popup is open, it always shows the held
					// clerk.
					if(selectClerkIndex != -1 || ((p_data.s1_clerkId != -1 && page2_ == 3))) {
						if(selectClerkIndex == -1) {
							selectClerkIndex = p_data.s1_clerkId;
						}
						if(page2_ == 3) {
							selectClerkIndex = p_data.s1_clerkId;
						}
						ox = 57;
						oy = 183;
						ClerkData ch = apdat_.clerkData_[selectClerkIndex];
						apdat_.DrawSeb(g, ox + 8, oy + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						apdat_.DrawNumImage(g, 7, (long)ch.lvUp_num_, ox + 8 + 19, oy + 5, 1, 20);

						HumanManager.Draw_clerk(
							g,
							tempDisp_human,
							ox + 18,
							oy + 40,
							ch.id_,
							0,
							1,
							ch.jobInfo_,
							true,
							ch.job_
							);

						if(ch.new_) {
							g.DrawImage(apdat_.resCom_.img[91], ox + 5, oy + 32);
						}

						int[] disp_v = ch.disp_v;
						// The four stats are laid out 2 by 2. The narrow box uses a 67 px column
						// step for non-Japanese text at font 8, with the numbers moved 10 px right
						// to clear the longer labels.
						for(int i=0; i < 4; i++) {
							if(Jp()) {
								x = ox + 36 + (i % 2) * 77;
								nowy = oy + 10 + (i / 2) * 15;
								g.SetColor(SC_WINDOW_BLUE);
								g.DrawString(
									data.ClerkData.PARAM_STR[i],
									x,
									nowy,
									1
								);
								apdat_.DrawNumImage(g, 14, disp_v[i], x + 52, nowy + 2, 0, 4);
							} else {
								x = ox + 36 + (i % 2) * 67;
								nowy = oy + 10 + (i / 2) * 15;
								g.SetColor(SC_WINDOW_BLUE);

								int msftYadj = 2;
								PushFontSize(g, 8);
								g.DrawString(
									data.ClerkData.PARAM_STR[i],
									x,
									nowy + msftYadj,
									1
									);
								apdat_.DrawNumImage(g, 14, disp_v[i], x + 52 + 10, nowy + 2, 0, 4);
								
								BackFontSize(g);
							}
						}
					} else if(p_data.s1_clerkId != -1) {
						ox = 57;
						oy = 183;
						g.DrawImage(apdat_.resCom_.img[103], ox + 18 - 5, oy + 40 - 12);
						if(page2_ == 0) {
							if(menuSet[0] == 0) {
								int shopIndex = menuSet[1];
								g.SetColor(SC_WINDOW_BLACK);
								g.DrawString(LT("<0>号店に移動します。", (long)(shopIndex + 1)), 95, 200);
							} else if(menuSet[0] == 1) {
								g.SetColor(SC_WINDOW_BLACK);
								g.DrawString("控室に移動します。", 95, 200);
							}
						} else {
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString("タッチで配置できます。", 95, 200);
						}
					}
				} else {
					ox = 12;
					oy = 183;
					int innerw = 215;
					g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
					g.DrawRect(ox, oy, innerw, 45);
					g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
					g.DrawRect(ox + 1, oy + 1, innerw - 2, 45 - 2);
					g.SetColor(Graphics.GetColorOfRGB(198, 96, 43));
					g.DrawRect(ox + 2, oy + 2, innerw - 4, 45 - 4);
					g.SetColor(Graphics.GetColorOfRGB(255, 143, 73));
					g.DrawRect(ox + 3, oy + 3, 28, 39);
					g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
					g.FillRect(ox + 4, oy + 4, 27, 7);
					g.SetColor(Graphics.GetColorOfRGB(207, 116, 59));
					g.FillRect(ox + 4, oy + 4 + 7, 27, 31);
					g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
					g.FillRect(ox + 32, oy + 3, innerw - 34, 40);
					if(selectClerkIndex != -1 || ((p_data.s1_clerkId != -1 && page2_ == 3))) {
						if(selectClerkIndex == -1) {
							selectClerkIndex = p_data.s1_clerkId;
						}
						if(page2_ == 3) {
							selectClerkIndex = p_data.s1_clerkId;
						}
						ox = 12;
						oy = 183;
						ClerkData ch = apdat_.clerkData_[selectClerkIndex];
						apdat_.DrawSeb(g, ox + 8, oy + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
						apdat_.DrawNumImage(g, 7, (long)ch.lvUp_num_, ox + 8 + 19, oy + 5, 1, 20);

						HumanManager.Draw_clerk(
							g,
							tempDisp_human,
							ox + 18,
							oy + 40,
							ch.id_,
							0,
							1,
							ch.jobInfo_,
							true,
							ch.job_
							);

						if(ch.new_) {
							g.DrawImage(apdat_.resCom_.img[91], ox + 5, oy + 32);
						}

						int[] disp_v = ch.disp_v;
						for(int i=0; i < 4; i++) {
							if(Jp()) {
								x = ox + 56 + (i % 2) * 77;
								nowy = oy + 10 + (i / 2) * 15;
								g.SetColor(SC_WINDOW_BLUE);
								g.DrawString(
									data.ClerkData.PARAM_STR[i],
									x,
									nowy,
									1
								);
								apdat_.DrawNumImage(g, 14, disp_v[i], x + 52, nowy + 2, 0, 4);
							} else {
								int msftYadj = 1;
								PushFontSize(g, 10);
								x = ox + 56 - 7 + (i % 2) * 77;
								nowy = oy + 10 + (i / 2) * 15;
								g.SetColor(SC_WINDOW_BLUE);
								g.DrawString(
									data.ClerkData.PARAM_STR[i],
									x,
									nowy + msftYadj,
									1
									);
								apdat_.DrawNumImage(g, 14, disp_v[i], x + 52 + 18, nowy + 2, 0, 4);
								
								BackFontSize(g);
							}
						}
					} else if(page2_ == 0) {
						if(menuSet[0] == 0) {
							g.SetColor(SC_WINDOW_BLACK);
							string alertMsg = string.Empty;
							int shopIndex = menuSet[1];
							bool haveClerk = false;
							if(!haveClerk) {
								for(int i=0; i < p_data.now_store[shopIndex].clerk_kitchen.Length; i++) {
									if(p_data.now_store[shopIndex].clerk_kitchen[i] != -1) {
										haveClerk = true;
										break;
									}
								}
								if(!haveClerk) {
									alertMsg = "ｷｯﾁﾝには誰もいません。";
								}
							}
							if(haveClerk) {
								haveClerk = false;
								for(int i=0; i < p_data.now_store[shopIndex].clerk_hall.Length; i++) {
									if(p_data.now_store[shopIndex].clerk_hall[i] != -1) {
										haveClerk = true;
										break;
									}
								}
								if(!haveClerk) {
									alertMsg = "ﾎｰﾙには誰もいません。";
								}
							}
							if(haveClerk) {
								alertMsg = "店員編成を行えます。";
							}
							g.DrawString(alertMsg, 60, 200);
						} else if(menuSet[0] == 1) {
							g.SetColor(SC_WINDOW_BLACK);
							// For the waiting room, the message reports how many entries are
							// there, or that nobody is there.
							if(p_data.clerks_stock.Size() == 0) {
								g.DrawString("控室に現在誰もいません。", 60, 200);
							} else {
								g.DrawString(LT("控室に現在<0>人います。", (long)p_data.clerks_stock.Size()), 60, 200);
							}
						}
					}
				}

				// Indicator for holding a clerk. frame_ % 12 / 6 switches between frames 0 and 1
				// every 6 frames.
				if(p_data.s1_clerkId != -1 && page2_ != 3) {
					int tmp = frame_ % 12 / 6;
					apdat_.DrawSeb(g, 55, 220, apdat_.resCom_.seb[36], apdat_.resCom_.img[99], tmp);

					g.DrawImage(apdat_.resCom_.img[97], 38, 196);
				}

				// The popup is anchored at the cell it was opened from. Waiting room indices are
				// converted to visible positions first. For example, hall index 6 is column 1, row
				// 1, giving x = 56 and y = 134 + 27 = 161.
				if(page2_ == 3) {
					// 入れ替え/詳細表示 メニュー
					int graphI = p_data.s1_aryIndex;
					if(menuSet[0] == 1) {
						graphI = p_data.s1_aryIndex - scrollValue_ * 5;
					}
					x = 35 + (graphI % 5) * 21;
					if(p_data.s1_page2 == 1) {
						y = 81;
					} else if(p_data.s1_page2 == 2) {
						y = 134 + (graphI / 5) * 27;
					} else if(p_data.s1_page2 == 5) {
						y = 81 + (graphI / 5) * 27;
					}
					string[] menuItem = new string[] {
						"入れ替え",
						"能力を見る",
						"控室へ"
					};
					int innerw = 75;
					int innerh = 26;
					int touchAdjXsum = 80;
					int touchAdjYsum = 40;
					g.SetColor(Graphics.GetColorOfRGB(122, 104, 92));
					// For the waiting room origin (s1_page2 5), the third item is not drawn or
					// touchable, so the outline is only two rows tall.
					if(p_data.s1_page2 != 5) {
						g.DrawRect(x, y, innerw, innerh*3+1);
					} else {
						g.DrawRect(x, y, innerw, innerh*2+1);
					}
					for(int i=0; i < menuItem.Length; i++) {
						nowy = y + innerh * i;

						if(!(i > 1 && (p_data.s1_page2 == 5))) {
							g.SetColor(Graphics.GetColorOfRGB(97, 44, 12));
							g.DrawRect(x + 1, nowy + 1, innerw - 2, innerh - 1); //背景
						}
						if(!(i > 1 && (p_data.s1_page2 == 5))) {
							g.SetColor(Graphics.GetColorOfRGB(127, 56, 46));
							g.FillRect(x + 2, nowy + 2, innerw - 3, innerh - 2); //背景
						}

						// select_ is reused here as the popup item index, separate from its
						// meaning as a slot index elsewhere.
						if(i == select_) {
							g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
							g.FillRect(x + 2, nowy + 3, innerw - 3, innerh - 4);
						}

						if(!(i > 1 && (p_data.s1_page2 == 5))) {
							// Touch codes are 131072 | item index. They are padded by 40 px
							// horizontally and 20 px vertically, so the touch area is much larger
							// than the button drawn.
							GameView.AddTouch(g, 27, (x + 2) - ((touchAdjXsum) / 2), (nowy + 3) - (touchAdjYsum / 2), (innerw - 3) + touchAdjXsum, (innerh - 4) + touchAdjYsum, 131072 | i);
						}

						if(!(i > 1 && (p_data.s1_page2 == 5))) {
							g.SetColor(SC_WINDOW_WHITE);
							if(Jp()) {
								g.DrawString(menuItem[i], x + (innerw / 2 - 1), nowy + ((innerh - 12) / 2) + 1, 2);
							} else {
								// For non-Japanese text, the third item uses SetFontSize and
								// ResetFontSize rather than the push and pop pair used elsewhere.
								if(i <= 1) {
									g.DrawString(menuItem[i], x + (innerw / 2 - 1), nowy + ((innerh - 12) / 2) + 1, 2);
								} else {
									int msftYadj = 0;
									SetFontSize(g, 11);
									g.DrawString(menuItem[i], x + (innerw / 2 - 1), nowy + ((innerh - 12) / 2) + 1 + msftYadj, 2);
									ResetFontSize(g);
								}
							}
						}
					}

					GameView.AddTouch(4, 22, TouchOption.Create(2));
				}
			} else if(type_ == TYPE_CLERK_JOBSELECT) {
				// Job change preview. It uses the clerk at clerkData_index and the job in ary1 at
				// page_. The title shows page_ + 1 out of ary1's size, passed to LT as
				// tab-separated arguments.
				ClerkData selectClerk = apdat_.clerkData_[clerkData_index];
				Job selectJob = (Job)ary1.ElementAt(page_);
				apdat_.DrawWindow(g, 222, 170, 0, LT("転職する <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
		
				apdat_.DrawBox(g, 34, 104, 212, 126);
				apdat_.DrawBox(g, 15, 128, 224, 187);

				nowy = 68;
				// nowStoreIndex -1 means the clerk is in the waiting room. Otherwise a store icon
				// frame chosen by the store index is drawn, along with the clerk's jobInfo_ text.
				if(selectClerk.nowStoreIndex != -1) {
					apdat_.DrawSeb(g, 23, nowy - 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], selectClerk.nowStoreIndex);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(selectClerk.name_, 47, nowy);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("担当", 147, nowy);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(data.ClerkData.JOBINFO_STR[selectClerk.jobInfo_], 183, nowy);
				} else {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(selectClerk.name_, 47, nowy);
					if(Jp()) {
						g.DrawString("控室", 165, nowy);
					} else {
						g.DrawString("控室", 147, nowy);
					}
				}
				// Bottom message order: the current job first, then whether temp_possibleJobChange
				// allows the change, otherwise a requirement-not-met message.
				if(selectClerk.job_.id_ == selectJob.id_) {
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("現在の職業です", 120, 202, 2);
				} else if(selectJob.temp_possibleJobChange) {
					Draw_btmMsg(g, "タッチで職業を決定", 200, true, false);
				} else {
					g.SetColor(SC_WINDOW_RED);
					g.DrawString("条件を満たしていません", 120, 202, 2);
				}
				nowy = 112;
				int flagtemp = 1;
				// Bit 2 of the job's flag_ switches the preview figure to variant 2.
				if(bririlin.unity.util.BitUtil.Check(selectJob.flag_, 2)) {
					flagtemp = 2;
				}

				// The new-job preview on the right is drawn with id -1, using the clerk's sex and
				// face, so it shows this clerk's look in the selected job. The current figure is
				// drawn at x 90.
				HumanManager.Draw_clerk(
					g,
					tempDisp_human,
					147,
					nowy,
					-1,
					13,
					1,
					flagtemp,
					true,
					selectJob,
					selectClerk.sex_,
					selectClerk.faceImgId_
					);

				// job_lv_ 5 for this job adds a badge beside the preview figure.
				if(selectClerk.job_lv_[selectJob.id_] == 5) {
					apdat_.DrawSeb(g, 159, nowy - 9, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 1);
				}

				HumanManager.Draw_clerk(
					g,
					tempDisp_human,
					90,
					nowy,
					clerkData_index,
					0,
					1,
					selectClerk.jobInfo_,
					true,
					selectClerk.job_,
					selectClerk.sex_
					);

				// frame_ % 42 / 14 cycles through 0, 1 and 2 every 14 frames, lighting one of
				// three arrow pieces at a time between the two figures.
				int wspanl = frame_ % 42 / 14;
				for(int i=0; i < 3; i++) {
					if(i == wspanl) {
						apdat_.resCom_.seb[28].DrawFrame(g, 110 + i * 8, nowy - 13, apdat_.resCom_.img, 3, -1);
					} else {
						apdat_.resCom_.seb[28].DrawFrame(g, 110 + i * 8, nowy - 13, apdat_.resCom_.img, 1, -1);
					}
				}

				nowy = 121;

				// Left and right arrow touches, with wide margins on their outer sides so they are
				// easy to hit.
				GameView.AddTouch(g, 18, 50, nowy + 5, apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(65, 15, 45, 45));
				GameView.AddTouch(g, 18, 199, nowy + 5, apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(15, 65, 45, 45));

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(selectJob.name_, 64, nowy);
				// Level 0 for this job shows an image in place of the Lv number.
				if(selectClerk.job_lv_[selectJob.id_] == 0) {
					if(Jp()) {
						g.DrawImage(apdat_.resCom_.img[75], 165, nowy - 2);
					} else {
						g.DrawImage(apdat_.resCom_.img[75], 165, nowy - 2 + 2);
					}
				} else {
					int langChineseAdjX = 0;
					int langChineseAdjY = 0;
					// For zh-CN, the Lv label moves 12 px left and its number moves 2 px down.
					if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN") {
						langChineseAdjX = -12;
						langChineseAdjY = 2;
					}

					g.DrawString("Lv", 166 + langChineseAdjX, nowy);
					apdat_.DrawNumImage(g, 3, (long)selectClerk.job_lv_[selectJob.id_], 179, nowy - 1 + langChineseAdjY);
				}

				nowy = 184;
				g.SetColor(SC_WINDOW_BLACK);

				if(Jp()) {
					g.DrawString("固有ｽｷﾙ", 21, nowy);
					if(selectJob.learn_skillId[0] == -1) {
						g.DrawString("なし", 120, nowy, 2);
					} else {
						g.DrawString("" + apdat_.skill_[selectJob.learn_skillId[0]].dispName_, 120, nowy, 2);
					}
				} else {
					x = 90;
					PushFontSize(g, 11);
					g.DrawString("固有ｽｷﾙ", 21, nowy);
					if(selectJob.learn_skillId[0] == -1) {
						g.DrawString("なし", (float)x, (float)nowy, 1);
					} else {
						g.DrawString("" + apdat_.skill_[selectJob.learn_skillId[0]].dispName_, (float)x, (float)nowy, 1);
					}
					BackFontSize(g);
				}

				int[] iupDisp;
				// GetDispValue is given the selected job, so the four bars show the stats this job
				// would give rather than the current ones.
				iupDisp = selectClerk.GetDispValue(selectJob);
				for(int i=0; i < 4; i++) {
					x = 21 + (i % 2) * 99;
					y = 144 + (i / 2) * 21;

					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(x, y, 91, 16);
					g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(x + 1, y + 1, 40, 15);
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(x + 1 + 40, y, x + 1 + 40, y + 15, 1);

					g.SetColor(SC_WINDOW_BLUE);
					if(Jp()) {
						g.DrawString(
							data.ClerkData.PARAM_STR[i],
							x + 1 + 20,
							y + 3,
							2
						);
					} else {
						int y0ofs4 = 1;
						int txtMSFToffset = 10;
						if(i == 3)txtMSFToffset = 9;
						PushFontSize(g, txtMSFToffset);
						g.DrawString(
							data.ClerkData.PARAM_STR[i],
							x + 1 + 20,
							y + 3 + y0ofs4,
							2
						);
						BackFontSize(g);
					}

					// RateConvert is given the range 0 to 999 and the bar range 0 to 49 px.
					int barW = game.GameUtil.RateConvert(iupDisp[i], 0, 999, 0, 49, true);
					g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
					g.FillRect(x + 42, y + 1, barW, 15);
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
					// Rating icons by clerkParam_rate_: above 100 gives three, 80 to 100 gives
					// two, 50 to 79 gives one, and below 50 gives one icon using frame 15 instead
					// of 14.
					if(selectJob.clerkParam_rate_[i] > 100) {
						for(int j=0; j < 3; j++) {
							apdat_.DrawSeb(g, x + 51 + j * 10, y + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
						}
					} else if(selectJob.clerkParam_rate_[i] >= 80) {
						for(int j=0; j < 2; j++) {
							apdat_.DrawSeb(g, x + 51 + j * 10, y + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
						}
					} else if(selectJob.clerkParam_rate_[i] >= 50) {
						apdat_.DrawSeb(g, x + 51, y + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
					} else {
						apdat_.DrawSeb(g, x + 51, y + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 15);
					}
				}
			} else if(type_ == TYPE_CLERK_SKILL_SELECT) {
				// Skill list for the clerk at clerkData_index. ary1 holds boxed skill ids.
				ClerkData selectClerk = apdat_.clerkData_[clerkData_index];
				apdat_.DrawWindow(g, 217, 185, 0, "ｽｷﾙ選択");

				apdat_.DrawBox(g, 19, 62, 220, 168);
				apdat_.DrawBox(g, 19, 170, 220, 211);

				nowy = 60;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LT("<0>さんが習得したｽｷﾙ", selectClerk.name_), 120, nowy, 2);

				g.SetColor(SC_WINDOW_GRAY);
				if(Jp()) {
					textLay_.Draw(g, 47, 183);
				} else {
					PushFontSize(g, 11);
					textLay_.Draw(g, 29, 183);
					BackFontSize(g);
				}

				x = 38;
				y = 78;
				for(int i=0; i < ary1.Size(); i++) {
					// scrollValue_ counts single rows here. Six rows of 16 px are visible.
					int visibleIndex = i - scrollValue_;
					if(visibleIndex < 0) continue;
					if(visibleIndex >= 6) break;

					// 一番上の行から
					int skillId = ((java.lang.JInteger)ary1.ElementAt(i)).IntValue();
					Skill skillData = apdat_.skill_[skillId];
					nowy = y + 16 * visibleIndex;
					if(i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(x, nowy, 163, 16);
					}

					// The touch code carries the absolute list index i, so scrolling does not
					// change which skill a code refers to.
					GameView.AddTouch(g, 11, x, nowy, 163, 16, 131072 | i, TouchOption.Create(16).Margin(29, 29, 0, 0));

					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(Skill.CATEGORY_NAME[skillData.category_], x + 4, nowy + 2);

					int oldermsft = 0;
					int tyofs = 0;
					int tyofs2 = 0;
					// For zh-CN, the Lv label is drawn at size 8 and the previous size is restored
					// afterwards.
					if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN") {
						Font tFont = new Font();
						oldermsft = tFont.GetSize();
						tFont.SetSize(8, true);
						g.SetFont(tFont);
						tyofs = 3;
						tyofs2 = -3;
					}
					g.DrawString("Lv", x + 135 + tyofs2, nowy + 4 + tyofs);
					if(bririlin.unity.util.Language.GetLanguageCode() == "zh-CN") {
						Font tFont = new Font();
						tFont.SetSize(oldermsft, true);
						g.SetFont(tFont);
					}

					apdat_.DrawNumImage(g, 3, (long)skillData.lv_, x + 135 + 14, nowy + 3);
				}
				// The scroll bar is given ary1.Size() - 1 as its maximum and 6 visible rows.
				apdat_.DrawVerticalScroll2(g, 221, 75, 4, 105, scrollValue_, ary1.Size() - 1, 6);

				x = 120;
				y = 37;
				int yofs6 = 193;
				// When udArrowCnt is 0, plain 70x30 touch areas are placed above and below the
				// list. Otherwise arrow sprites with margins are registered. Both branches give
				// the up and down areas the same code.
				if(udArrowCnt == 0) {
					TouchOption toptionU;
					TouchOption toptionD;
					toptionU = TouchOption.Create(2);
					toptionD = TouchOption.Create(2);
					GameView.AddTouch(g,
						2,
						x - 25 - 5,
						y,
						70,
						30,
						1376456,
						toptionU);

					GameView.AddTouch(g,
						2,
						x - 25 - 5,
						y + yofs6,
						70,
						30,
						1376456,
						toptionD);
				} else {
					TouchOption toptionU;
					TouchOption toptionD;
					toptionU = TouchOption.Create();
					toptionD = TouchOption.Create();
					GameView.AddTouch(g,
						33,
						x,
						y + 37,
						apdat_.resCom_.seb[28],
						0,
						17,
						toptionU.Margin(40, 40, 45, 0));
					GameView.AddTouch(g,
						33,
						x,
						y + yofs6 - 23,
						apdat_.resCom_.seb[28],
						1,
						19,
						toptionD.Margin(40, 40, -5, 60));
				}
			} else if(type_ == TYPE_MENU_INFO) {
				// MENUSET_TOPINDEX in a menu_set slot marks it as unset, which leaves menuData
				// null and shows the empty page.
				Menu menuData = null;
				int[] menuIndexs = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
				if(menuIndexs[data.Menu.menuSet_index] != MENUSET_TOPINDEX) {
					menuData = apdat_.menu_[menuIndexs[data.Menu.menuSet_index]];
				}

				GameView.AddTouch(2);
				// The title shows the slot number out of the number of slots in this store.
				apdat_.DrawWindow(g, 226, 167, 0, LT("ﾒﾆｭｰ情報 <0>/<1>", (data.Menu.menuSet_index + 1) + "\t" + (menuIndexs.Length)));

				// frame_ % 20 / 5 moves each arrow outward by 0 to 3 px, as a sway.
				GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 55, apdat_.resCom_.seb[28], 3, 16);
				GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 55, apdat_.resCom_.seb[28], 0, 18);

				x = 46;
				y = 74;
				if(menuData == null) {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("設定なし", 120, y + 6, 2);

					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("タッチで入れ替えができます", 120, 196, 2);
				} else {
					// select_ is the page index here: 0 for the basic figures, 1 for the graph, 2
					// for a blank box. The header is shared by all three.
					if((select_ == 0 || select_ == 1 || select_ == 2)) {
						// The icon sheet has 15 icons of 16 px per row. For example, icon_ 17 is
						// taken from column 2, row 1, at source (32, 16).
						g.DrawImage(apdat_.resCom_.img[112], 41, 67, menuData.icon_ % 15 * 16, menuData.icon_ / 15 * 16, 16, 16);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(menuData.name_, 59, 70);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("タッチで入れ替えができます", 120, 202, 2);

						Draw_star(g, 189, 69, menuData.rank_, 6);
					}
					if(select_ == 0) {
						apdat_.DrawBox(g, 10, 72, 223, 187);

						x = 32;
						y = 117;
						g.SetColor(SC_WINDOW_BLACK);
						for(int i=0; i < 3; i++) {
							cellX = 54;
							nowy = 96 + i * 17;
							g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
							g.DrawRect(cellX, nowy, 131, 16);
							g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
							g.FillRect(cellX + 1, nowy + 1, 40, 15);
							g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
							g.DrawLine(cellX + 1 + 40, nowy, cellX + 1 + 40, nowy + 15, 1);
							g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
							g.DrawLine(cellX + 1 + 105, nowy, cellX + 1 + 105, nowy + 15, 1);
							g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
							g.FillRect(cellX + 1 + 105 + 1, nowy + 1, 24, 15);

							g.SetColor(SC_WINDOW_BLUE);
							if(Jp()) {
								if(i == 0) {
									g.DrawString("価格", cellX + 23, nowy + 3, 2);
								} else if(i == 1) {
									g.DrawString("味", cellX + 23, nowy + 3, 2);
								} else if(i == 2) {
									g.DrawString("魅力", cellX + 23, nowy + 3, 2);
								}
							} else {
								int nowyofs = 1;
								PushFontSize(g, 10);
								if(i == 0) {
									g.DrawString("価格", cellX + 23, nowy + 3 + nowyofs, 2);
								} else if(i == 1) {
									g.DrawString("味", cellX + 23, nowy + 3 + nowyofs, 2);
								} else if(i == 2) {
									g.DrawString("魅力", cellX + 23, nowy + 3 + nowyofs, 2);
								}
								BackFontSize(g);
							}

							int _value = 0;
							if(i == 0) {
								int tprice = menuData.GetMenuPrice();
								// The price width is estimated at 8 px per digit plus 8 px for the
								// currency mark, centered on cellX + 76. For example, 1200 gives
								// 40 px, so it starts at 110 with the mark at 142.
								int tWidth = StringEx.Length(java.lang.JString.ValueOf(tprice)) * 8 + 8;
								if(Jp()) {
									apdat_.DrawNumImageComma(g, 14, tprice, cellX + 76 - tWidth / 2, nowy + 3 + 1, 0, 0, 1);
									apdat_.DrawSeb(g, cellX + 76 - tWidth / 2 + ((StringEx.Length(java.lang.JString.ValueOf(tprice)) * 8)), nowy + 3 + 1, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
								} else {
									apdat_.DrawMoney_en(g, 14, tprice, cellX + 76 - tWidth / 2 + ((StringEx.Length(java.lang.JString.ValueOf(tprice)) * 8)), nowy + 3 + 1, 0, 0, 4);
								}
								_value = data.Menu.GetPriceGrade(menuData.GetMenuPrice());
							} else if(i == 1) {
								// Taste and charm are stored scaled by 1000 and shown as the
								// integer quotient.
								apdat_.DrawNumImage(g, 14, menuData.menu_taste_ / 1000, cellX + 76, nowy + 3 + 1, 0, 2);
								_value = data.Menu.GetMenuPGrade(menuData.menu_taste_);
							} else if(i == 2) {
								apdat_.DrawNumImage(g, 14, menuData.menu_charm_ / 1000, cellX + 76, nowy + 3 + 1, 0, 2);
								_value = data.Menu.GetMenuPGrade(menuData.menu_charm_);
							}
							apdat_.DrawSeb(g, cellX + 120, nowy + 14 + 1, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], _value);
						}

						// The total count is the unplaced haveNum_ plus every use in any store's
						// menu slots, and the right-hand number is the in-use part. For example,
						// haveNum_ 2 and 3 slot uses show 5 and / 3.
						int havenum = menuData.haveNum_;
						for(int i=0; i < p_data.now_store.Length; i++) {
							if(p_data.now_store[i] == null) continue;

							for(int j=0; j < p_data.now_store[i].menu_set.Length; j++) {
								if(p_data.now_store[i].menu_set[j] == menuData.id_) {
									havenum++;
								}
							}
						}
						if(Jp()) {
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(LT("<0>", (long)havenum), 102, 155, 4);
							g.DrawString(LT("/ <0>個提供中", (long)(havenum - menuData.haveNum_)), 116, 155, 1);
						} else {
							string str1 = LT("<0>", (long)havenum);
							string str2 = LT("/ <0>個提供中", (long)(havenum - menuData.haveNum_));
							// For non-Japanese text, both strings are placed from their combined
							// width, measured with the default font, so the pair stays centered on
							// x 120.
							int str1Width = defFont.StringWidth(str1);
							int str2Width = defFont.StringWidth(str2);
							int allW = str1Width + 4 + str2Width;
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(LT("<0>", (long)havenum), 120 - allW / 2, 155, 1);
							g.DrawString(LT("/ <0>個提供中", (long)(havenum - menuData.haveNum_)), 120 + allW / 2, 155, 4);
						}

						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("仕入れ/月", 59, 177);
						int menuCost = menuData.GetMenuCost();
						if(Jp()) {
							apdat_.DrawNumImageComma(g, 14, menuCost, 175, 178, 0, 0, 4);
							apdat_.DrawSeb(g, 176, 178, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
						} else {
							apdat_.DrawMoney_en(g, 14, (long)menuCost, 175 + 8, 178, 0, 0, 4);
						}
					} else if(select_ == 1) {
						apdat_.DrawBox(g, 10, 72, 130, 187);
						apdat_.DrawBox(g, 132, 72, 223, 187);

						x = -6;
						y = 12;
						// Page 1 shows the element graph built from the two mdev_graphParam
						// arrays, with the frame count passed for animation.
						DrawGraph_menuElement(g, x, y, data.PlayerData.mdev_graphParam1, data.PlayerData.mdev_graphParam2, frame_);

						x = 140;
						y = 87;
						int[] iupDisp = menuData.v_param_;
						for(int i=0; i < 8; i++) {
							nowy = y + 14 * i;

							apdat_.DrawSeb(g, x - 2, nowy, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i);
							g.SetColor(SC_WINDOW_BLACK);
							int numType = 0;
							// The number style comes from comparing the two parameter arrays: 6
							// when the second is larger, 14 when they are equal, 12 when it is
							// smaller.
							if(data.PlayerData.mdev_graphParam2[i] > data.PlayerData.mdev_graphParam1[i]) {
								numType = 6;
							} else if(data.PlayerData.mdev_graphParam2[i] == data.PlayerData.mdev_graphParam1[i]) {
								numType = 14;
							} else {
								numType = 12;
							}
							apdat_.DrawNumImage(g, numType, iupDisp[i], x + 77, nowy + 1, 0, 4);

							g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
							g.DrawRect(x - 6, nowy - 1, 85, 13);
						}
					} else if(select_ == 2) {
						apdat_.DrawBox(g, 20, 89, 219, 181);
					}

					apdat_.DrawVerticalScroll2(g, 225, 84, 4, 115, select_, 1, 1);
				}
			} else {
				// Every type not handled above is drawn by _draw1_2.
				_draw1_2(g);
			}
		}
	}
}
