/*
 * Draws and drives SubForm's pop-up menus and supplies small drawing helpers for other SubForm
 * screens. AddMenu fills menus_ with {id, flag} rows. FrameMenu runs once per frame: it steps
 * frame_ from 0 up to 3, redraws every form, moves select_ with the keys, and either returns the
 * chosen row or pops the form. DrawMenu reads menus_, select_, frame_ and type_ to paint the rows,
 * badges, touch areas and cursor arrow, and shows text only once frame_ reaches 3. The remaining
 * methods draw stars, treasure marks, hearts, furniture sets, commands, numeric inputs and
 * segmented meters.
 */
using bririlin.unity;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

using surface;

using game;
using data;
using main;
using java.lang;


namespace form {
	public partial class SubForm : MyFormBase {


		/// <summary>
		/// The type argument picks the layout variant (the branches test 0, 1 and 2) and indexes
		/// WIDTH and ADD_W, while type_ is this form's own menu kind and picks touch handling and
		/// badges.
		/// </summary>
		private void DrawMenu(Graphics g, int type) {
			int adjust_up = 2;

			// Each row takes 27 px, plus 5 px of frame, so 5 rows need 140 px; this value is used
			// only to keep the menu on screen vertically.
			int height_space = 27 * menus_.Length+5;

			// WIDTH is refilled from row 0 of WIDTH_DATA when Jp() is true and from row 1
			// otherwise, on every call, so a language change takes effect on the next draw.
			for(int i=0; i<WIDTH.Length; i++) {
				WIDTH[i] = WIDTH_DATA[(MyFormBase.Jp()) ? 0 : 1][i];
			}
			int right_width = WIDTH[type];
			int add_w = ADD_W[type];
			if(MyFormBase.Jp()) {
				add_w = 0;
			}

			// 右詰め
			GameView device = GameView.GetInstance();

			int offset_x = 0;
			int offset_y = 0;
			// A menu that would run past the right edge gets a negative offset_x. For example,
			// origin x 300, width 120 and game width 400 give 400-120-300 = -20. offset_y is
			// handled the same way.
			if(g.GetOriginX()+right_width > device.GetGameWidth()) {
				offset_x = device.GetGameWidth()-right_width-g.GetOriginX();
			}
			if(g.GetOriginY()+height_space > device.GetGameHeight()) {
				offset_y = device.GetGameHeight()-height_space-g.GetOriginY();
			}

			bool menuDevelop = false;
			// menuDevelop is true only when the top form has id 4 and is a SubForm of main-menu
			// type. The cast depends on id 4 being a SubForm.
			bririlin.unity.form.FormBase currentForm = formMan_.GetTopForm();
			if(currentForm.GetId() == 4) {
				SubForm subForm = (SubForm)currentForm;
				if(subForm.type_ == TYPE_MAIN_MENU) {
					menuDevelop = true;
				}
			}

			// ■メインメニュー
			for(int i=0; i<menus_.Length; i++) {
				int[] menu = menus_[i];
				// glow goes 0, 333, 666, 1000 as frame_ goes 0 to 3, so the row background fades
				// in over the opening frames.
				int glow = 1000 * frame_ / 3;

				int up2 = 0;
				// In layout 0, rows after the first sit 1 px lower.
				if(i > 0) {
					up2 = 1;
				}

				if(type == 0) {
					apdat_.DrawSeb(g, offset_x+5, offset_y+6+27*i+up2, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
				}
				else if(type == 1) {
					apdat_.DrawSeb(g, offset_x+5, offset_y+5+26*i, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
				}
				else if(type == 2) {
					apdat_.DrawSeb(g, offset_x+5, offset_y+5+26*i, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
				}

				if(type == 0) {
					// Only layout 0 draws a row icon, chosen by the row's menu id through
					// MENU_ICON.
					int k = MENU_ICON[menu[0]];
					apdat_.DrawSeb(g, offset_x+9, offset_y+9+26*i+adjust_up, apdat_.resCom_.seb[22], apdat_.resCom_.img, k, glow, glow);
				}

				// タッチ
				if(type_ == TYPE_MAIN_MENU && menuDevelop) {
					// The touch id ORs 131072 with the row index, which keeps the index in the low
					// bits. A main-menu form registers touches only while a main-menu SubForm is
					// the top form. Every other kind registers them on each draw.
					GameView.AddTouch(g, 8, offset_x, offset_y+6+27*i , right_width, 27, 131072|i);
				}
				else if(type_ != TYPE_MAIN_MENU) {
					GameView.AddTouch(g, 9, offset_x, offset_y+5+27*i , right_width, 27, 131072|i);
				}

				int fontSizeAdjust = 0;

				// Text starts 18 px in, plus 18 more in layout 0 to clear the icon. Japanese
				// system menus pull text 6 px left instead.
				int dx = offset_x+18;
				if(type == 0) {
					dx+=18;
				}
				else if(MyFormBase.Jp() && type_ == TYPE_SYSTEM_MENU) {
					fontSizeAdjust = -6;
				}

				int from = 0;
				int to = 0;

				if(type == 0) {
					// from stays 0, so dy equals this baseline: 12 px down in layout 0 and 10 px
					// in the others, plus 26 px per row.
					to = offset_y+12+26*i;
				}
				else {
					to = offset_y+10+26*i;
				}
				int dx2 = dx;
				int dy = to - from;

				// 選択
				if(i == select_) {
					// セレクトエリア
					g.SetColor(Graphics.GetColorOfRGB(253, 62, 0));
					// The highlight bar under the selected row is 70+add_w wide in layout 0, and
					// 10 px wider when not Japanese. In other layouts it is right_width-6 wide,
					// starting 11 px left of the text.
					if(MyFormBase.Jp()) {
						if(type == 0) {
							g.FillRect(dx2-4, dy-2+adjust_up, 70+add_w, 16f);
						}
						else {
							g.FillRect(dx2-11, dy-2+adjust_up, right_width-6, 16f);
						}
					}
					else {
						if(type == 0) {
							g.FillRect(dx2-4, dy-2+adjust_up, 70+add_w+10, 16f);
						}
						else {
							g.FillRect(dx2-11, dy-2+adjust_up, right_width-6, 16f);
						}
					}
				}

				// テキスト
				if(i == select_) {
					g.SetColor(SC_MAINMENU_SELECT);
				}
				else {
					g.SetColor(SC_MAINMENU_NOTSELECT);
				}
				// No text is drawn until the opening animation has reached frame 3.
				if(frame_ >= 3) {
					if(MyFormBase.Jp()) {
						g.DrawString(MENU_STR[menu[0]], dx+fontSizeAdjust, dy+adjust_up);
					}
					else {
						if(type == 0) {
							g.DrawString(MENU_STR[menu[0]], dx+fontSizeAdjust, dy+adjust_up);
						}
						else {
							// Non-Japanese labels outside layout 0 use size 11 and move 8 px left.
							// Row id 12 drops 1 px. PushFontSize has to be paired with
							// BackFontSize so later text keeps its size.
							int wordId = menu[0];
							int smallSize = 11;
							int up3 = 0;
							if(wordId == 12) {
								smallSize = 11;
								up3 = 1;
							}
							MyFormBase.PushFontSize(g, smallSize);
							g.DrawString(MENU_STR[menu[0]], dx+fontSizeAdjust-8, dy+adjust_up+up3);
							MyFormBase.BackFontSize(g);
						}
					}
				}

				// 赤になったら教えるアイコンの表示
				if(frame_ >= 3) {
					// A badge (image 91) appears beside one row when any entry of a related list
					// has new_ set: row 7 of the menu menu checks menu_, row 23 of the jiusi
					// manage menu checks mplan_, and row 10 of the info menu checks recipe_.
					// Non-Japanese layouts place it 56 px further right.
					if(type_ == TYPE_MENU_MENU) {
						int selectId = menu[0];
						if(selectId == 7) {
							bool red = false;
							for(int j=0; j<apdat_.menu_.Length; j++) {
								if(apdat_.menu_[j].new_) {
									red = true;
									break;
								}
							}
							if(red) {
								if(MyFormBase.Jp()) {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4, to+4+adjust_up);
								}
								else {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4+56, to+4+adjust_up);
								}
							}
						}
					}
					else if(type_ == TYPE_JIUSI_MANAGE) {
						int selectId = menu[0];
						if(selectId == 23) {
							bool red = false;
							for(int j=0; j<apdat_.mplan_.Length; j++) {
								if(apdat_.mplan_[j].new_) {
									red = true;
									break;
								}
							}
							if(red) {
								if(MyFormBase.Jp()) {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4, to+4+adjust_up);
								}
								else {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4+56, to+4+adjust_up);
								}
							}
						}
					}
					else if(type_ == TYPE_INFO_MENU) {
						int selectId = menu[0];
						if(selectId == 10) {
							bool red = false;
							for(int j=0; j<apdat_.recipe_.Length; j++) {
								if(apdat_.recipe_[j].new_) {
									red = true;
									break;
								}
							}
							if(red) {
								if(MyFormBase.Jp()) {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4, to+4+adjust_up);
								}
								else {
									g.DrawImage(apdat_.resCom_.img[91], offset_x+4+56, to+4+adjust_up);
								}
							}
						}
					}
				}


			}

