/*
 * Draws one frame of a sub-window, choosing what to draw from type_. The branches cover menu
 * strengthening, ingredient and chef selection, the store menu grid, management plans, the
 * picture-book pages, the video reward and table info. Every branch reads shared form state:
 * page_, frame_, select_, scrollValue_ and udArrowCnt, together with data held in apdat_, p_data
 * and static fields on Menu, PlayerData and AppData. Alongside the drawing, most branches register
 * touch areas through GameView.AddTouch, and many of these carry a row or slot index OR'd into a
 * fixed code, so input handling depends on the layout chosen here. In the strengthening branch,
 * frame_ is compared with the thresholds in anime_strenFinish, and each threshold starts or ends
 * one stage of the animation; types not handled here go on to _draw2_1.
 */
using System.Collections.Generic;
using java.lang;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;

using data;
using game;
using main;
using surface;
using GameView = surface.GameView;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Renders whichever sub-window type_ selects, as a long if/else chain with one block per
        /// type; the last else passes every other type to _draw2_1. Some blocks return early when
        /// their data is missing (no target menu, an empty plan list, no furniture set), and the
        /// rest of that window is then left undrawn for the frame. Each PushFontSize is matched by
        /// a BackFontSize within the same block, so the font size stack is back where it started
        /// when the next element is drawn.
        /// </summary>
        private void _draw2(Graphics g)
        {
            // This font is fetched once, before any PushFontSize call, and the label-width
            // measurements further down all use this one object.
            Font font = g.GetFont(null);
            // These four ints serve as scratch x/y pairs throughout the method, and each block
            // gives them a different meaning. Always read the most recent assignment in the block
            // you are editing, never an earlier one.
            int num12;
            int num13;
            int num15;
            int num16;
            // Menu strengthening result screen. Page 0 animates the before/after comparison of
            // price, taste and charm; page 1 shows the element graph and the eight parameters of
            // the strengthened menu.
            if (this.type_ == TYPE_MENUSTREN_UP)
            {
                if (MyFormBase.Jp())
                {
                    this.apdat_.DrawWindow(g, 222, 183, 0, "メニュー");
                }
                else
                {
                    this.apdat_.DrawWindow(g, 222, 183, 0, MyFormBase.LT("ﾒﾆｭｰ"));
                }
                // The food being used for the strengthening comes from the static
                // Menu.menuStren_foodId, which must be a valid index into apdat_.food_.
                Food food = this.apdat_.food_[Menu.menuStren_foodId];
                Menu menu = null;
                // menu_set holds indexes into apdat_.menu_ for the store chosen by
                // Menu.menuSet_storeIndex, and Menu.menuSet_index picks the slot. MENUSET_TOPINDEX
                // marks a slot that holds no menu.
                int num = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
                if (num != MENUSET_TOPINDEX)
                {
                    menu = this.apdat_.menu_[num];
                }
                // Each diff compares the strengthened result in PlayerData.menu_stren with the
                // menu as it is now. Taste and charm are kept scaled by 1000, so they are divided
                // before subtracting, which makes the diffs whole points: 12345 against 15000
                // gives 15 - 12 = 3.
                int priceDiff = PlayerData.menu_stren.GetMenuPrice() - menu.GetMenuPrice();
                int tasteDiff = PlayerData.menu_stren.menu_taste_ / 1000 - menu.menu_taste_ / 1000;
                int charmDiff = PlayerData.menu_stren.menu_charm_ / 1000 - menu.menu_charm_ / 1000;
                // Compatibility of this menu with the chosen food, read from the two-dimensional
                // table. A value of 0 or 1 makes isPlus false further down, and 0 or 4 adds an
                // overlay sprite once the result shows.
                int num5 = Menu.COMPATIBILITY_MENUFOOD[menu.id_][food.id_];
                if (this.page_ == 0)
                {
                    this.apdat_.DrawBox(g, 15, 50, 224, 194);
                }
                if (this.page_ == 0)
                {
                    g.DrawImage(this.apdat_.resCom_.img[73], 73f, 65f);
                    // anime_strenFinish holds frame thresholds for the stages of this animation.
                    // Index 0 ends the icon-and-food stage and starts the jumping labels, 2 and 3
                    // bound the number count-up, 5 and 6 bound the grade slide, and reaching 6
                    // starts the character reaction and enables the bottom button.
                    if (this.frame_ < anime_strenFinish[0])
                    {
                        g.DrawImage(this.apdat_.resCom_.img[112], 112f, 80f, (float)(menu.icon_ % 15 * 16), (float)(menu.icon_ / 15 * 16), 16, 16);
                        Draw_star(g, 131, 82, menu.rank_, 6);
                        // During frames 0 to 4 only the menu icon and its stars are visible; the
                        // food icon first appears at frame 5.
                        if (this.frame_ < 5)
                        {
                        }
                        else
                        {
                            if (this.frame_ < 25)
                            {
                                // num6 runs from 0 to 19 over frames 5 to 24, and RateConvert gets
                                // that range with end values 64 and 96. The food icon is drawn 16
                                // px above the result, so the end value 96 puts it at y 80, the
                                // menu icon's own row.
                                int num6 = this.frame_ - 5;
                                int rateOut = GameUtil.RateConvert(num6, 0, 19, 64, 96, true);
                                g.DrawImage(this.apdat_.resCom_.img[111], 112f, (float)(rateOut - 16), (float)(food.icon_ % 15 * 16), (float)(food.icon_ / 15 * 16), 16, 16);
                            }
                            else
                            {
                                if (this.frame_ < 49)
                                {
                                    // num7 % 8 cycles through 0..7, and multiplying by 3 then
                                    // dividing by 8 turns that into 0,0,0,1,1,1,2,2. The effect
                                    // sprite therefore steps through three frames on an
                                    // eight-frame cycle; at frame 28, num7 is 43, 43 % 8 = 3 and 9
                                    // / 8 = 1. From frame 49 until anime_strenFinish[0], nothing
                                    // extra is drawn.
                                    int num7 = this.frame_ - 5 + 20;
                                    int num8 = num7 % 8 * 3 / 8;
                                    this.apdat_.DrawSeb(g, 120, 88, this.apdat_.resCom_.seb[66], this.apdat_.resCom_.img[84], num8);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Once stage 0 is over, only the static menu icon and its rank stars stay.
                        // The icon sheet is 15 cells wide with 16 px cells, so icon_ 17 comes from
                        // source x 32, y 16.
                        g.DrawImage(this.apdat_.resCom_.img[112], 112f, 80f, (float)(menu.icon_ % 15 * 16), (float)(menu.icon_ / 15 * 16), 16, 16);
                        Draw_star(g, 131, 82, menu.rank_, 6);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (MyFormBase.Jp())
                    {
                        g.DrawString(menu.name_, 119f, 101f, 2);
                    }
                    else
                    {
                        // Names in other languages are drawn at font size 10. BackFontSize
                        // restores the previous size straight away, so the labels after it keep
                        // their usual size.
                        MyFormBase.PushFontSize(g, 10);
                        g.DrawString(menu.name_, 119f, 101f, 2);
                        MyFormBase.BackFontSize(g);
                    }
                    // isPlus chooses the pose that Draw_miniChara plays once the result shows. It
                    // is false when compatibility is 0 or 1, or when price, taste and charm are
                    // all unchanged; it stays true only for compatibility 2 or higher with at
                    // least one change.
                    bool isPlus = true;
                    if (num5 == 0 || num5 == 1)
                    {
                        isPlus = false;
                    }
                    else
                    {
                        if (priceDiff == 0 && tasteDiff == 0 && charmDiff == 0)
                        {
                            isPlus = false;
                        }
                    }
                    // Two mini characters stand at x 48 and x 192 on row y 132, and j % 2 passes 0
                    // to the left one and 1 to the right one.
                    int num9 = 132;
                    int[] array = new int[]
                    {
                        48,
                        192
                    };
                    for (int j = 0; j < array.Length; j++)
                    {
                        int duration = 0;
                        // Before stage 6 the characters get -1 as their animation frame; after it
                        // they get the number of frames since stage 6, so their reaction starts
                        // counting from zero when the result appears.
                        if (this.frame_ < this.anime_strenFinish[6])
                        {
                            this.p_data.Draw_miniChara(g, array[j], num9, -1, j % 2, true);
                        }
                        else
                        {
                            if (!isPlus || (priceDiff == 0 && tasteDiff == 0 && charmDiff == 0))
                            {
                                this.p_data.Draw_miniChara(g, array[j], num9, this.frame_ - this.anime_strenFinish[6], j % 2, isPlus);
                            }
                            else
                            {
                                this.p_data.Draw_miniChara(g, array[j], num9, this.frame_ - this.anime_strenFinish[6] - duration, j % 2, isPlus);
                            }
                        }
                    }
                    // From stage 6 on, compatibility 4 draws frame 0 and compatibility 0 draws
                    // frame 1 of the overlay sprite above the menu. num9 is reused here as a bob
                    // offset: in each 19-frame cycle it is 2 for the first 4 frames and 0 for the
                    // rest, so at frame 41 (41 % 19 = 3) the sprite sits 2 px lower.
                    if (this.frame_ >= this.anime_strenFinish[6])
                    {
                        if (num5 == 4 || num5 == 0)
                        {
                            int num10 = 1;
                            if (num5 == 4)
                            {
                                num10 = 0;
                            }
                            int num11 = this.frame_ % 19;
                            if (num11 < 4)
                            {
                                num9 = 2;
                            }
                            else
                            {
                                num9 = 0;
                            }
                            this.apdat_.DrawSeb(g, 120, 73 + num9, this.apdat_.resCom_.seb[68], this.apdat_.resCom_.img[89], num10);
                        }
                    }
                    // Three rows at y 142, 161 and 180, 19 px apart, each 187 px wide. Each row
                    // has a 56 px label cell on the left, a divider 57 px in, a second divider 129
                    // px in, and a filled cell after that, which is where the grade icons are
                    // drawn. Row 0 is price, 1 is taste and 2 is charm, in the same order as the
                    // three diffs.
                    for (int k = 0; k < 3; k++)
                    {
                        num12 = 26;
                        num13 = 142 + k * 19;
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawRect((float)num12, (float)num13, 187f, 16f);
                        g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                        g.FillRect((float)(num12 + 1), (float)(num13 + 1), 56f, 15f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine(num12 + 1 + 56, num13, num12 + 1 + 56, num13 + 15, 1f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine((float)(num12 + 1 + 128), (float)num13, (float)(num12 + 1 + 128), (float)(num13 + 15), 1f);
                        g.SetColor(Graphics.GetColorOfRGB(238, 172, 67));
                        g.FillRect((float)(num12 + 1 + 128 + 1), (float)(num13 + 1), 57f, 15f);
                        g.SetColor(SC_WINDOW_BLUE);
                        if (MyFormBase.Jp())
                        {
                            if (k == 0)
                            {
                                g.DrawString("販売価格", (float)(num12 + 30), (float)(num13 + 3), 2);
                            }
                            else
                            {
                                if (k == 1)
                                {
                                    g.DrawString("味", (float)(num12 + 30), (float)(num13 + 3), 2);
                                }
                                else
                                {
                                    if (k == 2)
                                    {
                                        g.DrawString("魅力", (float)(num12 + 30), (float)(num13 + 3), 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With the smaller font in other languages, num14 moves each label
                            // down by 1 px.
                            int num14 = 1;
                            MyFormBase.PushFontSize(g, 10);
                            if (k == 0)
                            {
                                g.DrawString("販売価格", (float)(num12 + 30), (float)(num13 + 3 + num14), 2);
                            }
                            else
                            {
                                if (k == 1)
                                {
                                    g.DrawString("味", (float)(num12 + 30), (float)(num13 + 3 + num14), 2);
                                }
                                else
                                {
                                    if (k == 2)
                                    {
                                        g.DrawString("魅力", (float)(num12 + 30), (float)(num13 + 3 + num14), 2);
                                    }
                                }
                            }
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    // num15/num16 give the column's base point (50, 145). Grade icons go at x 186,
                    // and their y values, 157, 176 and 195, are each 12 below a row top that steps
                    // by 19.
                    num12 = 0;
                    num13 = 0;
                    num15 = 50;
                    num16 = 145;
                    num12 = num15 + 136;
                    num13 = num16;
                    // Before stage 5 the current menu's grades are shown. Price is graded with
                    // GetPriceGrade on the price itself, while taste and charm use GetMenuPGrade
                    // on the raw values, which are still scaled by 1000.
                    if (this.frame_ < this.anime_strenFinish[5])
                    {
                        int priceGrade = Menu.GetPriceGrade(menu.GetMenuPrice());
                        this.apdat_.DrawSeb(g, num12, num13 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade);
                        priceGrade = Menu.GetMenuPGrade(menu.menu_taste_);
                        this.apdat_.DrawSeb(g, num12, num13 + 12 + 19, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade);
                        priceGrade = Menu.GetMenuPGrade(menu.menu_charm_);
                        this.apdat_.DrawSeb(g, num12, num13 + 12 + 38, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade);
                    }
                    else
                    {
                        // Between stages 5 and 6 each new grade is worked out from the current
                        // value plus the diff. Taste and charm diffs are multiplied back by 1000,
                        // so the current value's fraction stays: 12345 with a diff of 3 is graded
                        // as 15345.
                        if (this.frame_ < this.anime_strenFinish[6])
                        {
                            // num17 comes from RateConvert with end values 24 and 12 over frames
                            // anime_strenFinish[5] to anime_strenFinish[6] - 15. Each row is
                            // clipped to a 20×12 box from x 176 to 196 at its row top, so only a
                            // grade that changes slides inside its box. It ends at offset 12, the
                            // offset used for unchanged grades and for the static display after
                            // stage 6.
                            int num17 = GameUtil.RateConvert(this.frame_, this.anime_strenFinish[5], this.anime_strenFinish[6] - 15, 24, 12, true);
                            g.ClipRect((float)(num12 - 10), (float)num13, 20f, 12f, true);
                            int priceGrade2 = Menu.GetPriceGrade(menu.GetMenuPrice() + priceDiff);
                            if (priceGrade2 != Menu.GetPriceGrade(menu.GetMenuPrice()))
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + num17, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            else
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            // Every ClipRect here is paired with a PopClip before the next row is
                            // drawn, so the clip boxes never stack.
                            g.PopClip();
                            g.ClipRect((float)(num12 - 10), (float)(num13 + 19), 20f, 12f, true);
                            priceGrade2 = Menu.GetMenuPGrade(menu.menu_taste_ + tasteDiff * 1000);
                            if (priceGrade2 != Menu.GetMenuPGrade(menu.menu_taste_))
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + 19 + num17, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            else
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + 19 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            g.PopClip();
                            g.ClipRect(num12 - 10, num13 + 38, 20f, 12f, true);
                            priceGrade2 = Menu.GetMenuPGrade(menu.menu_charm_ + charmDiff * 1000);
                            if (priceGrade2 != Menu.GetMenuPGrade(menu.menu_charm_))
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + 38 + num17, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            else
                            {
                                this.apdat_.DrawSeb(g, num12, num13 + 38 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade2);
                            }
                            g.PopClip();
                        }
                        else
                        {
                            // After stage 6 the new grades are drawn still, using the same
                            // formulas as the sliding step.
                            int priceGrade3 = Menu.GetPriceGrade(menu.GetMenuPrice() + priceDiff);
                            this.apdat_.DrawSeb(g, num12, num13 + 12, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade3);
                            priceGrade3 = Menu.GetMenuPGrade(menu.menu_taste_ + tasteDiff * 1000);
                            this.apdat_.DrawSeb(g, num12, num13 + 12 + 19, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade3);
                            priceGrade3 = Menu.GetMenuPGrade(menu.menu_charm_ + charmDiff * 1000);
                            this.apdat_.DrawSeb(g, num12, num13 + 12 + 38, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade3);
                        }
                    }
                    // Taste and charm numbers go at x 145, y 164 and 183. They show the current
                    // whole value, then count from old to old + diff, then show the final value;
                    // the range given to RateConvert ends 10 frames before anime_strenFinish[3].
                    num12 = num15 + 95;
                    num13 = num16 + 19;
                    if (this.frame_ < this.anime_strenFinish[2])
                    {
                        this.apdat_.DrawNumImage(g, 6, (long)(menu.menu_taste_ / 1000), num12, num13, 0, 4);
                        this.apdat_.DrawNumImage(g, 6, (long)(menu.menu_charm_ / 1000), num12, num13 + 19, 0, 4);
                    }
                    else
                    {
                        if (this.frame_ < this.anime_strenFinish[3])
                        {
                            int rateOut2 = GameUtil.RateConvert(this.frame_, this.anime_strenFinish[2], this.anime_strenFinish[3] - 10, menu.menu_taste_ / 1000, menu.menu_taste_ / 1000 + tasteDiff, true);
                            int rateOut3 = GameUtil.RateConvert(this.frame_, this.anime_strenFinish[2], this.anime_strenFinish[3] - 10, menu.menu_charm_ / 1000, menu.menu_charm_ / 1000 + charmDiff, true);
                            this.apdat_.DrawNumImage(g, 6, (long)rateOut2, num12, num13, 0, 4);
                            this.apdat_.DrawNumImage(g, 6, (long)rateOut3, num12, num13 + 19, 0, 4);
                        }
                        else
                        {
                            this.apdat_.DrawNumImage(g, 6, menu.menu_taste_ / 1000 + tasteDiff, num12, num13, 0, 4);
                            this.apdat_.DrawNumImage(g, 6, menu.menu_charm_ / 1000 + charmDiff, num12, num13 + 19, 0, 4);
                        }
                    }
                    // The price goes at x 137, y 145. Its count-up runs between the current and
                    // the strengthened price taken directly from PlayerData.menu_stren, without
                    // going through priceDiff.
                    num12 = num15 + 96;
                    num13 = num16;
                    if (MyFormBase.Jp())
                    {
                        if (this.frame_ < this.anime_strenFinish[2])
                        {
                            this.apdat_.DrawNumImageComma(g, 6, menu.GetMenuPrice(), num12 - 9, num13, 0, 1, 4);
                        }
                        else
                        {
                            if (this.frame_ < this.anime_strenFinish[3])
                            {
                                int rateOut4 = GameUtil.RateConvert(this.frame_, this.anime_strenFinish[2], this.anime_strenFinish[3] - 10, menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
                                this.apdat_.DrawNumImageComma(g, 6, rateOut4, num12 - 9, num13, 0, 1, 4);
                            }
                            else
                            {
                                this.apdat_.DrawNumImageComma(g, 6, PlayerData.menu_stren.GetMenuPrice(), num12 - 9, num13, 0, 1, 4);
                            }
                        }
                        // In Japanese, frame 12 of seb[6] is drawn at the same point as the
                        // comma-formatted price. Other languages use DrawMoney_en moved 8 px right
                        // and draw no separate sprite.
                        this.apdat_.DrawSeb(g, num12 - 9, num13, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
                    }
                    else
                    {
                        if (this.frame_ < this.anime_strenFinish[2])
                        {
                            this.apdat_.DrawMoney_en(g, 6, (long)menu.GetMenuPrice(), num12 - 9 + 8, num13, 0, 0, 4);
                        }
                        else
                        {
                            if (this.frame_ < this.anime_strenFinish[3])
                            {
                                int rateOut5 = GameUtil.RateConvert(this.frame_, this.anime_strenFinish[2], this.anime_strenFinish[3] - 10, menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
                                this.apdat_.DrawMoney_en(g, 6, (long)rateOut5, num12 - 9 + 8, num13, 0, 0, 4);
                            }
                            else
                            {
                                this.apdat_.DrawMoney_en(g, 6, (long)PlayerData.menu_stren.GetMenuPrice(), num12 - 9 + 8, num13, 0, 0, 4);
                            }
                        }
                    }
                    // After stage 0, three difference labels pop up in turn: price right away,
                    // taste 10 frames later and charm 20 frames later. They sit on rows 145, 164
                    // and 183 and are centred around x 163, which num15 now holds.
                    if (this.frame_ >= this.anime_strenFinish[0])
                    {
                        int labelW = 0;
                        int jumpLen = 12;
                        // GameUtil supplies value and value2 from -5000 and jumpLen / 2 = 6. jumpY
                        // adds them up frame by frame as value·t + value2·t(t+1)/2 in thousandths
                        // of a pixel, which is why each draw divides it by 1000.
                        int value = (int)GameUtil.SetVStop(-5000f, jumpLen / 2);
                        int value2 = (int)GameUtil.SetAStop(-5000f, jumpLen / 2);
                        num15 = 163;
                        int jumpFrame = this.frame_ - this.anime_strenFinish[0];
                        // Once jumpFrame reaches 12 it is set to 0, and since jumpY is 0 at t = 0,
                        // the label lands and stays on its base row. While jumpFrame is negative,
                        // that label's turn has not started and it is not drawn.
                        if (jumpFrame >= jumpLen)
                        {
                            jumpFrame = 0;
                        }
                        if (jumpFrame >= 0)
                        {
                            int jumpY = value * jumpFrame + value2 * jumpFrame * (jumpFrame + 1) / 2;
                            // labelW is the measured width of the signed number plus 9 for the
                            // sign sprite. A negative number loses 8, because the digits are drawn
                            // from the magnitude without the minus. The sprite goes at 163 -
                            // labelW / 2 and the digits 10 px to its right, so a labelW of 21 puts
                            // them at 153 and 163.
                            labelW = font.StringWidth(JString.ValueOf(priceDiff)) + 9;
                            if (priceDiff < 0)
                            {
                                labelW -= 8;
                            }
                            if (MyFormBase.Jp())
                            {
                                // Gains use number colour 6 with frame 14 of seb[6]. Losses draw
                                // the magnitude in colour 12 with frame 11 of seb[12], so
                                // DrawNumImage always gets a value of zero or more.
                                if (priceDiff >= 0)
                                {
                                    this.apdat_.DrawNumImage(g, 6, priceDiff, num15 - labelW / 2 + 10, 145 + jumpY / 1000, 0, 1);
                                    this.apdat_.DrawSeb(g, num15 - labelW / 2, 145 + jumpY / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    this.apdat_.DrawNumImage(g, 12, -priceDiff, num15 - labelW / 2 + 10, 145 + jumpY / 1000, 0, 1);
                                    this.apdat_.DrawSeb(g, num15 - labelW / 2, 145 + jumpY / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                                }
                            }
                            else
                            {
                                // Here labelW is estimated as 10 plus 8 per character of
                                // shownDiff, which is divided by 100 when save flag ints[14] is 1;
                                // the amount given to DrawMoney_en is still priceDiff. For
                                // example, 250 gives "2" and labelW 18 with the flag, but "250"
                                // and 34 without it. For a loss, the minus sign counts as a
                                // character.
                                int shownDiff = priceDiff;
                                bool flag = AppData.GetInstance().sysSave_.ints[14] == 1;
                                if (flag)
                                {
                                    shownDiff /= 100;
                                }
                                labelW = 10 + StringEx.Length(JString.ValueOf(shownDiff)) * 8;
                                // num23 moves the whole money label 2 px right. Losses use colour
                                // 15 with frame 15 of seb[15].
                                int num23 = 2;
                                if (priceDiff >= 0)
                                {
                                    this.apdat_.DrawMoney_en(g, 6, priceDiff, num15 - labelW / 2 + 10 + num23, 145 + jumpY / 1000, 0, 0, 1, false);
                                    this.apdat_.DrawSeb(g, num15 - labelW / 2 + num23, 145 + jumpY / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    this.apdat_.DrawMoney_en(g, 15, -priceDiff, num15 - labelW / 2 + 10 + num23, 145 + jumpY / 1000, 0, 0, 1, false);
                                    this.apdat_.DrawSeb(g, num15 - labelW / 2 + num23, 145 + jumpY / 1000, this.apdat_.resCom_.seb[15], this.apdat_.resCom_.img[21], 15);
                                }
                            }
                        }
                        jumpFrame = this.frame_ - this.anime_strenFinish[0] - 10;
                        if (jumpFrame >= jumpLen)
                        {
                            jumpFrame = 0;
                        }
                        if (jumpFrame >= 0)
                        {
                            int jumpY = value * jumpFrame + value2 * jumpFrame * (jumpFrame + 1) / 2;
                            // Taste and charm labels take the same path in every language, because
                            // only the price carries a currency form.
                            labelW = font.StringWidth(JString.ValueOf(tasteDiff)) + 9;
                            if (tasteDiff < 0)
                            {
                                labelW -= 8;
                            }
                            if (tasteDiff >= 0)
                            {
                                this.apdat_.DrawNumImage(g, 6, tasteDiff, num15 - labelW / 2 + 10, 164 + jumpY / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, num15 - labelW / 2, 164 + jumpY / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                this.apdat_.DrawNumImage(g, 12, -tasteDiff, num15 - labelW / 2 + 10, 164 + jumpY / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, num15 - labelW / 2, 164 + jumpY / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                            }
                        }
                        jumpFrame = this.frame_ - this.anime_strenFinish[0] - 20;
                        if (jumpFrame >= jumpLen)
                        {
                            jumpFrame = 0;
                        }
                        if (jumpFrame >= 0)
                        {
                            int jumpY = value * jumpFrame + value2 * jumpFrame * (jumpFrame + 1) / 2;
                            labelW = font.StringWidth(JString.ValueOf(charmDiff)) + 9;
                            if (charmDiff < 0)
                            {
                                labelW -= 8;
                            }
                            if (charmDiff >= 0)
                            {
                                this.apdat_.DrawNumImage(g, 6, charmDiff, num15 - labelW / 2 + 10, 183 + jumpY / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, num15 - labelW / 2, 183 + jumpY / 1000, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                this.apdat_.DrawNumImage(g, 12, -charmDiff, num15 - labelW / 2 + 10, 183 + jumpY / 1000, 0, 1);
                                this.apdat_.DrawSeb(g, num15 - labelW / 2, 183 + jumpY / 1000, this.apdat_.resCom_.seb[12], this.apdat_.resCom_.img[18], 11);
                            }
                        }
                    }
                }
                else
                {
                    // Page 1 draws the element graph from the two parameter arrays at frame2_ on
                    // the left, and eight parameter rows 14 px apart from y 86 on the right. Each
                    // row's value comes from PlayerData.menu_stren.v_param_.
                    if (this.page_ == 1)
                    {
                        this.apdat_.DrawBox(g, 14, 71, 134, 186);
                        int xofs = -2;
                        int yofs = 11;
                        this.DrawGraph_menuElement(g, xofs, yofs, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, this.frame2_);
                        GameView.AddTouch(g, 32, 19, 129, this.apdat_.resCom_.seb[28], 3, 851968, TouchOption.Create().Margin(50, 30, 30, 30));
                        this.apdat_.DrawBox(g, 136, 71, 227, 186);
                        num15 = 144;
                        num16 = 86;
                        int[] v_param_ = PlayerData.menu_stren.v_param_;
                        for (int l = 0; l < 8; l++)
                        {
                            num13 = num16 + 14 * l;
                            this.apdat_.DrawSeb(g, num15 - 2, num13, this.apdat_.resCom_.seb[57], this.apdat_.resCom_.img[82], l);
                            g.SetColor(SC_WINDOW_BLACK);
                            int numColor = 0;
                            // Number colour shows how mdev_graphParam2 compares with
                            // mdev_graphParam1 for this parameter: 6 when it is higher, 14 when
                            // equal, 12 when lower.
                            if (PlayerData.mdev_graphParam2[l] > PlayerData.mdev_graphParam1[l])
                            {
                                numColor = 6;
                            }
                            else
                            {
                                if (PlayerData.mdev_graphParam2[l] == PlayerData.mdev_graphParam1[l])
                                {
                                    numColor = 14;
                                }
                                else
                                {
                                    numColor = 12;
                                }
                            }
                            this.apdat_.DrawNumImage(g, numColor, v_param_[l], num15 + 77, num13 + 1, 0, 4);
                            g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                            g.DrawRect((float)(num15 - 6), (float)(num13 - 1), 85f, 13f);
                        }
                    }
                }
                // The bottom message is drawn on both pages. Its two flags become true only once
                // frame_ reaches stage 6, that is, after the whole result animation has played.
                int num27 = 209;
                bool send_scrollCheck = false;
                if (this.frame_ >= this.anime_strenFinish[6])
                {
                    send_scrollCheck = true;
                }
                Draw_btmMsg(g, "了解", num27 - 2, send_scrollCheck, send_scrollCheck);
                this.apdat_.DrawEffectSubWin(g);
            }
            else
            {
                // Ingredient picker, used both when developing a menu and when choosing food for
                // strengthening. Each page_ is one category, and each list in Menu.subwin_disp
                // holds food indexes, where -1 marks the "remove ingredient" entry.
                if (this.type_ == TYPE_MDEV_FOOD_SELECT || this.type_ == TYPE_MENUSTREN_FOODSELECT)
                {
                    // extraH / 2 is 0 in integer arithmetic, so the extra pixel only makes the
                    // window taller; the boxes and rows below keep their offsets.
                    int extraH = 1;
                    // The title template gets the 1-based page number and the page count joined by
                    // a tab, the same form the plan list uses for its two-placeholder template.
                    this.apdat_.DrawWindow(g, 217, 160 + extraH, 0, MyFormBase.LT("食材 <0>/<1>", string.Concat(new object[]
                    {
                        this.page_ + 1,
                        '\t',
                        Menu.subwin_disp.Length
                    })));
                    // Both page arrows sit at y 8 + (240 - 161) / 2 + 12 = 59. frame_ % 20 / 5
                    // steps 0..3 every 5 frames, moving the left arrow left and the right arrow
                    // right, so they bob outward together.
                    GameView.AddTouch(g, 1, 49 - this.frame_ % 20 / 5, 8 + (240 - (160 + extraH)) / 2 + 12, this.apdat_.resCom_.seb[28], 3, 16);
                    GameView.AddTouch(g, 1, 188 + this.frame_ % 20 / 5, 8 + (240 - (160 + extraH)) / 2 + 12, this.apdat_.resCom_.seb[28], 0, 18);
                    this.apdat_.DrawBox(g, 20, 75 - extraH / 2, 221, 75 - extraH / 2 + 106);
                    num16 = 74 - extraH / 2;
                    g.SetColor(SC_WINDOW_BLACK);
                    // The header names the page's category and shows how many entries its list
                    // holds, "remove ingredient" included.
                    g.DrawString(Menu.CATEGORY_F_NAME[Menu.subwin_categoryId[this.page_]], 30f, (float)num16, 1);
                    g.SetColor(Graphics.GetColorOfRGB(203, 172, 127));
                    g.DrawString(MyFormBase.LT("全 <0>種", (long)Menu.subwin_disp[this.page_].Size()), 173f, (float)num16);
                    num16 = 196 - extraH / 2;
                    // The menu whose compatibility is shown comes from the menu-development
                    // selection or from the strengthening slot. If neither gives one, the method
                    // returns and the list, scrollbar and arrows are not drawn this frame.
                    Menu menu2 = null;
                    if (this.type_ == TYPE_MDEV_FOOD_SELECT)
                    {
                        menu2 = PlayerData.menuDev_selectMenu;
                    }
                    else
                    {
                        if (this.type_ == TYPE_MENUSTREN_FOODSELECT)
                        {
                            int num30 = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
                            if (num30 != MENUSET_TOPINDEX)
                            {
                                menu2 = this.apdat_.menu_[num30];
                            }
                        }
                    }
                    if (menu2 == null)
                    {
                        return;
                    }
                    // The compatibility line describes the entry under select_. The -1 entry has
                    // no food, so nothing is shown for it.
                    int num31 = ((JInteger)Menu.subwin_disp[this.page_].ElementAt(this.select_)).IntValue();
                    if (num31 == -1)
                    {
                    }
                    else
                    {
                        if (MyFormBase.Jp())
                        {
                            Food food2 = this.apdat_.food_[num31];
                            g.SetColor(SC_WINDOW_BLACK);
                            string str = MyFormBase.LT("<0>との相性：", menu2.name_);
                            // Compatibility of 1 or less, exactly 2, and anything higher each get
                            // their own colour tag. DrawString2 is used because the text contains
                            // co tags.
                            if (Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food2.id_] <= 1)
                            {
                                str = str + "<co=FF6419>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food2.id_]] + "</co>";
                            }
                            else
                            {
                                if (Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food2.id_] == 2)
                                {
                                    str = str + "<co=5C331F>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food2.id_]] + "</co>";
                                }
                                else
                                {
                                    str = str + "<co=0064FF>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food2.id_]] + "</co>";
                                }
                            }
                            g.DrawString2(str, 120f, (float)num16, 2);
                        }
                        else
                        {
                            MyFormBase.PushFontSize(g, 10);
                            int num32 = 1;
                            Food food3 = this.apdat_.food_[num31];
                            g.SetColor(SC_WINDOW_BLACK);
                            // In other languages the label and the coloured word are drawn as two
                            // pieces. They are placed at either end of a span num35 wide centred
                            // on x 120, and num32 moves both down by 1 px.
                            string text = MyFormBase.LT("<0>との相性：", menu2.name_);
                            int num33 = font.StringWidth(text);
                            string ltstr = string.Empty;
                            if (Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food3.id_] <= 1)
                            {
                                ltstr = "<co=FF6419>" + MyFormBase.LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food3.id_]]) + "</co>";
                            }
                            else
                            {
                                if (Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food3.id_] == 2)
                                {
                                    ltstr = "<co=5C331F>" + MyFormBase.LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food3.id_]]) + "</co>";
                                }
                                else
                                {
                                    ltstr = "<co=0064FF>" + MyFormBase.LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[menu2.id_][food3.id_]]) + "</co>";
                                }
                            }
                            // All three colour tags have the same length, so taking away the width
                            // of an empty tag pair leaves the visible width of the coloured word,
                            // whichever colour was chosen.
                            int num34 = font.StringWidth(ltstr) - font.StringWidth("<co=FF6419></co>");
                            int num35 = num33 + num34;
                            g.DrawString2(text, (float)(120 - num35 / 2), (float)(num16 + num32), 1);
                            g.DrawString2(ltstr, (float)(120 + num35 / 2), (float)(num16 + num32), 4);
                            MyFormBase.BackFontSize(g);
                        }
                    }
                    num15 = 30;
                    num16 = 91 - extraH / 2;
                    // Rows above scrollValue_ are skipped, and the loop stops after six visible
                    // rows. Row y is 91 + 16 times the visible position, so with scrollValue_ 3,
                    // entry 5 is drawn at y 123.
                    for (int m = 0; m < Menu.subwin_disp[this.page_].Size(); m++)
                    {
                        int num36 = m - this.scrollValue_;
                        if (num36 >= 0)
                        {
                            if (num36 >= 6)
                            {
                                break;
                            }
                            num13 = num16 + 16 * num36;
                            int num37 = ((JInteger)Menu.subwin_disp[this.page_].ElementAt(m)).IntValue();
                            // The -1 entry gets the highlight and its label but no icon, count,
                            // stars or new mark.
                            if (num37 == -1)
                            {
                                if (m == this.select_)
                                {
                                    g.SetColor(SC_WINDOW_SELECT);
                                    g.FillRect((float)(num15 + 19), (float)(num13 + 1), 163f, 16f);
                                }
                                g.SetColor(SC_WINDOW_BLACK);
                                if (MyFormBase.Jp())
                                {
                                    g.DrawString("食材を外す", (float)(num15 + 23), (float)(num13 + 3));
                                }
                                else
                                {
                                    MyFormBase.PushFontSize(g, 10);
                                    g.DrawString("食材を外す", (float)(num15 + 23), (float)(num13 + 3 + 1));
                                    MyFormBase.BackFontSize(g);
                                }
                            }
                            else
                            {
                                Food food4 = this.apdat_.food_[num37];
                                g.DrawImage(this.apdat_.resCom_.img[111], (float)num15, (float)num13, (float)(food4.icon_ % 15 * 16), (float)(food4.icon_ / 15 * 16), 16, 16);
                                if (m == this.select_)
                                {
                                    g.SetColor(SC_WINDOW_SELECT);
                                    g.FillRect((float)(num15 + 19), (float)(num13 + 1), 163f, 16f);
                                }
                                g.SetColor(SC_WINDOW_BLACK);
                                // Foods the player has none of (haveNum_ of zero or less) are
                                // drawn grey but stay in the list and can still be touched.
                                if (food4.haveNum_ <= 0)
                                {
                                    g.SetColor(SC_WINDOW_GRAY);
                                }
                                if (MyFormBase.Jp())
                                {
                                    g.DrawString(food4.name_, (float)(num15 + 23), (float)(num13 + 3));
                                }
                                else
                                {
                                    MyFormBase.PushFontSize(g, 10);
                                    g.DrawString(food4.name_, (float)(num15 + 23), (float)(num13 + 3 + 1));
                                    MyFormBase.BackFontSize(g);
                                }
                                Draw_star(g, num15 + 89 + 20, num13 + 3, food4.star_, 6);
                                g.DrawString(MyFormBase.LT("<0>個", (long)food4.haveNum_), (float)(num15 + 178), (float)(num13 + 3), 4);
                                if (food4.new_)
                                {
                                    g.DrawImage(this.apdat_.resCom_.img[91], num15 - 4, num13 + 8);
                                }
                            }
                            // Each visible row's touch code carries m, the index within the whole
                            // list, so the handler gets the list entry and not the visible row.
                            GameView.AddTouch(g, 11, num15 + 19, num13 + 1, 163, 16, 131072 | m, TouchOption.Create(16).Margin(29, 29, 0, 0));
                        }
                    }
                    num15 = 30;
                    num16 = 91 - extraH / 2;
                    // The scrollbar goes from 0 to Size - 1 with 6 rows visible, the same window
                    // the row loop draws.
                    this.apdat_.DrawVerticalScroll2(g, num15 + 192, num16 - 3, 4, 105, this.scrollValue_, Menu.subwin_disp[this.page_].Size() - 1, 6);
                    num15 = 120;
                    num16 = 51 - extraH / 2;
                    int num38 = 169;
                    // When udArrowCnt is 0, two invisible 70×30 scroll areas are placed at y 51
                    // and 220, above and below the list. Otherwise arrow sprites with wide margins
                    // go at y 88 and 197.
                    if (this.udArrowCnt == 0)
                    {
                        TouchOption ytouch_option = TouchOption.Create();
                        TouchOption ytouch_option2 = TouchOption.Create();
                        GameView.AddTouch(g, 2, num15 - 25 - 5, num16, 70, 30, 1376456, ytouch_option);
                        GameView.AddTouch(g, 2, num15 - 25 - 5, num16 + num38, 70, 30, 1376456, ytouch_option2);
                    }
                    else
                    {
                        TouchOption ytouch_option3 = TouchOption.Create();
                        TouchOption ytouch_option4 = TouchOption.Create();
                        GameView.AddTouch(g, 33, num15, num16 + 37, this.apdat_.resCom_.seb[28], 0, 17, ytouch_option3.Margin(40, 40, 45, 0));
                        GameView.AddTouch(g, 33, num15, num16 + num38 - 23, this.apdat_.resCom_.seb[28], 1, 19, ytouch_option4.Margin(40, 40, -15, 60));
                    }
                    // Notes are drawn for the selected food, except for the -1 "remove" entry.
                    int num39 = ((JInteger)Menu.subwin_disp[this.page_].ElementAt(this.select_)).IntValue();
                    if (num39 != -1)
                    {
                        Food food5 = this.apdat_.food_[num39];
                        this.DrawEnExplainNotes(g, null, food5);
                    }
                }
                else
                {
                    // Chef picker. The top box lists chefs from Menu.subwin_disp[0], and the lower
                    // box shows the selected chef's job, level and two parameter bars.
                    if (this.type_ == TYPE_MDEV_CLERK_SELECT)
                    {
                        this.apdat_.DrawWindow(g, 217, 185, 0, "シェフ選択");
                        this.apdat_.DrawBox(g, 20, 62, 221, 168);
                        this.apdat_.DrawBox(g, 20, 170, 221, 211);
                        int baseX = 24;
                        int baseY = 60;
                        g.SetColor(SC_WINDOW_BLACK);
                        if (MyFormBase.Jp())
                        {
                            g.DrawString("料理人", baseX + 30, baseY);
                            g.DrawString("回数", baseX + 108, baseY);
                            g.DrawString("研究", baseX + 157, baseY);
                        }
                        else
                        {
                            int num42 = 0;
                            MyFormBase.PushFontSize(g, 11);
                            g.DrawString("料理人", baseX + 30, baseY + num42);
                            g.DrawString("回数", baseX + 105, baseY + num42);
                            g.DrawString("研究", baseX + 148, baseY + num42);
                            MyFormBase.BackFontSize(g);
                        }
                        int num43 = ((JInteger)Menu.subwin_disp[0].ElementAt(this.select_)).IntValue();
                        ClerkData clerkData = this.apdat_.clerkData_[num43];
                        baseY = 187;
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(clerkData.job_.name_, baseX + 40, baseY);
                        int num44 = 0;
                        // For the zh-CN language code only, the "Lv" label moves right by
                        // UPARROW_ADDH.
                        if (Language.GetLanguageCode() == "zh-CN")
                        {
                            num44 = UPARROW_ADDH;
                        }
                        g.DrawString("Lv", baseX + 135 + num44, baseY);
                        this.apdat_.DrawNumImage(g, 3, clerkData.job_lv_[clerkData.job_.id_], baseX + 150, baseY, 0, 1);
                        int[] disp_v = clerkData.disp_v;
                        int paramX;
                        int rowY;
                        // Two parameter bars. n / 2 is always 0 here, so both sit on y 202, at x
                        // 26 and x 124. PARAM_STR and disp_v are read at n + 2, so the bars show
                        // entries 2 and 3.
                        for (int n = 0; n < 2; n++)
                        {
                            paramX = 26 + n % 2 * 98;
                            rowY = 202 + n / 2 * 21;
                            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                            g.DrawRect(paramX, rowY, 91f, 16f);
                            g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                            g.FillRect(paramX + 1, rowY + 1, 40f, 15f);
                            g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                            g.DrawLine(paramX + 1 + 40, rowY, paramX + 1 + 40, rowY + 15, 1f);
                            g.SetColor(SC_WINDOW_BLUE);
                            if (MyFormBase.Jp())
                            {
                                g.DrawString(ClerkData.PARAM_STR[n + 2], paramX + 1 + 20, rowY + 3, 2);
                            }
                            else
                            {
                                MyFormBase.PushFontSize(g, 10);
                                g.DrawString(ClerkData.PARAM_STR[n + 2], paramX + 1 + 20, rowY + 3 + 1, 2);
                                MyFormBase.BackFontSize(g);
                            }
                            int rateOut6 = 0;
                            // Each bar's fill, up to 49 px, comes from RateConvert. The study
                            // value in disp_v[3] uses the range PARAM_STUDY_MIN to
                            // PARAM_STUDY_MAX, and disp_v[2] uses 0 to 999.
                            if (n == 1)
                            {
                                rateOut6 = GameUtil.RateConvert(disp_v[3], ClerkData.PARAM_STUDY_MIN, ClerkData.PARAM_STUDY_MAX, 0, 49, true);
                            }
                            else
                            {
                                rateOut6 = GameUtil.RateConvert(disp_v[2], 0, 999, 0, 49, true);
                            }
                            g.SetColor(Graphics.GetColorOfRGB(133, 214, 81));
                            g.FillRect(paramX + 42, rowY + 1, rateOut6, 15f);
                            g.SetColor(Graphics.GetColorOfRGB(92, 51, 51));
                            g.DrawString(string.Empty + disp_v[n + 2], paramX + 68, rowY + 3, 2);
                        }
                        baseX = 24;
                        baseY = 78;
                        // Chef rows are 17 px apart from y 78, with at most six visible from
                        // scrollValue_. As in the food list, the touch code carries the list
                        // index.
                        for (int num47 = 0; num47 < Menu.subwin_disp[0].Size(); num47++)
                        {
                            int num48 = num47 - this.scrollValue_;
                            if (num48 >= 0)
                            {
                                if (num48 >= 6)
                                {
                                    break;
                                }
                                rowY = baseY + 17 * num48;
                                if (num47 == this.select_)
                                {
                                    g.SetColor(SC_WINDOW_SELECT);
                                    g.FillRect(baseX, rowY, 190f, 16f);
                                }
                                GameView.AddTouch(g, 11, baseX, rowY, 190, 16, 131072 | num47, TouchOption.Create(16).Margin(29, 29, 0, 0));
                                int num49 = ((JInteger)Menu.subwin_disp[0].ElementAt(num47)).IntValue();
                                ClerkData clerkData2 = this.apdat_.clerkData_[num49];
                                // The clerk figure is drawn 27 px below the row top but clipped to
                                // a 16×16 box at the row's left, so only part of it shows in the
                                // row.
                                g.ClipRect(baseX + 3, rowY, 16f, 16f, true);
                                HumanManager.Draw_clerk(g, tempDisp_human, baseX + 11, rowY + 27, clerkData2.id_, 13, 1, clerkData2.jobInfo_, false, clerkData2.job_);
                                g.PopClip();
                                g.SetColor(SC_WINDOW_BLACK);
                                if (MyFormBase.Jp())
                                {
                                    g.DrawString(clerkData2.name_, baseX + 25, rowY + 2);
                                }
                                else
                                {
                                    MyFormBase.PushFontSize(g, 10);
                                    g.DrawString(clerkData2.name_, baseX + 25 - 2, rowY + 2 + 1);
                                    MyFormBase.BackFontSize(g);
                                }
                                this.apdat_.DrawNumImage(g, 6, clerkData2.study_num_, baseX + 125, rowY + 5, 0, 4);
                                int num50 = clerkData2.disp_v[3];
                                this.apdat_.DrawNumImage(g, 3, num50, baseX + 178, rowY + 2, 0, 4);
                            }
                        }
                        // These vertical lines split the name, study-count and value columns at x
                        // 123 and 165.
                        g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
                        g.DrawLine(123f, 75f, 123f, 177f, 1f);
                        g.DrawLine(165f, 75f, 165f, 177f, 1f);
                        baseX = 24;
                        baseY = 78;
                        this.apdat_.DrawVerticalScroll2(g, baseX + 198, baseY - 3, 4, 105, this.scrollValue_, Menu.subwin_disp[0].Size() - 1, 6);
                        baseX = 120;
                        baseY = 37;
                        int arrowGap = 192;
                        // The scroll areas use a gap of 192 from y 37. The invisible areas sit at
                        // y 37 (70×30) and y 199 (70×60), and the arrow sprites at y 74 and 206.
                        if (this.udArrowCnt == 0)
                        {
                            TouchOption ytouch_option5 = TouchOption.Create(2);
                            TouchOption ytouch_option6 = TouchOption.Create(2);
                            GameView.AddTouch(g, 2, baseX - 25 - 5, baseY, 70, 30, 1376456, ytouch_option5);
                            GameView.AddTouch(g, 2, baseX - 25 - 5, baseY + arrowGap - 30, 70, 60, 1376456, ytouch_option6);
                        }
                        else
                        {
                            TouchOption ytouch_option7 = TouchOption.Create(2);
                            TouchOption ytouch_option8 = TouchOption.Create(2);
                            GameView.AddTouch(g, 33, baseX, baseY + 37, this.apdat_.resCom_.seb[28], 0, 17, ytouch_option7.Margin(40, 40, 45, 0));
                            GameView.AddTouch(g, 33, baseX, baseY + arrowGap - 23, this.apdat_.resCom_.seb[28], 1, 19, ytouch_option8.Margin(40, 40, 15, 60));
                        }
                    }
                    else
                    {
                        // Store menu grid, also used when picking a menu for an older guest. On
                        // page 0, slots can be chosen; page 1 adds a three-item action popup under
                        // the selected slot.
                        if (this.type_ == TYPE_MENU_SET || this.type_ == TYPE_GUESTOLDER_MENUSELECT)
                        {
                            this.apdat_.DrawWindow(g, 228, 200, 0, "店内メニュー");
                            isBigMenu = true;
                            this.apdat_.DrawBox(g, 9, 55, 231, 174);
                            this.apdat_.DrawBox(g, 9, 176, 231, 217);
                            int num52 = 0;
                            int baseY = 51;
                            // When Menu.menuSet_index equals MENUSET_TOPINDEX, the store header
                            // row is selected and highlighted. Otherwise, on page 0, the header
                            // becomes a touch area.
                            if (Menu.menuSet_index == MENUSET_TOPINDEX)
                            {
                                g.SetColor(SC_WINDOW_SELECT);
                                g.FillRect(60f, baseY, 120f, 16f);
                            }
                            else
                            {
                                if (this.page_ == 0)
                                {
                                    GameView.AddTouch(g, 10, 50, baseY, 140, 16, 917603);
                                }
                            }
                            // With two or more stores, the left and right arrows carry the
                            // previous and next store index, wrapping with modulo. With 3 stores
                            // and index 0, left gives (0 - 1 + 3) % 3 = 2.
                            if (this.p_data.nowStoreNum >= 2 && this.page_ == 0)
                            {
                                int nowStoreNum = this.p_data.nowStoreNum;
                                GameView.AddTouch(g, 32, 38, 57, this.apdat_.resCom_.seb[28], 3, 1310720 | (Menu.menuSet_storeIndex - 1 + nowStoreNum) % nowStoreNum, TouchOption.Create().Margin(50, 30, 30, 30));
                                GameView.AddTouch(g, 32, 199, 57, this.apdat_.resCom_.seb[28], 0, 1310720 | (Menu.menuSet_storeIndex + 1 + nowStoreNum) % nowStoreNum, TouchOption.Create().Margin(30, 50, 30, 30));
                            }
                            g.SetColor(SC_WINDOW_BLACK);
                            if (MyFormBase.Jp())
                            {
                                g.DrawString(MyFormBase.LT("<0>号店", Menu.menuSet_storeIndex + 1) + this.p_data.now_store[Menu.menuSet_storeIndex].name_, 120f, baseY + 2, 2);
                            }
                            else
                            {
                                int num54 = 1;
                                MyFormBase.PushFontSize(g, 10);
                                g.DrawString(MyFormBase.LT("<0>号店", Menu.menuSet_storeIndex + 1) + " " + this.p_data.now_store[Menu.menuSet_storeIndex].name_, 120f, baseY + 2 + num54, 2);
                                MyFormBase.BackFontSize(g);
                            }
                            num52 = 20;
                            baseY = 69;
                            int num55 = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set.Length;
                            int[] menu_set = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set;
                            List<int> list = new List<int>();
                            // allList is rebuilt on every frame from the non-empty slots in slot
                            // order and then published through AllList. Empty slots are left out,
                            // so positions in it do not match slot indexes.
                            allList.Clear();
                            for (int num56 = 0; num56 < num55; num56++)
                            {
                                if (menu_set[num56] != MENUSET_TOPINDEX)
                                {
                                    allList.Add(this.apdat_.menu_[menu_set[num56]]);
                                }
                            }
                            AllList = allList;
                            list.Clear();
                            // Slots are laid out three per row in 68×29 cells from (20, 69), so
                            // slot 4 sits at x 88, y 98. On page 0, empty slots get a touch area
                            // 10 px larger in both directions, and filled slots get a margin-based
                            // one; both carry the slot index.
                            for (int slotIndex = 0; slotIndex < num55; slotIndex++)
                            {
                                num15 = num52 + 68 * (slotIndex % 3);
                                num16 = baseY + 29 * (slotIndex / 3);
                                g.SetColor(Graphics.GetColorOfRGB(236, 211, 206));
                                g.DrawRect((float)num15, (float)num16, 65f, 27f);
                                if (this.page_ == 0)
                                {
                                    if (menu_set[slotIndex] == MENUSET_TOPINDEX)
                                    {
                                        int num58 = 10;
                                        int num59 = 10;
                                        GameView.AddTouch(g, 27, num15 - num58 / 2, num16 - num59 / 2, 65 + num58, 27 + num59, 917504 | slotIndex);
                                    }
                                    else
                                    {
                                        GameView.AddTouch(g, 10, num15, num16, 65, 27, 917504 | slotIndex, TouchOption.Create(16).Margin(10, 10, 0, 0));
                                    }
                                }
                                if (menu_set[slotIndex] == MENUSET_TOPINDEX)
                                {
                                    g.SetColor(Graphics.GetColorOfRGB(220, 225, 228));
                                    g.FillRect((float)(num15 + 1), (float)(num16 + 1), 64f, 26f);
                                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                                    g.DrawString("設定なし", (float)(num15 + 11), (float)(num16 + 8));
                                }
                                else
                                {
                                    Menu menu3 = this.apdat_.menu_[menu_set[slotIndex]];
                                    if (slotIndex == Menu.menuSet_index)
                                    {
                                        g.SetColor(SC_WINDOW_SELECT);
                                        g.FillRect((float)num15, (float)num16, 66f, 28f);
                                    }
                                    g.DrawImage(this.apdat_.resCom_.img[112], (float)(num15 + 7), (float)(num16 + 1), (float)(menu3.icon_ % 15 * 16), (float)(menu3.icon_ / 15 * 16), 16, 16);
                                    Draw_star(g, num15 + 27, num16 + 3, menu3.rank_, 6);
                                    if (MyFormBase.Jp())
                                    {
                                        this.apdat_.DrawNumImageComma(g, 14, menu3.GetMenuPrice(), num15 + 54, num16 + 17, 0, 0, 4);
                                        this.apdat_.DrawSeb(g, num15 + 54, num16 + 17, this.apdat_.resCom_.seb[14], this.apdat_.resCom_.img[20], 12);
                                    }
                                    else
                                    {
                                        this.apdat_.DrawMoney_en(g, 14, (long)menu3.GetMenuPrice(), num15 + 54 + 8, num16 + 17, 0, 0, 4);
                                    }
                                    if (menu3.new_)
                                    {
                                        g.DrawImage(this.apdat_.resCom_.img[91], num15 + 3, num16 + 13);
                                    }
                                }
                            }
                            // The cursor sprite seb[30] goes to the right of the selected slot, or
                            // at x 184, y 59 next to the header when the header is selected.
                            if (this.page_ == 0)
                            {
                                if (Menu.menuSet_index == MENUSET_TOPINDEX)
                                {
                                    num15 = num52 + 70;
                                    num16 = baseY - 21;
                                    this.apdat_.resCom_.seb[30].Draw(g, num15 + 66 + 28, num16 + 11, this.apdat_.resCom_.img, -1);
                                }
                                else
                                {
                                    num15 = num52 + 68 * (Menu.menuSet_index % 3);
                                    num16 = baseY + 29 * (Menu.menuSet_index / 3);
                                    this.apdat_.resCom_.seb[30].Draw(g, num15 + 66, num16 + 11, this.apdat_.resCom_.img, -1);
                                }
                            }
                            // The bottom box shows the selected slot's icon, name and its taste
                            // and charm grades. It stays empty when the header or an empty slot is
                            // selected.
                            if (Menu.menuSet_index == MENUSET_TOPINDEX)
                            {
                            }
                            else
                            {
                                int[] menu_set2 = this.p_data.now_store[Menu.menuSet_storeIndex].menu_set;
                                if (menu_set2[Menu.menuSet_index] != MENUSET_TOPINDEX)
                                {
                                    Menu menu4 = this.apdat_.menu_[menu_set2[Menu.menuSet_index]];
                                    num15 = 26;
                                    num16 = 193;
                                    g.DrawImage(this.apdat_.resCom_.img[112], (float)num15, (float)num16, (float)(menu4.icon_ % 15 * 16), (float)(menu4.icon_ / 15 * 16), 16, 16);
                                    g.SetColor(SC_WINDOW_BLACK);
                                    g.DrawString(menu4.name_, (float)(num15 + 24), (float)(num16 + 2));
                                    g.SetColor(SC_WINDOW_BLUE);
                                    if (MyFormBase.Jp())
                                    {
                                        g.DrawString("味", 72f, 211f);
                                        g.DrawString("魅力", 153f, 211f);
                                    }
                                    else
                                    {
                                        int num60 = 1;
                                        MyFormBase.PushFontSize(g, 10);
                                        g.DrawString("味", 66f, (float)(211 + num60));
                                        g.DrawString("魅力", 147f, (float)(211 + num60));
                                        MyFormBase.BackFontSize(g);
                                    }
                                    int priceGrade4 = Menu.GetMenuPGrade(menu4.menu_taste_);
                                    this.apdat_.DrawSeb(g, 110, 223, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade4);
                                    priceGrade4 = Menu.GetMenuPGrade(menu4.menu_charm_);
                                    this.apdat_.DrawSeb(g, 197, 223, this.apdat_.resCom_.seb[43], this.apdat_.resCom_.img[55], priceGrade4);
                                }
                            }
                            // The popup opens one row below the selected slot: x is 17 + 68·column
                            // and y is 98 + 29·row. If its bottom edge in screen terms (origin y +
                            // y + 78) passes VIEW_Y + VIEW_H, it moves up by the overshoot; with
                            // origin 30, y 156 and a limit of 240, it moves up 24 to y 132.
                            if (this.page_ == 1)
                            {
                                num15 = 17 + 68 * (Menu.menuSet_index % 3);
                                num16 = 98 + 29 * (Menu.menuSet_index / 3);
                                int w = 75;
                                int h = 26;
                                int num61 = g.GetOriginY() + num16 + h * 3 - (GameForm.VIEW_Y + GameForm.VIEW_H);
                                if (num61 > 0)
                                {
                                    num16 -= num61;
                                }
                                int popupX = num15;
                                num13 = num16;
                                string[] array2 = new string[]
                                {
                                    "強化する",
                                    "入れ替え",
                                    "能力を見る"
                                };
                                g.SetColor(Graphics.GetColorOfRGB(122, 104, 92));
                                g.DrawRect(popupX, num13, w, h * 3 + 1);
                                for (int itemIndex = 0; itemIndex < array2.Length; itemIndex++)
                                {
                                    num13 = num16 + h * itemIndex;
                                    g.SetColor(Graphics.GetColorOfRGB(97, 44, 12));
                                    g.DrawRect(popupX + 1, num13 + 1, w - 2, h - 1);
                                    // select_ indexes the three popup items here, not the grid.
                                    // The selected item gets a brighter fill and the cursor sprite
                                    // to its right.
                                    if (itemIndex == this.select_)
                                    {
                                        g.SetColor(Graphics.GetColorOfRGB(255, 67, 120));
                                    }
                                    else
                                    {
                                        g.SetColor(Graphics.GetColorOfRGB(127, 56, 46));
                                    }
                                    g.FillRect(popupX + 2, num13 + 2, w - 3, h - 2);
                                    int num64 = 80;
                                    int num65 = 40;
                                    // Each item's touch area reaches 40 px past it on each side
                                    // and 20 px above and below, and carries the item index.
                                    GameView.AddTouch(g, 27, popupX + 2 - num64 / 2, num13 + 2 - num65 / 2, w - 3 + num64, h - 2 + num65, 131072 | itemIndex);
                                    g.SetColor(SC_WINDOW_WHITE);
                                    g.DrawString(array2[itemIndex], popupX + (w / 2 + 1), num13 + (h - 12) / 2 + 1, 2);
                                    if (itemIndex == this.select_)
                                    {
                                        this.apdat_.resCom_.seb[30].Draw(g, popupX + w + 3, num13 + h / 2 - 1, this.apdat_.resCom_.img, -1);
                                    }
                                }
                                GameView.AddTouch(4, 22, TouchOption.Create(2));
                            }
                        }
                        else
                        {
                            // Management plan overview with one 51 px block per store. A null
                            // store is skipped but keeps its block, because y comes from the store
                            // index.
                            if (this.type_ == TYPE_LEADER_STUDY)
                            {
                                this.apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
                                this.apdat_.DrawBox(g, 9, 56, 227, 217);
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString("経営計画を指示", 120f, 53f, 2);
                                num15 = 20;
                                num16 = 72;
                                for (int n2 = 0; n2 < this.p_data.now_store.Length; n2++)
                                {
                                    Store store = this.p_data.now_store[n2];
                                    if (store != null)
                                    {
                                        ManagePlan managePlan = null;
                                        if (store.acting_leaderInstructId_ != -1)
                                        {
                                            managePlan = this.apdat_.mplan_[store.acting_leaderInstructId_];
                                        }
                                        int planX = num15;
                                        num13 = num16 + 51 * n2;
                                        if (managePlan != null)
                                        {
                                            // Plan icons come from a sheet 6 cells wide with 20 px
                                            // cells, so icon_ 8 is read from source x 40, y 20.
                                            g.DrawImage(this.apdat_.resCom_.img[79], planX + 14, num13 + 14, managePlan.icon_ % 6 * 20, managePlan.icon_ / 6 * 20, 20, 20);
                                        }
                                        g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                                        g.DrawLine(12f, num13 + 49, 225f, num13 + 49, 1f);
                                        g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                                        if (managePlan != null)
                                        {
                                            g.DrawString(managePlan.name_, planX + 24, num13 + 34, 2);
                                        }
                                        else
                                        {
                                            g.DrawString("設定なし", planX + 24, num13 + 34, 2);
                                        }
                                        if (n2 == this.select_)
                                        {
                                            g.SetColor(SC_WINDOW_SELECT);
                                            g.FillRect(planX + 58, num13, 143f, 17f);
                                        }
                                        if (managePlan != null)
                                        {
                                            g.SetColor(SC_WINDOW_BLUE);
                                            g.DrawString(managePlan.name_, planX + 132, num13 + 3, 2);
                                        }
                                        else
                                        {
                                            g.SetColor(SC_WINDOW_GRAY);
                                            g.DrawString("設定なし", planX + 132, num13 + 3, 2);
                                        }
                                        g.SetColor(SC_WINDOW_BLACK);
                                        if (managePlan != null)
                                        {
                                            g.DrawString("実施中のこり", planX + 77, num13 + 19);
                                            // acting_cnt is divided by 10800 and 1 is added, so
                                            // any remainder counts as a whole unit: 0 shows 1,
                                            // 10799 shows 1 and 10800 shows 2.
                                            int num67 = managePlan.acting_cnt / 10800 + 1;
                                            g.DrawString(MyFormBase.LT("", num67), planX + 191, num13 + 19, 4);
                                        }
                                        g.SetColor(SC_WINDOW_BLACK);
                                        g.DrawString("担当", planX + 77, num13 + 35);
                                        g.DrawString(MyFormBase.LT("<0>号店", n2 + 1), planX + 119, num13 + 35);
                                    }
                                }
                            }
                            else
                            {
                                // Main picture-book page. One scaled image per page, numbered from
                                // 243 + page_, is split into four touch columns 54 px wide from x
                                // 13, each carrying page_ * 4 + column; on page 1, column 2 sends
                                // 6.
                                if (this.type_ == TYPE_CHANGANXING_MAIN)
                                {
                                    this.apdat_.DrawWindowChangAnXing(g, 217, 175, 0, string.Empty);
                                    int screenH = 240;
                                    int xr = 54;
                                    int halfViewY = GameForm.VIEW_Y / 2;
                                    g.DrawScaledImage(this.apdat_.resCom_.img[243 + this.page_], 13f, halfViewY + screenH / 2 - 87, 215f, 174f, 0, 0, 240, 143);
                                    for (int num70 = 0; num70 < 4; num70++)
                                    {
                                        GameView.AddTouch(g, 4, 13 + num70 * xr, halfViewY + screenH / 2 - 87, xr, 174, 1441792 | this.page_ * 4 + num70);
                                    }
                                    // The side arrows bob outward by 0 to 3 px with frame_, like
                                    // the food picker's. Each has a touch area that moves with it,
                                    // and a separate fixed button sits above the image's top-right
                                    // corner.
                                    g.DrawScaledImage(this.apdat_.resCom_.img[42], 15 - this.frame_ % 20 / 5, halfViewY + screenH / 2 - 8, 8f, 16f, 12, 0, 4, 8);
                                    GameView.AddTouch(g, 4, 15 - this.frame_ % 20 / 5, halfViewY + screenH / 2 - 8, 8, 16, 1507329);
                                    g.DrawScaledImage(this.apdat_.resCom_.img[42], 218 + this.frame_ % 20 / 5, halfViewY + screenH / 2 - 8, 8f, 16f, 8, 0, 4, 8);
                                    GameView.AddTouch(g, 4, 218 + this.frame_ % 20 / 5, halfViewY + screenH / 2 - 8, 8, 16, 1507330);
                                    g.DrawScaledImage(this.apdat_.resCom_.img[204], 166f, halfViewY + screenH / 2 - 87 - 25, 63f, 22f, 0, 0, 63, 22);
                                    GameView.AddTouch(g, 4, 166, halfViewY + screenH / 2 - 87 - 25, 63, 22, 1703936);
                                }
                                else
                                {
                                    // Story detail for the entry at AppData.effortMenuListNum. The
                                    // background image, the dish image and the menu are all chosen
                                    // by that index, so it must fit the image ranges and
                                    // effortMenuList.
                                    if (this.type_ == TYPE_CHANGANXING_FU)
                                    {
                                        this.apdat_.DrawWindow(g, 217, 175, 0, MyFormBase.LT("菜品故事 "));
                                        this.apdat_.DrawBox(g, 20, 69, 221, 205);
                                        int num71 = 67;
                                        g.SetColor(SC_WINDOW_BLACK);
                                        MyFormBase.PushFontSize(g, 10);
                                        g.DrawString("菜品故事详细介绍", 77f, (float)num71);
                                        int screenH = 240;
                                        int halfViewY = GameForm.VIEW_Y / 2;
                                        Menu menu5 = this.apdat_.menu_[AppData.effortMenuList[AppData.effortMenuListNum]];
                                        g.DrawScaledImage(this.apdat_.resCom_.img[248 + AppData.effortMenuListNum], 21f, halfViewY + screenH / 2 - 87 + 38, 199f, 132f, 0, 0, 240, 143);
                                        g.DrawScaledImage(this.apdat_.resCom_.img[210 + AppData.effortMenuListNum], 42f, halfViewY + screenH / 2 - 87 + 53, 50f, 50f, 0, 0, 72, 60);
                                        g.SetColor(SC_WINDOW_BLACK);
                                        MyFormBase.PushFontSize(g, 12);
                                        g.DrawString(menu5.name_, 67f, halfViewY + screenH / 2 - 87 + 133, 2);
                                        // save_.ints[38 + index] and save_.ints[18 + index] each
                                        // control one half of the page. A half gets a cover image
                                        // while its counter is below 1, and the two bonus lines
                                        // with their icon appear only when both counters are at
                                        // least 1.
                                        if (this.apdat_.save_.ints[38 + AppData.effortMenuListNum] < 1)
                                        {
                                            g.DrawScaledImage(this.apdat_.resCom_.img[269], 121f, halfViewY + screenH / 2 - 87 + 38, 48f, 132f, 0, 0, 61, 143);
                                        }
                                        if (this.apdat_.save_.ints[18 + AppData.effortMenuListNum] < 1)
                                        {
                                            g.DrawScaledImage(this.apdat_.resCom_.img[268], 169f, halfViewY + screenH / 2 - 87 + 38, 48f, 132f, 0, 0, 58, 143);
                                        }
                                        g.SetColor(SC_WINDOW_BLACK);
                                        MyFormBase.PushFontSize(g, 6);
                                        if (this.apdat_.save_.ints[18 + AppData.effortMenuListNum] >= 1 && this.apdat_.save_.ints[38 + AppData.effortMenuListNum] >= 1)
                                        {
                                            g.DrawString("魅力提升了10%", 67f, halfViewY + screenH / 2 - 87 + 112, 2);
                                            g.DrawString("味道提升了10%", 67f, halfViewY + screenH / 2 - 87 + 119, 2);
                                            g.DrawScaledImage(this.apdat_.resCom_.img[39], 90f, halfViewY + screenH / 2 - 87 + 113, 7f, 12f, 0, 0, 8, 10);
                                        }
                                        // mended: the three sizes pushed above were never taken back
                                        MyFormBase.BackFontSize(g);
                                        MyFormBase.BackFontSize(g);
                                        MyFormBase.BackFontSize(g);
                                    }
                                    else
                                    {
                                        // Video reward result. It shows the food at
                                        // AppData.rewardFoodNum by name, with its 16×16 icon
                                        // scaled to 24×24.
                                        if (this.type_ == TYPE_VIDEO_END)
                                        {
                                            this.apdat_.DrawWindow(g, 217, 175, 0, MyFormBase.LT("视频奖励"));
                                            this.apdat_.DrawBox(g, 20, 69, 221, 205);
                                            int num74 = 67;
                                            g.SetColor(SC_WINDOW_BLACK);
                                            MyFormBase.PushFontSize(g, 10);
                                            g.DrawString("获得视频奖励", 120f, (float)num74, 2);
                                            int num75 = 240;
                                            int num76 = GameForm.VIEW_Y / 2;
                                            g.DrawString("观看视频获得随机食物", 120f, (float)(num76 + num75 / 2 - 30), 2);
                                            g.DrawString(this.apdat_.food_[AppData.rewardFoodNum].name_ + "*1", 120f, (float)(num76 + num75 / 2 - 10), 2);
                                            g.DrawScaledImage(this.apdat_.resCom_.img[111], 108f, (float)(num76 + num75 / 2 + 20), 24f, 24f, this.apdat_.food_[AppData.rewardFoodNum].icon_ % 15 * 16, this.apdat_.food_[AppData.rewardFoodNum].icon_ / 15 * 16, 16, 16);
                                            MyFormBase.BackFontSize(g);	// mended: the size pushed above was never taken back
                                        }
                                        else
                                        {
                                            // Static text page for the picture book, drawn at font
                                            // size 9 with fixed positions and no touch areas of
                                            // its own.
                                            if (this.type_ == TYPE_CHANGANXING_INFO)
                                            {
                                                this.apdat_.DrawWindow(g, 217, 175, 0, MyFormBase.LT("长安行"));
                                                this.apdat_.DrawBox(g, 20, 69, 221, 205);
                                                int textY = 67;
                                                g.SetColor(SC_WINDOW_BLACK);
                                                MyFormBase.PushFontSize(g, 9);
                                                g.DrawString("简介", 120f, textY, 2);
                                                g.DrawString("《长安行》记载了游戏内出现的20个菜品，", 42f, textY + 25, 1);
                                                g.DrawString("及其相关的轶事趣闻。每道美食最多可以解锁两", 27f, textY + 25 + 15, 1);
                                                g.DrawString("个故事，全部趣闻解锁后会有对应的奖励发放。", 27f, textY + 25 + 30, 1);
                                                g.DrawString("但是注意，解锁是有条件的。所以为了解锁所有", 27f, textY + 25 + 45, 1);
                                                g.DrawString("的奖励，加油吧！", 27f, textY + 25 + 60, 1);
                                                MyFormBase.BackFontSize(g);	// mended: the size pushed above was never taken back
                                            }
                                            else
                                            {
                                                // Selectable plan list from ary1. If ary1 is empty,
                                                // only the two boxes are drawn, and the method
                                                // returns before the header, rows and text.
                                                if (this.type_ == TYPE_LEADER_STUDY2)
                                                {
                                                    this.apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
                                                    this.apdat_.DrawBox(g, 9, 54, 227, 176);
                                                    this.apdat_.DrawBox(g, 9, 178, 227, 216);
                                                    if (this.ary1.Size() == 0)
                                                    {
                                                        return;
                                                    }
                                                    num16 = 52;
                                                    g.SetColor(SC_WINDOW_BLACK);
                                                    g.DrawString("内容", 48f, (float)num16);
                                                    num15 = 13;
                                                    num16 = 73;
                                                    // Up to five plans are shown, 22 px apart from y 73,
                                                    // starting at scrollValue_. The touch code carries
                                                    // the list index, and select_ is compared with that
                                                    // same index.
                                                    for (int n3 = this.scrollValue_; n3 < this.ary1.Size(); n3++)
                                                    {
                                                        int num78 = n3 - this.scrollValue_;
                                                        if (num78 >= 5)
                                                        {
                                                            break;
                                                        }
                                                        ManagePlan managePlan2 = (ManagePlan)this.ary1.ElementAt(n3);
                                                        int planX = num15;
                                                        num13 = num16 + 22 * num78;
                                                        g.DrawImage(this.apdat_.resCom_.img[79], num15, num13, managePlan2.icon_ % 6 * 20, managePlan2.icon_ / 6 * 20, 20, 20);
                                                        if (this.select_ == n3)
                                                        {
                                                            g.SetColor(SC_WINDOW_SELECT);
                                                            g.FillRect((float)(num15 + 20), (float)(num13 + 2), 191f, 16f);
                                                        }
                                                        GameView.AddTouch(g, 11, num15 + 20, num13 + 2, 191, 16, 131072 | n3, TouchOption.Create(16).Margin(10, 10, 0, 0));
                                                        MyFormBase.PushFontSize(g, 11);
                                                        // For task 12, the name goes into a two-placeholder
                                                        // template joined to p_data.extendable_num_ with a
                                                        // tab.
                                                        if (managePlan2.task_ == 12)
                                                        {
                                                            g.SetColor(SC_WINDOW_BLACK);
                                                            g.DrawString(MyFormBase.LT("<0> <1>回", managePlan2.name_ + "\t" + this.p_data.extendable_num_), (float)(num15 + 20 + 2), (float)(num13 + 2 + 2));
                                                        }
                                                        else
                                                        {
                                                            g.SetColor(SC_WINDOW_BLACK);
                                                            g.DrawString(managePlan2.name_, (float)(num15 + 20 + 2), (float)(num13 + 2 + 2));
                                                        }
                                                        MyFormBase.BackFontSize(g);
                                                        MyFormBase.PushFontSize(g, 11);
                                                        // The cost is blue when money in save_.lngs[0]
                                                        // covers it and red when it does not. Tasks 11, 12,
                                                        // 2, 3 and 4 show temp_minCost_ followed by a
                                                        // trailing range mark; every other task shows its
                                                        // fixed cost_.
                                                        if (managePlan2.task_ == 11)
                                                        {
                                                            if (this.apdat_.save_.lngs[0] >= managePlan2.temp_minCost_)
                                                            {
                                                                g.SetColor(SC_WINDOW_BLUE);
                                                            }
                                                            else
                                                            {
                                                                g.SetColor(SC_WINDOW_RED);
                                                            }
                                                            g.DrawString(MyFormBase.YEN("円", (long)managePlan2.temp_minCost_) + "〜", (float)(num15 + 204), (float)(num13 + 2 + 2), 4);
                                                        }
                                                        else
                                                        {
                                                            if (managePlan2.task_ == 12)
                                                            {
                                                                if (this.apdat_.save_.lngs[0] >= managePlan2.temp_minCost_)
                                                                {
                                                                    g.SetColor(SC_WINDOW_BLUE);
                                                                }
                                                                else
                                                                {
                                                                    g.SetColor(SC_WINDOW_RED);
                                                                }
                                                                g.DrawString(MyFormBase.YEN("円", (long)managePlan2.temp_minCost_) + "〜", (float)(num15 + 204), (float)(num13 + 2 + 2), 4);
                                                            }
                                                            else
                                                            {
                                                                if (managePlan2.task_ == 2 || managePlan2.task_ == 4 || managePlan2.task_ == 3 || managePlan2.task_ == 12)
                                                                {
                                                                    if (this.apdat_.save_.lngs[0] >= managePlan2.temp_minCost_)
                                                                    {
                                                                        g.SetColor(SC_WINDOW_BLUE);
                                                                    }
                                                                    else
                                                                    {
                                                                        g.SetColor(SC_WINDOW_RED);
                                                                    }
                                                                    g.DrawString(MyFormBase.YEN("円", (long)managePlan2.temp_minCost_) + "〜", (float)(num15 + 204), (float)(num13 + 2 + 2), 4);
                                                                }
                                                                else
                                                                {
                                                                    if (this.apdat_.save_.lngs[0] >= managePlan2.cost_)
                                                                    {
                                                                        g.SetColor(SC_WINDOW_BLUE);
                                                                    }
                                                                    else
                                                                    {
                                                                        g.SetColor(SC_WINDOW_RED);
                                                                    }
                                                                    g.DrawString(MyFormBase.YEN("円", (long)managePlan2.cost_), (float)(num15 + 204), (float)(num13 + 2 + 2), 4);
                                                                }
                                                            }
                                                        }
                                                        MyFormBase.BackFontSize(g);
                                                        if (managePlan2.new_)
                                                        {
                                                            g.DrawImage(this.apdat_.resCom_.img[91], planX - 2, num13 + 9);
                                                        }
                                                    }
                                                    // This scrollbar covers the five rows of the plan
                                                    // list and uses the same scrollValue_ as the row
                                                    // loop.
                                                    this.apdat_.DrawVerticalScroll2(g, 228, 67, 4, 121, this.scrollValue_, this.ary1.Size() - 1, 5);
                                                    num15 = 50;
                                                    num16 = 195;
                                                    g.SetColor(SC_WINDOW_BLACK);
                                                    if (MyFormBase.Jp())
                                                    {
                                                        // textLay_ is prepared elsewhere and only drawn
                                                        // here. Other languages first set anchor 34 on it.
                                                        this.textLay_.Draw(g, 9f, 190f);
                                                    }
                                                    else
                                                    {
                                                        this.textLay_.SetAnchor(34);
                                                        this.textLay_.Draw(g, 9f, 190f);
                                                    }
                                                }
                                                else
                                                {
                                                    // Info for the furniture set at setMath_index in the
                                                    // current store's map. The method returns when that
                                                    // node has no set.
                                                    if (this.type_ == TYPE_TABLE_INFO)
                                                    {
                                                        this.apdat_.DrawWindow(g, 216, 160, 0, "テーブル情報");
                                                        num15 = 46;
                                                        num16 = 74;
                                                        this.apdat_.DrawBox(g, 19, 74, 116, 157);
                                                        this.apdat_.DrawBox(g, 19, 158, 221, 181);
                                                        this.apdat_.DrawBox(g, 119, 74, 221, 157);
                                                        SetMath setMath = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()].setmath_node[this.setMath_index];
                                                        FurnitureSet furniture_set = setMath.furniture_set;
                                                        if (furniture_set == null)
                                                        {
                                                            return;
                                                        }
                                                        num16 = 73;
                                                        g.SetColor(SC_WINDOW_BLACK);
                                                        g.DrawString(furniture_set.name_, 120f, (float)num16, 2);
                                                        num16 = 196;
                                                        g.SetColor(SC_WINDOW_BLUE);
                                                        g.DrawString("タッチで入れ替えができます", 120f, (float)num16, 2);
                                                        num15 = 77;
                                                        num16 = 101;
                                                        g.ClipRect(22f, 89f, 91f, 62f, true);
                                                        // Set sizes 1, 2 and 4 each nudge the preview so it
                                                        // fits the clipped 91×62 box; any other size uses
                                                        // the base point (77, 101).
                                                        if (furniture_set.setSize_ == 1)
                                                        {
                                                            num16 += 12;
                                                        }
                                                        else
                                                        {
                                                            if (furniture_set.setSize_ == 2)
                                                            {
                                                                num15 += 6;
                                                                num16 += 4;
                                                            }
                                                            else
                                                            {
                                                                if (furniture_set.setSize_ == 4)
                                                                {
                                                                    num15 -= 7;
                                                                    num16 -= 2;
                                                                }
                                                            }
                                                        }
                                                        this.Draw_furnitureSet(g, num15, num16, furniture_set, setMath);
                                                        g.PopClip();
                                                        num15 = 25;
                                                        num16 = 153;
                                                        g.SetColor(SC_WINDOW_BLACK);
                                                        if (MyFormBase.Jp())
                                                        {
                                                            g.DrawString("ﾗﾝｸ", (float)num15, (float)num16);
                                                            this.Draw_star(g, num15 + 21, num16 - 1, furniture_set.rank_, 13);
                                                        }
                                                        else
                                                        {
                                                            MyFormBase.PushFontSize(g, 10);
                                                            g.DrawString("ﾗﾝｸ", (float)(num15 - 2), (float)(num16 + 1));
                                                            this.Draw_star(g, num15 + 21 + 2, num16 - 1, furniture_set.rank_, 13);
                                                            MyFormBase.BackFontSize(g);
                                                        }
                                                        num15 = 159;
                                                        num16 = 93;
                                                        g.SetColor(SC_WINDOW_BLUE);
                                                        if (MyFormBase.Jp())
                                                        {
                                                            g.DrawString("人気", (float)num15, (float)num16);
                                                        }
                                                        else
                                                        {
                                                            g.DrawString("人気", (float)(num15 + 12), (float)num16, 2);
                                                        }
                                                        // GetGenerationAry gives three entries, and -1
                                                        // entries are skipped. Rows stay at fixed y values
                                                        // 107 + 17·index, so a skipped entry leaves a gap.
                                                        int[] generationAry = FurnitureSet.GetGenerationAry(furniture_set);
                                                        for (int genIndex = 0; genIndex < 3; genIndex++)
                                                        {
                                                            if (generationAry[genIndex] != -1)
                                                            {
                                                                num13 = 107 + 17 * genIndex;
                                                                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                                                                g.DrawLine(121f, (float)num13, 218f, (float)num13, 1f);
                                                                g.DrawLine(121f, (float)(num13 + 17), 218f, (float)(num13 + 17), 1f);
                                                                g.DrawLine(180f, (float)num13, 180f, (float)(num13 + 17 - 1), 1f);
                                                                this.apdat_.DrawSeb(g, 124, num13 + 1, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], generationAry[genIndex]);
                                                                g.SetColor(SC_WINDOW_BLACK);
                                                                if (MyFormBase.Jp())
                                                                {
                                                                    g.DrawString(Generation.NAME[generationAry[genIndex]], 141f, num13 + 3);
                                                                }
                                                                else
                                                                {
                                                                    MyFormBase.PushFontSize(g, 10);
                                                                    g.DrawString(Generation.NAME[generationAry[genIndex]], 141f, num13 + 3 + 1);
                                                                    MyFormBase.BackFontSize(g);
                                                                }
                                                                Draw_heart(g, 183, num13 + 5, furniture_set.popular_[generationAry[genIndex]]);
                                                            }
                                                        }
                                                        g.SetColor(SC_WINDOW_BLACK);
                                                        num15 = 30;
                                                        num16 = 176;
                                                        if (MyFormBase.Jp())
                                                        {
                                                            g.DrawString(furniture_set.explain_, (float)num15, (float)num16);
                                                        }
                                                        else
                                                        {
                                                            MyFormBase.PushFontSize(g, 11);
                                                            g.DrawString(furniture_set.explain_, (float)num15, (float)num16);
                                                            MyFormBase.BackFontSize(g);
                                                        }
                                                        // Registers a screen-wide touch with no position,
                                                        // unlike the positioned areas elsewhere in this
                                                        // method.
                                                        GameView.AddTouch(2, TouchOption.Create(2));
                                                    }
                                                    else
                                                    {
                                                        // Every type not matched above is drawn by _draw2_1.
                                                        this._draw2_1(g);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
