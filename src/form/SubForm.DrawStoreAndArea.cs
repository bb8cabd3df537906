/*
 * Draws the body of the sub-window that matches the current type_. Each branch draws a frame,
 * boxes, labels and sprites through apdat_ and the Graphics object, and registers touch regions
 * with surface.GameView.AddTouch. Shared state drives the layout: select_, scrollValue_, page_,
 * frame_, the entries in ary1 and the data held by p_data. Jp() picks either the Japanese or the
 * other-language offsets and font sizes, and each PushFontSize is paired with a BackFontSize. Any
 * type not handled here goes to _draw2_2.
 */
namespace form
{
	using System.IO;
	using java.lang;
	using java.util;
	using data;
	using game;
	using bririlin.unity.surface;
	using bririlin.unity.ui;

	/// <summary>
	/// SubForm
	/// </summary>
	public partial class SubForm : MyFormBase
	{

		/// <summary>
		/// 各種サブウインドウの描画
		/// ※メインのサブウインドウ
		/// </summary>
		private void _draw2_1(Graphics g)
		{
			// a, b, c, d and f are scratch coordinates that every branch overwrites before it
			// reads them.
			int a = 0, b = 0, c = 0, d = 0, f;
			// The current font is read once, so the salary and guest branches can measure label
			// widths with it.
			var f2 = g.GetFont(null);
			// In table change, ary1 holds boxed furniture-set indices, and -1 stands for the
			// put-away entry. select_ picks the entry shown in the left panes.
			if (this.type_ == TYPE_TABLE_CHANGE)
			{
				/* テーブル入れ替え */
				this.apdat_.DrawWindow(g, 216, 200, 0, "ﾃｰﾌﾞﾙ入れ替え");
				a = 46;
				b = 74;
				this.apdat_.DrawBox(g, 18, 41, 115, 124);
				this.apdat_.DrawBox(g, 18, 125, 115, 201);
				this.apdat_.DrawBox(g, 118, 41, 218, 201);
				// The map node at setMath_index of the current store is passed to
				// Draw_furnitureSet, so the preview is drawn for that spot.
				var setmath = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()].setmath_node[this.setMath_index];
				// The selected entry is unboxed, so select_ has to be a valid position in ary1.
				int idx = ((JInteger)this.ary1.ElementAt(this.select_)).IntValue();
				FurnitureSet fs = null;
				// fs stays null for the put-away entry. The price then shows zero, and the
				// preview, rank and popularity parts are skipped.
				if (idx != -1)
				{
					fs = this.apdat_.furnitureSet_[idx];
				}
				//値段
				a = 114;
				b = 217;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("値段", a, b);
				if (fs != null)
				{
					// The price turns red only when save_.lngs[0] is below the cost. For example,
					// 5000 against a cost of 8000 is red, and equal amounts stay black.
					if (this.apdat_.save_.lngs[0] >= fs.cost_)
					{
						g.SetColor(SC_WINDOW_BLACK);
					}
					else
					{
						g.SetColor(SC_WINDOW_RED);
					}
					g.DrawString(YEN("円", fs.cost_), a + 101, b, 4);
				}
				else
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(YEN("円", 0), a + 101, b, 4);
				}
				if (fs != null)
				{
					a = 80;
					b = 68;
					// Clipping keeps the preview inside the 81x53 area at (25,57). The PopClip
					// that follows restores the clip for the rest of the drawing.
					g.ClipRect(25, 57, 81, 53, true);
					this.Draw_furnitureSet(g, a, b, fs, setmath);
					g.PopClip();
					int dx1 = 30;
					int dx2 = 20;
					// The touch area is larger than the preview. With dx1=30 and dx2=20 it starts
					// at (10,47) and is 111 wide and 93 tall, which includes 20 extra pixels below
					// the preview.
					surface.GameView.AddTouch(g, 4, (25 - dx1 / 2), (57 - dx2 / 2), (81 + dx1), (53 + dx2 + 20), 20);

					//＋所持数
					d = fs.haveNum_;
					string str = JString.ValueOf(d);
					c = a + 27;
					f = b + 36;
					// Only the Japanese layout draws the extra image after the count. The other
					// layout moves the icon 13 pixels left and the number 2 pixels right.
					if (Jp() == true)
					{
						//Japan
						g.DrawImage(this.apdat_.resCom_.img[92], c - 44, f + 3);
						this.apdat_.DrawNumImage(g, 13, d, c - 4, f + 5, 0, 4);
						g.DrawImage(this.apdat_.resCom_.img[118], c - 2, f + 6, 29, 0, 6, 8);
					}
					else
					{
						//Other
						g.DrawImage(this.apdat_.resCom_.img[92], c - 44 - 13, f + 3);
						this.apdat_.DrawNumImage(g, 13, d, c - 4 + 2, f + 5, 0, 4);
					}

					//購入
					if (d == 0)
					{
						// With a=80 and b=68, the band is 93x17 at (20,57), so it lies across the
						// top of the preview.
						g.SetColor(Graphics.GetColorOfRGB(35, 7, 247, 128));
						g.FillRect(a - 60, b + 5 - 16, 93, 17);
						g.SetColor(Graphics.GetColorOfRGB(254, 229, 219));
						if (Jp() == true)
						{
							//Japan
							g.DrawString("タッチで購入", a - 60 + 9, b + 7 - 16);
						}
						else
						{
							//Other
							g.DrawString("タッチで購入", a - 60 + 9 + 36, b + 7 - 16, 2);
						}
					}

					//ランク
					a = 23;
					// The rank label and stars go below the preview. The other layout shrinks the
					// font to 10 and restores it right after.
					b = 120;
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp() == true)
					{
						//Japan
						g.DrawString("ﾗﾝｸ", a, b);
						this.Draw_star(g, a + 22, b - 1, fs.rank_, 13);
					}
					else
					{
						//Other
						PushFontSize(g, 10);
						g.DrawString("ﾗﾝｸ", a - 2, b + 1);
						this.Draw_star(g, a + 22 + 2, b - 1, fs.rank_, 13);
						BackFontSize(g);
					}
				}