			// ■下段に所属するメニューの区切り線の表示
			if(frame_ >= 3) {
				// The frame is a light inner rectangle, a dark outer rectangle one pixel larger on
				// each side, and a light line along the top. Layout 0 uses 27 px rows and the
				// others use 26, matching the row spacing above.
				if(type == 0) {
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(offset_x+4, offset_y+5, right_width-2, 27*menus_.Length+2);

					g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
					g.DrawRect(offset_x+3, offset_y+4, right_width, 27*menus_.Length+4);


					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(offset_x+5, offset_y+5, offset_x+5+right_width-4, offset_y+5, 1);
				}
				else {
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(offset_x+4, offset_y+5, right_width-2, 26*menus_.Length+1);

					g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
					g.DrawRect(offset_x+3, offset_y+4, right_width, 26*menus_.Length+3);


					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(offset_x+5, offset_y+5, offset_x+5+right_width-4, offset_y+5, 1);
				}
			}

			// Layout 0 draws new_ badges in the left icon column, at a fixed y for each row: 25,
			// 50, 75 or 100, minus 1, plus adjust_up.
			if(type == 0) {
				bool red = false;

				red = false;
				for(int i=0; i<apdat_.menu_.Length; i++) {
					if(apdat_.menu_[i].new_) {
						red = true;
						break;
					}
				}
				if(red) {
					g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+25-1+adjust_up);
				}

