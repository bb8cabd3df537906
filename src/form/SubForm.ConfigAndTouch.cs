/*
 * Draws the settings window in two layouts, small centred message buttons and a hint for the
 * English explanation, and maps touch values to and from this form's selection and paging state.
 * The drawing methods register touch areas through surface.GameView.AddTouch. Their values carry a
 * family in the high 16 bits and an index in the low bits, and GetTouchValue and SetTouchValue
 * mask off the low bits to pick which field to read or write. The hint works as a small state
 * machine: DrawEnExplainNotes slides it in and registers its touch area, OnTouchEvent and
 * DispEnExplain react to it, and StartEnExplainEf, UpdateEnExplainEf and DrawEnExplainEf play a
 * fading burst over it. SetFontSize and ResetFontSize share the static fontSize and must be called
 * as a pair.
 */
namespace form {
    public partial class SubForm : MyFormBase {
        /// <summary>
        /// Draws every row of CONFIG_EN_NAMES as a label, its current value and touch areas, then
        /// help text for the selected row. Values are read back through GetTouchValue with each
        /// row's CONFIG_EN_VALUES family. Taps write through Tv-encoded touch values, so the screen
        /// always reflects stored state on the next frame.
        /// </summary>
        private void DrawConfig_en(bririlin.unity.ui.Graphics g) {
            // pos holds the inner box edges, read through the WNDRET_BOX_* indices. The labels sit
            // at x, the value column starts at x2 = x + 65 and ends at x3, 15 px inside the right
            // edge.
            int[] pos = DrawWindow(g, 210, 220, MyFormBase.LT("設定"), 4, 4, 39, 80, MyFormBase.WNDFLAG_BOX);
            int x = (pos[MyFormBase.WNDRET_BOX_LEFT] + 10);
            int y = pos[MyFormBase.WNDRET_BOX_TOP] + 10 - 1;
            int x2 = (x + 65);
            int x3 = pos[MyFormBase.WNDRET_BOX_RIGHT] - 15;
            // Each row is 22 px tall, so the window height has to grow by 22 for every row added
            // to CONFIG_EN_NAMES.
            for (int i = 0; i < CONFIG_EN_NAMES.Length; i++) {
                // width2 sizes the selection highlight to the label width, and only in Japanese
                // mode; other languages use a fixed 56 px.
                int width2 = 36;
                if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE) {
                    width2 = 54;
                }
                else if (i == CONFIG_EN_CURRENCY || i == CONFIG_EN_ORIENTATION) {
                    width2 = 48;
                }
                if (select_ == i) {
                    g.SetColor(159, 189, 255);
                    if (MyFormBase.Jp()) {
                        g.FillRect(x - 1, y - 1, width2 + 2, 14F);
                    }
                    else {
                        g.FillRect(x - 1, y - 1, 56F, 14F);
                    }
                }
                int x4 = (x + 30);
                // This area reaches from 120 px left of the origin to x4 and carries 131072 | i,
                // so a tap on the label sets select_ to the row index through SetTouchValue.
                surface.GameView.AddTouch(g, 6, -(120), y - 6, 120 + x4, 22, 131072 | i);
                g.SetColor(30, 30, 30);
                g.DrawString(CONFIG_EN_NAMES[i], (float)x, (float)y);
                // For rows with CONFIG_EN_VALUE_REVERSE set, the stored 0/1 is flipped for
                // display. A stored 0 shows as option 1, and tapping option 1 writes (1 + 1) % 2 =
                // 0 back, so the round trip stays consistent.
                int value = GetTouchValue(CONFIG_EN_VALUES[i], 0);
                if (CONFIG_EN_VALUE_REVERSE[i]) value = (value + 1) % 2;
                // Volume rows show a number with two side touch zones, and a drag strip between x2
                // + 25 and x3 - 25 whose width is x3 - x2 - 50.
                if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE) {
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString((long)(value), (float)(x2 - 12), (float)y, 4);
                    surface.GameView.AddTouch(g, 21, x4, y - 6, x2 + 20 - x4, 22, 131072 | i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65536 + 16));
                    surface.GameView.AddTouch(g, 20, x3 - 20, y - 6, 240, 22, 131072 | i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65536 + 18));
                    // The drag option receives the strip origin in absolute coordinates (the
                    // graphics origin plus x2 + 25), because the drag is tracked outside the
                    // current origin.
                    surface.GameView.AddTouch(g, 19, x2 + 25, y - 6, x3 - x2 - 50, 22, CONFIG_VALUES[i], bririlin.unity.surface.TouchOption.Drag(g.GetOriginX() + x2 + 25, g.GetOriginY(), x3 - x2 - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
                }
                else {
                    // Other rows split the value column into halves with GetEvenlyDivisionArea;
                    // area5[0] and area5[1] are the start and end of option j's half.
                    for (int j = 0; j < CONFIG_EN_VALUE_NAMES[i].Length; j++) {
                        int[] area5 = apdat_.GetEvenlyDivisionArea(x2, x3, 2, j, 2);
                        bool flg = false;
                        // Orientation uses -1 for option 0. Option 1 is lit for any other stored
                        // value, so that option stands for every value other than -1.
                        if (i == CONFIG_EN_ORIENTATION) {
                            if (j == 0 && value == -1) flg = true;
                            if (j == 1 && value != -1) flg = true;
                        }
                        else if (value == j) flg = true;
                        if (flg) {
                            g.SetColor(159, 189, 255);
                            // The 54 px highlight is centred on the option text: centre - 26 - 1
                            // leaves one pixel of margin on each side of 52.
                            g.FillRect(area5[0] + (area5[1] - area5[0]) / 2 - 26 - 1, y - 1, 54F, 14F);
                        }
                        g.SetColor(30, 30, 30);
                        // When sysSave_.ints[9] is 0, option 0 of the speed row is drawn in grey
                        // and, through the continue below, gets no touch area, so it cannot be
                        // chosen.
                        if ((i == CONFIG_EN_SPEED && j == 0) && apdat_.sysSave_.ints[9] == 0) g.SetColor(128, 128, 128);
                        if (GameDefines.ADMOB_ENABLE && i == CONFIG_ORIENTATION && j == 0) g.SetColor(128, 128, 128);
                        g.DrawString(CONFIG_EN_VALUE_NAMES[i][j], (float)(area5[0] + (area5[1] - area5[0]) / 2), (float)y, 2);
                        if ((i == CONFIG_EN_SPEED && j == 0) && apdat_.sysSave_.ints[9] == 0) continue;
                        int value2;
                        if (i == CONFIG_EN_ORIENTATION) {
                            if (j == 0) value2 = -1;
                            else value2 = app_.GetOrientation();
                        }
                        else {
                            value2 = j;
                            if (CONFIG_EN_VALUE_REVERSE[i]) value2 = (value2 + 1) % 2;
                        }
                        // The first option's touch area starts at x4 and the second's extends 240
                        // px to the right, so taps beside the text still hit the nearest option.
                        if (j == 0) surface.GameView.AddTouch(g, 6, x4, y - 6, area5[1] + 2 - x4, 22, Tv(CONFIG_EN_VALUES[i], value2), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | i));
                        else surface.GameView.AddTouch(g, 6, area5[0] - 2, y - 6, 240, 22, Tv(CONFIG_EN_VALUES[i], value2), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | i));
                    }
                }
				y += 22;
            }
            y = GetBoxFooterY(pos[MyFormBase.WNDRET_BOX_BOTTOM]);
            if (select_ == CONFIG_REPORT) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(MyFormBase.LT("ONにすると夜中に収支報告の"), (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.DrawString(MyFormBase.LT("表示がされます"), (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_QUALITY) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("速度優先にすると一部の演出や", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.DrawString("表示が削除されます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_SPEED) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲームの動作速度を変更します", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 0, 0));
                g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18));
            }
            else if (select_ == CONFIG_EN_BGM || select_ == CONFIG_EN_SE) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲーム中のボリュームを", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y), 17);
                g.DrawString("設定します", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_CURRENCY) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("お金の表記を変更できます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y), 17);
                g.DrawString("\\100 = $1というレートです", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_ORIENTATION) {
            }
        }
        /// <summary>
        /// Same layout as DrawConfig_en, except that the currency row is left out and the window is
        /// 22 px shorter to match.
        /// </summary>
        private void DrawConfig_lang(bririlin.unity.ui.Graphics g) {
            int[] pos = DrawWindow(g, 210, (198), MyFormBase.LT("設定"), 4, 4, 39, 80, MyFormBase.WNDFLAG_BOX);
            int x = (pos[MyFormBase.WNDRET_BOX_LEFT] + 10);
            int y = pos[MyFormBase.WNDRET_BOX_TOP] + 10 - 1;
            int x2 = (x + 65);
            int x3 = pos[MyFormBase.WNDRET_BOX_RIGHT] - 15;
            for (int i = 0; i < CONFIG_EN_NAMES.Length; i++) {
                if (i == CONFIG_EN_CURRENCY) {
                    // The continue also skips the y += 22 at the end of the loop, so the rows
                    // after currency move up into its slot and leave no gap.
                    continue;
                }
                int width2 = 36;
                if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE) {
                    width2 = 54;
                }
                else if (i == CONFIG_EN_ORIENTATION) {
                    width2 = 48;
                }
                if (select_ == i) {
                    g.SetColor(159, 189, 255);
                    if (MyFormBase.Jp()) {
                        g.FillRect(x - 1, y - 1, width2 + 2, 14F);
                    }
                    else {
                        g.FillRect(x - 1, y - 1, 56F, 14F);
                    }
                }
                int x4 = (x + 30);
                surface.GameView.AddTouch(g, 6, -(120), y - 6, 120 + x4, 22, 131072 | i);
                g.SetColor(30, 30, 30);
                g.DrawString(CONFIG_EN_NAMES[i], (float)x, (float)y);
                int value = GetTouchValue(CONFIG_EN_VALUES[i], 0);
                if (CONFIG_EN_VALUE_REVERSE[i]) value = (value + 1) % 2;
                if (i == CONFIG_EN_BGM || i == CONFIG_EN_SE) {
                    g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                    g.DrawString((long)(value), (float)(x2 - 12), (float)y, 4);
                    surface.GameView.AddTouch(g, 21, x4, y - 6, x2 + 20 - x4, 22, 131072 | i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65536 + 16));
                    surface.GameView.AddTouch(g, 20, x3 - 20, y - 6, 240, 22, 131072 | i, bririlin.unity.surface.TouchOption.Create().ExtendValues(65536 + 18));
                    surface.GameView.AddTouch(g, 19, x2 + 25, y - 6, x3 - x2 - 50, 22, CONFIG_VALUES[i], bririlin.unity.surface.TouchOption.Drag(g.GetOriginX() + x2 + 25, g.GetOriginY(), x3 - x2 - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
                }
                else {
                    for (int j = 0; j < CONFIG_EN_VALUE_NAMES[i].Length; j++) {
                        int[] area5 = apdat_.GetEvenlyDivisionArea(x2, x3, 2, j, 2);
                        bool flg = false;
                        if (i == CONFIG_EN_ORIENTATION) {
                            if (j == 0 && value == -1) flg = true;
                            if (j == 1 && value != -1) flg = true;
                        }
                        else if (value == j) flg = true;
                        if (flg) {
                            g.SetColor(159, 189, 255);
                            g.FillRect(area5[0] + (area5[1] - area5[0]) / 2 - 26 - 1, y - 1, 54F, 14F);
                        }
                        g.SetColor(30, 30, 30);
                        if ((i == CONFIG_EN_SPEED && j == 0) && apdat_.sysSave_.ints[9] == 0) g.SetColor(128, 128, 128);
                        if (GameDefines.ADMOB_ENABLE && i == CONFIG_ORIENTATION && j == 0) g.SetColor(128, 128, 128);
                        g.DrawString(CONFIG_EN_VALUE_NAMES[i][j], (float)(area5[0] + (area5[1] - area5[0]) / 2), (float)y, 2);
                        if ((i == CONFIG_EN_SPEED && j == 0) && apdat_.sysSave_.ints[9] == 0) continue;
                        int value2;
                        if (i == CONFIG_EN_ORIENTATION) {
                            if (j == 0) value2 = -1;
                            else value2 = app_.GetOrientation();
                        }
                        else {
                            value2 = j;
                            if (CONFIG_EN_VALUE_REVERSE[i]) value2 = (value2 + 1) % 2;
                        }
                        if (j == 0) surface.GameView.AddTouch(g, 6, x4, y - 6, area5[1] + 2 - x4, 22, Tv(CONFIG_EN_VALUES[i], value2), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | i));
                        else surface.GameView.AddTouch(g, 6, area5[0] - 2, y - 6, 240, 22, Tv(CONFIG_EN_VALUES[i], value2), bririlin.unity.surface.TouchOption.Create().ExtendValues(131072 | i));
                    }
                }
				y += 22;
            }
            y = GetBoxFooterY(pos[MyFormBase.WNDRET_BOX_BOTTOM]);
            if (select_ == CONFIG_REPORT) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString(MyFormBase.LT("ONにすると夜中に収支報告の"), (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.DrawString(MyFormBase.LT("表示がされます"), (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_QUALITY) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("速度優先にすると一部の演出や", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.DrawString("表示が削除されます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_SPEED) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲームの動作速度を変更します", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)y, 17);
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 0, 0));
                g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18));
            }
            else if (select_ == CONFIG_EN_BGM || select_ == CONFIG_EN_SE) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("ゲーム中のボリュームを", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y), 17);
                g.DrawString("設定します", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_CURRENCY) {
                g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
                g.DrawString("お金の表記を変更できます", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y), 17);
                g.DrawString("\\100 = $1というレートです", (float)(pos[MyFormBase.WNDRET_BOX_LEFT] + 15), (float)(y + 18), 17);
            }
            else if (select_ == CONFIG_EN_ORIENTATION) {
            }
        }
        /// <summary>
        /// Only in English mode: saves the current size into the static fontSize and applies the
        /// new one. A second call before ResetFontSize overwrites the saved size, so the original
        /// is lost.
        /// </summary>
        public static void SetFontSize(bririlin.unity.ui.Graphics g, int size) {
            if (!En()) return;
            bririlin.unity.ui.Font f = g.GetFont(null);
            fontSize = f.GetSize();
            f.SetSize(size, true);
            g.SetFont(f);
        }
        /// <summary>
        /// Restores the size saved by SetFontSize; it has to run after that call in the same
        /// language mode, or fontSize holds a stale value.
        /// </summary>
        public static void ResetFontSize(bririlin.unity.ui.Graphics g) {
            if (!En()) return;
            bririlin.unity.ui.Font f = g.GetFont(null);
            f.SetSize(fontSize, true);
            g.SetFont(f);
        }
        internal static bool En() {
            return bririlin.unity.util.Language.English();
        }
        /// <summary>
        /// Draws a centred button at x = 120, with both the highlight and the cursor turned on.
        /// </summary>
        public static void Draw_btmMsg(bririlin.unity.ui.Graphics g, string str, int dy) {
            Draw_btmMsg(g, str, dy, true, true);
        }
        /// <summary>
        /// The box is the text width plus 16 px, 16 px tall and centred on x = 120. Only when it is
        /// highlighted does it register touch id 4 with value 20, padded by the DLGSEL_TRECT[0]
        /// offsets.
        /// </summary>
        public static void Draw_btmMsg(bririlin.unity.ui.Graphics g, string str, int dy, bool flgSelect, bool flgCursor) {
            int w = g.GetFont(null).StringWidth(str);
            main.AppData data1 = main.AppData.GetInstance();
            if (flgSelect) {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(120 - (w + 16) / 2, dy, w + 16, 16F);
                surface.GameView.AddTouch(g, 4, 120 - (w + 16) / 2 + DLGSEL_TRECT[0][0], dy + DLGSEL_TRECT[0][1], w + 16 + DLGSEL_TRECT[0][2], 16 + DLGSEL_TRECT[0][3], 20);
            }
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(str, 120F, dy + 2, 2);
            if (flgCursor) {
                // The cursor sprite sits 4 px left of the box and 9 px below dy.
                data1.resCom_.seb[31].Draw(g, 120 - (w + 16) / 2 - 4, dy + 9, data1.resCom_.img, -1);
            }
        }
        public static void Draw_btmMsg(bririlin.unity.ui.Graphics g, string str, int dx, int dy) {
            Draw_btmMsg(g, str, dx, dy, true, true);
        }
        /// <summary>
        /// Same as the version centred at 120, but centred on dx, and it registers no touch area at
        /// all.
        /// </summary>
        public static void Draw_btmMsg(bririlin.unity.ui.Graphics g, string str, int dx, int dy, bool flgSelect, bool flgCursor) {
            int w = g.GetFont(null).StringWidth(str);
            main.AppData data1 = main.AppData.GetInstance();
            if (flgSelect) {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(dx - (w + 16) / 2, dy, w + 16, 16F);
            }
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(str, (float)dx, dy + 2, 2);
            if (flgCursor) {
                data1.resCom_.seb[31].Draw(g, dx - (w + 16) / 2 - 4, dy + 9, data1.resCom_.img, -1);
            }
        }
        /// <summary>
        /// Unlike Draw_btmMsg, this one registers its touch area even when it is not highlighted.
        /// The value 131072 | touchSelectIndex makes a tap set select_ to that index, and the same
        /// index picks the DLGSEL_TRECT padding row.
        /// </summary>
        public static void Draw_btmMsg_touch(bririlin.unity.ui.Graphics g, string str, int dx, int dy, bool flgSelect, bool flgCursor, int touchSelectIndex) {
            int w = g.GetFont(null).StringWidth(str);
            main.AppData data1 = main.AppData.GetInstance();
            if (flgSelect) {
                g.SetColor(SC_WINDOW_SELECT);
                g.FillRect(dx - (w + 16) / 2, dy, w + 16, 16F);
            }
            surface.GameView.AddTouch(g, 3, dx - (w + 16) / 2 + DLGSEL_TRECT[touchSelectIndex][0], dy + DLGSEL_TRECT[touchSelectIndex][1], w + 16 + DLGSEL_TRECT[touchSelectIndex][2], 16 + DLGSEL_TRECT[touchSelectIndex][3], 131072 | touchSelectIndex);
            g.SetColor(SC_WINDOW_BLACK);
            g.DrawString(str, (float)dx, dy + 2, 2);
            if (flgCursor) {
                data1.resCom_.seb[31].Draw(g, dx - (w + 16) / 2 - 4, dy + 9, data1.resCom_.img, -1);
            }
        }
        /// <summary>
        /// Masking with the high 16 bits drops the index, so 131072 | 3 matches case 131072. Paired
        /// values pack two fields into one number: page2_ = 3 with select_ = 7 returns 307, and
        /// SetTouchValue splits it with / 100 and % 100.
        /// </summary>
        public override int GetTouchValue(int type, int index) {
            type = (int)((int)type & 4294901760L);
            switch (type) {
                case 131072: return this.select_;
                case 851968: return this.page_;
                case 262144: return this.scrollValue_;
                case 917504: return data.Menu.menuSet_index;
                case 1048576: return this.page2_ * 100 + this.select_;
                case 1114112: return this.page2_ * 100 + this.page_;
                case 1179648: return this.page_ * 10;
                case 1310720: return data.Menu.menuSet_storeIndex;
            }
            // Any other family falls through to the base class with the masked type.
            return base.GetTouchValue(type, index);
        }
        /// <summary>
        /// Grants one random food: a food whose state_ is 0 is switched to state 1 first, then its
        /// haveNum_ is raised by one. The index is kept in AppData.rewardFoodNum for the
        /// TYPE_VIDEO_END form pushed afterwards.
        /// </summary>
        public void videoReward() {
            // Save the current time.
            UnityEngine.PlayerPrefs.SetString("Video_StartTime", System.DateTime.Now.ToString());//设置-视频观看开始时间
            System.Random ran = new System.Random();
            // The upper bound is exclusive, so RanKey is always a valid index below 72
            // into food_; food_ must hold at least that many entries.
            int RanKey = ran.Next(0, 72);
            Debug.LogWarning("Random number：" + RanKey);
            if (apdat_.food_[RanKey].state_ == 0) apdat_.food_[RanKey].ChangeState(1);
            apdat_.food_[RanKey].haveNum_++;//增加可用产品数以及视频观看次数
            main.AppData.rewardFoodNum = RanKey;//等待展示重置产品数
            Push(new form.SubForm(TYPE_VIDEO_END));
        }
        public override void SetTouchValue(int type, int value) {
            // The same masking as in GetTouchValue, so the low bits of the type are ignored and
            // the full payload comes in through value.
            type = (int)((int)type & 4294901760L);
            switch (type) {
                // Every row tap registered with 131072 | i ends up here, setting select_ to i.
                case 131072:
                    this.select_ = value;
                    break;
                case 1441792:
                    Debug.LogWarning("获取到点击的区域是：" + value);
                    main.AppData.effortMenuListNum = value;
                    Push(new form.SubForm(TYPE_CHANGANXING_FU));
                    break;
                case 1507328:
                    // page_ wraps through five pages: value 1 steps back and value 2 steps
                    // forward, so page 0 with value 1 becomes (0 - 1 + 5) % 5 = 4.
                    int num = 5;
                    if (value == 1) {
                        this.page_ = (this.page_ - 1 + num) % num;
                    }
                    else if (value == 2) {
                        this.page_ = (this.page_ + 1) % num;
                    }
                    break;
                case 1572864:
                    Debug.LogWarning("点击了观看的视频按钮================");
                    TalkingDataGA.ShowRewardVideo(string.Empty);
                    break;
                case 1638400:
                    Debug.LogWarning("点击了跳转按钮==================");
                    TalkingDataGA.JumpToWeb();
                    break;
                case 1703936:
                    Debug.LogWarning("点击了长安行简介按钮==================");
                    Push(new form.SubForm(TYPE_CHANGANXING_INFO));
                    break;
                // The map switch runs only for a real change while the top form is a
                // TYPE_MAPCHANGE SubForm. The GetId() == 4 test comes before the cast. ChangeMap
                // is called before page_ is updated.
                case 851968:
                    if (this.page_ != value) {
                        bririlin.unity.form.FormBase f = this.formMan_.GetCurrentForm();
                        if (f.GetId() == 4) {
                            form.SubForm sub = (form.SubForm)f;
                            if (sub.type_ == TYPE_MAPCHANGE) {
                                this.formMan_.DrawAllForms();
                                apdat_.ChangeMap(value);
                                apdat_.frmGame_.SetAllDraw();
                            }
                        }
                    }
                    this.page_ = value;
                    break;
                case 262144:
                    this.scrollValue_ = value;
                    break;
                case 917504:
                    data.Menu.menuSet_index = value;
                    break;
                case 1048576:
                    // Splits the packed value: 307 sets page2_ to 3 and select_ to 7.
                    int page_new = value / 100;
                    int select_new = value % 100;
                    this.page2_ = page_new;
                    this.select_ = select_new;
                    break;
                // Splits 205 into page2_ = 2 and page_ = 5, then clears select_, so the new page
                // opens on its first entry.
                case 1114112:
                    int page2_new = value / 100;
                    int page_new0 = value % 100;
                    this.page2_ = page2_new;
                    this.page_ = page_new0;
                    this.select_ = 0;
                    break;
                // The value is offset by 100 and packs page and select in tens and units: 123
                // gives page_ 2 and select_ 3.
                case 1179648:
                    int page_new2 = (value - 100) / 10;
                    int select_new2 = (value - 100) % 10;
                    this.page_ = page_new2;
                    this.select_ = select_new2;
                    break;
                // After the store changes, a menu index past the new store's menu_set length is
                // reset to 0; with a length of 3, index 5 becomes 0. MENUSET_TOPINDEX is left as
                // it is.
                case 1310720:
                    data.Menu.menuSet_storeIndex = value;
                    if (data.Menu.menuSet_index != MENUSET_TOPINDEX) {
                        //所有页面上菜单数应该大于所有分店的菜单数
                        //当前选择的index大于 某分店的菜单总数，
                        //修改当前菜单index为0
                        int size = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
                        if (data.Menu.menuSet_index >= size) {
                            data.Menu.menuSet_index = 0;
                        }
                    }
                    break;
                case 1376256:
                    udArrowCnt = value;
                    break;
                default:
                    // Other families go to the base class with the masked type.
                    base.SetTouchValue(type, value);
                    break;
            }
        }
        /// <summary>
        /// Handles events per form type_. Most paths return true; the only false return comes from
        /// a tap on the explanation hint.
        /// </summary>
        public override bool OnTouchEvent(bririlin.unity.surface.TouchEvent e) {
            bririlin.unity.surface.TouchComponent c = e.component;
            if (type_ == TYPE_SETLAYOUT) {
                int id = c.id;
                if (id != 30) {
                    return true;
                }
                // Only event type 5 on component 30, with a value in the 1179648 family, changes
                // layout. The low 16 bits decode the way SetTouchValue case 1179648 does: 121
                // gives page 2 and select2 1.
                if (e.type == 5) {
                    if ((int)((int)c.value & 4294901760L) != 1179648) {
                        return true;
                    }
                    int value = c.value & 65535;
                    this.page_ = (value - 100) / 10;
                    int select2 = (value - 100) % 10;
                    // cnt is the number of choices on this page, and reform_index cycles through
                    // them: with cnt 4, left from 0 gives 3 and right from 3 gives 0. A cnt of 0
                    // would make the modulo throw.
                    int cnt = ((java.util.Vector)ary1.ElementAt(this.page_)).Size();
                    if (select2 == 0) { //：左
                        p_data.reform_index[this.page_] = (p_data.reform_index[this.page_] - 1 + cnt) % cnt;
                    }
                    else if (select2 == 1) { //：右
                        p_data.reform_index[this.page_] = (p_data.reform_index[this.page_] + 1) % cnt;
                    }
                    // Spawns an arrow effect at the touched component, moving left at -10 for
                    // select2 0 and right at 10 otherwise.
                    view_.AddEffect(0, c.paintX, c.paintY, ((select2 == 0) ? 2 : 3), c).vx_ = (float)((select2 == 0) ? (-10) : 10);
                }
                return true;
            }
            else if (type_ == TYPE_LEADER_STUDY2) {
                // The bounds check keeps ElementAt from running on an invalid selection. A new
                // TextLayout is built each time to show the selected plan's explanation.
                if (this.select_ >= 0 && this.select_ < this.ary1.Size()) {
                    data.ManagePlan man = (data.ManagePlan)this.ary1.ElementAt(this.select_);
                    textLay_ = new bririlin.unity.ui.TextLayout();
                    textLay_.SetSize(218F, 38F);
                    textLay_.SetSpeed(2000);
                    textLay_.SetColor(SC_WINDOW_BLACK);
                    textLay_.SetLineSpace(4);
                    textLay_.SetText(man.explain_);
                    textLay_.Flush();
                }
                return true;
            }
            else if (type_ == TYPE_CLERK_SKILL_SELECT) {
                if (this.select_ >= 0 && this.select_ < this.ary1.Size()) {
                    data.ClerkData clerk = this.apdat_.clerkData_[this.clerkData_index];
                    int skill_index = ((java.lang.JInteger)this.ary1.ElementAt(this.select_)).IntValue();
                    data.Skill skill = this.apdat_.skill_[skill_index];
                    // This branch reuses the existing textLay_ through Init instead of creating
                    // one, so textLay_ must already be set before the event arrives.
                    textLay_.Init();
                    textLay_.SetSize(201F, 41F);
                    textLay_.SetSpeed(3000);
                    textLay_.SetColor(SC_WINDOW_BLACK);
                    textLay_.SetLineSpace(4);
                    textLay_.SetText(skill.explain_);
                    textLay_.Flush();
                }
                return true;
            }
            else if (type_ == TYPE_RECIPE_DICTIONARY || type_ == TYPE_PUMPKIN || type_ == TYPE_MENU_SELECT || type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENUPROVIDE || type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT) {
                int id = c.id;
                if (id != 27) {
                    return true;
                }
                // Only the hint registered by DrawEnExplainNotes (id 27, family 1245184) is
                // handled here. Event type 1 clicks key 2, the same key DispEnExplain tests with
                // CheckKeyState, and starts the burst effect.
                if ((int)((int)c.value & 4294901760L) != 1245184) {
                    return true;
                }
                if (e.type == 1) {
                    bririlin.unity.surface.TouchComponent w = view_.GetComponent(27, 1245184 | 1);
                    if (w != null) {
                        canvas_.KeyClick(2);
                        StartEnExplainEf();
                    }
                    // Returning false is used only for this hint tap.
                    return false;
                }
            }
            return true;
        }
    /// <summary>
    /// Non-Japanese mode only. The hint shows while either argument has English explanation text,
    /// and the count is reset when neither has, so the slide-in replays the next time one does.
    /// </summary>
    public void DrawEnExplainNotes(bririlin.unity.ui.Graphics g, data.Menu menu, data.Food food) {
            if (MyFormBase.Jp()) return;
            bool enExplainFlg = false;
            // && binds tighter than ||, so this reads as (menu has text) or (food has text), and
            // either one being null is fine.
            if (menu != null && java.lang.StringEx.Length(menu.en_explain_) > 0 || food != null && java.lang.StringEx.Length(food.en_explain_) > 0) {
                enExplainFlg = true;
            }
            if (!enExplainFlg) {
                enExplainDispCnt = 0;
                return;
            }
            int ox = g.GetOriginX();
            int oy = g.GetOriginY();
            // The origin is cleared so the hint is placed in screen coordinates at the right edge,
            // then restored before returning.
            g.SetOrigin(0, 0);
            int x = 0 + surface.GameView.GetInstance().GetGameWidth() - 63;
            // The hint slides in from the right edge over the first four frames: at count 0 it is
            // offset by its full width, by count 4 it rests at GetGameWidth() - 63.
            x += game.GameUtil.RateConvert(enExplainDispCnt, 0, 4, 63, 0, true);
            int y = 0 + GameForm.VIEW_Y;
            g.DrawImage(this.apdat_.resCom_.img[204], x, y);
            // The touch area matches the 63 x 22 hint, with a margin of 35 px on the left and 10
            // px on the other sides.
            surface.GameView.AddTouch(g, 27, x, y, 63, 22, 1245184 | 1, bririlin.unity.surface.TouchOption.Create().Margin(35, 10, 10, 10));
            g.SetOrigin(ox, oy);
            // One step is added per draw, which drives the slide-in; RateConvert clamps once the
            // count passes 4.
            enExplainDispCnt++;
            return;
        }
        /// <summary>
        /// Redraws every form when any of the four repeat keys is active, then opens an explanation
        /// only while key 2 is pressed. Menu text takes priority over food text, and the pushed
        /// form gets the chosen id in value1_.
        /// </summary>
        public bool DispEnExplain(data.Menu menu, data.Food food) {
            if (MyFormBase.Jp()) return false;
            bool enExplainUpdateFlg = false;
            if (this.canvas_.CheckKeyRepeat(65536)) {
                enExplainUpdateFlg = true;
            }
            if (this.canvas_.CheckKeyRepeat(262144)) {
                enExplainUpdateFlg = true;
            }
            if (this.canvas_.CheckKeyRepeat(131072)) {
                enExplainUpdateFlg = true;
            }
            if (this.canvas_.CheckKeyRepeat(524288)) {
                enExplainUpdateFlg = true;
            }
            if (enExplainUpdateFlg) {
                this.formMan_.DrawAllForms();
            }
            if (!this.canvas_.CheckKeyState(2)) {
                return false;
            }
            if (menu != null && java.lang.StringEx.Length(menu.en_explain_) > 0) {
                SubForm sf = new SubForm(TYPE_MENU_EXPLAIN);
                sf.value1_ = menu.id_;
                Push(sf);
                return true;
            }
            else if (food != null && java.lang.StringEx.Length(food.en_explain_) > 0) {
                SubForm sf = new SubForm(TYPE_FOOD_EXPLAIN);
                sf.value1_ = food.id_;
                Push(sf);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Starts the burst; UpdateEnExplainEf moves it along and DrawEnExplainEf paints it.
        /// </summary>
        public void StartEnExplainEf() {
            if (MyFormBase.Jp()) return;
            enExplainState_ = 1;
            enExplainStateCnt_ = 0;
            return;
        }
        /// <summary>
        /// Advances one step per call and redraws all forms; after 10 steps the state returns to 0
        /// and drawing stops.
        /// </summary>
        public void UpdateEnExplainEf() {
            if (MyFormBase.Jp()) return;
            if (enExplainState_ == 0) return;
            this.formMan_.DrawAllForms();
            enExplainStateCnt_++;
            if (enExplainStateCnt_ >= 10) {
                enExplainState_ = 0;
            }
            return;
        }
        public void DrawEnExplainEf(bririlin.unity.ui.Graphics g) {
            if (MyFormBase.Jp()) return;
            if (enExplainState_ == 0) return;
            main.AppData data1 = main.AppData.GetInstance();
            bririlin.unity.ui.Image img = data1.resCom_.img[204];
            // Alpha falls 20 per step: 180 at step 0, 80 at step 5 and 0 at step 9, which is still
            // drawn because the test is >= 0.
            int alpha = 180 - 20 * enExplainStateCnt_;
            if (alpha >= 0) {
                int ox = g.GetOriginX();
                int oy = g.GetOriginY();
                g.SetOrigin(0, 0);
                int x = 0 + surface.GameView.GetInstance().GetGameWidth() - 63;
                x += game.GameUtil.RateConvert(enExplainDispCnt, 0, 4, 63, 0, true);
                int y = 0 + GameForm.VIEW_Y;
                // The image grows 3 px per step on each axis and moves back by half the growth so
                // it stays centred: at step 5 it is 15 px larger and shifted by 7.
                int addSizeX = 3 * enExplainStateCnt_;
                int addSizeY = 3 * enExplainStateCnt_;
                g.SetRenderMode(1, alpha, 255 - alpha);
                g.DrawScaledImage(img, x - addSizeX / 2, y - addSizeY / 2, img.GetWidth() + addSizeX, img.GetHeight() + addSizeY, 0, 0, img.GetWidth(), img.GetHeight());
                // Resets the blend mode so later drawing is not see-through.
                g.SetRenderMode(0, 255, 0);
                g.SetOrigin(ox, oy);
            }
            return;
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        /// <summary>
        /// A null result leaves the name unchanged. A name with a banned word pushes a message and
        /// is not stored; otherwise the name goes to the title form's newGameName_.
        /// </summary>
        public void OnFinishMethod_SetNewGameName(string ret) {
            if (ret != null) {
                data.StreamingData streamingdata = data.StreamingData.GetInstance();
                if (streamingdata.CheckIfHaveBanWord(ret)) {
                    Push("不可使用禁用词，请重试");
                } else {
                    apdat_.frmTitle_.newGameName_ = ret;
                }
            }
        }
    }
}