				//人気
				if (fs != null)
				{
					a = 56;
					b = 141;
					g.SetColor(SC_WINDOW_BLUE);
					if (Jp() == true)
					{
						//Japan
						g.DrawString("人気", a, b);
					}
					else
					{
						//Other
						g.DrawString("人気", a + 12, b, 2);
					}
					// Up to three generation slots are read, and a slot holding -1 is skipped.
					// Rows are placed by slot index, not by how many have been drawn, so a skipped
					// slot leaves a blank 17-pixel row. The rows sit at y 156, 173 and 190.
					var generations = FurnitureSet.GetGenerationAry(fs);
					for (var i = 0; i < 3; i++)
					{
						if (generations[i] == -1)
						{
							continue;
						}
						c = a - 38;
						d = b + 15 + 17 * i;

						//4:世代
						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawLine(c + 1, d, c + 94, d, 1);
						g.DrawLine(c + 1, d + 17, c + 94, d + 17, 1);
						g.DrawLine(a + 21, d, a + 21, d + 17 - 1, 1);
						this.apdat_.DrawSeb(g, c + 3, d + 1, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], generations[i]);
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp() == true)
						{
							//Japan
							g.DrawString(data.Generation.NAME[generations[i]], (c + 3 + 17), (d + 3));
						}
						else
						{
							//Other
							PushFontSize(g, 10);
							g.DrawString(data.Generation.NAME[generations[i]], (c + 3 + 17), (d + 3 + 1));
							BackFontSize(g);
						}
						// The hearts come from fs.popular_, indexed by the generation id rather
						// than by the slot.
						Draw_heart(g, (c + 3 + 59), (d + 5), fs.popular_[generations[i]]);
					}

				}

				//スクロール
				this.apdat_.DrawVerticalScroll2(g, 220, 54, 4, 159, this.scrollValue_, this.ary1.Size() - 1, 9);

				a = 131;
				b = 65;
				// Only the rows from scrollValue_ to scrollValue_+8 are drawn, 16 pixels apart;
				// later rows fall through the continue. For example, with scrollValue_=3 the entry
				// i=5 lands at y=65+32=97.
				for (var i = this.scrollValue_; i < this.ary1.Size(); i++)
				{
					var add = i - this.scrollValue_;
					if ((add < 0) || (add >= 9))
					{
						continue;
					}
					f = b + (16 * add);
					if (i == this.select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(a - 7, f - 3, 89, 17);
					}
					// The touch code ORs the row index i into the low bits under a tag in the high
					// bits, so the handler can recover which row was touched.
					surface.GameView.AddTouch(g, 11, a - 7, f - 3, 89, 17, 0x00020000 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					g.SetColor(SC_WINDOW_BLACK);
					int fsIdx = ((JInteger)this.ary1.ElementAt(i)).IntValue();
					// An index of -1 is the put-away entry and is drawn as text instead of a set
					// name.
					if (fsIdx == -1)
					{
						//しまう
						if (Jp() == true)
						{
							//Japan
							g.DrawString("倉庫にしまう", a, f);
						}
						else
						{
							//Other
							PushFontSize(g, 10);
							g.DrawString("倉庫にしまう", a, f + 1);
							BackFontSize(g);
						}
					}
					else
					{
						var fs2 = this.apdat_.furnitureSet_[fsIdx];
						if (Jp() == true)
						{
							//Japan
							g.DrawString(fs2.name_, a, f);
						}
						else
						{
							//Other
							PushFontSize(g, 10);
							g.DrawString(fs2.name_, a, f + 1);
							BackFontSize(g);
						}

						//new
						if (fs2.new_ == true)
						{
							g.DrawImage(this.apdat_.resCom_.img[91], a + 61, f);
						}
					}
					//項目
					if (i == this.select_)
					{
						// The seb[30] sprite is the cursor and marks the selected row at its right
						// edge. Every branch uses it the same way.
						this.apdat_.resCom_.seb[30].Draw(g, a + 87, f + 5, this.apdat_.resCom_.img, -1);
					}
				}
			}
			else if ((this.type_ == TYPE_STORE_START) ||
				(this.type_ == TYPE_AREA_START) ||
				(this.type_ == TYPE_TVNEWS))
			{
			}
			else if ((this.type_ == TYPE_AREA_INFO) ||
				(this.type_ == TYPE_AREA_INFO_FROM_M))
			{
				/* 支店状況詳細情報(メイン,ﾒﾆｭｰ) */
				p_data.Area_draw(g, this);
			}
			else if (this.type_ == TYPE_PAYSALARY)
			{
				/* 給料 */
				this.apdat_.DrawWindow(g, 222, 159, 0, "給料");
				a = 46;
				this.apdat_.DrawBox(g, 20, 82, 220, 150);

				g.DrawImage(this.apdat_.resCom_.img[41], 191, 160);

				a = 206;
				b = 190;
				this.apdat_.DrawSeb(g, a, b, this.apdat_.resCom_.seb[33], this.apdat_.resCom_.img[200], 0);
				b = 75;
				g.SetColor(SC_WINDOW_BLACK);
				// The year shown is save_.ints[1] plus one, so a stored 0 reads as year 1.
				g.DrawString(LT("<0>年目 給料支払い", (long)this.apdat_.save_.ints[1] + 1), 120, b , 2);
				a = 26;
				b = 100;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("今期は総額", a, b, 1);
				// value1_ is the total shown for this period.
				g.DrawString(YEN("円", (long)this.value1_), 120, b + 22, 2);
				g.DrawString("を支払いました。", 214, b + 43, 4);

				b = 172;
				var str1 = "了解";
				var str2 = "詳細";
				
				// The highlight is the selected label's width plus 12, centred on x=120, with rows
				// 23 pixels apart. For example, a 24-pixel label gives w=36 and a rectangle
				// starting at x=102.
				int w = 0;
				if (this.select_ == 0)
				{
					w = f2.StringWidth(str1) + 12;
				}
				else
				{
					w = f2.StringWidth(str2) + 12;
				}

				g.SetColor(SC_WINDOW_SELECT);
				g.FillRect(120 - w / 2, b - 2 + 23 * this.select_, w, 16);
				this.apdat_.resCom_.seb[30].Draw(g, 120 + w / 2 + 12, b - 2 + 8 + 23 * this.select_, this.apdat_.resCom_.img, -1);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(str1, 120, b, 2);
				g.DrawString(str2, 120, b + 23, 2);

				var dx = 60;
				var dy = 40;
				for (var i = 0; i < 2; i++)
				{

					// The touch areas use a fixed 36-pixel core at x=102, padded by dx and dy.
					// Each row's area is therefore 96 wide and 56 tall, starting at x=72.
					surface.GameView.AddTouch(g, 10, 102 - dx / 2, b - 2 + 23 * i - dy / 2, 36 + dx, (16 + dy), 0x00020000 | i);
				}
			}
			else if (this.type_ == TYPE_PAYSALARY_LIST)
			{
				/* 給料一覧 */
				this.apdat_.DrawWindow(g, 222, 159, 0, "給料");
				a = 46;
				this.apdat_.DrawBox(g, 20, 82, 220, 150);
			}
			else if (this.type_ == TYPE_FOODSEARCH_PLACE)
			{
				/* 食材を探す */
				this.apdat_.DrawWindow(g, 222, 187, 0, "食材を探す");
				this.apdat_.DrawBox(g, 15, 64, 224, 195);

				// page_ 1 gives focus to the top row, which shows the town and clerks; page_ 0
				// gives focus to the list.
				b = 61;
				if (this.page_ == 1)
				{
					g.SetColor(SC_WINDOW_SELECT);
					g.FillRect(72, b - 2, 96, 16);
					this.apdat_.resCom_.seb[30].Draw(g, 172, b + 6, this.apdat_.resCom_.img, -1);
				}
				g.SetColor(SC_WINDOW_BLACK);

				bool ui;
				// The loop finds the store in now_store whose id_ equals the selected place's
				// town_. It counts that store's kitchen and hall slots that are not -1 and keeps
				// the store's index in j1 for the icon. If no store matches, both values stay 0.
				var fs = (FoodSeach)this.ary1.ElementAt(this.select_);
				var i1 = 0;
				var j1 = 0;
				for (var i = 0; i < this.p_data.now_store.Length; i++)
				{
					if (this.p_data.now_store[i] == null)
					{
						continue;
					}
					if (this.p_data.now_store[i].id_ != fs.town_)
					{
						continue;
					}
					var ms = this.p_data.now_store[i];
					for (var j = 0; j < ms.clerk_kitchen.Length; j++)
					{
						if (ms.clerk_kitchen[j] != -1)
						{
							i1++;
						}
					}
					for (var j = 0; j < ms.clerk_hall.Length; j++)
					{
						if (ms.clerk_hall[j] != -1)
						{
							i1++;
						}
					}
					j1 = i;
					break;
				}
				g.DrawString(LT("", (long)i1), 96, b);
				this.apdat_.DrawSeb(g, 74, b - 3, this.apdat_.resCom_.seb[55], this.apdat_.resCom_.img[70], j1);

				// Two clerks are drawn, taken from p_data.clerks at subWin_topClerkId and the
				// position after it, so the list must have both. The clip limits them to a
				// 20-pixel strip.
				var clerk1 = this.apdat_.clerkData_[((JInteger)this.p_data.clerks.ElementAt(this.p_data.subWin_topClerkId)).IntValue()];
				var clerk2 = this.apdat_.clerkData_[((JInteger)this.p_data.clerks.ElementAt(this.p_data.subWin_topClerkId + 1)).IntValue()];
				g.ClipRect(0, b - 5, 240, 20, true);
				HumanManager.Draw_clerk(g, tempDisp_human, 42, (b + 24), clerk1.id_, 13, 1, clerk1.jobInfo_, false, clerk1.job_);
				HumanManager.Draw_clerk(g, tempDisp_human, 198, (b + 24), clerk2.id_, 13, 2, clerk2.jobInfo_, false, clerk2.job_);
				g.PopClip();

				/* 探す画面 */
				a = 43;
				b = 79;
				g.SetColor(SC_WINDOW_BLUE);
				if (Jp() == true)
				{
					g.DrawString("場所", a, b);
				}
				else
				{
					g.DrawString("場所", a + 12, b, 2);
				}
				g.DrawString("費用", a + 82, b, 2);
				g.DrawString("お宝", a + 147, b, 2);

				a = 20;
				b = 96;
				int dy, i2;
				// At most seven rows are drawn, starting at scrollValue_, each 16 pixels below the
				// last. The loop stops at the eighth row.
				for (var i = 0; i < this.ary1.Size(); i++)
				{
					i2 = (i - this.scrollValue_);
					if (i2 < 0)
					{
						continue;
					}
					if (i2 >= 7)
					{
						break;
					}
					fs = (FoodSeach)this.ary1.ElementAt(i);

					f = b + i2 * 16;
					if ((this.select_ == i) && (this.page_ == 0))
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(a - 3, f - 3, 205, 16);
					}
					// Touch areas are registered for every visible row, whatever the value of
					// page_. Only the highlight depends on the list having focus.
					surface.GameView.AddTouch(g, 11, a - 3, f - 3, 205, 16, 0x00020000 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp() == true)
					{
						//Japan
						g.DrawString(fs.name_, a, f);
					}
					else
					{
						//Other
						PushFontSize(g, 9);
						g.DrawString(fs.name_, a, f + 1);
						BackFontSize(g);
					}

					// The cost is divided by 10000 with integer division before it is drawn, so
					// 125000 is shown as 12.
					if (Jp() == true)
					{
						//Japan
						this.apdat_.DrawNumImageComma(g, 6, fs.cost_ / 10000, a + 113, f + 1, 0, 1, 4);
						this.apdat_.resCom_.seb[6].DrawFrame(g, a + 113 + 2, f + 1, apdat_.resCom_.img, 13, -1);
					}
					else
					{
						this.apdat_.DrawMoneyK_en(g, 6, fs.cost_ / 10000, a + 113 + 16, f + 1, 0, 0, 4, true);
					}

					this.Draw_treasure(g, a + 142, f - 2, fs);

					g.DrawImage(this.apdat_.resCom_.img[52], a + 140, f + 9, 0, 0, 52, 3);
					// A meter length of -1 is treated as a full meter. The value is then scaled
					// from 0..conquestMeterMax_ to the 0..50 range used as the width of the filled
					// bar.
					var i3 = fs.GetMeterLength();
					if (i3 == -1)
					{
						i3 = fs.conquestMeterMax_;
					}
					var i4 = GameUtil.RateConvert(i3, 0, fs.conquestMeterMax_, 0, 50, true);
					g.DrawImage(this.apdat_.resCom_.img[52], (a + 140 + 1), (f + 9 + 1), 1, 3, i4, 1);
				}
				g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
				g.DrawLine(17, 92, 221, 92, 1);
				g.DrawLine(94, 78, 94, 204, 1);
				g.DrawLine(157, 78, 157, 204, 1);
				//スクロール
				this.apdat_.DrawVerticalScroll2(g, 225, 76, 4, 132, this.scrollValue_, this.ary1.Size() - 1, 7);
				// The cursor is drawn only when the selected row is on screen and the list has
				// focus.
				i2 = this.select_ - this.scrollValue_;
				if ((i2 >= 0) && (i2 < 7) && (this.page_ == 0))
				{
					f = b + i2 * 16;
					this.apdat_.resCom_.seb[30].Draw(g, a + 202, f + 5, this.apdat_.resCom_.img, -1);
				}
				b = 211;
				g.SetColor(SC_WINDOW_BLUE);
				// The hint at the bottom depends on page_: either start the search or check the
				// list.
				if (this.page_ == 0)
				{
					g.DrawString("タッチで出発します", 120, b, 2);
				}
				else
				{
					g.DrawString("タッチでリストの確認", 120, b, 2);
				}

			}
			else if (this.type_ == TYPE_FOODSEARCH_MAIN)
			{
				/* 散策中 */
				this.apdat_.DrawWindow(g, 222, 170, 0, "食材を探す");
				// selectFs_index picks which place in apdat_.fs_ is being searched.
				var fs = this.apdat_.fs_[this.p_data.selectFs_index];
				b = 67;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp() == true)
				{
					//Japan
					g.DrawString(fs.name_, 27, b);
				}
				else
				{
					//Other
					PushFontSize(g, 11);
					g.DrawString(fs.name_, 27, b);
					BackFontSize(g);
				}

				g.SetColor(SC_WINDOW_BLACK);
				this.apdat_.DrawBox(g, 15, 69, 130, 150);
				g.SetColor(Graphics.GetColorOfRGB(165, 133, 136));
				g.DrawString("合計", 58, 87);
				a = 27;
				b = 105;
				//食材
				if (this.p_data.getFsItem_now[0] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawImage(this.apdat_.resCom_.img[111], a, b, 0, 0, 16, 16);
					g.DrawString("食材", a + 16 + 2, (b + 2));
					g.DrawString(LT("<0>個", this.p_data.getFsItem_now[0]), a + 82, (b + 2), 4);
				}
				b += 16;
				if (this.p_data.getFsItem_now[1] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawImage(this.apdat_.resCom_.img[112], a, b, 0, 0, 16, 16);
					g.DrawString("ﾒﾆｭｰ", a + 16 + 2, (b + 2));
					g.DrawString(LT("<0>個", this.p_data.getFsItem_now[1]), a + 82, (b + 2), 4);
				}
				b += 19;
				if (this.p_data.getFsItem_now[2] > 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("お金", a - 7, b);
					g.DrawString(YEN("円", this.p_data.getFsItem_now[2]), a + 98, b, 4);
				}
				a = 137;
				b = 83;
				// Background ids below 3 use image 85+id, and other ids use 227+id; for example,
				// id 3 uses image 230.
				if (fs.backImgId_ < 3)
				{
					g.DrawImage(this.apdat_.resCom_.img[85 + fs.backImgId_], (a + 1), (b + 1));
				}
				else
				{
					g.DrawImage(this.apdat_.resCom_.img[227 + fs.backImgId_], (a + 1), (b + 1));
				}
				g.SetColor(Graphics.GetColorOfRGB(202, 169, 138));
				g.DrawRect(a, b, 81, 76);

				this.p_data.Draw_fs(g);
				this.apdat_.DrawBox(g, 15, 152, 224, 202);
				b = 174;
				// Message lines whose fs_strCnt is negative are hidden. The rest are centred on
				// x=120, 16 pixels apart starting at y=174.
				for (var i = 0; i < this.p_data.fs_str.Length; i++)
				{
					if (this.p_data.fs_strCnt[i] < 0)
					{
						continue;
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp() == true)
					{
						//Japan
						g.DrawString2(this.p_data.fs_str[i], 120, b + 16 * i, 2);
					}
					else
					{
						//Other
						PushFontSize(g, 11);
						g.DrawString2(this.p_data.fs_str[i], 120, b + 16 * i, 2);
						BackFontSize(g);
					}
				}
				// When fs_end is 2, the end message is written on the first message line. The
				// prompt sprite blinks, showing for 30 of every 50 frames.
				if (this.p_data.fs_end == 2)
				{
					g.DrawString("散策が終了しました。", 120, b, 2);
				}
				if ((this.p_data.fs_end == 2) && ((this.frame_ % 50) < 30))
				{
					this.apdat_.DrawSeb(g, 213, 205, this.apdat_.resCom_.seb[29], this.apdat_.resCom_.img[43], 0);
				}
				this.apdat_.DrawEffectSubWin(g);
				surface.GameView.AddTouch(2, TouchOption.Create(2));
			}
			else if (this.type_ == TYPE_FOODSEARCH_LIST)
			{
			}
			else if (this.type_ == TYPE_MASKCLERK)
			{
			}
			else if (this.type_ == TYPE_STORE_INFO)
			{
			}
			else if (this.type_ == TYPE_GUEST_INFOALL)
			{
				/* 客層一覧(ﾒﾆｭｰ) */
				this.apdat_.DrawWindow(g, 216, 168, 0, LT("客層一覧 <0>/<1>", (this.page_ + 1) + "\t" + 6));
				this.apdat_.DrawBox(g, 19, 71, 221, 202);

				// page_ picks the generation whose guests are listed, one generation per page.
				var generation = this.apdat_.generation_[this.page_];
				var str1 = "世代";
				// w is the width of the header group: an 18-pixel icon, the name, 4 pixels of gap
				// and the label. The other layout centres this group on x=120.
				var w = 18 + f2.StringWidth(generation.name_) + 4 + f2.StringWidth(str1);
				b = 69;
				if (this.select_ == MENUSET_TOPINDEX)
				{
					g.SetColor(SC_WINDOW_SELECT);
					if (Jp() == true)
					{
						//Japan
						g.FillRect(74, b - 3, 92, 16);
					}
					else
					{
						//Other
						g.FillRect(120 - (w + 10) / 2, b - 3, w + 10, 16);
					}
				}
				// The header row's touch code carries 99 in its low bits, which keeps it apart
				// from the guest cells 0 to 7.
				surface.GameView.AddTouch(g, 11, 64, b - 3, (127), 16, 0x00020000 | 99);
				if (Jp() == true)
				{
					//Japan
					surface.GameView.AddTouch(g, 32, (49 - ((this.frame_ % 20) / 5)), b + 4, this.apdat_.resCom_.seb[28], 3, 0x000D0000 | (this.page_ - 1 + 6) % 6, TouchOption.Create().Margin(50, 30, 30, 30));
					surface.GameView.AddTouch(g, 32, (188 + ((this.frame_ % 20) / 5)), b + 4, this.apdat_.resCom_.seb[28], 0, 0x000D0000 | (this.page_ + 1 + 6) % 6, TouchOption.Create().Margin(30, 50, 30, 30));
				}
				else
				{
					//Other
					surface.GameView.AddTouch(g, 32, (39 - ((this.frame_ % 20) / 5)), b + 4, this.apdat_.resCom_.seb[28], 3, 0x000D0000 | (this.page_ - 1 + 6) % 6, TouchOption.Create().Margin(50, 30, 30, 30));
					surface.GameView.AddTouch(g, 32, (198 + ((this.frame_ % 20) / 5)), b + 4, this.apdat_.resCom_.seb[28], 0, 0x000D0000 | (this.page_ + 1 + 6) % 6, TouchOption.Create().Margin(30, 50, 30, 30));
				}

				if (Jp() == true)
				{
					//Japan
					this.apdat_.DrawSeb(g, 78, b - 3, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], generation.id_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(generation.name_, 96, b);
					g.DrawString("世代", 138, b);
				}
				else
				{
					//Other
					this.apdat_.DrawSeb(g, 120 - w / 2, b - 3, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], generation.id_);
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(generation.name_, 120 - w / 2 + 18, b);
					g.DrawString(str1, 120 + w / 2, b, 4);
				}
				a = 23;
				b = 87;
				// Eight guests fill two columns of four. i/4 picks the column, 97 pixels apart,
				// and i%4 picks the row, 31 pixels apart. For example, i=5 is drawn at (120,118).
				// The guest entry is 8*generation.id_+i.
				for (var i = 0; i < 8; i++)
				{
					c = a + 97 * (i / 4);
					d = b + 31 * (i % 4);
					var id = this.apdat_.guest_[8 * generation.id_ + i];
					g.SetColor(Graphics.GetColorOfRGB(255, 191, 80));
					g.FillRect(c, d, 23, 30);
					g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
					g.DrawRect(c - 1, d - 1, 96, 31);

					if (i < 4)
					{
						surface.GameView.AddTouch(g, 11, c - 10, d, 117, 30, 0x00020000 | i);
					}
					else
					{
						surface.GameView.AddTouch(g, 11, (c + 80), d, 117, 30, 0x00020000 | i);
					}
					// A guest whose state_ is 0 gets placeholder image 72 in place of its figure,
					// name and score.
					if (id.state_ == 0)
					{
						g.DrawImage(this.apdat_.resCom_.img[72], c + 5, d + 10);
					}
					else
					{
						HumanManager.Draw_human(g, tempDisp_human, c + 12, d + 29, id.id_, 0, 1, false, null, 0);
						if (Jp() == true)
						{
							//Japan
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(id.name_, c + 60, d + 2, 2);
							// A high score of 0 is shown as grey no-score text in place of a
							// number.
							if (id.storeEva_highScore == 0)
							{
								g.SetColor(SC_WINDOW_GRAY);
								g.DrawString("得点なし", c + 60, d + 2 + 14, 2);
							}
							else
							{
								this.apdat_.DrawNumImage(g, 11, id.storeEva_highScore, c + 72, d + 19, 0, 4);
								this.apdat_.DrawSeb(g, c + 72, d + 19, this.apdat_.resCom_.seb[11], this.apdat_.resCom_.img[18], 13);
							}
						}
						else
						{
							//Other
							var f4 = 1;
							PushFontSize(g, 9);
							g.SetColor(SC_WINDOW_BLACK);
							g.DrawString(id.name_, c + 60, d + 2 + f4, 2);
							BackFontSize(g);
							if (id.storeEva_highScore == 0)
							{
								PushFontSize(g, 10);
								g.SetColor(SC_WINDOW_GRAY);
								g.DrawString("得点なし", c + 60, d + 2 + 14 + f4, 2);
								BackFontSize(g);
							}
							else
							{
								this.apdat_.DrawNumImage(g, 11, id.storeEva_highScore, c + 72 - 1, d + 19 - 1, 0, 4);
								this.apdat_.DrawSeb(g, c + 72, (d + 19), this.apdat_.resCom_.seb[11], this.apdat_.resCom_.img[18], 13);
							}
						}

					}
				}

				//項目
				if (this.select_ == MENUSET_TOPINDEX)
				{
					if (Jp() == true)
					{
						//Japan
						this.apdat_.resCom_.seb[30].Draw(g, 172, 75, this.apdat_.resCom_.img, -1);
					}
					else
					{
						//Other
						this.apdat_.resCom_.seb[30].Draw(g, 120 + (w + 10) / 2 + 6, 75, this.apdat_.resCom_.img, -1);
					}
				}
				else
				{
					// The cursor for a guest cell uses the same grid maths, shifted to the cell's
					// right edge.
					c = a + 97 * (this.select_ / 4) + 94;
					d = b + 31 * (this.select_ % 4) + 14;
					this.apdat_.resCom_.seb[30].Draw(g, c, d, this.apdat_.resCom_.img, -1);
				}
			}
			else if (this.type_ == TYPE_SETLAYOUT)
			{
				/* レイアウト設定 */
				this.apdat_.DrawWindow(g, 216, 208, 0, "ﾚｲｱｳﾄ設定");

				// Each of the three categories gets a 56-pixel row. ary1 holds one Vector of
				// Layout per category, and p_data.reform_index holds the current choice in each.
				var category = new string[]{ "床", "ﾚｼﾞ", "壁" };
				Vector vec;
				Layout lay;
				int i1, i2, i3;
				int[] generations;
				for (var i = 0; i < 3; i++)
				{
					c = 20;
					d = 35 + 56 * i;
					this.apdat_.DrawBox(g, c, (d), c + 86, (d + 55));
					this.apdat_.DrawBox(g, c + 88, (d), c + 88 + 112, (d + 55));

					g.SetColor(Graphics.GetColorOfRGB(255, 190, 127));
					g.FillRect(c + 3, d + 15, 80, 49);

					vec = (Vector)this.ary1.ElementAt(i);
					int idx = this.p_data.reform_index[i];
					lay = (Layout)vec.ElementAt(this.p_data.reform_index[i]);
					g.ClipRect((c + 3) + 1, d + 15 + 1, 78, 47, true);
					if (i == 0)
					{
						a = 32;
						b = 62;
						// Chip images are indexed as a base plus 100*category_; for example, a
						// floor with category_ 2 uses image 203.
						int j = 3 + 100 * lay.category_;
						this.apdat_.DrawSeb(g, a, b, this.apdat_.resChangeMapChip_.seb[0], this.apdat_.resChangeMapChip_.img[j], 0);
					}
					else if (i == 1)
					{
						a = 22;
						b = 129;
						i1 = 37 + 100 * lay.category_;
						i2 = 38 + 100 * lay.category_;
						this.apdat_.DrawSeb(g, a, b, this.apdat_.resChangeMapChip_.seb[13], this.apdat_.resChangeMapChip_.img[i2], 0);
						this.apdat_.DrawSeb(g, a + 30, b + 15, this.apdat_.resChangeMapChip_.seb[12], this.apdat_.resChangeMapChip_.img[i1], 0);
					}
					else if (i == 2)
					{
						a = 7;
						b = 190;
						i1 = 35 + 100 * lay.category_;
						i2 = 36 + 100 * lay.category_;
						this.apdat_.DrawSeb(g, a, b, this.apdat_.resChangeMapChip_.seb[10], this.apdat_.resChangeMapChip_.img[i1], 0);
						this.apdat_.DrawSeb(g, a + 30, b + 15, this.apdat_.resChangeMapChip_.seb[11], this.apdat_.resChangeMapChip_.img[i2], 0);
					}
					g.PopClip();

					// The position counter, such as 2/5, is shown only on the focused row.
					if (this.page_ == i)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(((idx + 1) + "/" + vec.Size()), (c + 83), (d + 16), 4);
					}

					var x = c + 92;
					var y = d + 16;
					g.SetColor(SC_WINDOW_BLUE);
					c = x;
					d = (y + 1);
					// The category label is drawn only in the Japanese layout.
					if (Jp() == true)
					{
						//Japan
						g.DrawString(category[i], c, d);
					}
					if (i == this.page_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(c + 26 + 2, (d - 2), 57, 14);
					}
					surface.GameView.AddTouch(g, 27, c + 26 + 2 - 5, d - 2 - 5, 67, 24, 0x000D0000 | i, TouchOption.Create(2));
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp() == true)
					{
						//Japan
						g.DrawString(lay.name_, c + 57, d, 2);
					}
					else
					{
						//Other
						PushFontSize(g, 11);
						g.DrawString(lay.name_, c + 57, d, 2);
						BackFontSize(g);
					}
					//世代
					generations = Layout.GetGenerationAry(lay);
					c = x + 5;
					for (i3 = 0; i3 < 2; i3++)
					{
						if (generations[i3] == -1)
						{
							continue;
						}
						d = (y + 13 + 17 * i3);
						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawLine(c, d, c + 94, d, 1);
						this.apdat_.DrawSeb(g, c + 1, d + 1, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], generations[i3]);
						g.SetColor(SC_WINDOW_BLACK);
						if (Jp() == true)
						{
							//Japan
							g.DrawString(Generation.NAME[generations[i3]], (c + 18), (d + 3));
						}
						else
						{
							//Other
							PushFontSize(g, 10);
							g.DrawString(Generation.NAME[generations[i3]], (c + 18), (d + 3 + 1));
							BackFontSize(g);
						}

						Draw_heart(g, c + 59, d + 5, lay.popular_[generations[i3]]);
						g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
						g.DrawRect(c, d, 94, 17);
						g.DrawLine(c + 57, d, c + 57, d + 17 - 1, 1);

					}

					c = x;
					d = y;

					// The left and right arrows carry 100+i*10 and the next number in their low
					// bits. For example, the third row (i=2) uses 120 and 121.
					surface.GameView.AddTouch(g, 30, 132, (d + 4) + 1, this.apdat_.resCom_.seb[28], 3, 0x00120000 | (100 + i * 10), TouchOption.Create().Margin(50, 5, 30, 30));
					surface.GameView.AddTouch(g, 30, 200, (d + 4) + 1, this.apdat_.resCom_.seb[28], 0, 0x00120000 | (100 + i * 10 + 1), TouchOption.Create().Margin(5, 50, 30, 30));
					//項目
					if (i == this.page_)
					{
						this.apdat_.resCom_.seb[30].Draw(g, c + 107, d + 6, this.apdat_.resCom_.img, -1);
					}
				}
				// The total adds up the cost_ of the current choice in all three categories, and
				// it turns red when it is above save_.lngs[0].
				i2 = 0;
				for (i1 = 0; i1 < 3; i1++)
				{
					vec = (Vector)this.ary1.ElementAt(i1);
					var i4 = this.p_data.reform_index[i1];
					lay = (Layout)vec.ElementAt(i4);
					i2 += lay.cost_;
				}
				a = 21;
				b = 219;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("合計", a, b);
				if (this.apdat_.save_.lngs[0] >= i2)
				{
					g.SetColor(SC_WINDOW_BLACK);
				}
				else
				{
					g.SetColor(SC_WINDOW_RED);
				}
				g.DrawString(YEN("円", i2), a + 120, b, 4);

				a = 154;
				b = 216;
				g.SetColor(Graphics.GetColorOfRGB(208, 213, 190));
				g.FillRect(a, b, 66, 18);
				// page_ 3 means the confirm button has focus. It is highlighted and gets the
				// cursor.
				if (this.page_ != 3)
				{
					g.SetColor(Graphics.GetColorOfRGB(247, 250, 237));
				}
				else
				{
					g.SetColor(SC_WINDOW_SELECT);
				}
				g.FillRect(a + 1, (b + 1), 63, 15);
				var n = 66;
				var opt = TouchOption.Create(18);
				opt.Margin(10, 10, 10, 10);
				surface.GameView.AddTouch(g, 10, a, b, n, 18, 0x000D0000 | 3, opt);
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp() == true)
				{
					//Japan
					g.DrawString("決定", (a + 22), b + 3);
				}
				else
				{
					//Other
					g.DrawString("決定", (a + 34 - 2), (b + 3), 2);
				}
				if (this.page_ == 3)
				{
					this.apdat_.resCom_.seb[30].Draw(g, (a + 22 + 40 + 2), (b + 3 - 3 + 9), this.apdat_.resCom_.img, -1);
				}
			}
			else
			{
				// Every type not handled above is drawn by _draw2_2.
				_draw2_2(g);
			}

		}
	}

}
