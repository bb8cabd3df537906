/*
 * Draws one frame of a sub-window chosen by type_: the screen for setting up a new dish, the
 * animated screen showing its result, or a paged list for picking a menu; any other type is passed
 * on to _draw2. Each screen reads and changes no state of its own beyond the list filtering below;
 * it draws from PlayerData, p_data, the Menu display lists and the shared page_, select_,
 * scrollValue_ and frame_ fields. It registers touch areas with GameView.AddTouch on every frame.
 * The result screen's values and sprites change as frame_ passes thresholds in anime_develFinish,
 * so its look depends on how far that counter has advanced.
 */
using System;
using System.Collections.Generic;
using java.lang;
using java.util;
using bririlin.unity;
using bririlin.unity.surface;
using bririlin.unity.ui;
using surface;
using GameView = surface.GameView;
using data;
using game;

namespace form {
    public partial class SubForm : MyFormBase {
        /// <summary>
        /// Branches on type_ and then on page_. Coordinates are absolute pixels in a 240-pixel-wide
        /// layout, and x, y, x2, y2 are reused as scratch positions across the branches.
        /// </summary>
        private void _draw1_2(Graphics g) {
            int x = 0, y = 0, x2 = 0, y2 = 0;
            // The font is read once here and used later to measure the comment text in the
            // non-Japanese layout.
            Font font = g.GetFont();
            // Setup screen: page 0 lists the chosen clerk, menu and two foods with a star budget
            // check; page 1 shows the predicted parameters.
            if (type_ == TYPE_MENU_DEVELOP) {
                apdat_.DrawWindow(g, 228, 200, 0, "新しい料理を開発");
                // Clearing isBigMenu here means the menu list, when it is next drawn, starts from
                // the unfiltered subwin_disp lists.
                isBigMenu = false;
                apdat_.DrawBox(g, 11, 40, 229, 200);
                if (page_ == 1) {
                    // frame_ % 20 / 5 cycles 0,1,2,3 every 20 frames, so this left arrow on page 1
                    // moves up to 3 pixels left of x 49 and snaps back.
                    GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 40, apdat_.resCom_.seb[28], 3, 16);
                }

                if (page_ == 0) {
                    // The right arrow is only on page 0 and bobs the other way: it moves from 188
                    // to 191 with the same 20-frame cycle.
                    GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 40, apdat_.resCom_.seb[28], 0, 18);
                }

