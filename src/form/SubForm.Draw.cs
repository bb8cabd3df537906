/*
 * Renders every kind of SubForm each frame. Draw moves the origin to the form's position, _draw
 * picks a layout by type_, and the explanation effect goes on top. Besides drawing, _draw
 * registers the form's touch areas through GameView.AddTouch, so a branch that returns early
 * leaves the form with no touch targets for that frame. Whether a form shows depends on the form
 * stack: most draw only while topmost, while menus may stay visible under other menus. Types not
 * handled here pass to _draw1_1.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// Draws the form with the origin at its position (x_, y_), then the explanation effect.
		/// </summary>
		public override void Draw(Graphics g)
		{
			// _draw works relative to (x_, y_). DrawEnExplainEf still runs when _draw returns
			// early.
			g.SetOrigin(x_, y_);
			_draw(g);
			DrawEnExplainEf(g);
		}

		/// <summary>
		/// メニューを描画
		/// </summary>
		/// <param name="g"></param>
		private void _draw(Graphics g)
		{
			// err_method and err_line are overwritten as drawing moves along, so after an
			// exception their last values tell which step was reached.
			err_method = "_draw()";

			// Returning here draws nothing and registers no touch areas. The form cannot be
			// touched until untilActiveHide_ is cleared and wait_ is 0 or less.
			if (untilActiveHide_ || wait_ > 0) {
				//アクティブになるまでは描画しない
				return;
			}

			bool skipWindow = false;
			bririlin.unity.form.FormBase top = formMan_.GetTopForm();
			// The cast relies on id 4 marking a SubForm. When that topmost form is a system
			// dialog, IsSkipWindow() (asked of this form, not of the dialog) lets this form keep
			// drawing beneath it.
			if (top.GetId() == 4) {
				SubForm sf = (SubForm)top;
				if (sf.type_ == TYPE_DIALOG_SYSTEM) {
					//スキップ画面
					if (IsSkipWindow()) {
						skipWindow = true;
					}
				}
			}

			//一番上にあるか？
			if (IsMenu() == false &&
				skipWindow == false &&
				apdat_.IsTopForm(this) == false) {
				//描画しない
				return;
			}
			// A menu below the top is still drawn when the top form is another menu SubForm or not
			// a SubForm at all. It is hidden only under a non-menu SubForm.
			if (IsMenu() &&
				apdat_.IsTopForm(this) == false) {
				//ゲーム画面である下のサブフォームの表示はしない
				bririlin.unity.form.FormBase fb = formMan_.GetTopForm();
				if (fb.GetId() == 4) {
					SubForm sf = (SubForm)fb;
					if (sf.IsMenu() == false) {
						return;
					}
				}
			}

			//フォントを保存
			Font fontsv = g.GetFont(null);

			// Plain dialogs, save dialogs and dialogs without the own menu share one message
			// window and box.
			if (type_ == TYPE_DIALOG ||
				type_ == TYPE_SAVE ||
				type_ == TYPE_NO_MYMENU) {
				err_line = 205;
				apdat_.DrawWindow(g, 210, 110, 0, "メッセージ", -12);
				apdat_.DrawBox(g, 26, 90, 213, 148, -12);

				//文章を描画
				if (text_ != null) {
					// text_ is optional; without it only the window and buttons appear.
					TextLayout.Draw(g, text_, 26, 105, 187, 32,
						SC_WINDOW_BLACK, 6, 34);
				}//if

				err_line = 206;

				// Save dialogs show buttons only once saveState_ is 2 and both the labels and the
				// font exist. Every other dialog type always goes on to the loops, so for those
				// types selectButtons_ and fontsv must be set.
				if (type_ != TYPE_SAVE || (saveState_ == 2 &&
					selectButtons_ != null && fontsv != null))
				{

					//選択ボタンを描画

					float strLen;
					float maxLen = 0;		//選択肢の幅の最大値
					err_line = 2061;
					// Null labels are skipped both here and when drawing, but they still keep
					// their position in the row.
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						if (selectButtons_[i] == null)
						{
							continue;
						}
						strLen = fontsv.StringWidthF(selectButtons_[i]);
						if (maxLen < strLen)
						{
							maxLen = strLen;
						}
					}
					// The widest label plus 2 sets one width for every button's highlight, so the
					// cursor box keeps its size as the selection moves.
					maxLen += 2;

					err_line = 2062;
					int selectH = 17;
					int mgx = 200;		//タッチ範囲余分
					int mgy = 200;
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						if (selectButtons_[i] == null)
						{
							continue;
						}
						// Buttons are 72 apart and centred on x = 120. Two buttons sit at 84 and
						// 156; three sit at 48, 120 and 192.
						int x = 120 - (selectButtons_.Length - 1) * 72 / 2 + i * 72;

						if (i == select_)
						{
							g.SetColor(SC_WINDOW_SELECT);
							// The highlight reaches 5 past each side of the widest label and runs
							// from y 152 for 17 pixels.
							g.FillRect(x - maxLen / 2 - 5, 152, maxLen + 5 * 2, 17);
						}
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(selectButtons_[i], x, 155, 2);
						// The touch area is the highlight box widened by mgx and mgy, 100 extra on
						// each side. Neighbouring areas therefore overlap. The button index i is
						// ORed into the id, so the touches stay distinct.
						surface.GameView.AddTouch(g, 3, (int)(x - maxLen / 2 - 5 - mgx / 2), 152 - mgy / 2, (int)(maxLen + 5 * 2 + mgx), selectH + mgy,
							131072 | i);
					}//for

				}//if
				err_line = 207;
			}
			else if (type_ == TYPE_DIALOG_CHARA)
			{
				//何も描画しない
				return;
			}
			else if (type_ == TYPE_MAIN_MENU)
			{
				// DrawMenu gets 0 only for the main menu. Every menu type registers the same touch
				// (4, 22, option 2).
				DrawMenu(g, 0);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));

				//ビデオ広告ボタン
				if (GameDefines.isShowVideo)
				{
					surface.GameView view = surface.GameView.GetInstance();
					TimeSpan ts = new TimeSpan();
					const int MAX_SECOND = 5*60; //5分

					//広告OKタイマーが開始しているか
					if (UnityEngine.PlayerPrefs.HasKey("Video_StartTime"))
					{
						//開始している
						DateTime startTime = Convert.ToDateTime(UnityEngine.PlayerPrefs.GetString("Video_StartTime"));
						ts = System.DateTime.Now.Subtract(startTime);
					}

					//タイマーが開始していないか、規定時間たっていたら再生可能
					if ((UnityEngine.PlayerPrefs.HasKey("Video_StartTime") == false)
					    || (ts.TotalSeconds >= MAX_SECOND))
					{
						//再生可能
						g.DrawScaledImage(apdat_.resCom_.img[205], view.GetGameWidth() - 70, view.GetGameHeight() - 130, 50, 50, 0, 0, 60, 60);
						surface.GameView.AddTouch(g, 4, view.GetGameWidth() - 70, view.GetGameHeight() - 130, 50, 50, 1572864);
					}
					else
					{
						//再生不可
						g.DrawScaledImage(apdat_.resCom_.img[206], view.GetGameWidth() - 70, view.GetGameHeight() - 130, 50, 50, 0, 0, 60, 60);
						g.SetColor(MyFormBase.SC_WINDOW_RED);
					}
				}

				//飛ぶボタン
				if (GameDefines.isShowJump)
				{
					// The jump button sits 70 pixels from the right edge at y 90 and has its own
					// touch area.
					g.DrawScaledImage(apdat_.resCom_.img[111], view_.GetGameWidth() - 70, 90, 50, 50, 0, 0, 96, 96);
					surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 70, 90, 50, 50, 1638400);
				}
			}
			else if (type_ == TYPE_SETTING_MENU)
			{
				// The settings, menu, staff management, action, list, info, system and save menus
				// differ only in type_; all call DrawMenu(g, 1).
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_MENU_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_JIUSI_MANAGE)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_CLERK_MENU)
			{
				// The clerk menu is the only one that passes 2 to DrawMenu.
				DrawMenu(g, 2);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_ACTION_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_LIST_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_INFO_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_SYSTEM_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				DrawMenu(g, 1);
				surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
			}
			else if (type_ == TYPE_TALK)
			{

				//ウィンドウを表示
				apdat_.DrawWindow(g, 202, 122, 0, "会話ウィンドウ", -12);
				apdat_.DrawBox(g, 27, 82, 214, 159, -12);
				//お話ターゲットの画像を表示
				g.DrawImage(apdat_.resCom_.img[41], 174, 157);

				//文章を描画
				textLay_.Draw(g, 37, 90);

				//英語は下に寄せて表示
				int shimoyose = 0;
				// For English the speaker's name is drawn at font size 10, one pixel lower. This
				// PushFontSize is matched by the BackFontSize after the name.
				if ( En())
				{
					PushFontSize(g, 10);
					shimoyose = 1;
				}

				//名前
				g.SetColor(SC_WINDOW_BLACK);
				// humanCharaIndex_ chooses the speaker. -1 and -2 are fixed characters with their
				// own sprite and name, values below 1000 index guest_, and 1000 and up index
				// clerkData_ after % 1000 (for example, 1012 draws clerk 12).
				if (humanCharaIndex_ == -1)
				{
					apdat_.DrawSeb(g, 193, 179, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
					g.DrawString(HISHOKO_NAME, 84, 164 + shimoyose);
				}
				else if (humanCharaIndex_ == -2)
				{
					apdat_.DrawSeb(g, 193, 179, apdat_.resCom_.seb[65], apdat_.resCom_.img[198], 0);
					g.DrawString(PUMPKIN_NAME, 84, 164 + shimoyose);
				}
				else if (humanCharaIndex_ < 1000)
				{
					data.Guest guest = apdat_.guest_[humanCharaIndex_ % 1000];
					game.HumanManager.Draw_human(g, tempDisp_human, 193, 179, guest.id_, 0, 2, false, null, 0);
					g.DrawString(guest.name_, 84, 164 + shimoyose);
				}
				else
				{
					data.ClerkData clerk = apdat_.clerkData_[humanCharaIndex_ % 1000];
					game.HumanManager.Draw_clerk(g, tempDisp_human, 193, 179, clerk.id_, 13, 2,
						clerk.jobInfo_, false, clerk.job_, clerk.sex_);
					g.DrawString(clerk.name_, 84, 164 + shimoyose);
				}

				if (En())
				{
					BackFontSize(g);
				}


				//ボタンタッチを追加
				surface.GameView.AddTouch(2);


			}//if
			else if (type_ == TYPE_EVENT)
			{
				// page_ picks both the event id and its text. Id 0 uses the first picture and the
				// happy animation, 1 the sad one, and any other id the second picture with no
				// animation.
				int event_id = eventIds_[page_];

				//ウィンドウを表示
				apdat_.DrawWindow(g, 222, 170, 0, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);

				//喜怒画像を表示
				int areaY = 67;
				if (event_id == 0)
				{
					g.DrawImage(apdat_.resCom_.img[130], 30, areaY);
				}
				else
				{
					g.DrawImage(apdat_.resCom_.img[131], 30, areaY);
				}

				//文章を描画
				areaY = 159;
				// The text is revealed by a clip whose height RateConvert takes from frame_ over
				// frames 5 to 60, up to 48 pixels.
				int revealH = game.GameUtil.RateConvert(frame_, 5, 60, 0, 48, true);
				g.ClipRect(0, areaY, 240, revealH, true);
				// Japanese text gets a 49-pixel-high area with alignment 2; other languages get 46
				// with alignment 34.
				if (MyFormBase.Jp()) {
					TextLayout.Draw(g, eventTexts_[page_], 28, areaY, 182, 49,
					            SC_WINDOW_BLACK, 6, 2);
				} else {
					TextLayout.Draw(g, eventTexts_[page_], 28, areaY, 182, 46,
					            SC_WINDOW_BLACK, 6, 34);
				}

				// Each ClipRect here is paired with a PopClip before the next clip is set.
				g.PopClip();

				//アニメ描画
				areaY = 67;
				g.ClipRect(0, areaY, 240, 79, true);
				// The animation advances one offset every 2 frames and holds the last entry once
				// frame_ / 2 runs past the end of the offset table.
				int anmFrame = frame_/2;

				if (event_id == 0)
				{
					if (anmFrame > EVENT_HAPPY_ANIME_OY.Length - 1) 
					{
						anmFrame = EVENT_HAPPY_ANIME_OY.Length - 1;
					}
					// Both animations draw the same sprite twice, frames 0 and 1, side by side;
					// the sad one sits 3 pixels higher.
					int anmoy = EVENT_HAPPY_ANIME_OY[anmFrame] + 148;
					//喜びアニメ
					apdat_.DrawSeb(g, 95, anmoy, apdat_.resCom_.seb[59], apdat_.resCom_.img[132],  0);
					apdat_.DrawSeb(g, 143, anmoy, apdat_.resCom_.seb[59], apdat_.resCom_.img[132],  
						1);
				}
				else if (event_id == 1)
				{
					if (anmFrame > EVENT_SAD_ANIME_OY.Length - 1) 
					{
						anmFrame = EVENT_SAD_ANIME_OY.Length - 1;
					}
					int anmoy = EVENT_SAD_ANIME_OY[anmFrame] + 148 - 3;
					//哀しみアニメ
					apdat_.DrawSeb(g, 95, anmoy, apdat_.resCom_.seb[ 60 ], apdat_.resCom_.img[133],  0);
					apdat_.DrawSeb(g, 142, anmoy, apdat_.resCom_.seb[ 60 ], apdat_.resCom_.img[133], 
						1);
				}
				// The walking chicks face left except in the sad event.
				bool chickLeft = true;
				if (event_id == 1)
				{
					chickLeft = false;
				}

				//ひよこ歩きアニメ
				int[] chickX = { 44, 65, 174, 196 };
				for (int i = 0; i < 4; i++) 
				{
					// i / 2 gives 0, 0, 1, 1, so the left pair passes 0 and the right pair 1.
					p_data.Draw_miniChara(g, chickX[i], 143, frame_, i/2, chickLeft);
				}

				surface.GameView.AddTouch(2);

				g.PopClip();

			}
			else if (type_ == TYPE_CONFIG)
			{
				// The layout is chosen by language: Japanese, then exactly en-US, then one shared
				// layout for every other language.
				if (MyFormBase.Jp())
				{
					DrawConfig_jp(g);
				}
				else if (Language.GetLanguageCode() == "en-US")
				{
					DrawConfig_en(g);
				}
				else
				{
					DrawConfig_lang(g);
				}//if

			}
			else if (type_ == TYPE_MANUAL)
			{
				// Non-Japanese manuals widen the window by 40, and the arrows and box move out by
				// 20 on each side to match.
				int extraW = 0;
				if (!MyFormBase.Jp())
				{
					extraW = 40;
				}
				string ttl = "遊び方";
				if ( MyFormBase.Jp() )
				{
					// The title shows the current page out of manualTexts_.Length. Only Japanese
					// and English draw the window here.
					apdat_.DrawWindow(g, 180 + extraW, 166, 0, ttl + " " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
				}
				else if (En())
				{
					apdat_.DrawWindow(g, 180 + extraW, 166, 0, LT(ttl)+ " " + (page_ + 1) + "/" + apdat_.manualTexts_.Length);
				}
				//ページ移動タッチ
				surface.GameView.AddTouch(g, 1,
				                  44 - ((frame_ % 20) / 5) - extraW/2,
				                  56, apdat_.resCom_.seb[28], 3,
				                  16);
				// The page arrows bob outward by (frame_ % 20) / 5, 0 to 3 pixels, repeating every
				// 20 frames. The left one registers touch 16, the right one 18.
				surface.GameView.AddTouch(g, 1,
				                  193 + ((frame_ % 20) / 5) + extraW/2,
				                  56, apdat_.resCom_.seb[28], 0,
				                  18);

				//ウィンドウを表示
				apdat_.DrawBox(g, 37 - extraW / 2, 60, 203 + extraW/2, 182 + 15);

				//説明を描画
				//最終ページは固定レイアウト
				if (page_ == (apdat_.manualTexts_.Length - 1))
				{
					// The last page is laid out by hand rather than from textLay_. It shows a
					// heading, the game title (with Lite when Config.TRIAL_VERSION is set), a
					// credit line, and a picture with Draw_manual drawn over it.
					g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
					g.DrawString("このゲームについて", 120, 80, 2);
					if (Config.TRIAL_VERSION==false)
					{
						g.DrawString("大盛グルメ食堂", 120, 166, 2);
					}
					else
					{
						if (MyFormBase.Jp())
						{
							g.DrawString(MyFormBase.LT("大盛グルメ食堂") + "Lite", 120, 166, 2);
						}
						else
						{
							g.DrawString(MyFormBase.LT("大盛グルメ食堂") + " Lite", 120, 166, 2);
						}
					}
					g.DrawString("(C)ヒカリ工房", 120, 182, 2);

					// The clip keeps the picture and Draw_manual inside the 162 by 46 area at (39,
					// 101).
					g.ClipRect(39, 101, 162, 46, true);
					g.DrawImage(apdat_.resMinigame_.img[10], 39, 101, 26, 27, 162, 46);
					p_data.Draw_manual(g);
					g.PopClip();
				}
				else
				{
					// Other pages draw the prepared textLay_, shifted with the wider window.
					textLay_.Draw(g, 48 - extraW / 2, 80);
				}

				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_NEWS)
			{
				if (MyFormBase.Jp())
				{
					// As in the manual, only Japanese and English draw the window.
					apdat_.DrawWindow(g, 194, 186, 0, "まんぷく新聞 "+(page_ + 1) + "/" + pagesNum_ + "");
				}
				else if ( En())
				{
					apdat_.DrawWindow(g, 194, 186, 0, LT("まんぷく新聞 ")+" " +(page_ + 1) + "/" + pagesNum_ + "");
				}
				g.DrawImage(apdat_.resCom_.img[78], 35, 59);
				//ターゲット名
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(name_, 120, 81, 2);
				// Page arrows appear only with more than one page. Every page comes from the same
				// text layout, drawn with an offset of page_ * 18 * 6, 108 more for each page.
				if (pagesNum_ > 1)
				{
					surface.GameView.AddTouch(g, 1,
					                  44 - ((frame_ % 20) / 5),
					                  46, apdat_.resCom_.seb[28], 3,
					                  16);
					surface.GameView.AddTouch(g, 1,
					                  193 + ((frame_ % 20) / 5),
					                  46, apdat_.resCom_.seb[28], 0,
					                  18);
				}//if

				//ウィンドウを表示
				apdat_.DrawBox(g, 31, 82, 210, 209);

				//説明を描画
				textLay_.Draw(g, 41, 106, page_ * 18 * 6);

				//ボタンタッチを追加
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_WAIT)
			{
				//何も描画しない
				return;
			}
			else if (type_ == TYPE_CLEARPOINT)
			{
				//クリアポイントを表示
				Draw_clearPoint(g);

				//ボタンタッチを追加
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_ENDING)
			{
				//何も描画しない
				return;
			}
			else if (type_ == TYPE_DIALOG_SYSTEM)
			{
				//ウィンドウを表示する
				int boxX = 4;
				int boxY = 108;
				// The box opens sideways over frames 1 to 3 as its width grows from 6 to 232. boxX
				// = 120 - boxW / 2 keeps it centred, so width 232 puts its left edge at 4.
				int boxW = game.GameUtil.RateConvert(frame_, 1, 3, 6, 232, true);
				int boxH = 53;
				boxX = 120 - boxW / 2;
				g.SetColor(Graphics.GetColorOfRGB(43, 37, 32));
				g.DrawRect(boxX, boxY, boxW - 1, boxH - 1 - 1);
				//影
				g.DrawLine(boxX, boxY + boxH - 2, boxX + boxW - 1, boxY + boxH - 2, 1);
				//枠
				g.SetColor(Graphics.GetColorOfRGB(199, 184, 175));
				g.DrawRect(boxX + 1, boxY + 1, boxW - 3, boxH - 4);
				g.SetColor(Graphics.GetColorOfRGB(163, 150, 141));
				g.DrawRect(boxX + 2, boxY + 2, boxW - 5, boxH - 6);
				g.SetColor(Graphics.GetColorOfRGB(72, 61, 55));
				g.FillRect(boxX + 3, boxY + 3, boxW - 6, boxH - 7);

				// Text and the arrow appear only from frame 3, when the box is fully open. The
				// arrow shows for 30 of every 50 frames.
				if (frame_ >= 3)
				{
					g.SetColor(Graphics.GetColorOfRGB(241, 241, 241));
					if (MyFormBase.Jp())
					{
						g.DrawString2(text_, 120, 135, 2);
					}
					else
					{
						g.DrawString2(text_, 120, 135, 34);
					}

					//矢印の点滅
					if (frame_ % 50 < 30)
					{
						apdat_.DrawSeb(g, 223, 148, apdat_.resCom_.seb[29], apdat_.resCom_.img[43], 0);
					}
				}//if

				//ボタンタッチを追加
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (type_ == TYPE_TEST_BUILD)
			{
				//何も描画しない
				return;
			}
			else if (type_ == TYPE_MAPCHANGE)
			{
				// screenLeft and screenTop undo the form origin. The 80-pixel band is then centred
				// on (screenTop + viewH) / 2.
				int screenLeft = 0 - g.GetOriginX();
				int screenTop = 0 - g.GetOriginY();
				int viewW = GameForm.VIEW_W;
				int viewH = GameForm.VIEW_H;
				int bandH = 80;
				// The render mode is switched for the translucent band fill (alpha 100) and
				// switched back before the white edge lines.
				g.SetRenderMode(0, 255, 255);
				g.SetColor(Graphics.GetColorOfRGB(60, 60, 60, 100));
				g.FillRect(screenLeft, (screenTop + viewH) / 2 - bandH / 2, viewW, bandH);
				g.SetRenderMode(0, 255, 0);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawLine(screenLeft, (screenTop + viewH) / 2 - bandH / 2, viewW, (screenTop + viewH) / 2 - bandH / 2);
				g.DrawLine(screenLeft, (screenTop + viewH) / 2 + bandH / 2, viewW, (screenTop + viewH) / 2 + bandH / 2);
				// slot counts only non-null stores, so icons are spread over 0..240 in their order
				// among open stores and an empty now_store entry leaves no gap. The touch ids
				// still carry storeIndex.
				int slot = 0;
				for (int storeIndex = 0; storeIndex < p_data.now_store.Length; storeIndex++)
				{
					if (p_data.now_store[storeIndex] == null)
					{
						continue;
					}
					int iconX = game.GameUtil.RateConvert(slot, -1, p_data.nowStoreNum - 1 + 1, 0, 240, true);
					int iconY = (screenTop + viewH) / 2 - 19;
					// The store at page_ is raised 9 pixels (top at -19 instead of -10) and gets
					// its own colours and an arrow at its right.
					if (storeIndex != page_)
					{
						iconY = (screenTop + viewH) / 2 - 10;
					}
					if (storeIndex == page_)
					{
						g.SetColor(Graphics.GetColorOfRGB(252, 239, 193));
						g.FillRect(iconX - 19, iconY, 38, 38);
						g.SetColor(Graphics.GetColorOfRGB(255, 178, 255));
						g.DrawRect(iconX - 19 - 2, iconY - 2, 41, 41);
						g.SetColor(Graphics.GetColorOfRGB(236, 115, 64));
						g.DrawRect(iconX - 19 - 1, iconY - 1, 39, 39);
						g.SetColor(Graphics.GetColorOfRGB(247, 195, 170));
						g.DrawRect(iconX - 19, iconY, 37, 37);
						// Each touch area is 98 pixels square, 30 beyond the 38-pixel icon on
						// every side, with storeIndex ORed into the id.
						surface.GameView.AddTouch(g, 3, iconX - 19 - 30, iconY - 30,
						                  98, 98,
						                  851968 | storeIndex);
					}
					else
					{
						g.SetColor(Graphics.GetColorOfRGB(240, 207, 145));
						g.FillRect(iconX - 19, iconY, 38, 38);
						g.SetColor(Graphics.GetColorOfRGB(202, 81, 45));
						g.DrawRect(iconX - 19 - 2, iconY - 2, 41, 41);
						g.SetColor(Graphics.GetColorOfRGB(226, 147, 123));
						g.DrawRect(iconX - 19 - 1, iconY - 1, 39, 39);
						g.SetColor(Graphics.GetColorOfRGB(240, 207, 145));
						g.DrawRect(iconX - 19, iconY, 37, 37);
						surface.GameView.AddTouch(g, 3, iconX - 19 - 30, iconY - 30,
						                  98, 98,
						                  851968 | storeIndex);
					}
					apdat_.DrawSeb(g, iconX - 19 + 12, iconY + 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], storeIndex);
					// Japanese and other languages place the two label sprites, frame 3 and the
					// store's own frame, at different offsets.
					if (MyFormBase.Jp())
					{
						apdat_.DrawSeb(g, iconX + 4, iconY + 32, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], 3);
						apdat_.DrawSeb(g, iconX - 19 + 9, iconY + 32, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], storeIndex);
					}
					else
					{
						apdat_.DrawSeb(g, iconX + 4 - 10 + 2, iconY + 32 + 1, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], 3);
						apdat_.DrawSeb(g, iconX - 19 + 9 + 20 + 2, iconY + 32, apdat_.resCom_.seb[52], apdat_.resCom_.img[65], storeIndex);
					}
					if (storeIndex == page_)
					{
						apdat_.resCom_.seb[30].Draw(g, iconX + 26, iconY + 19, apdat_.resCom_.img, -1);
					}
					slot++;
				}
			}
			else if (type_ == TYPE_GUEST_INFO || type_ == TYPE_GUEST_INFO_FROM_G)
			{
				int shiftY = 0;
				// The version opened from a table gets the taller window and moves its contents up
				// by shiftY / 2 = 8 pixels. The version from a guest search keeps shiftY at 0.
				if (type_ == TYPE_GUEST_INFO)
				{
					apdat_.DrawWindow(g, 222, 153, 0, "お客さん情報", -12);
					shiftY = -16;
				}
				else
				{
					apdat_.DrawWindow(g, 222, 135, 0, "お客さん情報", -12);
				}

				apdat_.DrawBox(g, 15, 75 + shiftY / 2, 224, 75 + shiftY / 2 + 98);

				data.Guest guest = null;
				//始めに下準備
				if (type_ == TYPE_GUEST_INFO)
				{
					//テーブル情報より呼ばれたなら、
					//座標情報からひっぱってこないと
					game.Human chk_Human = null;
					// Only a guest (human_job 0) is looked up, at human_index among the current
					// store's humans. Otherwise chk_Human stays null, and the method returns after
					// the window and box are drawn. A human with data_index -1 also ends drawing
					// here.
					if (human_job == 0)
					{
						//お客さんが対象ならば、　
						java.util.Vector humans = apdat_.hm.GetHumans_s(apdat_.GetNowStoreIndex());
						chk_Human = (game.Human)humans.ElementAt(human_index);
					}
					if (chk_Human == null) { return; }

					if (chk_Human.data_index == -1)
					{
						return;
					}
					guest = apdat_.guest_[chk_Human.data_index];
				}
				else if (type_ == TYPE_GUEST_INFO_FROM_G)
				{
					//探したゲストより呼ばれたなら、
					guest = apdat_.guest_[guest_index];
				}

				int drawX = 0;
				int drawY = 0;

				//年齢
				drawX = 18;
				drawY = 71 + shiftY / 2;
				// generation_ indexes six generations; a value of 6 or more draws no age icon or
				// name.
				if (guest.generation_ < 6)
				{
					apdat_.DrawSeb(g, drawX, drawY, apdat_.resCom_.seb[63], apdat_.resCom_.img[77], guest.generation_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(data.Generation.NAME[guest.generation_], drawX + 18, drawY + 2);
				}

				//評価の枠
				drawY = 91 + shiftY / 2;
				// The frame is drawn line by line, with a small tail below it between x 76 and 80.
				g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
				g.DrawRect(19, drawY, 200, 37);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(20, drawY - 1, 218, drawY - 1, 1);
				g.DrawLine(20, drawY + 38, 218, drawY + 38, 1);
				g.DrawLine(18, drawY + 1, 18, drawY + 36, 1);
				g.DrawLine(220, drawY + 1, 220, drawY + 36, 1);
				g.DrawLine(19, drawY + 1 + 1, 21, drawY - 1 + 1, 1);
				g.DrawLine(218, drawY - 1 + 1, 220, drawY + 1 + 1, 1);
				g.DrawLine(220, drawY + 36, 218, drawY + 38, 1);
				g.DrawLine(21, drawY + 38, 19, drawY + 36, 1);
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.FillRect(76, drawY + 37, 3, 6);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(76, drawY + 38, 76, drawY + 42, 1);
				g.SetColor(Graphics.GetColorOfRGB(222, 219, 219));
				g.DrawLine(77, drawY + 42, 80, drawY + 39, 1);
				g.SetColor(Graphics.GetColorOfRGB(223, 235, 239));
				g.DrawLine(77, drawY + 42 - 1, 80, drawY + 39 - 1, 1);
				g.SetColor(Graphics.GetColorOfRGB(239, 237, 237));
				g.DrawLine(77, drawY + 42 - 2, 80, drawY + 39 - 2, 1);

				//評価
				drawX = 28;
				drawY = 95 + shiftY / 2;
				g.SetColor(SC_WINDOW_BLUE);
				// Shows the guest's highest score for the store, then the line from
				// GetGuestMessage.
				g.DrawString(LT("お店に点をつけるなら <0>点…。", guest.storeEva_highScore), drawX, drawY);
				g.DrawString(GetGuestMessage(guest), drawX, drawY + 16);

				//画像
				game.HumanManager.Draw_human(g, tempDisp_human, 65, drawY + 57, guest.id_, 0, 1, false, null, 0);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(guest.name_, 97, drawY + 39);

				drawY = 164 + shiftY / 2;
				// Non-Japanese labels use font size 9, one pixel lower, and the friend value
				// starts 8 pixels further left. BackFontSize restores the font.
				if (MyFormBase.Jp())
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("食い気", 35 - 9, drawY);
					g.DrawString("お友達", 139 - 9, drawY);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(GetGuestEatMem(guest), 75 - 9, drawY);
					g.DrawString(GetGuestFriendMem(guest), 184 - 9, drawY);
				}
				else
				{
					int moji_up = 1;
					PushFontSize(g, 9);
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("食い気", 35 - 9, drawY + moji_up);
					g.DrawString("お友達", 139 - 9, drawY + moji_up);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(GetGuestEatMem(guest), 75 - 9, drawY + moji_up);
					g.DrawString(GetGuestFriendMem(guest), 176 - 9, drawY + moji_up);
					BackFontSize(g);
				}
				g.SetColor(SC_WINDOW_BLACK);
				// Only the version opened from a table adds the hint that a touch starts tracking.
				if (type_ == TYPE_GUEST_INFO)
				{
					//追跡
					drawY = 164 + 16;
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("タッチすると追跡します", 120, drawY, 2);
				}

				//ボタンタッチを追加
				surface.GameView.AddTouch(2);
			}
			else if (type_ == TYPE_CLERK_INFO ||
					type_ == TYPE_CLERK_INFO_FROM_MAIN ||
					type_ == TYPE_CLERK_INFO_FROM_ALL ||
			         type_ == TYPE_CLERK_SELECT ||
					type_ == TYPE_CLERK_JOBOFFER)
			{
				// The pages follow the scroll position: page 0 is the status, 1 the equipped
				// skills, and 2 and above list the jobs held, six per page.
				page_ = scrollValue_;

				//左側支配人情報
				data.ClerkData cdata = null;

				// cdata comes from a different source per type. The main and all-clerk lists use
				// clerkData_index, store info and job offers use ary2 at page2_, and placing from
				// stock uses clerks_stock, whose entries are boxed JInteger indexes into
				// clerkData_.
				if (type_ == TYPE_CLERK_INFO_FROM_MAIN ||
					type_ == TYPE_CLERK_INFO_FROM_ALL)
				{
					cdata = apdat_.clerkData_[clerkData_index];
					apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
				}
				else if (type_ == TYPE_CLERK_INFO)
				{
					cdata = (data.ClerkData)ary2.ElementAt(page2_);
					// With more than one entry, the title shows the position (for example 2/3),
					// passed to LT as the single string "2\t3". Arrows are added with touch 16 on
					// the left and 18 on the right.
					if (ary2.Size() > 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0,
						                  LT("店員情報 <0>/<1>", "" + (page2_ + 1 + "\t" + ary2.Size())));
						surface.GameView.AddTouch(g, 1,
						                  49 - ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 3,
						                  16);
						surface.GameView.AddTouch(g, 1,
						                  188 + ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 0,
						                  18);
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
					}//if
				}
				else if (type_ == TYPE_CLERK_SELECT)
				{
					//在庫クラークを二次配置するとき
					int clerkIndex = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
					cdata = apdat_.clerkData_[clerkIndex];
					if (p_data.clerks_stock.Size() == 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0, "店員情報");
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0,
						                  LT("店員情報 <0>/<1>", "" + (page2_ + 1 + "\t" + p_data.clerks_stock.Size())));
						surface.GameView.AddTouch(g, 1,
						                  49 - ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 3,
						                  16);
						surface.GameView.AddTouch(g, 1,
						                  188 + ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 0,
						                  18);
					}//if
				}
				else if (type_ == TYPE_CLERK_JOBOFFER)
				{
					//スカウトしてきた店員の情報表示
					cdata = (data.ClerkData)ary2.ElementAt(page2_);
					if (ary2.Size() == 1)
					{
						apdat_.DrawWindow(g, 222, 159, 0, "求人募集");
					}
					else
					{
						apdat_.DrawWindow(g, 222, 159, 0, LT("求人募集 <0>/<1>", "" + (page2_ + 1 + "\t" + ary2.Size())));
						surface.GameView.AddTouch(g, 1,
						                  49 - ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 3,
						                  16);
						surface.GameView.AddTouch(g, 1,
						                  188 + ((frame_ % 20) / 5),
						                  60, apdat_.resCom_.seb[28], 0,
						                  18);
					}
				}//if


				apdat_.DrawBox(g, 16, 79, 224, 177);

				//現在地、今月出勤
				int headerY = 75;
				// On pages 0 and 1 the header differs by case. A job offer shows only the name. A
				// clerk placed in a store (nowStoreIndex not -1) shows the store icon, name and
				// duty. Any other clerk shows the name with the waiting-room label.
				if (page_ == 0 || page_ == 1)
				{
					if (type_ == TYPE_CLERK_JOBOFFER)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(cdata.name_, 48, headerY);
					}
					else if (cdata.nowStoreIndex != -1)
					{
						apdat_.DrawSeb(g, 23, headerY - 3, apdat_.resCom_.seb[55], apdat_.resCom_.img[70], cdata.nowStoreIndex);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(cdata.name_, 48, headerY);
						if (MyFormBase.Jp())
						{
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("担当", 147, headerY);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ClerkData.JOBINFO_STR[cdata.jobInfo_], 147 + 36, headerY);
						}
						else
						{
							int moji_up = 1;
							PushFontSize(g, 10);
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString("担当", 147, headerY + moji_up);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(data.ClerkData.JOBINFO_STR[cdata.jobInfo_], 120 + 52 + 1, headerY + moji_up);
							BackFontSize(g);
						}
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(cdata.name_, 48, headerY);
						if (MyFormBase.Jp())
						{
							g.DrawString("控室", 165, headerY);
						}
						else
						{
							int moji_up = 1;
							PushFontSize(g, 10);
							g.DrawString("控室", 155, headerY + moji_up);
							BackFontSize(g);
						}
					}
				}
				else
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("経験職業の一覧", 120, headerY, 2);
				}//if

				// The bottom line depends on the view and page. Job offers always show the hire
				// hint. Page 0 shows the month count and a button, page 1 a skill hint, and list
				// pages the change-job message.
				if (type_ == TYPE_CLERK_JOBOFFER)
				{
					Draw_btmMsg(g, "タッチで採用する", 193);
				}
				else if (page_ == 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					int goworkmonth_num = 0;
					// Counts the set bits among the low 12 of goWorkMonthNum_, one per month; for
					// example, 0b101 counts 2.
					for (int i = 0; i < 12; i++)
					{
						if (bririlin.unity.util.BitUtil.Check(cdata.goWorkMonthNum_, 1 << i)) { goworkmonth_num++; }
					}
					if (MyFormBase.Jp())
					{
						g.DrawString("今期", 24, 195);
						g.DrawString("勤務", 96, 195);
						g.DrawString(LT("", goworkmonth_num), 90, 195, 4);
					}
					else
					{
						int moji_up = 1;
						PushFontSize(g, 9);
						g.DrawString("今期", 24 - 7, 195 + moji_up);
						g.DrawString("勤務", 96 + 10, 195 + moji_up);
						g.DrawString(LT("", goworkmonth_num), 90 + 13, 195 + moji_up, 4);
						BackFontSize(g);
					}
					// Placing from stock and the other views differ only in the button text. Both
					// use the same area, enlarged by DLGSEL_TRECT[0], with touch id 20.
					if (type_ == TYPE_CLERK_SELECT)
					{
						Draw_btmMsg(g, "配属する", 181, 191);
						surface.GameView.AddTouch(g, 4,
						                  145 + DLGSEL_TRECT[0][0],
						                  191 + DLGSEL_TRECT[0][1],
						                  73 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3],
						                  20);
					}
					else
					{
						Draw_btmMsg(g, "食事支給", 181, 191);
						surface.GameView.AddTouch(g, 4,
						                  145 + DLGSEL_TRECT[0][0],
						                  191 + DLGSEL_TRECT[0][1],
						                  73 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3],
						                  20);
					}
				}
				else if (page_ == 1)
				{
					g.SetColor(SC_WINDOW_BLUE);
					g.DrawString("タッチでｽｷﾙを変更", 120, 195, 2);
				}
				else
				{
					Draw_btmMsg(g, "転職する", 193);
				}//if

				//スクロールバー
				apdat_.DrawVerticalScroll2(g, 225, 91, 4, 98, page_, 2 + ((ary1.Size() - 1) / 6 + 1) - 1, 1);

				// The scrollbar above gets 2 + ((ary1.Size() - 1) / 6 + 1) - 1 as its last value.
				// With 7 jobs that is 3, the last page index, since page 3 holds the seventh job.
				if (page_ == 0)
				{
					game.HumanManager.Draw_clerk(g, tempDisp_human, 66, 134, cdata.id_, 0, 1, cdata.jobInfo_, true, cdata.job_);

					// Level 5 is treated as the top level: it adds this badge, and the experience
					// shown below becomes 0.
					if (cdata.job_lv_[cdata.job_.id_] == 5)
					{
						apdat_.DrawSeb(g, 79, 125, apdat_.resCom_.seb[37], apdat_.resCom_.img[45], 1);
					}
					////パラメータ描画//////////////////////
					int paramX = 122;
					int paramY;
					// disp_v holds the four shown values. The fourth is scaled over
					// PARAM_STUDY_MIN..PARAM_STUDY_MAX and the others over 0..999, each into a bar
					// up to 49 pixels wide.
					int[] ucPara = cdata.disp_v;
					for (int i = 0; i < 4; i++)
					{
						paramY = 97 + i * 17;
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawRect(paramX, paramY, 91, 16);
						g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
						g.FillRect(paramX + 1, paramY + 1, 40, 15);
						g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
						g.DrawLine(paramX + 1 + 40, paramY,  paramX + 1 + 40, paramY + 15);
						g.SetColor(SC_WINDOW_BLUE);
						if (MyFormBase.Jp())
						{
							g.DrawString(data.ClerkData.PARAM_STR[i], paramX + 1 + 20, paramY + 3, 2);
						}
						else
						{
							int moji_up = 1;
							PushFontSize(g, 9);
							g.DrawString(data.ClerkData.PARAM_STR[i], paramX + 1 + 20, paramY + 3 + moji_up, 2);
							BackFontSize(g);
						}
						int paramBarW = 0;
						if (i == 3)
						{
							paramBarW = game.GameUtil.RateConvert(ucPara[i], data.ClerkData.PARAM_STUDY_MIN, data.ClerkData.PARAM_STUDY_MAX, 0, 49, true);
						}
						else
						{
							paramBarW = game.GameUtil.RateConvert(ucPara[i], 0, 999, 0, 49, true);
						}
						g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
						g.FillRect(paramX + 42, paramY + 1, paramBarW, 15);
						g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
						if (i == 3)
						{
						       apdat_.DrawNumImage(g, 3, ucPara[i], paramX + 68, paramY + 4, 0, 2);
						}
						else
						{
							apdat_.DrawNumImage(g, 14, ucPara[i], paramX + 68, paramY + 4, 0, 2);
						}
					}

					g.DrawImage(apdat_.resCom_.img[109], 41, 137);
					int infoX = 67;
					int energyY = 141;
					// The gauge outline is p_energy_ cells of 3 pixels plus 1 for the end line.
					// now_energy_ over 0..100000 becomes 0 to 10 filled cells, 3 pixels each.
					int energyW = cdata.p_energy_ * 3 + 1;
					g.DrawImage(apdat_.resCom_.img[50], infoX, energyY, 0, 0, energyW, 5);
					int fillW = game.GameUtil.RateConvert(cdata.now_energy_, 0, 100000, 0, 10, true) * 3;
					g.DrawImage(apdat_.resCom_.img[50], infoX + 1, energyY + 1, 1, 5, fillW, 3);
					g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
					g.DrawLine(infoX + energyW - 1, energyY, infoX + energyW - 1, energyY + 5 - 1);


					//年収
					//職業	Lv
					infoX = 21;
					int rowY = 153;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("月給", infoX, rowY);
					g.DrawString(MyFormBase.YEN("円", cdata.salary_), infoX + 94, rowY, 4);
					rowY += 18;
					g.DrawString("" + cdata.job_.name_, infoX, rowY);
					int lvofs = 0;
					// For zh-CN the Lv label moves right by UPARROW_ADDH.
					if ( Language.GetLanguageCode() == "zh-CN")
					{
						lvofs = UPARROW_ADDH;
					}
					g.DrawString("Lv", infoX + 95 + lvofs, rowY);
					apdat_.DrawNumImage(g, 3, cdata.job_lv_[cdata.job_.id_], infoX + 110, rowY);
					//バー
					g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
					g.DrawRect(infoX - 2, rowY - 3, 201, 17);
					g.DrawLine(infoX + 124, rowY - 3,  infoX + 124, rowY + 16);
					g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
					g.FillRect(infoX + 124 + 1, rowY - 3 + 1, 74, 16);
					if ( Language.GetLanguageCode() == "zh-CN")
					{
						// For zh-CN the experience label is text at font size 8 instead of image
						// 54; the font is then set back to the saved size.
						Font fm1rok = new Font();
						int fmrok = fm1rok.GetSize();
						fm1rok.SetSize(8, true);

						g.SetFont(fm1rok);
						g.SetColor(0, 247, 154);
						g.DrawStringBold("经验值", infoX + 130, rowY, -16777216);
						fm1rok.SetSize(fmrok, true);
						g.SetFont(fm1rok);
					}
					else
					{
						g.DrawImage(apdat_.resCom_.img[54], infoX + 130, rowY);
					}
					g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
					// The experience bar compares yenNum with exp_lv_ at the clerk's current level
					// over 68 pixels. The filled part is red and the rest dark green.
					int yenNum = cdata.job_exp_[cdata.job_.id_];
					if (cdata.job_lv_[cdata.job_.id_] == 5)
					{
						//もう取得できない
						yenNum = 0;
					}
					g.DrawString("" + (yenNum), infoX + 197, rowY - 2, 4);
					fillW = game.GameUtil.RateConvert(yenNum, 0, cdata.job_.exp_lv_[cdata.job_lv_[cdata.job_.id_]], 0, 68, true);
					g.SetColor(Graphics.GetColorOfRGB(242, 17, 13));
					g.FillRect(21 + 130, 181, fillW, 3);
					g.SetColor(Graphics.GetColorOfRGB(6, 85, 5));
					g.FillRect(21 + 130 + fillW, 181, 68 - fillW, 3); 
				}
				else if (page_ == 1)
				{
					//スキル
					int skillX;
					int touchMargin;
					int skillY;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("装備スキル", 120, 95, 2);

					skillX = 49;
					if ( En())
					{
						skillX += 6;
					}
					// There are three skill slots, 25 pixels apart. Each has a touch area 40
					// pixels wider than the slot graphic, with the slot index ORed into its id.
					for (int i = 0; i < 3; i++)
					{
						skillY = 108 + 25 * i;
						g.DrawImage(apdat_.resCom_.img[110], skillX, skillY, 56, 0, 145, 26);
						touchMargin = 40;
						surface.GameView.AddTouch(g, 27, skillX - touchMargin / 2 - 10, skillY, 145 + touchMargin, 26, 131072 | i);
						// The first slot gets a marker icon when the job has a skill to learn
						// (learn_skillId[0] not -1).
						if (i == 0 && cdata.job_.learn_skillId[0] != -1)
						{
							g.DrawImage(apdat_.resCom_.img[90], 18, skillY + 2);
						}
						// -1 in skill_equipId is an empty slot, shown grey with no level.
						int skillId = cdata.skill_equipId[i];
						data.Skill skdata = null;
						if (skillId != -1)
						{
							skdata = apdat_.skill_[skillId];
						}
						if (skdata == null)
						{
							g.SetColor(SC_WINDOW_GRAY);
							//何もなし
							g.DrawString("設定なし", skillX + 52, skillY + 7, 2);
						}
						else
						{
							//skill名です
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(skdata.dispName_, skillX + 52, skillY + 7, 2);
						}
						if (skdata != null)
						{
							g.SetColor(Graphics.GetColorOfRGB(227, 234, 237));
							int backfontsize = 0;
							int fontOfsY = 0;
							int fontNegx = 0;
							// zh-CN draws Lv at font size 8, moved 3 down and 3 left, then
							// restores the size.
							if ( Language.GetLanguageCode() == "zh-CN")
							{
								Font fm1sok = new Font();
								backfontsize = fm1sok.GetSize();
								fm1sok.SetSize(8, true);

								g.SetFont(fm1sok);
								fontOfsY = 3;
								fontNegx = -3;
							}
							g.DrawString("Lv", skillX + 30 + 83 + fontNegx, skillY + 7 + fontOfsY);
							if ( Language.GetLanguageCode() == "zh-CN")
							{
								Font fm1sok = new Font();
								fm1sok.SetSize(backfontsize, true);

								g.SetFont(fm1sok);
							}
							apdat_.DrawNumImage(g, 3, skdata.lv_, skillX + 30 + 83 + 14, skillY + 6);
						}
					}
					g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));
					g.DrawLine(skillX - 1, 108, skillX - 1, 183);
					// Job offers show no cursor; elsewhere it marks slot select_.
					if(type_ != TYPE_CLERK_JOBOFFER)
					{
						apdat_.resCom_.seb[30].Draw(g, skillX + 150, 113 + 25 * select_ + 8, apdat_.resCom_.img, -1);
					}
				}
				else
				{
					if (ary1 == null)
					{
						//ありえない？
						return;
					}

					int cellX;
					int cellY;
					// List pages start at page 2, so cell i shows entry (page_ - 2) * 6 + i. Page
					// 3 shows entries 6 to 11, two per row, with i % 2 choosing the column and i /
					// 2 the row.
					int listPage = page_ - 2;
					for (int i = 0; i < 6; i++)
					{
						cellX = 19 + (i % 2) * 102;
						cellY = 93 + (i / 2) * 31;
						int itemIndex = listPage * 6 + i;
						if (itemIndex >= ary1.Size())
						{
							break;
						}
						// Each entry is an int pair: a job id into job_, then the level reached.
						int[] chk_unit = (int[])ary1.ElementAt(itemIndex);
						data.Job oJobData = apdat_.job_[chk_unit[0]];

						g.SetColor(Graphics.GetColorOfRGB(215, 215, 215));
						g.DrawRect(cellX, cellY, 99, 31);
						g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
						g.DrawRect(cellX + 1, cellY + 1, 97, 28);
						g.SetColor(Graphics.GetColorOfRGB(247, 210, 147));
						g.DrawLine(cellX + 1, cellY + 1 + 28 + 1,  cellX + 1 + 99 - 2, cellY + 30);
						g.SetColor(Graphics.GetColorOfRGB(255, 252, 245));
						g.FillRect(cellX + 2, cellY + 2, 96, 14);
						g.SetColor(Graphics.GetColorOfRGB(254, 243, 233));
						g.FillRect(cellX + 2, cellY + 17, 96, 12);
						g.SetColor(Graphics.GetColorOfRGB(254, 241, 216));
						g.DrawLine(cellX + 2, cellY + 16, cellX + 2 + 95, cellY + 16);
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(oJobData.name_, cellX + 6, cellY + 3);
						int fontsize = 0;
						int fonty = 0;
						int fontneg = 0;
						if (Language.GetLanguageCode() == "zh-CN")
						{
							Font fm1 = new Font();
							fontsize = fm1.GetSize();
							fm1.SetSize(8, true);
							g.SetFont(fm1);
							fonty = 3;
							fontneg = -3;
						}
						g.DrawString("Lv", cellX + 70 + fontneg, cellY + 18 + fonty);
						if (Language.GetLanguageCode() == "zh-CN")
						{
							Font fm1 = new Font();
							fm1.SetSize(fontsize, true);
							g.SetFont(fm1);
						}
						apdat_.DrawNumImage(g, 3, chk_unit[1], cellX + 70 + 16, cellY + 17);
					} //end-for
				}//if
			}
			else
			{
				// All types not handled above are drawn by _draw1_1.
				_draw1_1(g);
			}//if

		}//_draw

	}

}
