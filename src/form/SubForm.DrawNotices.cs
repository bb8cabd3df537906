/*
 * Draws the body of a sub-window for one notice or dialog kind, chosen by type_. The single method
 * checks type_ against a chain of constants. Each matching branch draws a window frame and boxes,
 * then sprites, text, stat bars or screen fades timed by frame_ (and, per kind, by page_, select_
 * or scrollValue_), registers touch areas with GameView, and returns. Timed branches compare
 * frame_ against thresholds in anime_getTable or anime_jobChange, and look up the shown item
 * through an index field into an apdat_ table. A type_ matched by no branch is passed on to
 * _draw3.
 */
using java.lang;

using game;
using main;
using data;
using bririlin.unity.surface;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Branches that change the clip or font size restore it before returning: each ClipRect is
		/// followed by PopClip, and each PushFontSize by BackFontSize.
		/// </summary>
		private void _draw2_2(bririlin.unity.ui.Graphics g)
		{
			// a, b, c and d are scratch coordinates that each branch sets before use; i serves as
			// both loop index and animation value.
			int a = 0, b = 0, c = 0, d = 0, i;
			
			// The font is fetched once here; only the recipe branch uses it, to measure its title
			// width for centering.
			bririlin.unity.ui.Font _font = g.GetFont(null);
			
			// Furniture-set reward notice: a static scene with two side sprites, the furniture
			// inside a clipped frame, and a caption revealed by a growing clip.
			if (type_ == TYPE_GET_TABLE) {
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				// furnitureSet_index must be a valid index into apdat_.furnitureSet_.
				FurnitureSet furSet = apdat_.furnitureSet_[furnitureSet_index];
				
				a = 77; b = 72;
				g.DrawImage(apdat_.resCom_.img[130], 30, b-4);
				g.DrawImage(apdat_.resCom_.img[73], a, b-2);
				// Until frame_ passes the last anime_getTable threshold, the two side sprites hold
				// fixed frames 0 and 1. After that they blink between frames 3 and 4.
				if (frame_ > anime_getTable[anime_getTable.Length - 1]) {
					i = 0;
					// This parses as (frame_ % 6) * 2 < 6, which holds for remainders 0 to 2. So i
					// is 1 for three frames and 0 for three: frame 7 gives 2 < 6, so i is 1; frame
					// 10 gives 8, so i is 0.
					if (frame_ % 6 * 2 < 6) i = 1;
					apdat_.DrawSeb(g, a+110, b+69, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], i+3);
					apdat_.DrawSeb(g, a-22, b+69, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], i+3);
				}
				else {
					apdat_.DrawSeb(g, a+110, b+69, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
					apdat_.DrawSeb(g, a-22, b+69, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);

				}

				// The 82 by 67 clip keeps the furniture drawing inside its frame; it is popped
				// right after the draw.
				g.ClipRect(82, 73, 82, 67, true);
				Draw_furnitureSet(g, a+58, b+20, furSet, null);
				g.PopClip();

				b = 176;
				// The clip height rises from 0 to 13 as frame_ moves from anime_getTable[0] to
				// anime_getTable[1], uncovering the one-line caption from the top down.
				i = game.GameUtil.RateConvert(frame_,
				                              anime_getTable[0], anime_getTable[1], 0, 13, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.ClipRect(0, b, 240, i, true);
				// The two branches differ only by a space in the format string; LT puts
				// furSet.name_ in place of <0>.
				if (MyFormBase.Jp()) {
					g.DrawString(MyFormBase.LT("<0> を手に入れました", furSet.name_), 120, b, 2);
				} else {
					g.DrawString(MyFormBase.LT("<0>を手に入れました", furSet.name_), 120, b, 2);
				}
				g.PopClip();

				// Registers touch id 2 with option 2. The same call ends the other simple notice
				// branches.
				GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				
				return;
			}
			
			// Guest-unlocked notice: the same frame as the furniture notice, with two mini
			// characters and the guest figure.
			if (type_ == TYPE_GET_GUEST) {
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				Guest guest = apdat_.guest_[guest_index];
				
				a = 77; b = 72;
				g.DrawImage(apdat_.resCom_.img[130], 30, b - 4);
				g.DrawImage(apdat_.resCom_.img[73], a,  b - 2);
				
				// mh_flag is always true here, so both calls below pass true whatever the frame.
				bool mh_flag = true;

				d = 143;
				int[] mfA = {54, 188};
				// The two mini characters stand at x 54 and 188, and charaNo % 2 gives 0 and 1 as
				// their last-but-one argument. Before anime_getTable[1] they get frame -1; after
				// it they get the frames elapsed since that threshold, because delay stays 0.
				for (int charaNo = 0; charaNo < 2; charaNo++) {
					int delay = 0;
					if (frame_ < anime_getTable[1]) {
						p_data.Draw_miniChara(g, mfA[charaNo], d, -1, charaNo % 2, true);
					} else {
						p_data.Draw_miniChara(g, mfA[charaNo], d, frame_ - anime_getTable[1] - delay, charaNo % 2, mh_flag);
					}
				}
				// The guest is drawn centred at x 120, below the two panels.
				game.HumanManager.Draw_human(
					g, tempDisp_human, 120, b + 51, guest.id_, 0, 2, true, null, 0);
				
				b = 168;
				// Same reveal as above, but the clip grows to 29 so both text
				// lines, 16 px apart, can show.
				i = game.GameUtil.RateConvert(frame_,
				                              anime_getTable[0], anime_getTable[1], 0, 29, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.ClipRect(0, b, 240, i, true);
				g.DrawString(MyFormBase.LT("<0>さんが", guest.name_), 120, b, 2);
				g.DrawString("来店できるようになりました。", 120, b + 16, 2);
				g.PopClip();

				GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				
				return;
			}
			
			// New-menu notice: the same layout as the guest notice, with the menu icon in place of
			// the guest figure.
			if (type_ == TYPE_GET_NEWMENU) {
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				Menu menu = apdat_.menu_[menu_index];
				
				a = 77; b = 72;
				g.DrawImage(apdat_.resCom_.img[130], 30, b - 4);
				g.DrawImage(apdat_.resCom_.img[73], a,  b - 2);
				
				bool mh_flag = true;

				d = 143;
				int[] mfA = {54, 188};
				for (int charaNo = 0; charaNo < 2; charaNo++) {
					int delay = 0;
					if (frame_ < anime_getTable[1]) {
						p_data.Draw_miniChara(g, mfA[charaNo], d, -1, charaNo % 2, true);
					} else {
						p_data.Draw_miniChara(g, mfA[charaNo], d, frame_ - anime_getTable[1] - delay, charaNo % 2, mh_flag);
					}
				}
				// The icon sheet holds 15 icons per row, each 16 px square. Icon 37 gives column
				// 37 % 15 = 7, so x 112, and row 37 / 15 = 2, so y 32.
				g.DrawImage(apdat_.resCom_.img[112], 112, b + 51 - 16, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
				
				b = 168;
				i = game.GameUtil.RateConvert(frame_,
				                              anime_getTable[0], anime_getTable[1], 0, 29, true);
				g.SetColor(SC_WINDOW_BLACK);
				g.ClipRect(0, b, 240, i, true);
				g.DrawString(MyFormBase.LT("<0>を", menu.name_), 120, b, 2);
				g.DrawString("手に入れました。", 120, b + 16, 2);
				g.PopClip();

				GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				
				return;
			}

			// Job-change scene in five phases keyed to anime_jobChange[0..4]: a pillar grows over
			// the clerk, shakes, shrinks, a speech bubble appears, and the stat grid switches to
			// the new values.
			if (type_ == TYPE_JOB_CHANGE) {
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];
				Job job = apdat_.job_[job_index];
				
				apdat_.DrawWindow(g, 222, 169, 0, "イベント");
				apdat_.DrawBox(g, 15, 141, 224, 187);
				
				a = 30; b = 71;
				g.DrawImage(apdat_.resCom_.img[130], 30, b);
				game.HumanManager.Draw_clerk(g, tempDisp_human, 120, b + 71, clerkData.id_, 13, 2, clerkData.jobInfo_, false, clerkData.job_);
				
				c = 120; d = b + 71;
				int maxHeight = 25, space = 29;
				// Before anime_jobChange[0] nothing is drawn over the clerk.
				if (frame_ < anime_jobChange[0]) {
				}
				else if (frame_ < anime_jobChange[1]) {
					// The top section grows from 0 to 22 rows between the first two thresholds.
					int tempHeight = game.GameUtil.RateConvert(
						frame_, anime_jobChange[0], anime_jobChange[1], 0, 22, true);
					// The 4-row base is cut from source y 25, the value of maxHeight, and sits
					// just above d.
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-4,
						0, maxHeight, maxHeight, 4);
					// The cap plus tempHeight rows are cut from the top of the source and placed
					// above the base, so the pillar extends upward. Its top is at d-7-tempHeight.
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-4-3-tempHeight,
						0, 0, maxHeight, 3+tempHeight);
				}
				else if (frame_ < anime_jobChange[2]) {
					// plusX = (elapsed % 25) / 5 cycles 0 to 4. A value of 1 shifts the middle one
					// pixel left, and 3 shifts it right. For example, 7 elapsed frames give 1, so
					// seed is -1; 17 give 3, so seed is +1.
					int plusX = ((frame_ - anime_jobChange[1]) % maxHeight)/5;
					int seed = 0;
					if (plusX == 1) {
						seed = -1;
					} else if (plusX == 3) {
						seed=1;
					}
					
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-4,
						0, maxHeight, maxHeight, 4);
					// The cap at d-29, the middle at d-26 and the base at d-4 stack into one
					// 29-row pillar, since 3 + 22 + 4 = 29. Only the 22-row middle jitters.
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-space,
						0, 0, maxHeight, 3);
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2 + seed, d-26,
					                   0, 3, maxHeight, 22);
				}
				else if (frame_ < anime_jobChange[3]) {
					// This is the reverse of the growth phase: the top section falls from 22 rows
					// to 0 between the third and fourth thresholds.
					int tempHeight = game.GameUtil.RateConvert(
						frame_, anime_jobChange[2], anime_jobChange[3], 22, 0, true);
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-4,
						0, maxHeight, maxHeight, 4);
					g.DrawImage(apdat_.resCom_.img[76], c - maxHeight/2, d-4-3-tempHeight,
						0, 0, maxHeight, 3+tempHeight);
				}
				
				// The bubble appears halfway between the last two thresholds. With [3] = 60 and
				// [4] = 80, it shows from frame 70.
				if (frame_ >= (anime_jobChange[3]+anime_jobChange[4])/2) {
					if (MyFormBase.Jp()) {
						i = 60;
						b = 87;
						// In Japanese the bubble is built from two end sprites and a 60 px middle
						// slice taken from source x 36 - 30 = 6. Other languages use
						// Draw_fukidashi.
						apdat_.DrawSeb(g, 120 - (i)/2 - 6, b, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 0);
						apdat_.DrawSeb(g, 120 + (i)/2, b, apdat_.resCom_.seb[23], apdat_.resCom_.img[37], 1);
						g.DrawImage(apdat_.resCom_.img[37], 120 - ((i)/2), b, 36 - (i)/2, 0, i, 21);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("がんばるぞ", 120, b + 3, 2);
					} else {
						b = 87;
						apdat_.Draw_fukidashi(g, "がんばるぞ", 120, b);
					}
				}
				
				b = 178;
				g.SetColor(SC_WINDOW_BLACK);

				// Until anime_jobChange[4], the grid shows disp_v_nonSkill; from then on it shows
				// GetDispValue(job).
				int[] temp = clerkData.disp_v_nonSkill;
				if (frame_ >= anime_jobChange[4]) {
					temp = clerkData.GetDispValue(job);
				}
				// This is a 2 by 2 grid: i % 2 picks x 21 or 120, and i / 2 picks y 157 or 178.
				for (i = 0; i < 4; i++) {
					c = 21 + i%2*99;
					d = 157 + i/2*21;					
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(c, d, 91, 16);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(c + 1, d + 1, 40, 15);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(c + 1 + 40, d, c + 1 + 40, d + 15, 1);
					g.SetColor(SC_WINDOW_BLUE);

					if (MyFormBase.Jp()) {
						g.DrawString(ClerkData.PARAM_STR[i], c + 1 + 20, d + 3, 2);
					} else {
						int gapy = 1;
						int stsize = 10;
						if (i == 3) {
							stsize = 9;
						}
						// Outside Japanese, the labels use font size 10, and size 9 for the fourth
						// label.
						PushFontSize(g, stsize);
						g.DrawString(ClerkData.PARAM_STR[i], c + 1 + 20, d + 3 + gapy, 2);
						BackFontSize(g);
					}

					int temp_bar = 0;
					// The fourth stat's bar is scaled from the range 3..99, and the
					// other three from 0..999. Both map onto a width from 0 to 49.
					if (i == 3) {
						temp_bar = game.GameUtil.RateConvert(
							temp[i], ClerkData.PARAM_STUDY_MIN, ClerkData.PARAM_STUDY_MAX, 0, 49, true);
					} else {
						temp_bar = game.GameUtil.RateConvert(
							temp[i], 0, 999, 0, 49, true);
					}
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(133, 214, 81));
					g.FillRect(c + 42, d + 1, temp_bar, 15);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(92, 51, 51));

					// The numbers appear only once the last anime_jobChange threshold is reached.
					if (frame_ >= anime_jobChange[anime_jobChange.Length - 1]) {
						apdat_.DrawNumImage(
							g, 14, temp[i], c + 68, d + 4, 0, 2);
					}
				}
				
				b = 202;
				// The bottom button is drawn enabled only after the animation's last threshold.
				bool enableckec = false;
				if (frame_ >= anime_jobChange[anime_jobChange.Length-1]) enableckec = true;
				Draw_btmMsg(g, "了解", b-2, enableckec, enableckec);

				apdat_.DrawEffectSubWin(g);
				
				return;
			}

			// Skill-slot screen for one clerk: a header line with the clerk's assignment, then
			// three touchable skill slots and a cursor at select_.
			if (type_ == TYPE_JOB_CHANGE_SETSKILL) {
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];
				
				apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
				apdat_.DrawBox(g, 16, 79, 224, 177);
				
				b = 75;
				// A nowStoreIndex of -1 takes the else branch, with no store badge. Any other
				// value is used as the badge sprite frame.
				if (clerkData.nowStoreIndex != -1) {
					apdat_.DrawSeb(g, 23, b-3, apdat_.resCom_.seb[55], 
					               apdat_.resCom_.img[70], clerkData.nowStoreIndex);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(clerkData.name_, 48, b);
					if (MyFormBase.Jp()) {
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("担当", 147, b);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(ClerkData.JOBINFO_STR[clerkData.jobInfo_], 183, b);
					} else {
						int gapy = 1;
						PushFontSize(g, 10);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("担当", 147, b + gapy);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(ClerkData.JOBINFO_STR[clerkData.jobInfo_], 173, b + gapy);
						BackFontSize(g);
					}
				} else {
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(clerkData.name_, 48, b);
					if (MyFormBase.Jp()) {
						g.DrawString("控室", 165, b);
					} else {
						int gapy = 1;
						PushFontSize(g, 10);
						g.DrawString("控室", 155, b+gapy);
						BackFontSize(g);
					}
				}
				
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("タッチでｽｷﾙを変更", 120, 195, 2);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("装備スキル", 120, 95, 2);
				
				c = 49;
				// When En() is true, the slot column moves 7 px to the right.
				if (En()) {
					c += 7;
				}
				// The three slots start at y 108 and are 25 px apart.
				for (i = 0; i < 3; i++) {
					d = 108 + 25*i;
					g.DrawImage(apdat_.resCom_.img[110], c, d,
						56, 0, 145, 26);

					int gapx = 40;
					// The touch area is 40 px wider than the slot and starts 30 px left of it. Its
					// value is 131072 (0x20000) ORed with the slot index.
					GameView.AddTouch(
						g, 27, c-gapx/2-10, d, 145+gapx, 26, 131072 | i);
					
					// A skill id of -1 leaves skill null, which draws the gray placeholder text
					// and no level.
					int skillIndex = clerkData.skill_equipId[i];
					Skill skill = null;
					if (skillIndex != -1) {
						skill = apdat_.skill_[skillIndex];
					}
					// A marker is drawn beside the first slot only when the job's first learnable
					// skill id is not -1.
					if (i == 0 && clerkData.job_.learn_skillId[0] != -1) {
						g.DrawImage(apdat_.resCom_.img[90],18,d+2);
					}
					if (skill == null) {
						g.SetColor(SC_WINDOW_GRAY);
						g.DrawString("設定なし", c + 52, d + 7, 2);
					}
					else {
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(skill.dispName_, c + 52, d + 7, 2);
					}
					if (skill != null) {
						int fontSize = 0;
						int lvGapY = 0;
						int lvGapX = 0;
						// For zh-CN, "Lv" is drawn with a size-8 font shifted 3 px left and down.
						// A new font at the previous size is then set before the level number.
						if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN") {
							bririlin.unity.ui.Font smallFont = new bririlin.unity.ui.Font();
							fontSize = smallFont.GetSize();
							smallFont.SetSize(8, true);
							g.SetFont(smallFont);
							lvGapY = 3;
							lvGapX = -3;
						}
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(227, 234, 237));
						g.DrawString("Lv", c + 113 + lvGapX, d + 7 + lvGapY);
						if (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN") {
							bririlin.unity.ui.Font normalFont = new bririlin.unity.ui.Font();
							normalFont.SetSize(fontSize, true);
							g.SetFont(normalFont);
						}
						apdat_.DrawNumImage(g, 3, skill.lv_, c + 113 + 14, d + 6);
					}
				}
				
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 204, 198));
				// The line at x c-1 runs from y 108 to 183, covering the three 25 px slots (108 +
				// 75).
				g.DrawLine(c - 1, 108, c - 1, 183, 1);
				
				// The cursor sits beside the selected slot. Rows are 25 apart,
				// matching the slot spacing above.
				apdat_.resCom_.seb[30].Draw(g, c + 150, 113+25*select_ + 8, 
				                            apdat_.resCom_.img, -1);

				return;
			}
			
			// Job-mastery scene: a blinking effect behind the clerk, then either text pages or a
			// two-option choice.
			if (type_ == TYPE_JOB_MASTER) {
				ClerkData clerkData = apdat_.clerkData_[clerkData_index];
				
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				a = 30; b = 67;
				g.DrawImage(apdat_.resCom_.img[130], 30, b);
				
				// frame_ % 12 / 6 switches the sprite frame between 0 and 1 every six frames.
				i = frame_ % 12 / 6;
				apdat_.DrawSeb(g, 120, b + 34, apdat_.resCom_.seb[58],
				               apdat_.resCom_.img[71], i);
				
				game.HumanManager.Draw_clerk(g, tempDisp_human, 120, b + 71, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
				
				b = 176;
				g.SetColor(SC_WINDOW_BLACK);
				// Pages 0 and 1 show textLay_ and advance on touch. Any other page shows two
				// options, and select_ == 1 highlights the second.
				if (page_ == 0 || page_ == 1) {
					textLay_.Draw(g, 24, 125);
					GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				} else {
					b = 168;
					bool bo = true;
					if (select_ == 1) {
						bo = false;
					}
					Draw_btmMsg_touch(g, "転職する", 120, b-2, bo, bo, 0);
					Draw_btmMsg_touch(g, "このままにする", 120, b-2 + 18, !bo, !bo, 1);
				}
				return;
			}
			
			// New-dish scene: on page 1 the clerk hops and the new menu icon rises; page 2 plays
			// the reverse hop with a looping effect sprite.
			if (type_ == TYPE_NEW_DISH) {
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				a = 30; b = 62;
				g.DrawImage(apdat_.resCom_.img[130], 30, b+5);
				g.DrawImage(apdat_.resCom_.img[73], 74, b+5+2);
				
				// On page 1, tempX climbs from 0 to 10 over frames 0 to 10; on page 2 it falls
				// from 10 to 0. Otherwise it stays 0 and the clerk is drawn still.
				int tempX = 0;
				if (page_ == 1) {
					tempX = game.GameUtil.RateConvert(frame_, 0, 10, 0, 10, true);
				} else if (page_ == 2) {
					tempX = game.GameUtil.RateConvert(frame_, 0, 10, 10, 0, true);
				} 
				
				int xBunsi = 0, vStop = 0, aStop = 0;
				if (tempX != 0) {
					xBunsi = 0;						
					// xBunsi is the offset after tempX steps at starting velocity vStop and
					// constant acceleration aStop, summed as v*t + a*t(t+1)/2 in thousandths.
					// Dividing by 1000 later gives pixels.
					vStop = (int)game.GameUtil.SetVStop(-8000, 10);
					aStop = (int)game.GameUtil.SetAStop(-8000, 10);
					xBunsi = vStop*tempX + (aStop*tempX*(tempX+1))/2;
					
					game.HumanManager.Draw_clerk(g, tempDisp_human, 120, b + 71 + xBunsi/1000, PlayerData.menuDev_selectClerk.id_, 18, 2, PlayerData.menuDev_selectClerk.jobInfo_, false, PlayerData.menuDev_selectClerk.job_);
				} else {
					game.HumanManager.Draw_clerk(g, tempDisp_human, 120, b + 71, PlayerData.menuDev_selectClerk.id_, 13, 2, PlayerData.menuDev_selectClerk.jobInfo_, false, PlayerData.menuDev_selectClerk.job_);
				}
				
				tempX = 0;
				if (page_ == 1) {
					// On page 1 the icon starts moving ten frames after the clerk. Before frame
					// 10, frame_-10 is not positive, so the icon is skipped; after that the step
					// count is held at 10 at most. Page 2 keeps the icon at its full rise.
					tempX = AppData.ClampMax(frame_-10, 10);
				} else if (page_ == 2) {
					tempX = 10;
				}
				
				if (tempX > 0) {
					vStop = (int)game.GameUtil.SetVStop(-12000, 10);
					aStop = (int)game.GameUtil.SetAStop(-12000, 10);
					xBunsi = vStop*tempX + (aStop*tempX*(tempX+1))/2;
					
					// The recipe is looked up again every frame from the selected menu and the two
					// selected foods; recipe.new_menu_ indexes apdat_.menu_.
					Recipe recipe = Recipe.GetNewRecipe(
						PlayerData.menuDev_selectMenu,
						PlayerData.menuDev_selectFood[0],
						PlayerData.menuDev_selectFood[1]);
					Menu menu = apdat_.menu_[recipe.new_menu_];
					
					g.DrawImage(apdat_.resCom_.img[112], 112, b + 26 + xBunsi/1000,
					            menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
				}

				if (page_ == 2) {
					// Precedence makes this (frame_ % 28) / 7, which steps
					// the sprite frame once every seven frames.
					tempX = frame_ % 28/7;
					apdat_.DrawSeb(g, 120, b + 36, apdat_.resCom_.seb[51],
					               apdat_.resCom_.img[64], tempX);
				}
				
				// The base sprites sit at x 129 and y b + 66, so y 128 when b is 62.
				a = 129; d = b + 43 + 23;
				g.DrawImage(apdat_.resCom_.img[122], a - 39, d - 10);
				apdat_.DrawSeb(g, a, d, apdat_.resCom_.seb[39], apdat_.resCom_.img[121], 0);
				apdat_.DrawSeb(g, a+14, d, apdat_.resCom_.seb[38], apdat_.resCom_.img[120], 0);
				apdat_.DrawSeb(g, a+14, d - 10, apdat_.resCom_.seb[38], apdat_.resCom_.img[120], 1);

				b = 176;
				g.SetColor(SC_WINDOW_BLACK);
				textLay_.Draw(g, 24, 129);
				GameView.AddTouch(2, bririlin.unity.surface.TouchOption.Create(2));
				return;
			}
			
			// New-dish result window: page 0 shows the icon, name, rank and price/taste/charm
			// grades; page 1 shows an element graph and eight parameter values.
			if (type_ == TYPE_NEW_DISH_INFO) {
				Recipe recipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu,
					PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
				
				Menu menu = apdat_.menu_[recipe.new_menu_];
				
				apdat_.DrawWindow(g, 222, 170, 0, "完成");
				if (page_ == 0) {
					apdat_.DrawBox(g, 15, 70, 224, 119);
					apdat_.DrawBox(g, 15, 120, 224, 187);
				}
				
				b = 67;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("新メニューの完成!!", 120, b, 2);

				// The two clerks are the entries at subWin_topClerkId and the next position in
				// p_data.clerks. These are boxed JInteger indices into apdat_.clerkData_.
				ClerkData sigoto = apdat_.clerkData_[
					((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
				ClerkData tennnai = apdat_.clerkData_[
					((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId+1)).IntValue()];

				// The 15 px clip limits both clerk drawings to the band beside the heading.
				g.ClipRect(0, b, 240, 15, true);
				game.HumanManager.Draw_clerk(
							g, tempDisp_human, 42, b + 26, sigoto.id_, 13,
							1, sigoto.jobInfo_, false, sigoto.job_);
				game.HumanManager.Draw_clerk(
							g, tempDisp_human, 198, b + 26, tennnai.id_, 13,
							2, tennnai.jobInfo_, false, tennnai.job_);
				g.PopClip();

				if (page_ == 0) {
					a = 30;	b = 86;
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(220, 225, 228));
					g.FillRect(a + 54, b + 9, 24, 24);
					g.DrawImage(apdat_.resCom_.img[112], a + 58, b + 13, 
					            menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(menu.name_, a + 89, b + 10);
					Draw_star(g, a + 87, b + 26, menu.rank_, 6);
					
					i = 0;
					// This uses the same three-on, three-off blink as the furniture notice.
					if (frame_ % 6 * 2 < 6) i = 1;
					apdat_.DrawSeb(g, a + 166, b + 41, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], i+3);
					// Flip mode 1 mirrors the left sprite, and flip mode 0 is restored right
					// after.
					g.SetFlipMode(1);
					apdat_.DrawSeb(g, a + 14, b + 41, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], i+5);
					g.SetFlipMode(0);
					
					// Page 0 registers arrow value 851969 (0xD0001) on the right; page 1 registers
					// 851968 (0xD0000) on the left.
					GameView.AddTouch(
						g, 32, 223, 131, apdat_.resCom_.seb[28], 0, 
						851969, bririlin.unity.surface.TouchOption.Create().Margin(30, 50, 30, 30));

					a = 60;	b = 141;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("販売価格", a, b, 2);
					g.DrawString("味", a, b+19, 2);
					g.DrawString("魅力", a, b+38, 2);
					
					g.SetColor(SC_WINDOW_BLACK);
					c = a + 140; d = b;
					int tempGrade = 0;
					tempGrade = Menu.GetPriceGrade(menu.GetMenuPrice());
					apdat_.DrawSeb(g, c, d + 12, apdat_.resCom_.seb[43],
					               apdat_.resCom_.img[55], tempGrade);
					tempGrade = Menu.GetMenuPGrade(p_data.study_pt_taste);
					apdat_.DrawSeb(g, c, d + 12 + 19, apdat_.resCom_.seb[43],
					               apdat_.resCom_.img[55], tempGrade);
					tempGrade = Menu.GetMenuPGrade(p_data.study_pt_charm);
					apdat_.DrawSeb(g, c, d + 12 + 38, apdat_.resCom_.seb[43],
					               apdat_.resCom_.img[55], tempGrade);
					
					
					c = a + 95; d = b + 19;
					// Taste and charm points are shown divided by 1000, while their grade sprites
					// come from the full values.
					apdat_.DrawNumImage(
						g, 6, (p_data.study_pt_taste/1000), c,d, 0, 4);
					apdat_.DrawNumImage(
						g, 6, (p_data.study_pt_charm/1000), c,d+19, 0, 4);
					c = a + 96; d = b;
					// Japanese draws the price with commas plus a sprite at the same position;
					// other languages use DrawMoney_en, shifted 8 px right.
					if (MyFormBase.Jp()) {
						apdat_.DrawNumImageComma(
							g, 6, menu.GetMenuPrice(), c - 9,d, 0, 1, 4);
						apdat_.DrawSeb(g, c - 9, d, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
					} else {
						apdat_.DrawMoney_en(
							g, 6, menu.GetMenuPrice(), c - 9 + 8, d, 0,0,4);
					}
				}
				else if (page_ == 1) {		// メニュー情報
					apdat_.DrawBox(g, 14, 71, 134, 186);
					
					a = -2;
					b = 11;
					DrawGraph_menuElement(g, a, b, PlayerData.mdev_graphParam1, 
					                      PlayerData.mdev_graphParam2, frame2_);
					GameView.AddTouch(
						g, 32, 19, 129, apdat_.resCom_.seb[28], 3, 
						851968, bririlin.unity.surface.TouchOption.Create().Margin(50, 30, 30, 30));
					
					apdat_.DrawBox(g, 136, 71, 227, 186);
					
					a = 144; b = 86;
					int[] v = menu.v_param_;
					for (i = 0; i < 8; i++) {
						d = b + 14*i;
						apdat_.DrawSeb(g, a - 2, d, apdat_.resCom_.seb[57],
						               apdat_.resCom_.img[82], i);
						g.SetColor(SC_WINDOW_BLACK);
						int numImgI = 0;
						// Digit style 6 is used when mdev_graphParam2 exceeds mdev_graphParam1 at
						// that index, 14 when they are equal, and 12 when it is lower.
						if (PlayerData.mdev_graphParam2[i] > PlayerData.mdev_graphParam1[i]) {
							numImgI = 6;
						} else if (PlayerData.mdev_graphParam2[i] == PlayerData.mdev_graphParam1[i]){
							numImgI = 14;
						} else {
							numImgI = 12;
						}
						apdat_.DrawNumImage(g, numImgI, v[i], a + 77, d + 1, 0, 4);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(225, 222, 255));
						g.DrawRect(a - 6, d - 1, 85, 13);
					}
				}
				b = 202;
				Draw_btmMsg(g, "了解", b-2);
				
				apdat_.DrawEffectSubWin(g);
				return;
			}
			
			// Clerk list: starting at scrollValue_, each remaining entry of ary1 is drawn 16 px
			// apart, with no limit on the row count.
			if (type_ == TYPE_CLERK_LIST) {
				apdat_.DrawWindow(g, 230, 192, 0, "給料");
				apdat_.DrawBox(g, 13, 65, 228, 199);
				
				a = 50;	b = 50;
				int n=0;
				for (i = scrollValue_; i < ary1.Size(); i++, n++) {
					ClerkData cData = (ClerkData)ary1.ElementAt(i);
					d = b + 16*n;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(cData.name_, a + 10, d);
				}
				return;
			}
			
			if (type_ == TYPE_REFORM) {
				// wait is the full fade length: fade in, hold, then fade out.
				int wait = FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V;
				
				// Subtracting the graphics origin turns the view rectangle into local coordinates,
				// so the fill covers the whole view.
				a = - g.GetOriginX();
				b = GameForm.VIEW_Y - g.GetOriginY();
				int w = GameForm.VIEW_W, h = GameForm.VIEW_H;
				// fadeMode is fixed at 1, so only the black-with-alpha paths run.
				int fadeMode = 1;

				if (frame_ <= FADE_TIME_V) {
					// Alpha ramps from 0 to 255 over frames 0 to 30. At frame 0 it is 0, and
					// nothing is drawn.
					int time = game.GameUtil.RateConvert(frame_, 0, 30, 0, 255, true);
					if (time > 0) {
						if (fadeMode == 0) {
							g.SetRenderMode(2, time, 255);
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						} else {
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0, time));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						}
					}
				}
				else if (frame_ >= wait - FADE_TIME_V && frame_ < wait) {
					// In the last FADE_TIME_V frames before wait, alpha falls from 255 to 0.
					int time = game.GameUtil.RateConvert(frame_, wait - FADE_TIME_V, wait, 255, 0, true);
					if (time > 0) {
						if (fadeMode == 0) {
							g.SetRenderMode(2, time, 255);
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						} else {
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0, time));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						}
					}
				} else {
					// Both the hold period and every frame from wait onward fill the view with
					// solid black.
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0));
					g.FillRect(a, b, w, h);
				}
				return;
			}
			

			if (type_ == TYPE_STORE_NEWOPEN || type_ == TYPE_STORE_MOVE 
				|| type_ == TYPE_STORE_EXTEND) {
				// This fade matches the one above, except that nothing is drawn once frame_
				// reaches wait.
				int wait = FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V;
				
				a = - g.GetOriginX();
				b = GameForm.VIEW_Y - g.GetOriginY();
				int w = GameForm.VIEW_W, h = GameForm.VIEW_H;
				int fadeMode = 1;
				
				if (frame_ <= FADE_TIME_V) {
					int time = game.GameUtil.RateConvert(frame_, 0, 30, 0, 255, true);
					if (time > 0) {
						if (fadeMode == 0) {
							g.SetRenderMode(2, time, 255);
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						} else {
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0, time));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						}
					}
				} else if (frame_ > FADE_TIME_V && frame_ < wait - FADE_TIME_V) {
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0));
					g.FillRect(a, b, w, h);
				}
				else if (frame_ >= wait - FADE_TIME_V && frame_ < wait) {
					int time = game.GameUtil.RateConvert(
						frame_, wait - FADE_TIME_V, wait, 255, 0, true);
					if (time > 0) {
						if (fadeMode == 0) {
							g.SetRenderMode(2, time, 255);
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						} else {
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0, time));
							g.FillRect(a, b, w, h);
							g.SetRenderMode(0, 255, 0);
						}
					}
				}
				return;
			}

			// This kind draws nothing in this method.
			if (type_ == TYPE_MEDAL_GET) {
				return;
			}

			if (type_ == TYPE_CLERK_JOBOFFER) {
				// page_ selects which clerk in ary1 is shown. The title puts page_ + 1 and
				// ary1.Size() into <0> and <1>, joined by a tab.
				ClerkData clerkData = (ClerkData)ary1.ElementAt(page_);
				Job job = clerkData.job_;
				
				apdat_.DrawWindow(
					g, 222, 170, 0, MyFormBase.LT("求人募集 <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
				apdat_.DrawBox(g, 34, 104, 212, 126);
				apdat_.DrawBox(g, 15, 128, 224, 187);
				
				// The two arrow touches move outward by (frame_ % 20) / 5, that is 0 to 3 px, and
				// carry values 16 and 18.
				GameView.AddTouch(g, 1, 49 - (frame_ % 20)/5, 54, apdat_.resCom_.seb[28], 3, 16);
				GameView.AddTouch(g, 1, 188 + (frame_ % 20)/5, 54, apdat_.resCom_.seb[28], 0, 18);

				b = 121;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(clerkData.name_, 120, b, 2);

				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("タッチで交渉開始", 120, 202, 2);
				
				b = 112;
				game.HumanManager.Draw_clerk(
					g, tempDisp_human, 120, b, clerkData.id_, 13, 2, clerkData.jobInfo_, false, clerkData.job_, clerkData.sex_);
				
				// 店員能力指標 
				b = 184;
				// This is the same 2 by 2 grid as the job-change scene, with rows at y 144 and
				// 165. All four bars use the 0 to 999 scale, and values are drawn as plain text.
				int[] temp = clerkData.GetDispValue(job);
				for (i = 0; i < 4; i++) {
					c = 21 + i%2*99;
					d = 144 + i/2*21;					
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(c, d, 91, 16);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(c + 1, d + 1, 40, 15);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawLine(c + 1 + 40, d, c + 1 + 40, d + 15, 1);
					
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(ClerkData.PARAM_STR[i], c + 1 + 20, d + 3, 2);
					
					int temp_bar = game.GameUtil.RateConvert(
						temp[i], 0, 999, 0, 49, true);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(133, 214, 81));
					g.FillRect(c + 42, d + 1, temp_bar, 15);
					g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(92, 51, 51));
					g.DrawString("" + temp[i], c + 68, d + 3, 2);
				}
				
				return;
			}
			
			if (type_ == TYPE_PUMPKIN) {
				a = 20;
				apdat_.DrawWindow(g, 222, 165, 0, "パンプキン商会");
				apdat_.DrawBox(g, 16, 75, 224, 177);
				apdat_.DrawBox(g, 16, 178, 224, 200);
				
				// The clip keeps only part of the merchant sprite above the list.
				g.ClipRect(23, 97-29, 16,18, true);
				apdat_.DrawSeb(
					g, 31, 95, 
					apdat_.resCom_.seb[65], apdat_.resCom_.img[198], 1);
				g.PopClip();
				
				b = 71;
				g.SetColor(SC_WINDOW_BLACK);
				if (MyFormBase.Jp()) {
					g.DrawString("名称", a + 31, b);
					g.DrawString("残り", a + 98, b);
					g.DrawString("価格", a + 159, b);
				} else {
					g.DrawString("名称", a + 31, b);
					g.DrawString("残り", a + 118, b);
					g.DrawString("価格", a + 167, b);
				}
				
				b = 90;
				// Every item is visited, but only six rows from scrollValue_ are drawn. With
				// scrollValue_ 2, items 2 to 7 appear.
				for (i = 0; i < p_data.pumpkin_sellItem.Size(); i++) {
					int n = i - scrollValue_;
					if (n < 0) continue;
					if (n >= 6) break;
					
					d = b + 16*n;
					// Each entry is an int array: z[0] indexes apdat_.food_ and z[1] is the
					// remaining stock. A stock of 0 shows the red sold-out text in place of a
					// number.
					int[] z = (int[]) p_data.pumpkin_sellItem.ElementAt(i);
					Food food = apdat_.food_[z[0]];
					g.DrawImage(apdat_.resCom_.img[111], a, d, 
					            food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
					
					if (i == select_) {
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(a + 16, d, 183, 16);
					}
					
					// The row touch value is 0x20000 ORed with the item index, and its margins
					// extend it 10 px to the left and right.
					bririlin.unity.surface.GameView.AddTouch(
						g, 11, a + 16, d, 183, 16, 0x20000 | i, 
						bririlin.unity.surface.TouchOption.Create(16).Margin(10, 10, 0, 0));
					
					g.SetColor(SC_WINDOW_BLACK);
					if (MyFormBase.Jp()) {
						g.DrawString(food.name_, a + 20, d + 2);
					} else {
						PushFontSize(g, 10);
						g.DrawString(food.name_, a + 20, d + 2 + 1);
						BackFontSize(g);
					}
					
					if (z[1] == 0) {
						g.SetColor(SC_WINDOW_RED);
						if (MyFormBase.Jp()) {
							g.DrawString("品切れ", a + 118 + 9, d + 2, 4);
						} else {
							PushFontSize(g, 10);
							g.DrawString("品切れ", a + 118 + 9 - 4 + 12, d + 2 + 1, 2);
							BackFontSize(g);
						}
					}
					else {
						if (MyFormBase.Jp()) {
							apdat_.DrawNumImage(g, 14, z[1], a + 118 + 9, d + 4, 0, 4);
						} else {
							apdat_.DrawNumImage(g, 14, z[1], a + 118 + 9 + 12, d + 4, 0, 4);
						}
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (MyFormBase.Jp()) {
						g.DrawString(MyFormBase.YEN("円", food.price_), a + 188 + 9, d + 2, 4);
					} else {
						PushFontSize(g, 10);
						g.DrawString(MyFormBase.YEN("円", food.price_), a + 188 + 9, d + 2 +1, 4);
						BackFontSize(g);
					}
					
					// A marker is drawn beside a food whose state_ is 0 and of which none is held.
					if (food.state_ == 0 && food.haveNum_ == 0) {
						g.DrawImage(apdat_.resCom_.img[91], a-3, d+6);
					}
				}
				
				
				apdat_.DrawVerticalScroll2(
					g, 225, 87, 4, 103, scrollValue_, p_data.pumpkin_sellItem.Size()-1, 6);

				// select_ must be a valid index into pumpkin_sellItem, because the footer reads it
				// even if that row is scrolled out of view.
				int[] n2 = (int[]) p_data.pumpkin_sellItem.ElementAt(select_);
				Food food2 = apdat_.food_[n2[0]];
				
				b = 196;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(MyFormBase.LT("<0>個所持しています", food2.haveNum_), 120, b, 2);
				DrawEnExplainNotes(g, null, food2);
				
				return;
			}
			
			if (type_ == TYPE_RECIPE_GET) {
				apdat_.DrawWindow(g, 222, 140, 0, "新規レシピ");
				apdat_.DrawBox(g, 12, 87, 228, 172);
				
				Recipe recipe = apdat_.recipe_[recipe_index];
				Menu newMenu = apdat_.menu_[recipe.new_menu_];
				Menu menuMenu = apdat_.menu_[recipe.menu_];
				Food foodFoodA = null, foodFoodB = null;
				if (recipe.foodA_ != -1) foodFoodA = apdat_.food_[recipe.foodA_];
				if (recipe.foodB_ != -1) foodFoodB = apdat_.food_[recipe.foodB_];
				
				int sa = 1;
				PushFontSize(g, 10);
				b = 81;
				string seq = MyFormBase.LT("<0>の作り方", newMenu.name_);
				// yoyu adds 18 px (a 16 px icon plus a 2 px gap) to the title width, so the pair
				// centres on x 120. A width of 100 gives yoyu 118, the icon at x 61 and the text
				// at x 79.
				int yoyu = 18 + _font.StringWidth(seq);
				g.DrawImage(apdat_.resCom_.img[112], 120 - yoyu/2, b, 
				            newMenu.icon_ % 15 * 16, newMenu.icon_ / 15 * 16, 16, 16);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(seq, 120 - yoyu/2 + 16 + 2, b + 2 + sa);
				BackFontSize(g);
				if (recipe.new_) {
					if (MyFormBase.Jp()) {
						g.DrawImage(apdat_.resCom_.img[91], 28, b+3);
					} else {
						g.DrawImage(apdat_.resCom_.img[91], (120-yoyu/2 - 26), b+3);
					}
				}
				
				a = 31; b = 109;
				// Row 0 is the base menu, row 1 is foodA and row 2 is foodB. An ingredient id of
				// -1 leaves its row empty without moving the others.
				for (i = 0; i < 3; i++) {
					d = b + 25*i;
					
					if (i == 1) {
						if (foodFoodA == null) continue;
					} else if (i == 2) {
						if (foodFoodB == null) continue;
					}
					if (i != 0) {
						// A connector sprite is drawn in the 25 px gap above rows 1 and 2.
						apdat_.DrawSeb(g, a + 4 , d+15-25, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
					}
					bool okay_flag = false;
					if (i == 0) {
						if (menuMenu.state_ != 0) okay_flag = true;
					} else if (i == 1) {
						// Held count plus one for each of the two selected food slots holding this
						// food. So a food already chosen for development counts as owned even when
						// haveNum_ is 0.
						int temp1 = foodFoodA.haveNum_;
						if (PlayerData.menuDev_selectFood[0] != null &&
							PlayerData.menuDev_selectFood[0].id_ == foodFoodA.id_) temp1++;
						if (PlayerData.menuDev_selectFood[1] != null &&
							PlayerData.menuDev_selectFood[1].id_ == foodFoodA.id_) temp1++;
						if (temp1 > 0) okay_flag = true;
					} else if (i == 2) {
						int temp1 = foodFoodB.haveNum_;
						if (PlayerData.menuDev_selectFood[0] != null &&
							PlayerData.menuDev_selectFood[0].id_ == foodFoodB.id_) temp1++;
						if (PlayerData.menuDev_selectFood[1] != null &&
							PlayerData.menuDev_selectFood[1].id_ == foodFoodB.id_) temp1++;
						if (temp1 > 0) okay_flag = true;
					}
					
					if (i == 0) {
						g.DrawImage(apdat_.resCom_.img[112], a, d, 
						            menuMenu.icon_ % 15 * 16, menuMenu.icon_ / 15 * 16, 16, 16);
					} else if (i == 1) {
						g.DrawImage(apdat_.resCom_.img[111], a, d, 
						            foodFoodA.icon_ % 15 * 16, foodFoodA.icon_ / 15 * 16, 16, 16);
					} else if (i == 2) {
						g.DrawImage(apdat_.resCom_.img[111], a, d, 
						            foodFoodB.icon_ % 15 * 16, foodFoodB.icon_ / 15 * 16, 16, 16);
					}
					
					if (okay_flag) g.SetColor(SC_WINDOW_BLUE);
					else g.SetColor(SC_WINDOW_GRAY);

					if (i == 0) {
						g.DrawString(menuMenu.name_, a + 16 + 2, d + 2);
					} else if (i == 1) {
						g.DrawString(foodFoodA.name_, a + 16 + 2, d + 2);
					} else if (i == 2) {
						g.DrawString(foodFoodB.name_, a + 16 + 2, d + 2);
					}
					
					if (okay_flag) {
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString("もってる", a + 152, d + 2, 2);
					}
					else {
						g.SetColor(SC_WINDOW_RED);
						g.DrawString("もってない", a + 152, d + 2, 2);
					}
					
				}
				
				b = 187;
				Draw_btmMsg(g, "了解", b-2);

				return;
			}
			
			// Any type_ not handled above is drawn by _draw3.
			_draw3(g);
		}

	}
}