                x = 20;
                y = 56;
                if (page_ == 0) {
                    // capacity comes from the clerk row and starTotal from the menu and food rows;
                    // both are read by the total row, so they must be filled before row 4 is
                    // reached.
                    int capacity = 0;
                    int starTotal = 0;
                    // Five rows in this order: clerk, menu, food 1, food 2, total. The row index
                    // selects both the label and the data source below.
                    string[] labels = new string[] {"担当", "ﾒﾆｭｰ", "食材", "食材", "合計"};
                    // Rows are 25 pixels apart, so row 4 (the total) sits at y 156.
                    for (var row = 0; row < 5; row++) {
                        y2 = y + 25 * row;
                        // Rows 0 to 3 share the label tile, the icon cell, the selection bar and a
                        // touch area; row 4 draws its own frame further down.
                        if (row < 4) {
                            g.DrawImage(apdat_.resCom_.img[110], x, y2);
                            g.SetColor(SC_WINDOW_WHITE);
                            if (Jp()) {
                                g.DrawString(labels[row], x + 4, y2 + 9);
                            } else {
                                // Outside Japanese text the label uses size 10 and drops one pixel
                                // so it lines up with the smaller glyphs.
                                int offset = 1;
                                PushFontSize(g, 10);
                                g.DrawString(labels[row], x + 4, y2 + 9 + offset);
                                BackFontSize(g);
                            }

                            if (row == 0) {
                                // The clerk sprite is clipped to a 22×20 window beside the label,
                                // so only part of the figure shows. For row 0, y2 equals y, so y +
                                // 3 is the row top plus 3.
                                if (PlayerData.menuDev_selectClerk.id_ != -1) {
                                    g.ClipRect(x + 33, y + 3, 22, 20);
                                    HumanManager.Draw_clerk(g, tempDisp_human, x + 44, y + 32, PlayerData.menuDev_selectClerk.id_, 0, 1, 2, false, PlayerData.menuDev_selectClerk.job_);
                                    g.PopClip();
                                }
                            } else if (row == 1) {
                                // Icons sit on a sheet 15 cells wide with 16-pixel cells. For
                                // example icon_ 32 gives column 32 % 15 = 2 and row 32 / 15 = 2,
                                // so the source rectangle starts at (32, 32).
                                g.DrawImage(apdat_.resCom_.img[112], x + 36, y2 + 5, PlayerData.menuDev_selectMenu.icon_ % 15 * 16, PlayerData.menuDev_selectMenu.icon_ / 15 * 16, 16, 16);
                            } else if (row == 2 || row == 3) {
                                Food food = null;
                                // The food slots map rows 2 and 3 to menuDev_selectFood[0] and
                                // [1]. An empty slot draws the sheet's cell at (0, 0) instead of a
                                // food icon.
                                if (PlayerData.menuDev_selectFood[row - 2] != null) {
                                    food = PlayerData.menuDev_selectFood[row - 2];
                                }

                                if (food != null) {
                                    g.DrawImage(apdat_.resCom_.img[111], x + 36, y2 + 5, food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
                                } else {
                                    g.DrawImage(apdat_.resCom_.img[111], x + 36, y2 + 5, 0, 0, 16, 16);
                                }
                            }

                            // The highlight uses select_ as a row index, so select_ 0 to 3 marks a
                            // data row. Value 4 is treated as the start button further down.
                            if (row == select_) {
                                g.SetColor(SC_WINDOW_SELECT);
                                g.FillRect(x + 58, y2 + 5, 102, 17);
                            }

                            // The touch area is 110 pixels wider than the 102-pixel bar and is
                            // shifted left by half of that (55), so it reaches 55 pixels past each
                            // end. DLGSEL_TRECT[0] then adjusts the position and size. The row
                            // index is OR'd into the value passed to the touch.
                            int touchWidth = 110;
                            GameView.AddTouch(g, 27, x + 58 + DLGSEL_TRECT[0][0] - touchWidth / 2, y2 + 5 + DLGSEL_TRECT[0][1], 102 + DLGSEL_TRECT[0][2] + touchWidth, 17 + DLGSEL_TRECT[0][3], 131072 | row);
                        }

                        // showStars is cleared for rows that show no star count (the clerk and
                        // empty food slots), and stars stays 0 for an unset menu, so no stars are
                        // drawn there.
                        bool showStars = true;
                        int stars = 0;
                        int textOffset = 1;
                        PushFontSize(g, 10);
                        g.SetColor(SC_WINDOW_BLACK);
                        if (row == 0) {
                            // The clerk's star value is drawn as a number at the fixed point (200,
                            // 63) and becomes the cooking capacity that the total row checks
                            // against.
                            if (PlayerData.menuDev_selectClerk != null) {
                                ClerkData clerkData = PlayerData.menuDev_selectClerk;
                                g.DrawString(clerkData.name_, x + 60, y2 + 7 + textOffset);
                                stars = clerkData.disp_v[3];
                                apdat_.DrawNumImage(g, 3, stars, 200, 63, 0, 2);
                                capacity = stars;
                                showStars = false;
                            }
                        } else if (row == 1) {
                            if (PlayerData.menuDev_selectMenu != null) {
                                Menu menu = PlayerData.menuDev_selectMenu;
                                g.DrawString(menu.name_, x + 60, y2 + 7 + textOffset);
                                // The menu rank counts toward the total. Each food's star_ is
                                // added the same way in rows 2 and 3.
                                stars = menu.rank_;
                                starTotal += stars;
                                // The new_ flag adds the badge image at the left of the row. This
                                // is repeated for each food.
                                if (menu.new_) {
                                    g.DrawImage(apdat_.resCom_.img[91], x + 32, y2 + 15);
                                }
                            }
                        } else if (row == 2) {
                            if (PlayerData.menuDev_selectFood[0] != null) {
                                Food food1 = PlayerData.menuDev_selectFood[0];
                                g.DrawString(food1.name_, x + 60, y2 + 7 + textOffset);
                                stars = food1.star_;
                                starTotal += stars;
                                if (food1.new_) {
                                    g.DrawImage(apdat_.resCom_.img[91], x + 32, y2 + 15);
                                }
                            } else {
                                // An unset food slot shows blue placeholder text and adds nothing
                                // to starTotal.
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString("設定なし", x + 60, y2 + 7 + textOffset);
                                showStars = false;
                            }
                        } else if (row == 3) {
                            if (PlayerData.menuDev_selectFood[1] != null) {
                                Food food2 = PlayerData.menuDev_selectFood[1];
                                g.DrawString(food2.name_, x + 60, y2 + 7 + textOffset);
                                stars = food2.star_;
                                starTotal += stars;
                                if (food2.new_) {
                                    g.DrawImage(apdat_.resCom_.img[91], x + 32, y2 + 15);
                                }
                            } else {
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString("設定なし", x + 60, y2 + 7 + textOffset);
                                showStars = false;
                            }
                        }

                        BackFontSize(g);
                        // The total row compares the summed stars with the clerk's capacity. For
                        // example, capacity 5 with a menu rank of 2 and foods of 2 and 1 shows
                        // "5/5" and the blue can-cook text; one more star gives 6/5 and the red
                        // text.
                        if (row == 4) {
                            // Only the 32×26 top-left part of the label tile is drawn for this
                            // row, unlike rows 0 to 3, which draw the whole image.
                            g.DrawImage(apdat_.resCom_.img[110], x, y2, 0, 0, 32, 26);
                            g.SetColor(SC_WINDOW_WHITE);
                            if (Jp()) {
                                g.DrawString(labels[row], x + 4, y2 + 9);
                            } else {
                                PushFontSize(g, 10);
                                g.DrawString(labels[row], x + 4, y2 + 9 + 1);
                                BackFontSize(g);
                            }

                            g.SetColor(Graphics.GetColorOfRGB(242, 204, 198));
                            g.DrawRect(x + 31, y2, 169, 25);
                            g.SetColor(Graphics.GetColorOfRGB(255, 244, 229));
                            g.FillRect(x + 31 + 1, y2 + 1, 168, 24);
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(starTotal + "/" + capacity, x + 196, y2 + 8, 4);
                            // A single star icon is drawn before the "total/capacity" figure.
                            Draw_star(g, x + 150, y2 + 7, 1, 0);
                            // An equal total still counts as cookable, because the check is <=.
                            if (starTotal <= capacity) {
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString("調理可能", x + 70, y2 + 8);
                            } else {
                                g.SetColor(SC_WINDOW_RED);
                                g.DrawString("調理不可", x + 70, y2 + 8);
                            }

                            // The total is the last row, so break ends the loop. The star and
                            // cursor drawing below is never reached for it.
                            break;
                        }

                        // Draws the row's star count next to the name. Zero stars draws nothing.
                        if (showStars && stars != 0) {
                            Draw_star(g, x + 163, y2 + 7, stars, 6);
                        }

                        // The cursor sprite points at the selected data row and sits 9 pixels left
                        // of the star column.
                        if (row == select_) {
                            apdat_.resCom_.seb[30].Draw(g, x + 163 - 9, y2 + 13, apdat_.resCom_.img, -1);
                        }
                    }

                    y = 186;
                    // The comment line for the current choice comes from p_data. It may hold a
                    // colour tag, which the non-Japanese path allows for when measuring.
                    string comment = p_data.GetMDevCommentUeito();
                    g.SetColor(Graphics.GetColorOfRGB(217, 214, 207));
                    g.DrawRect(20, y, 200, 21);
                    g.DrawImage(apdat_.resCom_.img[200], 21, y, 16, 0, 16, 21);
                    g.SetColor(SC_WINDOW_BLACK);
                    // Japanese text is drawn at the default size. Other text is shrunk until it
                    // fits, as below.
                    if (Jp()) {
                        g.DrawString2(comment, 42, y + 4);
                    } else {
                        string text = comment;
                        int fontSize = 12;
                        int yOffset = (12 - fontSize) / 2;
                        // Starts at size 12 and steps down one size at a time until the text is
                        // 174 pixels wide or less. It also stops at size 6 even if the text is
                        // still too wide. yOffset keeps the smaller text centred: size 10 gives
                        // (12 - 10) / 2 = 1 pixel, size 9 gives 1 (integer division).
                        while (true) {
                            PushFontSize(g, fontSize);
                            int width = font.StringWidth(text);
                            // When a colour tag is present, the width of one opening and closing
                            // tag pair is subtracted, because the tag text itself is not meant to
                            // count toward the width.
                            if (text.IndexOf("<co=") != -1) {
                                width -= font.StringWidth("<co=0064FF></co>");
                            }

                            // The size is restored on every pass so the next PushFontSize does not
                            // stack on the previous one.
                            BackFontSize(g);
                            if (width > 174) {
                                fontSize--;
                                yOffset = (12 - fontSize) / 2;
                                if (fontSize <= 6) {
                                    break;
                                }
                            } else {
                                break;
                            }
                        }

                        // The text is drawn at the size the loop settled on, then the previous
                        // size is restored.
                        PushFontSize(g, fontSize);
                        g.DrawString2(text, 42, y + 4 + yOffset);
                        BackFontSize(g);
                    }
                } else if (page_ == 1) {
                    // Page 1 shows a parameter graph on the left and eight numeric rows on the
                    // right.
                    apdat_.DrawBox(g, 14, 60, 134, 175);
                    x = -2;
                    y = 0;
                    // The graph receives both parameter arrays and frame_, which the graph drawing
                    // can use for animation.
                    DrawGraph_menuElement(g, x, y, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame_);
                    apdat_.DrawBox(g, 136, 60, 227, 175);
                    x = 144;
                    y = 75;
                    // The values shown are the expected results held in p_data.mdev_expect, not
                    // the graph arrays. The graph arrays only choose the number colour.
                    int[] expected = p_data.mdev_expect.v_param_;
                    for (var row = 0; row < 8; row++) {
                        y2 = y + 14 * row;
                        apdat_.DrawSeb(g, x - 2, y2, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], row);
                        g.SetColor(SC_WINDOW_BLACK);
                        int numColor = 0;
                        // The colour index depends on graphParam2 versus graphParam1 for the same
                        // row: greater uses 6, equal uses 14, lower uses 12.
                        if (PlayerData.mdev_graphParam2[row] > PlayerData.mdev_graphParam1[row]) {
                            numColor = 6;
                        } else if (PlayerData.mdev_graphParam2[row] == PlayerData.mdev_graphParam1[row]) {
                            numColor = 14;
                        } else {
                            numColor = 12;
                        }

                        apdat_.DrawNumImage(g, numColor, expected[row], x + 77, y2 + 1, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                        g.DrawRect(x - 6, y2 - 1, 85, 13);
                    }

                    apdat_.DrawBox(g, 14, 176, 227, 198);
                    x = 22;
                    y = 190;
                    // The clerk check reads id_ directly, so this page expects menuDev_selectClerk
                    // to be set.
                    if (PlayerData.menuDev_selectClerk.id_ != -1) {
                        g.ClipRect(x - 2, y - 2, 22, 20);
                        HumanManager.Draw_clerk(g, tempDisp_human, x + 7, y + 28, PlayerData.menuDev_selectClerk.id_, 0, 1, 2, false, PlayerData.menuDev_selectClerk.job_);
                        g.PopClip();
                    }

                    g.SetColor(SC_WINDOW_BLACK);
                    // The chef's comment is drawn beside the clipped clerk portrait.
                    g.DrawString(p_data.shef_comment, x + 21, y + 3);
                    g.SetColor(SC_WINDOW_BLACK);
                    x = 222;
                    y = 57;
                    g.DrawString("完成予想", 23, y);
                }

                // The bottom button is 102 pixels wide and centred on x 120, so it spans 69 to
                // 171.
                int buttonWidth = 102;
                y = 216;
                // On page 1 the button is always highlighted. On page 0 it is highlighted only
                // when select_ is 4, the position after the four data rows.
                if (select_ == 4 || page_ == 1) {
                    g.SetColor(SC_WINDOW_SELECT);
                    g.FillRect(120 - buttonWidth / 2, y - 2, buttonWidth, 17);
                }

                g.SetColor(SC_WINDOW_BLACK);
                // Page 1's button returns to the left page. Page 0's starts development, and each
                // registers a different touch value.
                if (page_ == 1) {
                    g.DrawString("左画面へ", 120, 216, 2);
                    GameView.AddTouch(g, 2, 120 - buttonWidth / 2, y - 2, buttonWidth, 16, 131072);
                } else {
                    g.DrawString("メニュー作り開始", 120, y, 2);
                    GameView.AddTouch(g, 2, 120 - buttonWidth / 2, y - 2, buttonWidth, 16, 131076);
                }

                if (page_ == 1 || select_ == 4) {
                    apdat_.resCom_.seb[30].Draw(g, 177, y + 6, apdat_.resCom_.img, -1);
                }
            } else if (type_ == TYPE_MENU_DEVELOP_FINISH) {
                apdat_.DrawWindow(g, 222, 170, 0, "完成");
                // Page 0 adds an inner box that page 1 replaces with its own two boxes.
                if (page_ == 0) {
                    apdat_.DrawBox(g, 15, 70, 224, 187);
                }

                y = 67;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("メニューの研究完了", 120, y, 2);
                // Two clerks are taken from p_data.clerks at subWin_topClerkId and the next index,
                // so the list must hold both. Each entry is unboxed from JInteger into an index
                // into apdat_.clerkData_.
                ClerkData clerkData1 = apdat_.clerkData_[(p_data.clerks.ElementAt(p_data.subWin_topClerkId) as JInteger).IntValue()];
                ClerkData clerkData2 = apdat_.clerkData_[(p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1) as JInteger).IntValue()];
                // The clip keeps the figures inside an 18-pixel strip level with the heading, so
                // only their upper part shows on each side.
                g.ClipRect(0, y - 3, 240, 18);
                HumanManager.Draw_clerk(g, tempDisp_human, 42, y + 26, clerkData1.id_, 13, 1, clerkData1.jobInfo_, false, clerkData1.job_);
                HumanManager.Draw_clerk(g, tempDisp_human, 198, y + 26, clerkData2.id_, 13, 2, clerkData2.jobInfo_, false, clerkData2.job_);
                g.PopClip();
                if (page_ == 0) {
                    // menu is the menu before development. Its values are the starting point of
                    // the count-up, while develFinsh_menu and the p_data study points hold the
                    // results.
                    Menu menu = PlayerData.menuDev_selectMenu;
                    x = 30;
                    y = 86;
                    g.DrawImage(apdat_.resCom_.img[112], x + 70, y + 1, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(menu.name_, 120, 106, 2);
                    Draw_star(g, 118, 89, menu.rank_, 6);
                    // anime_develFinish.Length - 1 - 1 is the second-to-last threshold, the same
                    // one used below to start blinking and to enable the bottom message. The
                    // next-page arrow can only be touched once the animation reaches it.
                    if (frame_ >= anime_develFinish[anime_develFinish.Length - 1 - 1]) {
                        GameView.AddTouch(g, 32, 223, 131, apdat_.resCom_.seb[28], 0, 851969, TouchOption.Create().Margin(30, 50, 30, 30));
                    }

                    // Three table rows 19 pixels apart: price, taste and charm. Each has a light
                    // label cell, a divider and an orange grade cell at the right.
                    for (var row = 0; row < 3; row++) {
                        int boxX;
                        Color color;
                        Color color1;
                        Color color2;
                        Color color3;
                        boxX = 31;
                        int boxY = 121 + row * 19;
                        color = Graphics.GetColorOfRGB(233, 233, 232);
                        g.SetColor(color);
                        g.DrawRect(boxX, boxY, 177, 16);
                        color1 = Graphics.GetColorOfRGB(191, 239, 243);
                        g.SetColor(color1);
                        g.FillRect(boxX + 1, boxY + 1, 56, 15);
                        color2 = Graphics.GetColorOfRGB(233, 233, 232);
                        g.SetColor(color2);
                        // The two vertical lines split the row at 57 and 129 pixels from its left
                        // edge, the second marking where the grade cell begins.
                        g.DrawLine(boxX + 1 + 56, boxY, boxX + 1 + 56, boxY + 15, 1);
                        Color color4 = Graphics.GetColorOfRGB(233, 233, 232);
                        g.SetColor(color4);
                        g.DrawLine(boxX + 1 + 128, boxY, boxX + 1 + 128, boxY + 15, 1);
                        color3 = Graphics.GetColorOfRGB(238, 172, 67);
                        g.SetColor(color3);
                        g.FillRect(boxX + 1 + 128 + 1, boxY + 1, 47, 15);
                        g.SetColor(SC_WINDOW_BLUE);
                        int textOffset = 0;
                        PushFontSize(g, 10);
                        if (row == 0) {
                            g.DrawString("販売価格", boxX + 30, boxY + 3 + textOffset, 2);
                        } else if (row == 1) {
                            g.DrawString("味", boxX + 30, boxY + 3 + textOffset, 2);
                        } else if (row == 2) {
                            g.DrawString("魅力", boxX + 30, boxY + 3 + textOffset, 2);
                        }

                        BackFontSize(g);
                    }

                    // Before the second-to-last threshold both side sprites show frame 0 and frame
                    // 1. After it they alternate between frames 3 and 4.
                    if (frame_ < anime_develFinish[anime_develFinish.Length - 2]) {
                        apdat_.DrawSeb(g, x + 183, y + 110, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], 0);
                        apdat_.DrawSeb(g, x - 2, y + 110, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], 1);
                    } else {
                        int blink = 0;
                        // frame_ % 6 * 2 < 6 holds when frame_ % 6 is 0, 1 or 2, so blink is 1 for
                        // three frames out of every six. For example frame 7 gives 1 * 2 = 2, so
                        // blink is 1; frame 10 gives 4 * 2 = 8, so blink is 0.
                        if (frame_ % 6 * 2 < 6) {
                            blink = 1;
                        }

                        apdat_.DrawSeb(g, x + 183, y + 110, apdat_.resCom_.seb[33], apdat_.resCom_.img[200], blink + 3);
                        apdat_.DrawSeb(g, x - 2, y + 110, apdat_.resCom_.seb[62], apdat_.resCom_.img[199], blink + 3);
                    }