				red = false;
				for(int i=0; i<apdat_.mplan_.Length; i++) {
					if(apdat_.mplan_[i].new_) {
						red = true;
						break;
					}
				}
				if(red) {
					g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+25-1+adjust_up);
				}

				// This badge covers the second row and needs an mplan_ entry that is both new_ and
				// in state_ 1.
				red = false;
				for(int i=0; i<apdat_.mplan_.Length; i++) {
					if(apdat_.mplan_[i].new_ && apdat_.mplan_[i].state_ == 1) {
						red = true;
						break;
					}
				}
				if(red) {
					g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+50-1+adjust_up);
				}

				red = false;
				// A six-row main menu has one extra row. The later badges move down by
				// 25 to stay on their rows.
				if(menus_.Length == 6) {
					bool found = false;
					// Each pumpkin_sellItem element is an int array whose first entry indexes
					// food_.
					for(int j=0; j<p_data.pumpkin_sellItem.Size(); j++) {
						int[] rs2 = (int[])p_data.pumpkin_sellItem.ElementAt(j);
						Food data_F = apdat_.food_[rs2[0]];
						if(data_F.new_) {
							found = true;
							break;
						}
					}
					if(found) {
						g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+75-1+adjust_up);
					}
				}

				red = false;
				for(int i=0; i<p_data.clerks.Size(); i++) {
					// clerks holds boxed JInteger ids, which index clerkData_.
					int clerkId = ((JInteger)p_data.clerks.ElementAt(i)).IntValue();
					if(apdat_.clerkData_[clerkId].new_) {
						red = true;
						break;
					}
				}
				if(red) {
					int dyAd = 0;
					if(menus_.Length == 6) {
						dyAd = 25;
					}
					g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+75-1+dyAd+adjust_up);
				}

				red = false;
				for(int i=0; i<apdat_.recipe_.Length; i++) {
					if(apdat_.recipe_[i].new_) {
						red = true;
						break;
					}
				}
				if(red) {
					int dyAd = 0;
					if(menus_.Length == 6) {
						dyAd = 25;
					}
					g.DrawImage(apdat_.resCom_.img[91], offset_x+7, offset_y+100-1+dyAd+adjust_up);
				}

				bool move_infoWindow = false;

				// A research preview box appears only when a menu is selected for research and
				// study_state is ING or FINISH. It also moves the store list below it down by 31
				// px.
				if(data.PlayerData.menuDev_selectMenu != null) {
					if(data.PlayerData.study_state == StudyState.ING || data.PlayerData.study_state == StudyState.FINISH) {
						move_infoWindow = true;

						if(MyFormBase.Jp()) {
							// The Japanese preview is placed from the right side of the view,
							// using right_width and offset_x. It stacks two row backgrounds 27 px
							// apart.
							int preview_blink_x = GameForm.VIEW_W-right_width+offset_x+3-4-3+1;

							int glow = 1000 * frame_ / 3;
							int scrollUp = 0;

							apdat_.DrawSeb(g, preview_blink_x+2, offset_y+6+scrollUp, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
							apdat_.DrawSeb(g, preview_blink_x+2, offset_y+6+scrollUp+27, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);

							if(frame_ >= 3) {
								g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
								g.DrawRect(preview_blink_x+1, offset_y+5+scrollUp, right_width-2, 28f*2);

								g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
								g.DrawRect(preview_blink_x, offset_y+4+scrollUp, right_width, 28f*2+2);

								g.SetColor(Graphics.GetColorOfRGB(98, 53, 8));
								g.DrawString(MyFormBase.LT("<0>を", data.PlayerData.menuDev_selectMenu.name_), preview_blink_x+59, offset_y+13+scrollUp, 2);
								g.DrawString("研究中…", preview_blink_x+29, offset_y+32+scrollUp);

								ClerkData cd = data.PlayerData.menuDev_selectClerk;

								// Clipping to a 30x24 area limits how much of the clerk figure
								// shows, and PopClip restores the previous clip.
								g.ClipRect(preview_blink_x, scrollUp+26, 30, 24, true);
								HumanManager.Draw_clerk(g, tempDisp_human, preview_blink_x+16, offset_y+58+scrollUp, cd.id_, 0, 1, cd.jobInfo_, false, cd.job_);
								g.PopClip();
								
								// The progress figure passes study_pt to RateConvert with a
								// 0–10000 input range and a 0–100 output range. The number is then
								// drawn with sprite 10 beside it.
								int vv2 = game.GameUtil.RateConvert(p_data.study_pt, 0, 10000, 0, 100, true);
								apdat_.DrawNumImage(g, 10, vv2, preview_blink_x+101, offset_y+33+scrollUp, 0, 4);
								apdat_.DrawSeb(g, preview_blink_x+102, offset_y+33+scrollUp, apdat_.resCom_.seb[10], apdat_.resCom_.img[17], 10);
							}
							
						}
						else {
							int dx_ = 100;
							// The non-Japanese preview is a fixed 100 px box against the right
							// edge of the game area. Its backgrounds are clipped to that box, and
							// its smaller fonts (9 and 8) let the text fit.
							int preview_blink_x = GameView.GetInstance().GetGameWidth()-dx_;

							int glow = 1000 * frame_ / 3;
							int scrollUp = 0;

							g.ClipRect(preview_blink_x, offset_y+4+scrollUp, dx_, 28f*2+2, true);
							apdat_.DrawSeb(g, preview_blink_x+2, offset_y+6+scrollUp, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
							apdat_.DrawSeb(g, preview_blink_x+2, offset_y+6+scrollUp+27, apdat_.resCom_.seb[21], apdat_.resCom_.img, type, glow, glow);
							g.PopClip();

							if(frame_ >= 3) {
								g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
								g.DrawRect(preview_blink_x+1, offset_y+5+scrollUp, dx_-2-2, 28f*2);

								g.SetColor(Graphics.GetColorOfRGB(44, 27, 20));
								g.DrawRect(preview_blink_x, offset_y+4+scrollUp, dx_-2, 28f*2+2);

								g.SetColor(Graphics.GetColorOfRGB(98, 53, 8));
								
								MyFormBase.PushFontSize(g, 9);
								g.DrawString(MyFormBase.LT("<0>を", data.PlayerData.menuDev_selectMenu.name_), preview_blink_x+(dx_>>1)-14-6, offset_y+13+scrollUp+1+1, 1);
								MyFormBase.BackFontSize(g);

								MyFormBase.PushFontSize(g, 8);
								g.DrawString("研究中…", preview_blink_x+29-20-3, offset_y+32+scrollUp+2+6);
								MyFormBase.BackFontSize(g);

								ClerkData cd = data.PlayerData.menuDev_selectClerk;

								g.ClipRect(preview_blink_x, scrollUp+26-20, 30, 24, true);
								HumanManager.Draw_clerk(g, tempDisp_human, preview_blink_x+16, offset_y+58+scrollUp-20, cd.id_, 0, 1, cd.jobInfo_, false, cd.job_);
								g.PopClip();
								
								int vv2 = game.GameUtil.RateConvert(p_data.study_pt, 0, 10000, 0, 100, true);
								apdat_.DrawNumImage(g, 10, vv2, preview_blink_x+dx_-14, offset_y+33+scrollUp+6, 0, 4);
								apdat_.DrawSeb(g, preview_blink_x+dx_-14+1, offset_y+33+scrollUp+6, apdat_.resCom_.seb[10], apdat_.resCom_.img[17], 10);
							}
						}
					}
				}

				// The store progress list starts 114 px from the view's right edge, with one row
				// every 21 px (space_y-1).
				int move_x = GameForm.VIEW_W-114;
				int move_y = 34;
				if(move_infoWindow) {
					move_y += 31;
				}
				int space_y = 22;

				Store[] stores = p_data.now_store;

			
				for(int i=0; i<stores.Length; i++) {
					Store store = stores[i];
					if(store == null) {
						continue;
					}
					// Stores that are null, or have no acting instruction (-1), are skipped but
					// still use up their row index i, so they leave a gap.
					if(store.acting_leaderInstructId_ == -1) {
						continue;
					}
					ManagePlan p = apdat_.mplan_[store.acting_leaderInstructId_];

					// The upper input bound is term_*10800/24, so term_ 24 gives 10800.
					// RateConvert receives acting_cnt with that bound, 0 and a 0–100 output range.
					int rate = game.GameUtil.RateConvert(p.acting_cnt, p.term_*10800/24, 0, 0, 100, true);

					// The panel's visible size grows with frame_, from 0x0 to 113x18 at frame 3,
					// so the background unrolls as the menu opens.
					int dx1 = GameUtil.RateConvert(frame_, 0, 3, 0, 113, true);
					int dy1 = GameUtil.RateConvert(frame_, 0, 3, 0, 18, true);
					g.DrawImage(apdat_.resCom_.img[80], move_x-3, move_y+2+(space_y-1)*i, 0, 0, dx1, dy1);
					g.SetColor(Graphics.GetColorOfRGB(219, 185, 138));
					g.DrawRect(move_x-4, move_y+1+(space_y-1)*i, dx1+1, dy1+1);

					g.SetColor(Graphics.GetColorOfRGB(231, 231, 199));
					g.DrawLine(move_x-4, move_y+1+(space_y-1)*i, move_x-4+dx1+1, move_y+1+(space_y-1)*i, 1);

					g.SetColor(Graphics.GetColorOfRGB(49, 27, 20));
					g.DrawRect(move_x-4-1, move_y+1+(space_y-1)*i-1, dx1+3, dy1+3);

					int dx2 = move_x+1;
					int dy2 = move_y+5+i*(space_y-1);
				
					if(frame_ >= 3) {
						if(MyFormBase.Jp()) {
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(ManagePlan.TASK_NAME[p.task_], dx2, dy2);

							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(MyFormBase.LT("<0>%", rate), dx2+102, dy2, 4);
						}
						else {
							MyFormBase.PushFontSize(g, 11);

							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(ManagePlan.TASK_NAME[p.task_], dx2, dy2);

							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(MyFormBase.LT("<0>%", rate), dx2+102, dy2, 4);

							MyFormBase.BackFontSize(g);
						}
					}


			
				}

				
			}
			
			// 上下に動くやつ
			if(apdat_.IsTopForm(this)) {
				// The bouncing arrow (seb 30) is drawn only while this form is on top. Its offsets
				// depend on the layout, and English layout 0 moves it 4 px left.
				int up3 = UPARROW_ADDH;
				int up4 = 1;
				if(type == 0) {
					if(En()) {
						up3 += -4;
					}
				}
				else if(type == 1) {
					up3 += 12;
					up4 += -3;
				}
				else if(type == 2) {
					up3 += 14;
					up4 += -3;
				}

				// 上下に動かして強調する
				if(offset_x < 120) {
					apdat_.resCom_.seb[30].Draw(g, offset_x+right_width+up3+add_w, offset_y+26*select_+19+up4, apdat_.resCom_.img, -1);
				}
				else {
					apdat_.resCom_.seb[30].Draw(g, offset_x-2+add_w, offset_y+26*select_+19+up4, apdat_.resCom_.img, -1);
				}
			}
		}


		/// <summary>
		/// A back press through this overload leaves result_ at -1.
		/// </summary>
		private int[] FrameMenu() {
			return FrameMenu(-1);
		}

		/// <summary>
		/// Returns the selected {id, flag} row on confirm. In every other case it returns null,
		/// including after a back press, which sets result_ to backResult and pops this form. Keys
		/// are checked in order, so at most one action runs per frame.
		/// </summary>
		private int[] FrameMenu(int backResult) {
			frame_++;
			if(frame_ > 3) {
				frame_ = 3;
			}

			// ウィンドウの表示
			formMan_.DrawAllForms();

			if(canvas_.CheckKeyRepeat(131072)) {
				// Adding Length-1 before the modulo keeps the value non-negative, so with 5 rows a
				// select_ of 0 wraps to 4.
				select_ = (select_ + menus_.Length-1)%menus_.Length;
				return null;
			}
			else if(canvas_.CheckKeyRepeat(524288)) {
				select_ = (select_+1)%menus_.Length;
				return null;
			}
			else if(canvas_.CheckKeyPulse(1048576) || 
				((type_ == TYPE_MAIN_MENU || type_ == TYPE_MENU_MENU || 
				type_ == TYPE_JIUSI_MANAGE || 
				type_ == TYPE_CLERK_MENU || 
				type_ == TYPE_SYSTEM_MENU || 
				type_ == TYPE_INFO_MENU || 
				type_ == TYPE_ACTION_MENU || 
				type_ == TYPE_LIST_MENU || 
				type_ == TYPE_SETTING_MENU) && canvas_.CheckKeyPulse(262144))) {

				// frame_ is forced to 3 and the forms are redrawn so the full menu shows on the
				// frame a choice is made.
				frame_ = 3;
				formMan_.DrawAllForms();
				return menus_[select_];
			}
			else if(apdat_.IsPushSoftLabel(2) || 
				((type_ == TYPE_MAIN_MENU || 
				type_ == TYPE_MENU_MENU || 
				type_ == TYPE_JIUSI_MANAGE || 
				type_ == TYPE_CLERK_MENU || 
				type_ == TYPE_SYSTEM_MENU || 
				type_ == TYPE_INFO_MENU || 
				type_ == TYPE_ACTION_MENU ||
				type_ == TYPE_LIST_MENU || 
				type_ == TYPE_SETTING_MENU) && canvas_.CheckKeyPulse(65536))) {
				
				// The listed menu kinds also accept key 65536 as back, besides soft label 2.
				result_ = backResult;
				formMan_.Pop();
				return null;
			}

			return null;
		}

		/// <summary>
		/// Appends a row {menu id, flag} to menus_: FrameMenu returns the chosen row and DrawMenu
		/// draws one line per row. A null menus_ starts a new list.
		/// </summary>
		private void AddMenu(int id, int flag) {
			// Each call makes a new array one longer and copies the old row references into it.
			int[][] menus = new int[(menus_ == null) ? 1 : menus_.Length+1][];
			if(menus_ != null) {
				JSystem.Arraycopy(menus_, 0, menus, 0, menus_.Length);
			}
			menus[menus.Length-1] = new int[] {id, flag};
			menus_ = menus;
		}


		public void DrawInputValue(Graphics g, int right, int top, int value, 
			bool inputMode, bool active, int color, int fig) {
			g.SetColor(Graphics.GetColorOfRGB(200, 200, 255));
			// The field is 6 px per digit plus 2, so fig 3 gives 20 px, measured leftwards from
			// right.
			int width = 6*fig+2;
			if(active) {
				if(!inputMode) {
					g.FillRect(right-width-1, top-1, width+2, 14f);
				}
				else {
					// In input mode only one 6 px cell is highlighted. It sits inputFig_ digits in
					// from the right edge.
					g.SetColor(Graphics.GetColorOfRGB(205, 235, 111));
					g.FillRect(right-6-(inputFig_*6)-1, top, 6f, 12f);
				}
			}
			g.SetColor(color);
			g.DrawString(JString.ValueOf(value), right, top, 4);
		}

		/// <summary>
		/// This list includes TYPE_SAVE_MENU, which the key checks in FrameMenu do not.
		/// </summary>
		public bool IsMenu() {
			return type_ == TYPE_MAIN_MENU ||
				type_ == TYPE_MENU_MENU || 
				type_ == TYPE_JIUSI_MANAGE ||
				type_ == TYPE_CLERK_MENU || 
				type_ == TYPE_SYSTEM_MENU || 
				type_ == TYPE_SAVE_MENU ||
				type_ == TYPE_INFO_MENU || 
				type_ == TYPE_SETTING_MENU || 
				type_ == TYPE_ACTION_MENU || 
				type_ == TYPE_LIST_MENU;
		}

		public bool IsSkipWindow() {
			return type_ == TYPE_CLERK_MANAGER;
		}

		/// <summary>
		/// Up to 5 stars are drawn one by one, haba px apart. Counts above 5 draw a single star
		/// followed by the number, 12 px to its right. A count of 0 draws nothing.
		/// </summary>
		public void Draw_star(Graphics g, int dx, int dy, int star_num, int haba) {
			if(star_num == 0) {
				return;
			}

			if(star_num <= 5) {
				for(int i=star_num-1; i>=0; i--) {
					apdat_.DrawSeb(g, dx+haba*i, dy, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 0);
				}
			}
			else {
				apdat_.DrawSeb(g, dx, dy, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 0);
				g.SetColor(SC_WINDOW_BLACK);
				apdat_.DrawNumImage(g, 9, star_num, dx+12, dy+2, 0, 1);
			}
		}


		/// <summary>
		/// num counts the conquest entries whose first value is non-zero. Icons shrink their
		/// spacing from 13 px (2 or fewer) down to 9 px (6 or more). The loops then look at indices
		/// 0..num-1 and draw the value-2 icons before the value-1 icons, so value-1 icons land on
		/// top.
		/// </summary>
		public void Draw_treasure(Graphics g, int dx, int dy, data.FoodSeach fs) {
			int num = 0;
			for(int i=0; i<fs.conquest.Length; i++) {
				if(fs.conquest[i][0] == 0) {
					continue;
				}
				num++;
			}
			if(num == 0) {
				return;
			}

			int haba = 13;
			if(num <= 2) {
				haba = 13;
			}
			else if(num <= 3) {
				haba = 12;
			}
			else if(num <= 4) {
				haba = 11;
			}
			else if(num <= 5) {
				haba = 10;
			}
			else {
				haba = 9;
			}

			
			for(int i=num-1; i>=0; i--) {
				if(fs.conquest[i][0] == 2) {
					apdat_.DrawSeb(g, dx+haba*i, dy, apdat_.resCom_.seb[41], apdat_.resCom_.img[51], 1);
				}
			}
			for(int i=num-1; i>=0; i--) {
				if(fs.conquest[i][0] == 1) {
					apdat_.DrawSeb(g, dx+haba*i, dy, apdat_.resCom_.seb[41], apdat_.resCom_.img[51], 0);
				}
			}
		}

		public static void Draw_heart(Graphics g, int x, int y, int heart_param) {
			Draw_heart(g, x, y, heart_param, false);
		}

		/// <summary>
		/// heart_param is capped at 6, and each full heart uses 2 units, so 5 gives two full hearts
		/// and one half heart. A half heart joins the first 4 px of the full sprite to a 5 px slice
		/// taken from x 22. green moves the source 9 px right.
		/// </summary>
		public static void Draw_heart(Graphics g, int x, int y, int heart_param, bool green) {
			AppData appData = AppData.GetInstance();

			int h_num = AppData.ClampMax(heart_param, 6);
			int x0 = 0;
			if(green) {
				x0 += 9;
			}
			

			for(int i=0; i<5; i++) {
				if(h_num <= 0) {
					break;
				}
				if(h_num >= 2) {
					g.DrawImage(appData.resCom_.img[67], x+i*10, y, 0+x0, 0, 9, 8);
					h_num -= 2;
				}
				else if(h_num == 1) {
					g.DrawImage(appData.resCom_.img[67], x+i*10, y, 0+x0, 0, 4, 8);
					g.DrawImage(appData.resCom_.img[67], x+i*10+4, y, 22, 0, 5, 8);
					break;
				}
			}
		}

		/// <summary>
		/// With no SetMath, setSize_ 1, 2 and 4 map to S_MATH rows 0, 1 and 2, and other sizes are
		/// used directly. Otherwise sm.data[5] chooses the row. Row 0 also moves the drawing 16 px
		/// left and 8 px down.
		/// </summary>
		public void Draw_furnitureSet(Graphics g, int x, int y, data.FurnitureSet furniture_set, game.SetMath sm) {
			int[] set_off = furniture_set.set_off_;

			int ratePercent = 0;
			if(sm == null) {
				int size = furniture_set.setSize_;
				ratePercent = size;
				if(size == 1) {
					ratePercent = 0;
				}
				else if(size == 2) {
					ratePercent = 1;
				}
				else if(size == 4) {
					ratePercent = 2;
				}
			}
			else {
				ratePercent = sm.data[5]; 
			}
			int BD = game.SetMath.S_MATH[ratePercent][0];
			int BD2 = game.SetMath.S_MATH[ratePercent][1];

			int frame = 0;

			if(ratePercent == 0) {
				x -= 16;
				y += 8;
			}

			int fx = 0;
			int fy = 0;

			// Pieces are drawn in the order id 1, 0, 2, so later pieces overlap earlier ones.
			// Slots set to -1 are skipped. Piece 0 uses its own frame_, piece 1 uses frame 0 and
			// piece 2 uses frame 1.
			for(int i=0; i<3; i++) {
				int id;
				if(i == 0) {
					id = 1;
				}
				else if(i == 1) {
					id = 0;
				}
				else {
					id = 2;
				}

				Furniture f = null;
				if(furniture_set.funiture_[id] != -1) {
					f = apdat_.furniture_[furniture_set.funiture_[id]];
				}
				else {
					continue;
				}

				if(id == 0) {
					frame = f.frame_;
				}
				else if(id == 1) {
					frame = 0;
				}
				else {
					frame = 1;
				}


				// The second pass (j == 1) draws a copy shifted by set_offSize4_. It runs only
				// when flag_ passes the check with 32 (piece 0) or with 64 (other pieces).
				for(int j=0; j<2; j++) {
					if(j == 1 && id == 0) {
						if(!bririlin.unity.util.BitUtil.Check(furniture_set.flag_, 32)) {
							continue;
						}
					}
					else if(j == 1 && !bririlin.unity.util.BitUtil.Check(furniture_set.flag_, 64)) {
						continue;
					}

					// Each offset pair (a, b) is projected diagonally: fx = (30a·BD − 30b·BD2)/100
					// and fy = (15a·BD + 15b·BD2)/100. With BD = BD2 = 100 and a = b = 1, that
					// gives fx 0 and fy 30.
					fx = set_off[id*2+0]*(30*BD)/100;
					fy = set_off[id*2+0]*(15*BD)/100;

					fx += set_off[id*2+1]*(-(30*BD2))/100;
					fy += set_off[id*2+1]*(15*BD2)/100;

					// 調整用
					if(j == 1) {
						fx += furniture_set.set_offSize4_[0];
						fy += furniture_set.set_offSize4_[1];
					}

					apdat_.DrawSeb(g, x+fx, y+fy, apdat_.resFurniture_.seb[f.seb_], apdat_.resFurniture_.img[f.img_], frame);
				}
			}
		}

		/// <summary>
		/// Headers start 16 px above the box top, and footers 4 px below the box bottom.
		/// </summary>
		public static int GetBoxHeaderY(int boxTop) {
			return boxTop-16;
		}


		public static int GetBoxFooterY(int boxBottom) {
			return boxBottom+4;
		}

		public void DrawCommand(Graphics g, string str, int x, int y, 
			bool active, bool cursor) {
			DrawCommand(g, str, x, y, 0, active, 1, cursor);
		}

		public void DrawCommand(Graphics g, string str, int x, int y, 
			int anchor, bool active, bool cursor) {
			DrawCommand(g, str, x, y, anchor, active, 1, cursor);
		}

		/// <summary>
		/// The two shorter overloads pass margin 1, and the first also passes anchor 0. All of them
		/// draw through apdat_ with this form and loopCounter_.
		/// </summary>
		public void DrawCommand(Graphics g, string str, int x, int y, int anchor, 
			bool active, int margin, bool cursor) {

			apdat_.DrawCommand(g, str, x, y, anchor, active, margin, cursor, this, loopCounter_);
		}

		private void DrawMeter(Graphics g, int x, int y, int value, int max) {
			DrawMeter(g, x, y, value, max, 40);
		}

		private void DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum) {
			DrawMeter(g, x, y, value, max, scaleNum, false);
		}

		/// <summary>
		/// The bar has scaleNum cells, each 1 px wide and 2 px apart, and each cell is worth
		/// max/scaleNum. With max 400 and 40 cells, a cell is worth 10, so a value of 25 fills two
		/// cells to 4 px and the third to 2 px (5*4/10). rev fills from the right end instead.
		/// </summary>
		private void DrawMeter(Graphics g, int x, int y, int value, int max, int scaleNum, bool rev) {
			value = AppData.Clamp(value, 0, max);

			// 外側黒
				
			x -= 28;
			y -= 2;

			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(x+28, y+2, scaleNum*2+3, 8);

			g.SetColor(Graphics.GetColorOfRGB(64, 64, 64));
			g.FillRect(x+29, y+3, scaleNum*2+1, 6);

			int result = max/scaleNum;
			int rest = value;
			int x_ = x+30;
			if(rev) {
				x_ += (scaleNum-1)*2;
			}
			for(int i=0; i<scaleNum; i++) {
				g.SetColor(Graphics.GetColorOfRGB(32, 32, 32));
				g.FillRect(x_, y+4, 1f, 4);

				int n = AppData.ClampMax(rest*4/result, 4);
				if(n > 0) {
					g.SetColor(Graphics.GetColorOfRGB(64, 255, 128));
					g.FillRect(x_, y+4+4-n, 1f, n);
				}
				
				rest -= result;

				if(rev) {
					x_-= 2;
				}
				else {
					x_+= 2;
				}
			}
		}
	}
}
