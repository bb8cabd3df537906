/*
 * Draws the sub-window graphs (an animated eight-axis radar chart, monthly income bars and an
 * income/expense report) and fills the clerk lists these windows page through.
 * SetClerkJobOfferList buckets clerks by flag bits in clerk_r and appends picks to ary2.
 * SetClerkWindowData then rebuilds ary1 for the clerk at page2_, taken from ary2,
 * clerk_r-independent stock, or apdat_.clerkData_ depending on the window type. The two draw
 * methods for stores read p_data income tables, indexed by store (three slots), month (12) and
 * income/payout column, with apdat_.save_.ints[2] as the current month.
 */
using System;
using UnityEngine;
using main;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using game;
using java.lang;
using java.util;
using data;

using Graphics = bririlin.unity.ui.Graphics;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Uses MENUGRAPH_POINTPOS[8] as the centre and entries 0..7 as the tips of eight axes. It
		/// draws light spokes, then the darker octagon rim, then the axis labels, then the value
		/// polygon. param1 and param2 need at least eight entries.
		/// </summary>
		public void DrawGraph_menuElement(Graphics g, int ox, int oy, int[] param1, int[] param2, int frame)
		{
			int stroke = 1;
			int x1, y1, x2, y2;
			g.SetColor(Graphics.GetColorOfRGB(214, 214, 214));
			for (int i=0; i < 8; i++){
				x1 = ox + MENUGRAPH_POINTPOS[8][0];
				y1 = oy + MENUGRAPH_POINTPOS[8][1];
				x2 = ox + MENUGRAPH_POINTPOS[i][0];
				y2 = oy + MENUGRAPH_POINTPOS[i][1];
				g.DrawLine(x1, y1, x2, y2, stroke);
			}
			g.SetColor(Graphics.GetColorOfRGB(160, 160, 160));
			for (int i=0; i < 8; i++){
				x1 = ox + MENUGRAPH_POINTPOS[i][0];
				y1 = oy + MENUGRAPH_POINTPOS[i][1];
				// (i+1)%8 links tip 7 back to tip 0 so the rim closes.
				x2 = ox + MENUGRAPH_POINTPOS[(i+1)%8][0];
				y2 = oy + MENUGRAPH_POINTPOS[(i+1)%8][1];
				g.DrawLine(x1, y1, x2, y2, stroke);
			}
			for (int i=0; i < 8; i++){
				x1 = ox + MENUGRAPH_RECTPOS[i][0];
				y1 = oy + MENUGRAPH_RECTPOS[i][1];
				apdat_.DrawSeb(g, x1, y1, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], i+8);
			}
			for (int k=0; k < 8; k++){
				int vx, vy;
				// frame, on a 0..25 scale, chooses between the start value param1[k] and the end
				// value param2[k]. The chart therefore moves from one data set to the other as
				// frame advances.
				vx = GameUtil.RateConvert(frame, 0, 25, param1[k], param2[k]);
				vy = GameUtil.RateConvert(frame, 0, 25, param1[(k+1)%8], param2[(k+1)%8]);
				// The value, on a 0..100 scale, places the point on the spoke between the centre
				// and the tip of axis k. Each segment joins axis k to axis k+1; for k=7 that is
				// axis 0.
				x1 = ox + GameUtil.RateConvert(vx, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[k][0]);
				y1 = oy + GameUtil.RateConvert(vx, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[k][1]);
				x2 = ox + GameUtil.RateConvert(vy, 0, 100, MENUGRAPH_POINTPOS[8][0], MENUGRAPH_POINTPOS[(k+1)%8][0]);
				y2 = oy + GameUtil.RateConvert(vy, 0, 100, MENUGRAPH_POINTPOS[8][1], MENUGRAPH_POINTPOS[(k+1)%8][1]);
				// Draws each segment five times. The offsets in MENUGRAPH_OFF add up as the loop
				// runs, so i=4 draws at OFF[3] and i=1 at OFF[3]+OFF[2]+OFF[1]+OFF[0]. i=0 adds
				// nothing and draws the dark red line over the last pale pass.
				for (int i=4; i >= 0; i--){
					if (i > 0){
		    	   	   	    x1 += MENUGRAPH_OFF[i-1][0]; y1 += MENUGRAPH_OFF[i-1][1];
		    	   	   	    x2 += MENUGRAPH_OFF[i-1][0]; y2 += MENUGRAPH_OFF[i-1][1];
					}
					if (i == 0){
						g.SetColor(Graphics.GetColorOfRGB(199, 0, 46));
					} else {
			    	   	g.SetColor(Graphics.GetColorOfRGB(255, 128, 100));
					}
					g.DrawLine(x1, y1, x2, y2, stroke);
				}
			}
		}

		/// <summary>
		/// ary1 is replaced on every call, so each early return leaves it empty. Its contents are
		/// {jobIndex, level} pairs for each job level above zero. For example, job_lv_ {0,3,0,1}
		/// gives [{1,3},{3,1}]. A type_ matching no branch leaves cd null.
		/// </summary>
		private void SetClerkWindowData(int type_)
		{
			ary1 = new Vector();
			ClerkData cd = null;
			if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL){
				if (type_ == TYPE_CLERK_INFO){
					cd = (ClerkData)ary2.ElementAt(page2_);
				} else {
					cd = apdat_.clerkData_[clerkData_index];
				}
			} else if (type_ == TYPE_CLERK_SELECT){
				// With no stocked clerks there is nothing to page through, so the window is popped
				// and event 45 runs instead.
				if (p_data.clerks_stock.Size() == 0){
					formMan_.Pop();
					apdat_.ExecEvent(45, null, null); return;
				}
				// clerks_stock holds boxed indexes into apdat_.clerkData_, not ClerkData objects.
				int index = ((JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
				cd = apdat_.clerkData_[index];
			} else if (type_ == TYPE_CLERK_JOBOFFER){
				cd = (ClerkData)ary2.ElementAt(page2_);
			}
			if (cd == null) return;
			for (int i=0; i < cd.job_lv_.Length; i++){
				if (cd.job_lv_[i] > 0){
					ary1.AddElement(new int[] { i, cd.job_lv_[i] });
				}
			}
		}

		/// <summary>
		/// Puts each clerk into the bucket clerk_r[j] of the first j whose flag bit 1&lt;&lt;(2+j)
		/// is set. It then makes three weighted draws, each of which appends at most one clerk to
		/// ary2. ary2 is not cleared here, so entries from earlier calls stay.
		/// </summary>
		public void SetClerkJobOfferList()
		{
			// Buckets are created on first use and emptied afterwards, so repeated calls do not
			// pile up clerks.
			for (int i=0; i < clerk_r.Length; i++){
				if (clerk_r[i] == null){
					clerk_r[i] = new Vector();
				}
				if (clerk_r[i].Size() > 0){
					clerk_r[i].RemoveAllElements();
				}
			}
			for (int i=0; i < apdat_.clerkData_.Length; i++){
				// Clerks with state_ 1 are left out of every bucket. Clerks whose flag has none of
				// the checked bits set are also left out.
				if (apdat_.clerkData_[i].state_ == 1) continue;
				for (int j=0; j < clerk_r.Length; j++){
					if (BitUtil.Check(apdat_.clerkData_[i].flag_, 1 << (2+j))){
						clerk_r[j].AddElement(apdat_.clerkData_[i]);
						break;
					}
				}
			}
			// These are cumulative thresholds. With r=70, 70 is not below 60 but is below 85, so
			// index becomes 1 and the search starts at bucket 1.
			int[] ratio = { 60, 85, 95, 99, 100 };
			for (int i=0; i < 3; i++){
				int r = GameUtil.Random(ratio[ratio.Length-1]);
				int index = 0;
				for (index=0; index < ratio.Length; index++){
					if (r < ratio[index]){ break; }
				}
				// Walks the buckets once, starting at index and wrapping with the modulo. Empty
				// buckets are skipped. If the random clerk picked from a bucket is already in
				// ary2, the walk moves on to the next bucket without retrying. A draw can
				// therefore add nothing.
				for (int j=0; j < clerk_r.Length; j++){
					int k = (j+index)%clerk_r.Length;
					if (clerk_r[k].Size() == 0) continue;
					ClerkData cd = (ClerkData)clerk_r[k].ElementAt(GameUtil.Random(clerk_r[k].Size()));
					if (ary2.IndexOf(cd) != -1) continue;
					ary2.AddElement(cd);
					break;
				}
			}
		}

		/// <summary>
		/// nowStore_index -1 shows all stores, with stacked bars and per-store legends. Any other
		/// value shows that store alone, with separate strips for positive and negative months.
		/// Both paths need p_data.clerks to hold entries at subWin_topClerkId and
		/// subWin_topClerkId+1.
		/// </summary>
		public void Draw_storeIncomeGraph(Graphics g, int nowStore_index)
		{
			g.SetColor(Graphics.GetColorOfRGB(129, 187, 189));
			g.DrawRect(40, 86, 161, 62);
			g.SetColor(Graphics.GetColorOfRGB(205, 232, 232));
			g.DrawRect(41, 87, 159, 60);
			g.DrawRect(42, 135, 158, 12);
			g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
			g.DrawLine(18, 154, 222, 154, 1);
			g.DrawImage(apdat_.resCom_.img[46], 43, 136, 5, 39, 157, 10);
			int x, y;
			if (nowStore_index == -1){
				y = 64;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp()){
					g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y, 2);
				} else {
					PushFontSize(g, 10);
					g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y+1, 2);
					BackFontSize(g);
				}
				ClerkData cd0 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
				ClerkData cd1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId+1)).IntValue()];
				if (Jp()){
					// The clip keeps the two clerk figures inside the header strip from y-5 to
					// y+15.
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 42, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 198, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				} else {
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 36, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 204, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				}

				// SetStoreIncomeGraph fills storeIncome, storeIncome_min and storeIncome_max, and
				// the bar heights below depend on it. It must run before the month loop.
				p_data.SetStoreIncomeGraph(nowStore_index);
				x = 57; y = 136;
				// fix is the low end of the 0..48 height range the magnitudes are mapped into. It
				// becomes 2 when storeIncome_min is nonzero.
				int fix = 0;
				if (p_data.storeIncome_min != 0) fix = 2;
				for(int i=0; i < 12; i++){
					int x0 = x + i*12;
					int y0 = y;
					for (int j=0; j < p_data.now_store.Length; j++){
						if (p_data.now_store[j] == null) continue;
						int srcX = 0;
						// srcX picks each store's colour strip in img[65]. It is 0, 18 or 27 for
						// en-US and 0, 37 or 46 otherwise. The legend below uses the same choice
						// so colours match.
						if (bririlin.unity.util.Language.GetLanguageCode() == "en-US"){
							if (j == 1){ srcX = 18; }
							else if (j == 2){ srcX = 27; }
						} else {
							if (j == 1){ srcX = 37; }
							else if (j == 2){ srcX = 46; }
						}
						int v = GameUtil.RateConvert(Math.Abs(p_data.storeIncome[j][i]), p_data.storeIncome_min, p_data.storeIncome_max, fix, 48, false);
						if (v <= 0) continue;
						// Bars are drawn at most 26 rows at a time. For v=40, rows y0-26..y0 are
						// drawn first, then 14 more rows from y0-40.
						if (v > 26){
						g.DrawImage(apdat_.resCom_.img[65], x0, y0-26, srcX, 0, 9, 26);
						g.DrawImage(apdat_.resCom_.img[65], x0, y0-26-(v-26), srcX, 0, 9, v-26);
						} else {
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-v, srcX, 0, 9, v);
						}
						// Raising y0 stacks the next store's segment on top of this one within the
						// same month.
						y0 -= v;
					}
				}
				// The yearly total adds all three store slots over twelve months, with no null
				// check on now_store.
				int amount = 0;
				for (int j=0; j < 3; j++){
					for (int i=0; i < 12; i++){
						amount += p_data.player_income[j][0][i][0];
					}
				}

				int restAmount = 0;
				for (int j=0; j < 3; j++){
					// ints[2] is the current month index into the 12-month tables.
					restAmount += p_data.player_income[j][0][apdat_.save_.ints[2]][0];
				}

				y = 163;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("年間売上", 29, y);
				g.DrawString("月間売上", 29, y+16);
				g.DrawString(YEN("円", (long)amount), 234-27, y, 4);
				g.DrawString(YEN("円", (long)restAmount), 234-27, y+16, 4);

				for (int j=0; j < 3; j++){
					if (p_data.now_store[j] == null) continue;
					// Legend boxes are 66 pixels apart, one per existing store.
					x = 25 + j*66; y = 201;
					g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
					g.DrawRect(x, y, 58, 15);
					int srcX = 0;
					if (bririlin.unity.util.Language.GetLanguageCode() == "en-US"){
						if (j == 1){ srcX = 18; }
						else if (j == 2){ srcX = 27; }
					} else {
						if (j == 1){ srcX = 37; }
						else if (j == 2){ srcX = 46; }
					}
					if (bririlin.unity.util.Language.GetLanguageCode() == "en-US"){
						g.DrawImage(apdat_.resCom_.img[65], x+6-1, y+3, srcX, 0, 9, 9);
					} else {
						g.DrawImage(apdat_.resCom_.img[65], x+6, y+3, srcX, 0, 9, 9);
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (Jp()){
						g.DrawString(LT("<0>号店", j+1), x+6+8+6, y+2+0);
					} else {
						PushFontSize(g, 9);
						g.DrawString(LT("<0>号店", j+1), x+6+8+6-2, y+2+1);
						BackFontSize(g);
					}
				}
			} else {
				data.Store wnow_store = p_data.now_store[nowStore_index];
				y = 64;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp()){
					g.DrawString(LT("<0>号店 <1>", (nowStore_index+1) + "\t" + wnow_store.name_), 120, y, 2);
				} else {
					PushFontSize(g, 10);
					g.DrawString(LT("<0>号店 <1>", (nowStore_index+1) + "\t" + wnow_store.name_), 120, y+1, 2);
					BackFontSize(g);
				}
				ClerkData cd0 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
				ClerkData cd1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId+1)).IntValue()];
				if (Jp()){
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 42, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 198, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				} else {
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 36, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 204, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				}

				p_data.SetStoreIncomeGraph(nowStore_index);
				x = 57; y = 136;
				int fix = 0;
				if (p_data.storeIncome_min != 0) fix = 2;
				for(int i=0; i < 12; i++){
					int x0 = x + i*12;
					int y0 = y;
					int v = GameUtil.RateConvert(Math.Abs(p_data.storeIncome[nowStore_index][i]), p_data.storeIncome_min, p_data.storeIncome_max, fix, 48);
					// Negative months use the strip at srcX 9. Their height comes from the
					// magnitude, so the bar still grows upward.
					if (p_data.storeIncome[nowStore_index][i] >= 0){
						if (v > 26){
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-26, 0, 0, 9, 26);
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-26-(v-26), 0, 0, 9, v-26);
						} else {
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-v, 0, 0, 9, v);
						}
					} else {
						if (v > 26){
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-26, 9, 0, 9, 26);
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-26-(v-26), 9, 0, 9, v-26);
						} else {
							g.DrawImage(apdat_.resCom_.img[65], x0, y0-v, 9, 0, 9, v);
						}
					}
				}
				int amount = 0;
				for (int i=0; i < 12; i++){
					amount += p_data.player_income[nowStore_index][0][i][0];
				}
				y = 163;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("年間売上", 29, y);
				g.DrawString("月間売上", 29, y+16);
				g.DrawString(YEN("円", (long)amount), 234-27, y, 4);
				g.DrawString(YEN("円", (long)p_data.player_income[nowStore_index][0][apdat_.save_.ints[2]][0]), 234-27, y+16, 4);
				y = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString(LT("タッチで<0>号店へ移動", nowStore_index+1), 120, y, 2);
			}
		}

		/// <summary>
		/// select_ 2 shows the current month; any other value shows twelve-month sums. The yearly
		/// label appears only for 3. Figures are shown in units of 10000 using integer division, so
		/// 123456 is shown as 12.
		/// </summary>
		public void Draw_storeReport(Graphics g)
		{
			int y = 64;
			g.SetColor(SC_WINDOW_BLACK);
			if (Jp()){
				g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y, 2);
			} else {
				PushFontSize(g, 10);
				g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120, y+1, 2);
				BackFontSize(g);
			}
			{
				ClerkData cd0 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
				ClerkData cd1 = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId+1)).IntValue()];
				if (Jp()){
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 42, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 198, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				} else {
					g.ClipRect(0, y-5, 240, 20);
					HumanManager.Draw_clerk(g, tempDisp_human, 36, y+26, cd0.id_, 13, 1, cd0.jobInfo_, false, cd0.job_);
					HumanManager.Draw_clerk(g, tempDisp_human, 204, y+26, cd1.id_, 13, 2, cd1.jobInfo_, false, cd1.job_);
					g.PopClip();
				}
			}

			y = 85;
			g.SetColor(SC_WINDOW_BLACK);
			if (Jp()){
				if (select_ == 2){
			        g.DrawString("月間", 29, y);
				} else if (select_ == 3){
			        g.DrawString("年間", 29, y);
				}
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString("収入", 98, y);
				g.DrawString("支出", 174, y);
			} else {
				int GAP_Y_2 = 1;
				PushFontSize(g, 10);
				if (select_ == 2){
			        g.DrawString("月間", 29, y+GAP_Y_2);
				} else if (select_ == 3){
			        g.DrawString("年間", 29, y+GAP_Y_2);
				}
				g.SetColor(SC_WINDOW_GRAY);
				g.DrawString("収入", 98, y+GAP_Y_2);
				g.DrawString("支出", 174, y+GAP_Y_2);
				BackFontSize(g);
			}
			y = 101;
			// Row 1 comes from per-store player_income. The other rows come from player_report[i].
			// The last row shows the running totals, so it must stay last.
			string[] strs = {"建設費", "店舗", "店員", "投資", "その他", "合計"};
			int income = 0, payout = 0;
			g.SetColor(Graphics.GetColorOfRGB(200, 200, 245));
			for (int i=0; i < strs.Length; i++){
				g.DrawLine(24, y+i*16-2, 216, y+i*16-2, 1);
			}
			if (select_ == 2){
				PushFontSize(g, 10);
				int offy = 0;
				if (En()) offy = 1;
				for (int i=0; i < strs.Length; i++){
			        // income and payout have collected every earlier row by the time this row is
			        // drawn.
			        if (i == strs.Length-1){
						g.SetColor(SC_WINDOW_BLUE);
			        	g.DrawString(strs[i], 29, y+i*16+offy);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(YEN("万", (long)(income/10000)), 156-18, y+i*16+offy, 4);
						g.SetColor(SC_WINDOW_RED);
						g.DrawString(YEN("万", (long)(payout/10000)), 234-14, y+i*16+offy, 4);
			        } else {
						g.SetColor(SC_WINDOW_BLACK);
			        	g.DrawString(strs[i], 29, y+i*16+offy);
			        	if (i == 1){
			        		// storedata
			        		int incomeSum0 = 0, payoutSum0 = 0;
			        		// Only existing stores are counted here, unlike the yearly total in
			        		// Draw_storeIncomeGraph.
			        		for (int j=0; j < p_data.now_store.Length; j++){
			        			if (p_data.now_store[j] == null) continue;
				        		incomeSum0 += p_data.player_income[j][0][apdat_.save_.ints[2]][0];
				        		payoutSum0 +=  p_data.player_income[j][0][apdat_.save_.ints[2]][1];
			        		}
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(YEN("万", (long)(incomeSum0/10000)), 156-18, y+i*16+offy, 4);
							income += incomeSum0;
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(YEN("万", (long)(payoutSum0/10000)), 234-14, y+i*16+offy, 4);
							payout += payoutSum0;
			        	} else {
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(YEN("万", (long)((p_data.player_report[i][0][apdat_.save_.ints[2]][0])/10000)), 156-18, y+i*16+offy, 4);
							income += p_data.player_report[i][0][apdat_.save_.ints[2]][0];
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(YEN("万", (long)(p_data.player_report[i][0][apdat_.save_.ints[2]][1]/10000)), 234-14, y+i*16+offy, 4);
							payout += p_data.player_report[i][0][apdat_.save_.ints[2]][1];
			        	}
			        }
				}
				BackFontSize(g);
				y = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("来客数", 48, y);
				int restCometSum = 0;
				// Visitors are counted for the current month at existing stores only.
				for (int i=0; i < 3; i++){
	        		if (p_data.now_store[i] == null) continue;
	        		restCometSum += p_data.player_restComeNum[i][apdat_.save_.ints[2]];
				}
				g.DrawString(LT("<0>人", AppData.CommaSeparate(restCometSum)), 194, y, 4);
			} else {
				int offy = 0;
				if (En()) offy = 1;
				PushFontSize(g, 10);
				for (int i=0; i < strs.Length; i++){
			        if (i == strs.Length-1){
						g.SetColor(SC_WINDOW_BLUE);
			        	g.DrawString(strs[i], 29, y+i*16+offy);
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(YEN("万", (long)(income/10000)), 156-18, y+i*16+offy, 4);
						g.SetColor(SC_WINDOW_RED);
						g.DrawString(YEN("万", (long)(payout/10000)), 234-14, y+i*16+offy, 4);
			        } else {
						// sum is reset between the income and payout columns so each column stands
						// alone.
						int sum = 0;
						g.SetColor(SC_WINDOW_BLACK);
			        	g.DrawString(strs[i], 29, y+i*16+offy);
			        	if (i == 1){
			        		// storedata
			        		int incomeSum0 = 0, payoutSum0 = 0;
			        		for (int j=0; j < p_data.now_store.Length; j++){
			        			if (p_data.now_store[j] == null) continue;
			        			for (int k=0; k < 12; k++){
					        		incomeSum0 += p_data.player_income[j][0][k][0];
					        		payoutSum0 +=  p_data.player_income[j][0][k][1];
			        			}
			        		}
							g.SetColor(SC_WINDOW_BLUE);
							g.DrawString(YEN("万", (long)(incomeSum0/10000)), 156-18, y+i*16+offy, 4);
							income += incomeSum0;
							g.SetColor(SC_WINDOW_RED);
							g.DrawString(YEN("万", (long)(payoutSum0/10000)), 234-14, y+i*16+offy, 4);
							payout += payoutSum0;
			        	} else {
							g.SetColor(SC_WINDOW_BLUE);
							for (int j=0; j < 12; j++){
								sum += p_data.player_report[i][0][j][0];
							}
							g.DrawString(YEN("万", (long)(sum/10000)), 156-18, y+i*16+offy, 4);
							income += sum;
							sum = 0;
							g.SetColor(SC_WINDOW_RED);
							for (int j=0; j < 12; j++){
								sum += p_data.player_report[i][0][j][1];
							}
							g.DrawString(YEN("万", (long)(sum/10000)), 234-14, y+i*16+offy, 4);
							payout += sum;
			        	}
			        }
				}
				BackFontSize(g);
				y = 203;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("来客数", 48, y);
				int restCometSum = 0;
				for (int i=0; i < 3; i++){
	        		if (p_data.now_store[i] == null) continue;
	        		// The yearly view adds all twelve months of visitors for each existing store.
	        		for (int j=0; j < 12; j++){
						restCometSum += p_data.player_restComeNum[i][j];
	        		}
				}
				g.DrawString(LT("<0>人", AppData.CommaSeparate(restCometSum)), 194, y, 4);
			}
		}
	}
}
