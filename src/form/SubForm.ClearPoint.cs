/*
 * Runs a clear-point results screen as a mode state machine. Update_clearPoint moves
 * clearPoint_mode through intro, per-category reveal and point-add steps, and a closing step,
 * timing each against CLEARPOINT_ANIMETIME. Draw_clearPoint reads the same clearPoint_mode,
 * clearPoint_cnt, clearPoint_index and score fields to reveal its text gradually. The other
 * members draw a store's per-generation popularity bars, pick guest description strings, clear
 * furniture new marks, record generations whose popularity first reaches 50 by queuing events
 * around a popup SubForm, and draw the settings window with its touch areas. frame_, select_,
 * p_data and apdat_ are the state these members share.
 */
namespace form
{
    using global::data;
    using game;
    using main;
    using bririlin.unity.ui;
    using System;
    using surface;
    using java.util;
    using bririlin.unity.util;
    using bririlin.unity.surface;
    

	/// <summary>
	/// 
    /// 通常フォーム
    /// 
    /// 作成する場合は引数や変数の受け渡しをすべてここで行えるようにすること
    /// 変数名・番号と格納する値の関係についてはコメント付与して外部からでも使いやすいものにしておこと
    /// フォーム内で引数・変数を増やさないこと（他のフォームの変数に影響するため）
    /// 
    /// 引数(int,int,int,object)
    /// []変数名{
    ///   利用先
    ///   値の説明
    ///   //場合によっては処理の流れも書く
    /// }
    /// 
    /// [p_data]{
    /// 店データをまとめたクラス
    /// }
    /// 
    /// [select_]{
    /// 選択している何か
    /// }
    /// 
    /// [frame_]{
    /// 表示更新した回数を保持する
    /// }
	/// 
	/// </summary>
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Runs one frame of the tally. The order is 0 (intro, waits for a key), 1 (show a
		/// category), 2, 3 (add its points, wait for a key), 5, and then back to 1 for the next
		/// category. After the sixth category it goes to 4 (new record) or straight to 6, and 6
		/// finishes and sets mode 7. No transition branch handles mode 7, so after mode 6 the
		/// screen's work is not repeated.
		/// </summary>
		public void Update_clearPoint()
		{
			// The modulo keeps the counter from overflowing: 2147483646 + 1 gives 2147483647 %
			// 2147483647 = 0, so it wraps to zero.
			this.frame_ = ((this.frame_ + 1) % 2147483647);
			// The counter climbs to the current mode's duration and then holds there until a
			// transition resets it to 0.
			if (this.clearPoint_cnt < SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode])
			{
				this.clearPoint_cnt++;
				// With debug commands enabled, holding key state 64 jumps the counter straight to
				// the end, so the animation is skipped and the end-of-mode work still runs.
				if (bririlin.common.cfg.Config.DEBUG_CMD && this.canvas_.CheckKeyState(64))
				{
					this.clearPoint_cnt = SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode];
				}
				// Equality holds only on the frame the counter reaches the end, because it stops
				// incrementing afterwards. So the points below are added exactly once per mode 3,
				// not on every frame spent waiting for the key.
				if (this.clearPoint_cnt == SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode])
				{
					// Column 1 of clear_point holds the points a category is worth, and column 0
					// holds the raw amount shown in mode 1. An index outside 0 to 5 adds nothing.
					if (this.clearPoint_mode == 3)
					{
						if (this.clearPoint_index == 0)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[0][1];
						}
						else if (this.clearPoint_index == 1)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[1][1];
						}
						else if (this.clearPoint_index == 2)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[2][1];
						}
						else if (this.clearPoint_index == 3)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[3][1];
						}
						else if (this.clearPoint_index == 4)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[4][1];
						}
						else if (this.clearPoint_index == 5)
						{
							this.clearPoint_score += (long)this.p_data.clear_point[5][1];
						}
					}
				}
			}
			// Transitions happen only after the mode's animation has finished. Modes 1, 2, 4 and 5
			// advance on their own, while modes 0 and 3 wait for a key pulse of 1048576.
			if (this.clearPoint_cnt >= SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode])
			{
				if (this.clearPoint_mode == 0)
				{
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.clearPoint_cnt = 0;
						this.clearPoint_mode = 1;
					}
				}
				else if (this.clearPoint_mode == 1)
				{
					this.clearPoint_cnt = 0;
					this.clearPoint_mode = 2;
				}
				else if (this.clearPoint_mode == 2)
				{
					this.clearPoint_cnt = 0;
					this.clearPoint_mode = 3;
				}
				else if (this.clearPoint_mode == 3)
				{
					// Confirming moves to the next category. While fewer than six are done, mode 5
					// shows a short bridge line before mode 1 again. After the sixth, the score
					// must be strictly above the high score to go to mode 4, so a tie counts as no
					// new record.
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.clearPoint_cnt = 0;
						this.clearPoint_index++;
						this.clearPoint_mode = 5;
						if (this.clearPoint_index < 6)
						{
							this.clearPoint_mode = 5;
						}
						else if (this.clearPoint_score > this.clearPoint_highScore)
						{
							this.clearPoint_mode = 4;
						}
						else
						{
							this.clearPoint_mode = 6;
						}
					}
				}
				else if (this.clearPoint_mode == 4)
				{
					this.clearPoint_cnt = 0;
					this.clearPoint_mode = 6;
				}
				else if (this.clearPoint_mode == 5)
				{
					this.clearPoint_cnt = 0;
					this.clearPoint_mode = 1;
				}
				else if (this.clearPoint_mode == 6)
				{
					// Closing step: pops the form, switches to BGM 1 and queues event 22, then
					// queues event 20 or 21 with the comma-separated score.
					this.formMan_.Pop();
					this.apdat_.PlayBgm(1);
					this.apdat_.ExecEvent(22, null, null);
					// The trophy rank goes into sysSave_.ints[10] by threshold: for example,
					// 80,000 gives 3, 100,000 gives 4 and 49,999 gives 1. The same rank then
					// indexes TROPHY_NAME for event 20, whose text is the score and the trophy
					// name joined by a tab.
					if (this.clearPoint_score > this.clearPoint_highScore)
					{
						if (this.clearPoint_score >= 100000L)
						{
							this.apdat_.sysSave_.ints[10] = 4;
						}
						else if (this.clearPoint_score >= 75000L)
						{
							this.apdat_.sysSave_.ints[10] = 3;
						}
						else if (this.clearPoint_score >= 50000L)
						{
							this.apdat_.sysSave_.ints[10] = 2;
						}
						else
						{
							this.apdat_.sysSave_.ints[10] = 1;
						}
						this.apdat_.ExecEvent(20, AppData.CommaSeparate(this.clearPoint_score) + "\t" + MyFormBase.LT(SubForm.TROPHY_NAME[this.apdat_.sysSave_.ints[10]]), null);
						// A new record stores the score in system save slot lngs[0] and copies
						// save_.strs[0] into sysSave_.strs[0] beside it.
						this.apdat_.sysSave_.lngs[0] = this.clearPoint_score;
						this.apdat_.sysSave_.strs[0] = this.apdat_.save_.strs[0];
					}
					else
					{
						this.apdat_.ExecEvent(21, AppData.CommaSeparate(this.clearPoint_score), null);
					}
					// Mode 7 has no transition branch, so the pop, events and save here run once.
					this.clearPoint_cnt = 0;
					this.clearPoint_mode = 7;
					// A failed system save is logged and told in a dialog above the events. The
					// form has already been popped and the events are already queued.
					try
					{
						this.apdat_.SaveSystem();
					}
					catch (Exception ex)
					{
						Log.Info(ex);
						this.Push(MakeDialog(MyFormBase.LT("セーブに失敗しました")));
					}
				}
			}
		}
		
		/// <summary>
		/// Draws the results window. Each mode's first text line appears once the counter reaches
		/// 15, and the second line appears halfway between 15 and the mode's duration: with a
		/// duration of 45, that is (45 + 15) / 2 = 30.
		/// </summary>
		public void Draw_clearPoint(bririlin.unity.ui.Graphics g)
		{
            Font font = g.GetFont(null);
			this.apdat_.DrawWindow(g, 222, 155, 0, "ｸﾘｱﾎﾟｲﾝﾄ発表");
			this.apdat_.DrawBox(g, 17, 81, 224, 177);
			int lineY = 105;
			g.DrawImage(this.apdat_.resCom_.img[130], 30, lineY);
			this.apdat_.DrawBox(g, 21, 97, 218, 149, -12);
			// In mode 4 the two sprites flash. Precedence makes the test (frame_ % 6) * 2 < 6, so
			// frames 0 to 2 of every 6 use sprite frame 4 and frames 3 to 5 use frame 3. Other
			// modes use fixed frames 0 and 1.
			if (this.clearPoint_mode == 4)
			{
				int frameAdd = 0;
				if (this.frame_ % 6 * 2 < 6)
				{
					frameAdd = 1;
				}
				this.apdat_.DrawSeb(g, 190, 181, this.apdat_.resCom_.seb[33], this.apdat_.resCom_.img[200], 3 + frameAdd);
				this.apdat_.DrawSeb(g, 51, 181, this.apdat_.resCom_.seb[62], this.apdat_.resCom_.img[199], 3 + frameAdd);
			}
			else
			{
				this.apdat_.DrawSeb(g, 190, 181, this.apdat_.resCom_.seb[33], this.apdat_.resCom_.img[200], 0);
				this.apdat_.DrawSeb(g, 51, 181, this.apdat_.resCom_.seb[62], this.apdat_.resCom_.img[199], 1);
			}
			if (this.clearPoint_mode == 0)
			{
				if (this.clearPoint_cnt >= 15)
				{
					lineY = 105;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("それではさっそく"), 120f, lineY, 2);
					if (this.clearPoint_cnt >= (SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] + 15) / 2)
					{
						lineY += 22;
						g.DrawString(MyFormBase.LT("ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。"), 120f, lineY, 2);
					}
				}
				// The prompt sprite blinks only once the intro has fully played: frame_ % 40 > 20
				// shows it on 19 of every 40 frames.
				if (this.clearPoint_cnt == SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] && this.frame_ % 40 > 20)
				{
					this.apdat_.DrawSeb(g, 213, 179, this.apdat_.resCom_.seb[29], this.apdat_.resCom_.img[43], 0);
				}
			}
			else if (this.clearPoint_mode == 1)
			{
				if (this.clearPoint_cnt >= 15)
				{
					lineY = 105;
					g.SetColor(SC_WINDOW_BLACK);
					// CPOINT_STR[index][0] is the category heading. Category 0 shows its raw
					// amount as yen. The others show the comma-separated amount plus the unit
					// CPOINT_STR[index][1], passed tab-joined to fill <0> and <1>.
					g.DrawString(PlayerData.CPOINT_STR[this.clearPoint_index][0], 120f, lineY, 2);
					if (this.clearPoint_cnt >= (SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] + 15) / 2)
					{
						lineY += 22;
						if (this.clearPoint_index == 0)
						{
							g.DrawString(MyFormBase.LT("<0>", MyFormBase.YEN("円", this.p_data.clear_point[this.clearPoint_index][0])), 120f, lineY, 2);
						}
						else
						{
							g.DrawString(MyFormBase.LT("<0><1>", AppData.CommaSeparate(this.p_data.clear_point[this.clearPoint_index][0]) + "\t" + MyFormBase.LT(PlayerData.CPOINT_STR[this.clearPoint_index][1])), 120f, lineY, 2);
						}
					}
				}
			}
			else if (this.clearPoint_mode == 2)
			{
				if (this.clearPoint_cnt >= 15)
				{
					lineY = 117;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("ｸﾘｱﾎﾟｲﾝﾄに…", 120f, lineY, 2);
				}
			}
			else if (this.clearPoint_mode == 3)
			{
				if (this.clearPoint_cnt >= 15)
				{
					// Shows the points being added in blue and the "点追加!!" suffix in black,
					// centered on x = 120 as one run with a 6-pixel gap. If the widths are 30 and
					// 50, the total is 86, so the number starts at 77 and the suffix at 77 + 36 =
					// 113.
					string pointText = string.Empty;
					if (this.clearPoint_index == 0)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[0][1]);
					}
					else if (this.clearPoint_index == 1)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[1][1]);
					}
					else if (this.clearPoint_index == 2)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[2][1]);
					}
					else if (this.clearPoint_index == 3)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[3][1]);
					}
					else if (this.clearPoint_index == 4)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[4][1]);
					}
					else if (this.clearPoint_index == 5)
					{
						pointText = AppData.CommaSeparate(this.p_data.clear_point[5][1]);
					}
					string addText = MyFormBase.LT("点追加!!");
					int textX = 120 - (font.StringWidth(pointText) + 6 + font.StringWidth(addText)) / 2;
					lineY = 117;
                    g.SetColor(SC_WINDOW_BLUE);
					g.DrawString(pointText, textX, lineY);
					textX += font.StringWidth(pointText) + 6;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(addText, textX, lineY);
				}
				// The same blinking prompt as the intro marks that mode 3 is waiting for a key to
				// go on.
				if (this.clearPoint_cnt == SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] && this.frame_ % 40 > 20)
				{
					this.apdat_.DrawSeb(g, 213, 179, this.apdat_.resCom_.seb[29], this.apdat_.resCom_.img[43], 0);
				}
			}
			else if (this.clearPoint_mode == 5)
			{
				if (this.clearPoint_cnt >= 15)
				{
					lineY = 117;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("つづきまして…", 120f, lineY, 2);
				}
			}
			else if (this.clearPoint_mode == 6)
			{
				if (this.clearPoint_cnt >= 15)
				{
					lineY = 105;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("ｸﾘｱﾎﾟｲﾝﾄの計算は", 120f, lineY, 2);
					if (this.clearPoint_cnt >= (SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] + 15) / 2)
					{
						lineY += 22;
						g.DrawString("以上となります。", 120f, lineY, 2);
					}
				}
				// The mode 6 prompt sits 12 pixels higher than the others, but Update_clearPoint
				// ends mode 6 on the same frame its counter reaches the end.
				if (this.clearPoint_cnt == SubForm.CLEARPOINT_ANIMETIME[this.clearPoint_mode] && this.frame_ % 40 > 20)
				{
					this.apdat_.DrawSeb(g, 213, 167, this.apdat_.resCom_.seb[29], this.apdat_.resCom_.img[43], 0);
				}
			}
			// The running score and the high score are drawn in every mode. English layout
			// left-aligns the score label at x 33 instead of right-aligning it at 93.
			lineY = 78;
			g.SetColor(SC_WINDOW_BLACK);
			if (!MyFormBase.En())
			{
				g.DrawString("現在ﾎﾟｲﾝﾄ:", 93f, lineY, 4);
			}
			else
			{
				g.DrawString("現在ﾎﾟｲﾝﾄ:", 33f, lineY, 1);
			}
			g.DrawString(MyFormBase.LT("<0>点", AppData.CommaSeparate(this.clearPoint_score)), 213f, lineY, 4);
			lineY = 192;
            g.SetColor(SC_WINDOW_BLUE);
			g.DrawString("ﾊｲｽｺｱ  :", 93f, lineY, 4);
			g.DrawString(MyFormBase.LT("<0>点", AppData.CommaSeparate(this.clearPoint_highScore)), 213f, lineY, 4);
		}

        /// <summary>
        /// Draws one store's popularity page: a heading with the store number, two clerk portraits,
        /// six generation rows with a two-part bar and total, and a two-item legend. The bar values
        /// come from the static Store.generation_eva table.
        /// </summary>
        public void Draw_storePopularBar(bririlin.unity.ui.Graphics g, int nowStore_index)
        {
            int ui;
            data.Store store;
            int x;
            int y;
            int baseY;
            store = this.p_data.now_store[nowStore_index];
            baseY = 64;
            g.SetColor(SC_WINDOW_BLACK);
            if (MyFormBase.Jp())
            {
                // The store number is shown 1-based and joined to the name by a tab to fill the
                // <0> and <1> placeholders.
                g.DrawString(MyFormBase.LT("<0>号店 <1>", (nowStore_index + 1) + "\t" + store.name_), 120f, baseY, 2);
            }
            else//i18n
            {
                MyFormBase.PushFontSize(g, 10);
                g.DrawString(MyFormBase.LT("<0>号店 <1>", (nowStore_index + 1) + "\t" + store.name_), 120f, baseY+1, 2);
                MyFormBase.BackFontSize(g);
            }
            // The two portraits are the clerks at positions subWin_topClerkId and
            // subWin_topClerkId + 1 in p_data.clerks. Those hold boxed ids into clerkData_, so the
            // list needs both entries from the top id onward.
            data.ClerkData clerkData = this.apdat_.clerkData_[((java.lang.JInteger)this.p_data.clerks.ElementAt(this.p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData clerkData2 = this.apdat_.clerkData_[((java.lang.JInteger)this.p_data.clerks.ElementAt(this.p_data.subWin_topClerkId + 1)).IntValue()];
            // The clip limits the portraits to a 20-pixel strip starting 5 pixels above the
            // heading, and PopClip removes it before the rows are drawn.
            g.ClipRect(0f, baseY - 5, 240f, 20f, true);
            if (MyFormBase.Jp())
            {
                game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, 42, baseY + 26, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, 198, baseY + 26, clerkData2.id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            else//i18n
            {
                game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, 36, baseY + 26, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                game.HumanManager.Draw_clerk(g, SubForm.tempDisp_human, 204, baseY + 26, clerkData2.id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
            }
            g.PopClip();
            baseY = 82;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("お客さんの人気", 120f, baseY, 2);
            baseY = 95;
            for (int i = 0; i < 6; i++)
            {
                y = baseY + 1 + i * 17;
                x = 22;
                this.apdat_.DrawSeb(g, x, y, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], i);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(221, 190, 195));
                g.DrawLine(x, y + 16, x + 194, y + 16, 1);
                x += 17;
                g.SetColor(SC_WINDOW_BLACK);
                if (MyFormBase.Jp())
                {
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                }
                else//i18n
                {
                    MyFormBase.PushFontSize(g, 10);
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                    MyFormBase.BackFontSize(g);
                }
                x += 41;
                Draw_heart(g, x, y + 1, 2, true);
                Draw_heart(g, x + 4, y + 1 + 7, 2, false);
                x += 14;
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(104, 23, 40));
                g.DrawRect(x, y + 5, 91, 5);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(46, 65, 46));
                g.FillRect(x + 1, y + 5 + 1, 90, 4);
                // Both values, on a 0 to 100 scale, become widths in the 90-pixel bar, and the
                // second part is trimmed so the two fit. If they come out as 54 and 45, the sum of
                // 99 exceeds 90, so the second part becomes 36.
                int firstBarW = GameUtil.RateConvert(data.Store.generation_eva[i][0], 0, 100, 0, 90, true);
                int secondBarW = GameUtil.RateConvert(data.Store.generation_eva[i][1], 0, 100, 0, 90, true);
                if (firstBarW + secondBarW > 90)
                {
                    secondBarW = 90 - firstBarW;
                }
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(170, 239, 170));
                g.FillRect(x + 1, y + 5 + 1, firstBarW, 4);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 154, 255));
                g.FillRect(x + 1 + firstBarW, y + 5 + 1, secondBarW, 4);
                x += 119;
                // The number is the raw sum of both values, not the trimmed bar widths.
                this.apdat_.DrawNumImage(g, 6, data.Store.generation_eva[i][0] + data.Store.generation_eva[i][1], x, y + 4, 0, 4);
            }
            x = 21;
            y = baseY;
            g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(221, 190, 195));
            g.DrawRect(x, y, 195, 102);
            g.DrawLine(x + 57, y, x + 57, y + 101, 1);
            // The Japanese legend uses two fixed 74-pixel boxes. The branch below sizes the boxes
            // to the text instead.
            if (MyFormBase.Jp())
            {
                x = 33;
                y = 202;
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2, true);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("地域人口", x + 22, y + 2);
                x = 134;
                y = 202;
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("店舗人気", x + 22, y + 2);
            }
            else//i18n
            {
                // Each box is 20 pixels for the heart plus the text width plus 4. The pair is
                // centered on x = 120 with a 12-pixel gap: widths of 60 and 70 give a half-total
                // of 71, so the left box starts at 49 and the right box at 191 - 70 = 121.
                int yofs_small = 2;
                MyFormBase.PushFontSize(g, 8);
                var lt1 = "地域人口";
                var lt2 = "店舗人気";
                var lt1w = 20 + g.GetFont(null).StringWidth(lt1) + 4;
                var lt2w = 20 + g.GetFont(null).StringWidth(lt2) + 4;
                var w1 = lt1w;
                var w2 = lt2w;
                var height=15;
                x = 120 - (lt1w + lt2w + 12) / 2;
                y = 202;
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, w1, height);
                g.FillRect(x + 1, y + 1, 18, height-1);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20, y + 1, w1-19, height-1);
                Draw_heart(g, x + 5, y + 4, 2, true);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(lt1, x + 22, y + 2+yofs_small);
                x = 120 + (lt1w + lt2w + 12) / 2 - lt2w;
                y = 202;
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, w2, height);
                g.FillRect(x + 1, y + 1, 18, height-1);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20, y + 1, w2-19, height-1);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(lt2, x + 22, y + 2+yofs_small);
                MyFormBase.BackFontSize(g);
            }
        }

        /// <summary>
        /// Returns a description keyed by the guest's strongest element and age group. The age
        /// group is generation_ / 2 capped at 2, so generation 3 gives 1 and generation 5 gives 2.
        /// Because the comparison is strict, the first maximum wins a tie, and index 0 is used when
        /// no element is above 0.
        /// </summary>
        private string GetGuestMessage(data.Guest guest)
        {
            int ageGroup = guest.generation_ / 2;
            if (ageGroup > 2)
            {
                ageGroup = 2;
            }
            int bestIndex = 0;
            int bestValue = 0;
            for (int i = 0; i < guest.w_element_.Length; i++)
            {
                if (bestValue < guest.w_element_[i])
                {
                    bestValue = guest.w_element_[i];
                    bestIndex = i;
                }
            }
            return SubForm.GUESTINFO_EVA_MEM[bestIndex][ageGroup];
        }

        private string GetGuestEatMem(data.Guest guest)
        {
            // Maps appetite from 0 to 100 onto the indices of GUESTINFO_EAT_MEM, so the last entry
            // matches the top of the range.
            int memIndex = GameUtil.RateConvert(guest.appetite_, 0, 100, 0, SubForm.GUESTINFO_EAT_MEM.Length - 1, true);
            return SubForm.GUESTINFO_EAT_MEM[memIndex];
        }

        private string GetGuestFriendMem(data.Guest guest)
        {
            // The same mapping as the eating text, using friend_ and GUESTINFO_FRIEND_MEM.
            int memIndex = GameUtil.RateConvert(guest.friend_, 0, 100, 0, SubForm.GUESTINFO_FRIEND_MEM.Length - 1, true);
            return SubForm.GUESTINFO_FRIEND_MEM[memIndex];
        }

        /// <summary>
        /// ary1 holds boxed furniture indices. Each one clears that furniture set's new_ flag, and
        /// entries of -1 are skipped.
        /// </summary>
        public void UpdateFSetNewMark()
        {
            for (int i = 0; i < this.ary1.Size(); i++)
            {
                int furnitureIndex = ((java.lang.JInteger)this.ary1.ElementAt(i)).IntValue();
                if (furnitureIndex != -1)
                {
                    this.apdat_.furnitureSet_[furnitureIndex].new_ = false;
                }
            }
        }

        /// <summary>
        /// Recomputes generation_eva for the current store and then looks for the first generation
        /// whose combined value is at least 50 and whose bit is not yet set in
        /// flg_storePopularOver50. The break means at most one generation is recorded per call, so
        /// a second generation that also qualifies waits for a later call.
        /// </summary>
        public void ChGenePopularOver50(bool older)
        {
            int nowStoreIndex = this.apdat_.GetNowStoreIndex();
            data.Store.SetPopularEvaFromSubForm(nowStoreIndex);
            for (int i = 0; i < 6; i++)
            {
                if (!bririlin.unity.util.BitUtil.Check(this.p_data.flg_storePopularOver50, 1 << i))
                {
                    if (data.Store.generation_eva[i][0] + data.Store.generation_eva[i][1] >= 50)
                    {
                        int popularFlags = this.p_data.flg_storePopularOver50;
                        int value = 1 << i;
                        this.p_data.flg_storePopularOver50 = bririlin.unity.util.BitUtil.On(popularFlags, value);
                        // Both branches queue event 188 with the raw generation name and event 189
                        // with the translated name around pushing a TYPE_STORE_POPULAR SubForm for
                        // the current store. older only decides which event comes before the push.
                        if (older)
                        {
                            this.apdat_.ExecEvent(188, (nowStoreIndex + 1) + "\t" + data.Generation.NAME[i], null);
                            SubForm subForm = new SubForm(TYPE_STORE_POPULAR);
                            subForm.nowStore_index = this.apdat_.GetNowStoreIndex();
                            this.apdat_.Push(subForm);
                            this.apdat_.ExecEvent(189, (nowStoreIndex + 1) + "\t" + MyFormBase.LT(data.Generation.NAME[i]), null);
                        }
                        else
                        {
                            this.apdat_.ExecEvent(189, (nowStoreIndex + 1) + "\t" + MyFormBase.LT(data.Generation.NAME[i]), null);
                            SubForm subForm2 = new SubForm(TYPE_STORE_POPULAR);
                            subForm2.nowStore_index = this.apdat_.GetNowStoreIndex();
                            this.apdat_.Push(subForm2);
                            this.apdat_.ExecEvent(188, (nowStoreIndex + 1) + "\t" + data.Generation.NAME[i], null);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the settings rows 24 pixels apart, highlighting the selected row's label and each
        /// row's current choice, and registers touch areas. A whole-row area tagged 131072 | i
        /// covers each row. The volume rows get adjust and drag areas, and the other rows get one
        /// area per choice that sends Tv of the row's value id with the choice. A help text for the
        /// selected row follows below the box.
        /// </summary>
        private void DrawConfig_jp(bririlin.unity.ui.Graphics g)
        {
            int[] box = this.DrawWindow(g, 210, 210, "設定", 4, 4, 39, 80, MyFormBase.WNDFLAG_BOX);
            int labelX = box[MyFormBase.WNDRET_BOX_LEFT] + 10;
            int y = box[MyFormBase.WNDRET_BOX_TOP] + 10;
            int ui;
            int valueLeft = labelX + 65;
            int valueRight = box[MyFormBase.WNDRET_BOX_RIGHT] - 15;
            for (int i = 0; i < SubForm.CONFIG_NAMES.Length; i++)
            {
                // Label highlight width per row. Outside Japanese the highlight below always uses
                // 56.
                int highlightW = 36;
                if (i == SubForm.CONFIG_BGM || i == SubForm.CONFIG_SE)
                {
                    highlightW = 54;
                }
                else if (i == SubForm.CONFIG_ORIENTATION)
                {
                    highlightW = 48;
                }
                else if (i == SubForm.CONFIG_REPORT)
                {
                    highlightW = 48;
                }
                if (this.select_ == i)
                {
                    g.SetColor(159, 189, 255);
                    if (MyFormBase.Jp())
                    {
                        g.FillRect(labelX - 1, y - 1, highlightW + 2, 14);
                    }
                    else
                    {
                        g.FillRect(labelX - 1, y - 1, 56, 14);
                    }
                }
                int labelRight = labelX + 30;
                surface.GameView.AddTouch(g, 6, -120, y - 6, 120 + labelRight, 24, 131072 | i);
                g.SetColor(30, 30, 30);
                g.DrawString(SubForm.CONFIG_NAMES[i], labelX, y);
                int touchValue = this.GetTouchValue(SubForm.CONFIG_VALUES[i], 0);
                if (SubForm.CONFIG_VALUE_REVERSE[i])
                {
                    touchValue = (touchValue + 1) % 2;
                }
                if (i == SubForm.CONFIG_BGM || i == SubForm.CONFIG_SE)
                {
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString(touchValue, valueLeft - 12, y, 4);
                    // The volume rows get tap areas on each side of the number and a drag area
                    // between them, from valueLeft + 25 to valueRight - 25.
                    surface.GameView.AddTouch(g, 21, labelRight, y - 6, valueLeft + 20 - labelRight, 24, 131072 | i, TouchOption.Create().ExtendValues(65552));
                    surface.GameView.AddTouch(g, 20, valueRight - 20, y - 6, 240, 24, 131072 | i, TouchOption.Create().ExtendValues(65554));
                    surface.GameView.AddTouch(g, 19, valueLeft + 25, y - 6, valueRight - valueLeft - 50, 24, SubForm.CONFIG_VALUES[i], TouchOption.Drag(g.GetOriginX() + valueLeft + 25, g.GetOriginY(), valueRight - valueLeft - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
                }
                else
                {
                    for (int j = 0; j < SubForm.CONFIG_VALUE_NAMES[i].Length; j++)
                    {
                        int[] evenlyDivisionArea = this.apdat_.GetEvenlyDivisionArea(valueLeft, valueRight, 2, j, 2);
                        bool isSelected = false;
                        if (i == SubForm.CONFIG_ORIENTATION)
                        {
                            // For orientation, a stored -1 selects the first choice and any other
                            // value selects the second. The second choice sends the current
                            // orientation from app_.GetOrientation.
                            if (j == 0 && touchValue == -1)
                            {
                                isSelected = true;
                            }
                            if (j == 1 && touchValue != -1)
                            {
                                isSelected = true;
                            }
                        }
                        else if (touchValue == j)
                        {
                            isSelected = true;
                        }
                        if (isSelected)
                        {
                            g.SetColor(159, 189, 255);
                            g.FillRect(evenlyDivisionArea[0] + (evenlyDivisionArea[1] - evenlyDivisionArea[0]) / 2 - 26 - 1, y - 1, 54, 14);
                        }
                        g.SetColor(30, 30, 30);
                        if (i == SubForm.CONFIG_SPEED && j == 0 && this.apdat_.sysSave_.ints[9] == 0)
                        {
                            g.SetColor(128, 128, 128);
                        }
                        if (GameDefines.ADMOB_ENABLE && i == SubForm.CONFIG_ORIENTATION && j == 0)
                        {
                            g.SetColor(128, 128, 128);
                        }
                        g.DrawString(SubForm.CONFIG_VALUE_NAMES[i][j], evenlyDivisionArea[0] + (evenlyDivisionArea[1] - evenlyDivisionArea[0]) / 2, y, 2);
                        // While sysSave_.ints[9] is 0, the first speed choice is drawn grey and
                        // gets no touch area, so it cannot be picked. The orientation choice
                        // greyed under ADMOB_ENABLE still gets its touch area.
                        if (i != SubForm.CONFIG_SPEED || j != 0 || this.apdat_.sysSave_.ints[9] != 0)
                        {
                            int optionValue;
                            if (i == SubForm.CONFIG_ORIENTATION)
                            {
                                if (j == 0)
                                {
                                    optionValue = -1;
                                }
                                else
                                {
                                    optionValue = app_.GetOrientation();
                                }
                            }
                            else
                            {
                                optionValue = j;
                                if (SubForm.CONFIG_VALUE_REVERSE[i])
                                {
                                    optionValue = (optionValue + 1) % 2;
                                }
                            }
                            // The first choice's area runs from the label's right edge to 2 pixels
                            // past its own slot, and the second runs from 2 pixels before its slot
                            // to the screen edge. Together they cover the row to the right of the
                            // label.
                            if (j == 0)
                            {
                                surface.GameView.AddTouch(g, 6, labelRight, y - 6, evenlyDivisionArea[1] + 2 - labelRight, 24, SubForm.Tv(SubForm.CONFIG_VALUES[i], optionValue), TouchOption.Create().ExtendValues(131072 | i));
                            }
                            else
                            {
                                surface.GameView.AddTouch(g, 6, evenlyDivisionArea[0] - 2, y - 6, 240, 24, SubForm.Tv(SubForm.CONFIG_VALUES[i], optionValue), TouchOption.Create().ExtendValues(131072 | i));
                            }
                        }
                    }
                }
                y += 24;
            }
            // The help text below the box follows select_. Rows without a case here show no help.
            y = GetBoxFooterY(box[MyFormBase.WNDRET_BOX_BOTTOM]);
            if (this.select_ == SubForm.CONFIG_REPORT)
            {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(MyFormBase.LT("ONにすると夜中に収支報告の"), box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                g.DrawString(MyFormBase.LT("表示がされます"), box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18, 17);
            }
            else if (this.select_ == SubForm.CONFIG_QUALITY)
            {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("速度優先にすると一部の演出や", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                g.DrawString("表示が削除されます", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18, 17);
            }
            else if (this.select_ == SubForm.CONFIG_SPEED)
            {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲームの動作速度を変更します", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 0, 0));
                g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18);
            }
            else if (this.select_ == SubForm.CONFIG_BGM || this.select_ == SubForm.CONFIG_SE)
            {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲーム中のボリュームを", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                g.DrawString("設定します", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18, 17);
            }
            else if (this.select_ == SubForm.CONFIG_ORIENTATION)
            {
                if (GameDefines.ADMOB_ENABLE)
                {
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 0, 0));
                    g.DrawString("横画面モードは", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                    g.DrawString("正式版でご利用頂けます!!", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18, 17);
                }
                else
                {
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString("本体の向きに合わせて", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y, 17);
                    g.DrawString("画面を回転するか設定します", box[MyFormBase.WNDRET_BOX_LEFT] + 15, y + 18, 17);
                }
            }
        }
    }
}