                    // Grade sprites for the three rows are placed at x2, 19 pixels apart to match
                    // the table rows.
                    x2 = x + 155;
                    y2 = y + 38;
                    // Before threshold 5 no grade is drawn at all.
                    if (frame_ < anime_develFinish[5]) {
                    } else if (frame_ < anime_develFinish[6]) {
                        int grade;
                        // Between thresholds 5 and 6 the grades slide in. RateConvert is given
                        // frame_, a window ending 15 frames before threshold 6, and offsets 24 and
                        // 12. Each grade is clipped to a 12-pixel-high box so the part still
                        // outside the row is hidden.
                        int slide = GameUtil.RateConvert(frame_, anime_develFinish[5], anime_develFinish[6] - 15, 24, 12, true);
                        g.ClipRect(x2 - 10, y2, 20, 12);
                        // The price grade comes from the finished menu's price. The taste and
                        // charm grades come from the raw study points, not from values divided by
                        // 1000.
                        grade = Menu.GetPriceGrade(PlayerData.develFinsh_menu.GetMenuPrice());
                        apdat_.DrawSeb(g, x2, y2 + slide, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        g.PopClip();
                        g.ClipRect(x2 - 10, y2 + 19, 20, 12);
                        grade = Menu.GetMenuPGrade(p_data.study_pt_taste);
                        apdat_.DrawSeb(g, x2, y2 + 19 + slide, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        g.PopClip();
                        g.ClipRect(x2 - 10, y2 + 38, 20, 12);
                        grade = Menu.GetMenuPGrade(p_data.study_pt_charm);
                        apdat_.DrawSeb(g, x2, y2 + 38 + slide, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        g.PopClip();
                    } else {
                        // After threshold 6 the grades rest at offset 12, the same end offset used
                        // for the slide.
                        int grade = Menu.GetPriceGrade(PlayerData.develFinsh_menu.GetMenuPrice());
                        apdat_.DrawSeb(g, x2, y2 + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        grade = Menu.GetMenuPGrade(p_data.study_pt_taste);
                        apdat_.DrawSeb(g, x2, y2 + 12 + 19, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        grade = Menu.GetMenuPGrade(p_data.study_pt_charm);
                        apdat_.DrawSeb(g, x2, y2 + 12 + 38, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                    }

                    // Taste and charm are shown divided by 1000. For example 45000 shows as 45.
                    x2 = x + 120;
                    y2 = y + 57 + 1;
                    // Before threshold 2 the old menu values are shown.
                    if (frame_ < anime_develFinish[2]) {
                        apdat_.DrawNumImage(g, 6, menu.menu_taste_ / 1000, x2, y2, 0, 4);
                        apdat_.DrawNumImage(g, 6, menu.menu_charm_ / 1000, x2, y2 + 19, 0, 4);
                    } else if (frame_ < anime_develFinish[3]) {
                        // Between thresholds 2 and 3, RateConvert is given the old and new values
                        // and a window ending 10 frames before threshold 3. For example, old taste
                        // 45000 and study points 52000 give a count from 45 to 52.
                        int taste = GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, menu.menu_taste_ / 1000, p_data.study_pt_taste / 1000, true);
                        int charm = GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, menu.menu_charm_ / 1000, p_data.study_pt_charm / 1000, true);
                        apdat_.DrawNumImage(g, 6, taste, x2, y2, 0, 4);
                        apdat_.DrawNumImage(g, 6, charm, x2, y2 + 19, 0, 4);
                    } else {
                        apdat_.DrawNumImage(g, 6, p_data.study_pt_taste / 1000, x2, y2, 0, 4);
                        apdat_.DrawNumImage(g, 6, p_data.study_pt_charm / 1000, x2, y2 + 19, 0, 4);
                    }

                    // The price follows the same three stages as taste and charm, starting from
                    // the old menu price and ending at develFinsh_menu's price.
                    x2 = x + 121;
                    y2 = y + 38 + 1;
                    // Japanese layout draws a comma-separated number followed by a currency sprite
                    // at the same x.
                    if (Jp()) {
                        if (frame_ < anime_develFinish[2]) {
                            apdat_.DrawNumImageComma(g, 6, menu.GetMenuPrice(), x2 - 9, y2, 0, 1, 4);
                        } else if (frame_ < anime_develFinish[3]) {
                            int price = GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, menu.GetMenuPrice(), PlayerData.develFinsh_menu.GetMenuPrice(), true);
                            apdat_.DrawNumImageComma(g, 6, price, x2 - 9, y2, 0, 1, 4);
                        } else {
                            apdat_.DrawNumImageComma(g, 6, PlayerData.develFinsh_menu.GetMenuPrice(), x2 - 9, y2, 0, 1, 4);
                        }

                        apdat_.DrawSeb(g, x2 - 9, y2, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                    } else if (frame_ < anime_develFinish[2]) {
                        apdat_.DrawMoney_en(g, 6, menu.GetMenuPrice(), x2 - 9 + 8, y2, 0, 0, 4);
                    } else if (frame_ < anime_develFinish[3]) {
                        int price = GameUtil.RateConvert(frame_, anime_develFinish[2], anime_develFinish[3] - 10, menu.GetMenuPrice(), PlayerData.develFinsh_menu.GetMenuPrice(), true);
                        apdat_.DrawMoney_en(g, 6, price, x2 - 9 + 8, y2, 0, 0, 4);
                    } else {
                        apdat_.DrawMoney_en(g, 6, PlayerData.develFinsh_menu.GetMenuPrice(), x2 - 9 + 8, y2, 0, 0, 4);
                    }
                } else if (page_ == 1) {
                    // Page 1 draws the graph using frame2_ rather than frame_, so this graph
                    // animates on its own counter.
                    apdat_.DrawBox(g, 14, 71, 134, 186);
                    x = -2;
                    y = 11;
                    DrawGraph_menuElement(g, x, y, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame2_);
                    // The back arrow on this page is always touchable, with a wider margin on its
                    // left side.
                    GameView.AddTouch(g, 32, 19, 129, apdat_.resCom_.seb[28], 3, 851968, TouchOption.Create().Margin(50, 30, 30, 30));
                    apdat_.DrawBox(g, 136, 71, 227, 186);
                    x = 144;
                    y = 86;
                    // Values come from the finished menu's v_param_. Colours are chosen by the
                    // same greater/equal/lower rule as on the setup screen.
                    int[] param = PlayerData.develFinsh_menu.v_param_;
                    for (var row = 0; row < 8; row++) {
                        y2 = y + 14 * row;
                        apdat_.DrawSeb(g, x - 2, y2, apdat_.resCom_.seb[57], apdat_.resCom_.img[82], row);
                        g.SetColor(SC_WINDOW_BLACK);
                        int numColor = 0;
                        if (PlayerData.mdev_graphParam2[row] > PlayerData.mdev_graphParam1[row]) {
                            numColor = 6;
                        } else if (PlayerData.mdev_graphParam2[row] == PlayerData.mdev_graphParam1[row]) {
                            numColor = 14;
                        } else {
                            numColor = 12;
                        }

                        apdat_.DrawNumImage(g, numColor, param[row], x + 77, y2 + 1, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                        g.DrawRect(x - 6, y2 - 1, 85, 13);
                    }
                }

                // The confirm message is only active once frame_ reaches the second-to-last
                // threshold, so the result screen cannot be dismissed before the animation has
                // played.
                y = 202;
                bool finished = false;
                if (frame_ >= anime_develFinish[anime_develFinish.Length - 1 - 1]) {
                    finished = true;
                }

                Draw_btmMsg(g, "了解", y - 2, finished, finished);
                apdat_.DrawEffectSubWin(g);
            } else if (type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                // In big-menu mode, each entry of AllList is removed from the current page's list
                // in copy_disp before it is published as public_disp. Otherwise subwin_disp is
                // published unchanged.
                if (isBigMenu) {
                    Menu.copy_disp = Menu.subwin_disp;
                    int count = AllList.Count;
                    Menu[] excluded = new Menu[count];
                    // The array allocated above is replaced by ToArray, so only the copy of
                    // AllList is iterated.
                    excluded = AllList.ToArray();
                    for (var idx = 0; idx < excluded.Length; idx++) {
                        // Remove is only called when IndexOf finds the item, so entries missing
                        // from the page are skipped.
                        if (Menu.copy_disp[page_].IndexOf(excluded[idx]) != -1) {
                            Menu.copy_disp[page_].Remove(excluded[idx]);
                        }
                    }

                    Menu.public_disp = Menu.copy_disp;
                } else {
                    Menu.public_disp = Menu.subwin_disp;
                }

                // An empty page closes this window and then fires event 47.
                if (Menu.public_disp[page_].Size() > 0) {
                    // Every type that reaches this branch passes the check, so pad is 4 here. The
                    // window is then 189 pixels tall, and the boxes and text move up 2 pixels.
                    int pad = 0;
                    if (type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                        pad = 4;
                    }

                    // The development picker titles the window with page_ + 1 out of the total
                    // number of pages.
                    if (type_ == TYPE_MDEV_MENU_SELECT) {
                        apdat_.DrawWindow(g, 217, 185 + pad, 0, LT("メニュー <0>/<1>", string.Concat(page_ + 1, "\t", Menu.subwin_disp.Length)));
                    } else if (type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                        // The other two types count only non-empty pages and show page2_ + 1
                        // against that count, so empty categories do not appear in the page total.
                        int pageCount = 0;
                        for (var p = 0; p < Menu.subwin_disp.Length; p++) {
                            if (Menu.subwin_disp[p].Size() > 0) {
                                pageCount++;
                            }
                        }

                        apdat_.DrawWindow(g, 217, 185 + pad, 0, LT("メニュー <0>/<1>", page2_ + 1 + "\t" + pageCount));
                    }

                    // Arrow height: 8 + (240 - 189) / 2 + 12 = 8 + 25 + 12 = 45. The arrows bob
                    // the same way as on the setup screen.
                    GameView.AddTouch(g, 1, 49 - frame_ % 20 / 5, 8 + (240 - (185 + pad)) / 2 + 12, apdat_.resCom_.seb[28], 3, 16);
                    GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 8 + (240 - (185 + pad)) / 2 + 12, apdat_.resCom_.seb[28], 0, 18);
                    // The upper box holds the item list and the lower box holds the details of the
                    // selected item.
                    apdat_.DrawBox(g, 20, 62 - pad / 2, 221, 62 - pad / 2 + 106);
                    apdat_.DrawBox(g, 20, 170 - pad / 2, 221, 170 - pad / 2 + 41);
                    y = 60 - pad / 2;
                    g.SetColor(SC_WINDOW_BLACK);
                    // The heading uses the page's category id to look up its name. The count at
                    // the right is the size of the unfiltered subwin_disp page.
                    string categoryName = Menu.CATEGORY_M_NAME[Menu.subwin_categoryId[page_]];
                    g.DrawString(categoryName, 30, y, 1);
                    Color countColor = Graphics.GetColorOfRGB(203, 172, 127);
                    g.SetColor(countColor);
                    g.DrawString(LT("全 <0>種", Menu.subwin_disp[page_].Size()), 167, y);
                    x = 30;
                    y = 78 - pad / 2;
                    for (int idx = 0; idx < Menu.public_disp[page_].Size(); idx++) {
                        int line = idx - scrollValue_;
                        if (line < 0) {
                            continue;
                        }

                        if (line >= 6) {
                            break;
                        }

                        // Each visible line is 16 pixels tall. The icon uses the same 15-wide
                        // sheet indexing as the setup screen.
                        Menu item = Menu.public_disp[page_].ElementAt(idx) as Menu;
                        y2 = y + 16 * line;
                        g.DrawImage(apdat_.resCom_.img[112], x, y2, item.icon_ % 15 * 16, item.icon_ / 15 * 16, 16, 16);
                        // select_ is an index into the full page list, not the visible line, so
                        // the highlight only shows while the selected item is scrolled into view.
                        if (idx == select_) {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect(x + 19, y2 + 1, 163, 16);
                        }

                        if (type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                            // The item's list index is OR'd into the touch value, and the touch
                            // area gets 29 pixels of margin on the left and right.
                            GameView.AddTouch(g, 11, x + 19, y2 + 1, 163, 16, 131072 | idx, TouchOption.Create(16).Margin(29, 29, 0, 0));
                        } else {
                            GameView.AddTouch(g, 11, x + 19 - 15, y2 + 1, 212, 16, 131072 | idx);
                        }

                        g.SetColor(SC_WINDOW_BLACK);
                        if (Jp()) {
                            g.DrawString(item.name_, x + 23, y2 + 3);
                        } else {
                            PushFontSize(g, 10);
                            g.DrawString(item.name_, x + 23, y2 + 3 + 1);
                            BackFontSize(g);
                        }

                        // Stars for the menu rank are drawn in the middle of the row; the right
                        // column depends on the screen type.
                        Draw_star(g, x + 109, y2 + 3, item.rank_, 6);
                        if (type_ == TYPE_MDEV_MENU_SELECT) {
                            // The development picker shows how many times the menu has been
                            // developed, with the first-try label when devel_num_ is 0. The other
                            // types show haveNum_.
                            if (item.devel_num_ == 0) {
                                if (Jp()) {
                                    g.DrawString("初挑戦", x + 178, y2 + 3, 4);
                                } else {
                                    PushFontSize(g, 10);
                                    g.DrawString("初挑戦", x + 178, y2 + 3 + 1, 4);
                                    BackFontSize(g);
                                }
                            } else if (Jp()) {
                                g.DrawString(LT("<0>回", item.devel_num_), x + 178, y2 + 3, 4);
                            } else {
                                PushFontSize(g, 10);
                                g.DrawString(LT("<0>回", item.devel_num_), x + 178, y2 + 3 + 1, 4);
                                BackFontSize(g);
                            }
                        } else if (type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                            g.DrawString(LT("<0>個", item.haveNum_), x + 178, y2 + 3, 4);
                        }

                        if (item.new_) {
                            g.DrawImage(apdat_.resCom_.img[91], x - 4, y2 + 8);
                        }
                    }

                    x = 30;
                    y = 78 - pad / 2;
                    // The scroll bar is given scrollValue_, the last index of the subwin_disp page
                    // and six visible lines.
                    apdat_.DrawVerticalScroll2(g, x + 192, y - 3, 4, 105, scrollValue_, Menu.subwin_disp[page_].Size() - 1, 6);
                    int enPriceOffset = 7;
                    int enLabelOffset = 4;
                    int enGradeOffset = 4;
                    // The detail panel reads subwin_disp at select_, so select_ must be a valid
                    // index into that page.
                    Menu selected = Menu.subwin_disp[page_].ElementAt(select_) as Menu;
                    x = 29;
                    y = 187 - pad / 2;
                    g.SetColor(SC_WINDOW_BLUE);
                    if (Jp()) {
                        g.DrawString("価格", x, y);
                        g.DrawString("仕入/月", x, y + 18);
                        g.DrawString("味", x + 136, y, 2);
                        g.DrawString("魅力", x + 136, y + 18, 2);
                    } else {
                        int textOffset = 1;
                        PushFontSize(g, 9);
                        g.DrawString("仕入/月", x, y + 18 + textOffset);
                        BackFontSize(g);
                        PushFontSize(g, 10);
                        g.DrawString("価格", x, y + textOffset);
                        g.DrawString("味", x + 136 + enLabelOffset, y + textOffset, 2);
                        g.DrawString("魅力", x + 136 + enLabelOffset, y + 18 + textOffset, 2);
                        BackFontSize(g);
                    }

                    // Price and monthly cost are drawn the same way. Japanese uses a comma number
                    // and currency sprite; other layouts use DrawMoney_en, shifted 15 pixels
                    // right.
                    int value = selected.GetMenuPrice();
                    if (Jp()) {
                        apdat_.DrawNumImageComma(g, 14, value, 127, y + 1, 0, 0, 4);
                        apdat_.DrawSeb(g, 128, y + 1, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
                    } else {
                        apdat_.DrawMoney_en(g, 14, value, 127 + 8 + enPriceOffset, y + 1, 0, 0, 4);
                    }

                    value = selected.GetMenuCost();
                    if (Jp()) {
                        apdat_.DrawNumImageComma(g, 14, value, 127, y + 1 + 18, 0, 0, 4);
                        apdat_.DrawSeb(g, 128, y + 1 + 18, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
                    } else {
                        apdat_.DrawMoney_en(g, 14, value, 127 + 8 + enPriceOffset, y + 1 + 18, 0, 0, 4);
                    }

                    // Taste and charm are drawn as grade sprites from the raw menu values.
                    // Non-Japanese layout shifts them 4 pixels right.
                    int grade = 0;
                    if (Jp()) {
                        grade = Menu.GetMenuPGrade(selected.menu_taste_);
                        apdat_.DrawSeb(g, 197, y + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        grade = Menu.GetMenuPGrade(selected.menu_charm_);
                        apdat_.DrawSeb(g, 197, y + 12 + 18, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                    } else {
                        grade = Menu.GetMenuPGrade(selected.menu_taste_);
                        apdat_.DrawSeb(g, 197 + enGradeOffset, y + 12, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                        grade = Menu.GetMenuPGrade(selected.menu_charm_);
                        apdat_.DrawSeb(g, 197 + enGradeOffset, y + 12 + 18, apdat_.resCom_.seb[43], apdat_.resCom_.img[55], grade);
                    }

                    // When udArrowCnt is 0, two 70×30 touch areas above and below the list share
                    // one touch value. Otherwise arrow sprites are registered with their own
                    // values and margins.
                    if (type_ == TYPE_MDEV_MENU_SELECT || type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE) {
                        x = 120;
                        y = 37 - pad / 2;
                        int arrowSpan = 192;
                        if (udArrowCnt == 0) {
                            TouchOption upOption = TouchOption.Create();
                            TouchOption downOption = TouchOption.Create();
                            GameView.AddTouch(g, 2, x - 25 - 5, y, 70, 30, 1376456, upOption);
                            GameView.AddTouch(g, 2, x - 25 - 5, y + arrowSpan, 70, 30, 1376456, downOption);
                        } else {
                            TouchOption upArrowOption = TouchOption.Create();
                            TouchOption downArrowOption = TouchOption.Create();
                            // The up arrow's margin reaches 45 pixels upward. The down arrow's
                            // margin reaches 60 pixels downward and pulls in 5 at the top.
                            GameView.AddTouch(g, 33, x, y + 37, apdat_.resCom_.seb[28], 0, 17, upArrowOption.Margin(40, 40, 45, 0));
                            GameView.AddTouch(g, 33, x, y + arrowSpan - 23, apdat_.resCom_.seb[28], 1, 19, downArrowOption.Margin(40, 40, -5, 60));
                        }
                    }

                    // The note drawn for non-Japanese layouts describes the same selected item as
                    // the detail panel.
                    Menu explained = Menu.subwin_disp[page_].ElementAt(select_) as Menu;
                    DrawEnExplainNotes(g, explained, null);
                } else if (Menu.public_disp[page_].Size() <= 0) {
                    formMan_.Pop();
                    apdat_.ExecEvent(47);
                }
            } else {
                // Any other window type is drawn by _draw2.
                _draw2(g);
            }
        }
    }
}
