/*
 * Runs one frame of a menu or sub-window form. It first does per-frame work shared by all window
 * kinds: a pending reward, a wait countdown, the arrow blink, a queued jingle and animation
 * frames. It then dispatches on type_ to one branch per window kind, and any kind not handled here
 * goes to Update2. The branches share the same cursor fields: select_, page_, page2_, scrollValue_
 * and frame_. A branch that needs an answer pushes a dialog or child SubForm and keeps it in
 * dialog_ or subForm_. On a later frame, when this form runs again, it reads that child's result_
 * or value1_ and then nulls the field, so each answer is handled exactly once. Many branches
 * return early right after a Push or Pop, so nothing after that point runs in the same frame.
 */
using UnityEngine;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using java.util;
using main;
using form;
using bririlin.common;
using bririlin.common.cfg;
using data;
using game;
using Canvas = bririlin.unity.ui.Canvas;


namespace form {

    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Returns true on a normal frame and false on a few early exits: a settings dialog answer,
        /// or an explanation panel taking the frame. The return values of Push, Pop,
        /// RemoveAllMenuForms and Update2 are passed straight through.
        /// </summary>
        public override bool Update()
        {
            // err_method is set before any branch runs, so it names this method for the whole
            // frame.
            err_method = "update()";
            // The flag is cleared before videoReward is called, so one raised flag leads to
            // exactly one call, even if videoReward throws.
            if (GameDefines.isReward == true){
                Debug.LogWarning("进入isReward判断方法===========");
                GameDefines.isReward = false;
                videoReward();
            }
            FormManager frmm = FormManager.GetInstance();
            // untilActiveHide_ is reset at the start of every frame, so it only stays true if
            // something sets it again during this frame.
            untilActiveHide_ = false;
            // While wait_ is positive, each frame redraws all forms and counts down, and the rest
            // of Update is skipped until the count reaches zero. With wait_ = 3: the first frame
            // goes to 2 and returns, the second goes to 1 and returns, and the third goes to 0 and
            // carries on with normal handling.
            if (wait_ > 0)
            {
                formMan_.DrawAllForms();
                wait_--;
                if (wait_ > 0)
                {
                    return true;
                }
            }
            // udArrowCnt counts frames down, and only the frame on which it reaches exactly zero
            // forces a full redraw. Values that are already zero are left alone.
            if (udArrowCnt > 0)
            {
                udArrowCnt--;
                if (udArrowCnt == 0)
                {
                    formMan_.DrawAllForms();
                }
            }

            // Adding 1 and then taking the remainder wraps the counter back to 0 before int
            // overflow. At MAX_VALUE - 1, the sum is MAX_VALUE, and MAX_VALUE % MAX_VALUE is 0.
            loopCounter_ = (loopCounter_ + 1) % JInteger.MAX_VALUE;
            // jingle_ is a one-shot request. It is played at most once and then reset to -1 below,
            // so setting it again is the only way to replay it.
            if (jingle_ != -1)
            {
                apdat_.PlayJingle(jingle_);
            }
            jingle_ = -1;

            // Three shared animations in resCom_.seb are advanced every frame, whichever window
            // kind is open.
            apdat_.resCom_.seb[30].Frame();
            apdat_.resCom_.seb[31].Frame();
            apdat_.resCom_.seb[32].Frame();
            // Uses the same wrap-before-overflow counter as loopCounter_.
            tempDisp_human.frame = (tempDisp_human.frame + 1) % JInteger.MAX_VALUE;

            // Sub-window effects and the explanation effect are updated before input handling, so
            // a branch that returns early still gets its effects advanced.
            apdat_.UpdateEffectSubWin();
            UpdateEnExplainEf();

            //全員の選択肢
            if (type_ == TYPE_DIALOG || type_ == TYPE_NO_MYMENU || type_ == TYPE_DIALOG_CHARA)
            {
                // LEFT and RIGHT move around the buttons and wrap at both ends. With 2 buttons and
                // select_ = 0, LEFT gives (0 - 1 + 2) % 2 = 1.
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    select_ = (select_ + 1) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
                }
                else if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // result_ is written before the form is popped, so the form that opened this
                    // dialog can read the chosen button index from dialog_.result_ on its next
                    // frame.
                    result_ = select_;
                    frmm.Pop();
                    // For TYPE_NO_MYMENU, button 0 also opens the site URL after the dialog
                    // closes.
                    if (type_ == TYPE_NO_MYMENU && result_ == 0)
                    {
                        bririlin.unity.ui.Canvas.OpenBrowser(AppData.SITE_URL);
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Soft label 2 closes the dialog without writing result_, so result_ keeps
                    // whatever value it already had.
                    frmm.Pop();
                }
            }   //戻る
            else if (type_ == TYPE_MAIN_MENU)
            {
                // frame2_ wraps the same way as the frame counters above.
                frame2_ = (frame2_ + 1) % JInteger.MAX_VALUE;

                // In the trial build, a left soft label of softLabels_[3] is swapped for
                // softLabels_[5] and softLabels_[2], so the trial menu offers a different left
                // action.
                if (Config.TRIAL_VERSION && GetLeftSoftLabel() == AppData.softLabels_[3])
                {
                    SetSoftLabel(AppData.softLabels_[5], AppData.softLabels_[2], null,null);
                }

                //ダイアログの処理
                if (dialog_ != null)
                {
                    // The answer is read once and dialog_ is cleared at once, so the same dialog
                    // is never handled twice. A -1 answer closes every menu form.
                    int r = dialog_.result_;
                    dialog_ = null;
                    if (r == -1)
                    {
                        return apdat_.RemoveAllMenuForms();
                    }
                }

                //サブメニュー全ての選択肢
                int[] reslt;
                // FrameMenu returns null while no item has been chosen. Once an item is chosen it
                // returns a pair, and only reslt[0], the item id, picks the action here.
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    // h is the row height used to place a child menu beside the chosen row: 104
                    // pixels to the right and h * select_ - 2 pixels down. With select_ = 2, the
                    // child opens at y_ + 52.
                    int h = 27;
                    // Ids 0, 1, 4 and 5 return as soon as the child is pushed. Ids 2 and 3 push
                    // without returning, so RemoveAllMenuForms below still runs after the push.
                    if (resltr == 0)
                    {
                        //採用ゲスト
                        return Push(new SubForm(TYPE_MENU_MENU, x_ + 104, y_ + h * select_ - 2));
                    }
                    else if (resltr == 1)
                    {
                        //リーダー拡張
                        return Push(new SubForm(TYPE_JIUSI_MANAGE, x_ + 104, y_ + h * select_ - 2));
                    }
                    else if (resltr == 2)
                    {
                        //かぼちゃ
                        Push(new SubForm(TYPE_PUMPKIN));
                    }
                    else if (resltr == 3)
                    {
                        //店員
                        Push(new SubForm(TYPE_CLERK_MANAGER));
                    }
                    else if (resltr == 4)
                    {
                        //お店運用
                        return Push(new SubForm(TYPE_INFO_MENU, x_ + 104, y_ + h * select_ - 2));
                    }
                    else if (resltr == 5)
                    {
                        //システム
                        return Push(new SubForm(TYPE_SYSTEM_MENU, x_ + 104, y_ + h * select_ - 2));
                    }

                    // Reached for ids 2 and 3 after their push, and for any id that matches no
                    // branch.
                    return apdat_.RemoveAllMenuForms();
                }
                else if (apdat_.IsPushSoftLabel(3))
                {
                    //ヘルプ
                    frmm.Pop();
                    // This form is popped first and the save form is pushed after it, so the save
                    // form replaces the main menu on the stack.
                    return Push(new SubForm(TYPE_SAVE));
                }
                else if (apdat_.IsPushSoftLabel(5))
                {
                    //公式サイト
                    bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
                }
            }  //全員メニューのメインフォーム
            else if (type_ == TYPE_SETTING_MENU)
            {
                // The setting menu handles a dialog answer on its own frame. Answer 0 pops this
                // form, and every answer clears dialog_ and returns false, so FrameMenu is not run
                // in that frame.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        frmm.Pop();
                    }
                    dialog_ = null;
                    return false;
                }

                //サブメニュー
                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];
                    // Any chosen item here closes every menu form; the id is not used to pick an
                    // action.
                    return apdat_.RemoveAllMenuForms();
                }
            }   //お客さんのサブメニュー
            else if (type_ == TYPE_MENU_MENU)
            {
                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    if (resltr == 6)
                    {
                        // Development only opens when study_state is 0 or 4. In any other state,
                        // event 7 runs with the name of the menu in menuDev_selectMenu instead of
                        // opening the development form.
                        if (PlayerData.study_state != 0 && PlayerData.study_state != 4)
                        {
                            apdat_.ExecEvent(7, PlayerData.menuDev_selectMenu.name_, null);
                        }
                        else
                        {
                            Push(new SubForm(TYPE_MENU_DEVELOP));
                        }
                    }
                    else if (resltr == 7)
                    {
                        //最初のメニューのアップグレードのメッセージ
                        if (!apdat_.CheckAlreadyEvent(131))
                        {
                            apdat_.ExecEvent(131, null, null);
                        }

                        // The menu-set form needs nowStore_index before it is pushed, so the store
                        // index is copied in first.
                        SubForm sf = new SubForm(TYPE_MENU_SET);
                        sf.nowStore_index = apdat_.GetNowStoreIndex();
                        Push(sf);
                    }

                    // Every chosen item in this submenu ends by removing all menu forms, whether
                    // or not a child form was pushed above.
                    return apdat_.RemoveAllMenuForms();
                }
            }   //リーダー管理
            else if (type_ == TYPE_JIUSI_MANAGE)
            {
                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    // These are two separate ifs rather than else-if. The ids differ, so at most
                    // one of them pushes.
                    if (resltr == 23)
                    {
                        //リーダー育成
                        Push(new SubForm(TYPE_LEADER_STUDY));
                    }
                    if (resltr == 24)
                    {
                        //常安神社大改造計画！！！！
                        Push(new SubForm(TYPE_CHANGANXING_MAIN));
                    }

                    return apdat_.RemoveAllMenuForms();
                }
            }
            //猫ランドメニューの処理
            else if (type_ == TYPE_CLERK_MENU)
            {
                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];
                    
                    //店員管理
                    if (resltr == 3)
                    {
                        Push(new SubForm(TYPE_CLERK_MANAGER));
                    }
                    else if (resltr == 1)
                    {
                        //リーダー育成
                        Push(new SubForm(TYPE_LEADER_STUDY));
                    }
                    else if (resltr == 18)
                    {
                        //Food捜索
                        Push(new SubForm(TYPE_FOODSEARCH_PLACE));
                    }

                    return apdat_.RemoveAllMenuForms();
                }
            }
            //お店運用
            else if (type_ == TYPE_INFO_MENU)
            {
                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    //所持金
                    if (resltr == 8)
                    {
                        Push(new SubForm(TYPE_STORE_INFO_TOP));
                    }
                    //敷地内容
                    else if (resltr == 9)
                    {
                        Push(new SubForm(TYPE_AREA_INFO_FROM_M));
                    }
                    //図鑑
                    else if (resltr == 10)
                    {
                        // The recipe selection is reset to 0 before the dictionary opens, so it
                        // always starts on the first entry.
                        p_data.subWindow_recipeSelect_ = 0;
                        Push(new SubForm(TYPE_RECIPE_DICTIONARY));
                    }
                    //お客さん
                    else if (resltr == 11)
                    {
                        Push(new SubForm(TYPE_GUEST_INFOALL));
                    }
                    //店員名鑑
                    else if (resltr == 12)
                    {
                        Push(new SubForm(TYPE_CLERK_ALL));
                    }

                    return apdat_.RemoveAllMenuForms();
                }
            }
            //システムメニュー
            else if (type_ == TYPE_SYSTEM_MENU)
            {
                // The system menu uses dialogId_ to tell its confirmations apart. 1000 opens the
                // site, 101 switches straight to the title form, and anything else removes every
                // form. A non-zero answer only clears dialog_.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        if (dialog_.dialogId_ == 1000)
                        {
                            // dialog_ is nulled here and again after this block. Execution then
                            // falls through to FrameMenu in the same frame instead of returning.
                            dialog_ = null;
                            bririlin.unity.ui.Canvas.OpenBrowser(AppData.SITE_URL);
                        }
                        else if (dialog_.dialogId_ == 101)
                        {
                            // Returning to the title swaps the current form for frmTitle_
                            // directly, and does not save first.
                            return formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
                        }
                        else
                        {
                            //通常のタイトルに戻る
                            return formMan_.RemoveAllForms();
                        }
                    }
                    dialog_ = null;
                }

                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    //ヘルプ
                    if (resltr == 13)
                    {
                        Push(new SubForm(TYPE_SAVE));
                    }
                    //環境設定
                    else if (resltr == 14)
                    {
                        Push(new SubForm(TYPE_CONFIG));
                    }
                    //言語設定
                    else if (resltr == 15)
                    {
                        Push(new SubForm(TYPE_MANUAL));
                    }
                    //管理記録
                    else if (resltr == 16)
                    {
                        // High scores are only offered outside the trial build; the trial shows a
                        // talk form with a notice instead.
                        if (!Config.TRIAL_VERSION)
                        {
                            Push(new RankForm());
                        }
                        else
                        {
                            return Push(MakeTalkForm(-1, LT("ハイスコアは<br>正式版でご利用頂けます!!"), null));
                        }
                    }
                    //終了する
                    else if (resltr == 17)
                    {
                        // When B_NeedCallSDKQuit is set, quitting is handed to the SDK quit call
                        // and no confirmation dialog is shown.
                        if (GameDefines.B_NeedCallSDKQuit){

                            TalkingDataGA.DoSDKCallQuit();
                            return true;
                        }
                        // No dialogId_ is set here. A yes answer is handled by the dialog block at
                        // the top of this branch on a later frame.
                        dialog_ = MakeDialog("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                    //終了する
                    else if (resltr == 22)
                    {
                        // dialogId_ 101 tags this confirmation, so a yes answer takes the
                        // ChangeCurrentForm path to the title instead of RemoveAllForms.
                        dialog_ = MakeDialog("データを保存せず<br>タイトルに戻りますか", BUTTONSTR_HAI_IIE, 1);
                        dialog_.dialogId_ = 101;
                        return Push(dialog_);
                    }
                    return apdat_.RemoveAllMenuForms();
                }
                else if (apdat_.IsPushSoftLabel(5))
                {
                    bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
                }
            }
            //商品のメニュー
            else if (type_ == TYPE_SAVE_MENU)
            {
                // result_ is already set to 1 (save) or 2 (start over) before its confirmation is
                // pushed. A yes answer pops this form so the caller sees that value, and a no
                // answer just clears dialog_.
                if (dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        return Pop();
                    }
                    dialog_ = null;
                }

                int[] reslt;
                if ((reslt = FrameMenu()) != null)
                {
                    int resltr = reslt[0];
                    int resltf = reslt[1];

                    //ロード
                    if (resltr == 19)
                    {
                        // Load needs no confirmation: result_ 0 is set and the form pops right
                        // away.
                        result_ = 0;
                        return Pop();
                    }
                    //セーブ
                    else if (resltr == 20)
                    {
                        // result_ is set before the dialog is pushed, because the pop that follows
                        // a yes answer happens on a later frame and does not set it again.
                        result_ = 1;
                        dialog_ = MakeDialog("今のセーブデータに<br>上書きされます", BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                    //最初から
                    else if (resltr == 21)
                    {
                        result_ = 2;
                        dialog_ = MakeDialog("今のセーブデータは<br>消えてしまいます", BUTTONSTR_HAI_IIE, 1);
                        return Push(dialog_);
                    }
                    
                }
            }
            //ヘルプフォーム
            else if (type_ == TYPE_TALK)
            {
                // textLay_.Frame advances the typed-out text every frame, before input is checked.
                textLay_.Frame();

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // A press while text is still typing only flushes it out in full. Only a press
                    // after the page is fully shown moves to the next page.
                    if (textLay_.IsEnd())
                    {
                        textIdx_++;
                        if (textIdx_ < textAry_.Length)
                        {
                            textLay_.SetText(textAry_[textIdx_]);
                        }
                        else
                        {
                            // When the pages run out, a nextIndex_ of -1 ends the talk; any other
                            // value chains to another entry in AppData.talks_.
                            if (nextIndex_ == -1)
                            {
                                return frmm.Pop();
                            }
                            string str = AppData.talks_[nextIndex_];
                            if (talkArg_ != null)
                            {
                                // talkArg_ is substituted into the raw entry before the entry is
                                // split, so substituted text ends up in the pages.
                                str = StringUtil.Replace(str, talkArg_);
                            }
                            // An entry is tab-separated. Field 0 is skipped, field 1 is the next
                            // index, and fields 2 onward are the pages. For example "a\t5\tX\tY"
                            // sets nextIndex_ = 5 and the pages to {X, Y}. The entry needs at
                            // least one page field, because the first page is read right away.
                            string[] val = StringUtil.Split(str, "\t");
                            nextIndex_ = JInteger.ParseInt(val[1]);

                            textAry_ = new string[val.Length - 2];
                            JSystem.Arraycopy(val, 2, textAry_, 0, val.Length - 2);
                            textIdx_ = 0;
                            textLay_.SetText(textAry_[textIdx_]);
                        }
                    }
                    else
                    {
                        textLay_.Flush();
                    }
                }
            }
            //ネコトランドに配置店員が来客する時のフォーム
            else if (type_ == TYPE_EVENT)
            {
                int event_index = eventIds_[page_];

                // The jingle plays only on frame 0, since frame_ is incremented after this check.
                // Event id 0 plays jingle 10 and all others play jingle 6.
                if (frame_ == 0)
                {
                    if (event_index == 0)
                    {
                        apdat_.PlayJingle(10);
                    }
                    else
                    {
                        apdat_.PlayJingle(6);
                    }
                }

                frame_++;

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // A press before frame 60 only skips ahead to frame 60. Only a press at frame
                    // 60 or later closes the form.
                    if (frame_ < 60)
                    {
                        frame_ = 60;
                    }
                    else if (frame_ >= 60)
                    {
                        frmm.Pop();
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            //環境設定フォーム
            else if (type_ == TYPE_CONFIG)
            {
                // frame_ cycles through 0 to 19 here, unlike the unbounded counters in other
                // branches.
                frame_ = (frame_ + 1) % 20;

                // The Japanese and English settings screens follow the same steps with separate
                // tables. The English one also has a currency row, which is skipped for other
                // languages.
                if (MyFormBase.Jp())
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % CONFIG_NAMES.Length;
                    }

                    // The stored value is turned into the row's shown value before editing.
                    // Reversed rows swap 0 and 1. The orientation row shows 0 for a stored -1 and
                    // 1 for anything else.
                    int val = GetTouchValue(CONFIG_VALUES[select_], 0);
                    if (CONFIG_VALUE_REVERSE[select_])
                    {
                        val = (val + 1) % 2;
                    }
                    {
                        if (select_ == CONFIG_ORIENTATION)
                        {
                            if (val == -1)
                            {
                                val = 0;
                            }
                            else
                            {
                                val = 1;
                            }
                        }
                    }
                    int oldVal = val;
                    // The speed row cannot be changed while sysSave_.ints[9] is 0; every other row
                    // always can.
                    if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[9] != 0)
                    {
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                        {
                            // LEFT and RIGHT cycle the shown value through 0 to
                            // CONFIG_VALUE_MAX[select_] - 1. With a max of 3 and a value of 0,
                            // LEFT gives 2.
                            val = (val - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
                        }
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                        {
                            val = (val + 1) % CONFIG_VALUE_MAX[select_];
                        }
                    }
                    // Nothing is written unless the value changed. Before writing, the shown value
                    // is mapped back to the stored form: reversed rows swap again, and orientation
                    // 0 becomes -1 while 1 becomes the app's current orientation. For example, a
                    // reversed row stored as 1 shows 0, RIGHT with max 2 makes it 1, and 0 is
                    // stored.
                    if (oldVal != val)
                    {
                        if (CONFIG_VALUE_REVERSE[select_])
                        {
                            val = (val + 1) % 2;
                        }
                        {
                            if (select_ == CONFIG_ORIENTATION)
                            {
                                if (val == 0)
                                {
                                    val = -1;
                                }
                                else
                                {
                                    val = app_.GetOrientation();
                                }
                            }
                        }
                        SetTouchValue(CONFIG_VALUES[select_], val);
                    }
                    // Soft label 2 saves the settings and closes the form. If saving throws, an
                    // error dialog is pushed and the redraw and Pop still run.
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        try
                        {
                            apdat_.SaveSystem();
                        }
                        catch (System.Exception e)
                        {
                            if (Config.PRINT)
                            {
                                Log.Info(e);
                            }
                            Push(MakeDialog(LT("セーブに失敗しました")));
                        }
                        // All forms and the game form are redrawn before closing, so new settings
                        // take effect on screen at once.
                        formMan_.DrawAllForms();
                        apdat_.frmGame_.SetAllDraw();
                        return Pop();
                    }
                }
                else if (En())
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + CONFIG_EN_NAMES.Length) % CONFIG_EN_NAMES.Length;
                        // For languages other than ja-JP and en-US, moving onto the currency row
                        // steps once more in the same direction. Moving up onto it lands on the
                        // row above, and moving down lands on the row below.
                        if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && select_ == CONFIG_EN_CURRENCY)
                        {
                            select_--;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % CONFIG_EN_NAMES.Length;
                        if (Language.GetLanguageCode() != "ja-JP" && Language.GetLanguageCode() != "en-US" && select_ == CONFIG_EN_CURRENCY)
                        {
                            select_++;
                        }
                    }

                    // Uses the same shown-value mapping as the Japanese screen, with the
                    // CONFIG_EN_ tables.
                    int val = GetTouchValue(CONFIG_EN_VALUES[select_], 0);
                    if (CONFIG_EN_VALUE_REVERSE[select_])
                    {
                        val = (val + 1) % 2;
                    }
                    {
                        if (select_ == CONFIG_EN_ORIENTATION)
                        {
                            if (val == -1)
                            {
                                val = 0;
                            }
                            else
                            {
                                val = 1;
                            }
                        }
                    }
                    int oldVal = val;
                    if (select_ != CONFIG_EN_SPEED || apdat_.sysSave_.ints[9] != 0)
                    {
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                        {
                            val = (val - 1 + CONFIG_EN_VALUE_MAX[select_]) % CONFIG_EN_VALUE_MAX[select_];
                        }
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                        {
                            val = (val + 1) % CONFIG_EN_VALUE_MAX[select_];
                        }
                    }
                    if (oldVal != val)
                    {
                        if (CONFIG_EN_VALUE_REVERSE[select_])
                        {
                            val = (val + 1) % 2;
                        }
                        {
                            if (select_ == CONFIG_EN_ORIENTATION)
                            {
                                if (val == 0)
                                {
                                    val = -1;
                                }
                                else
                                {
                                    val = app_.GetOrientation();
                                }
                            }
                        }
                        SetTouchValue(CONFIG_EN_VALUES[select_], val);

                        // Changing the currency row marks the game form for a full redraw, so
                        // amounts drawn there pick up the new setting at once.
                        if (select_ == CONFIG_EN_CURRENCY)
                        {
                            apdat_.frmGame_.SetAllDraw();
                        }

                    }
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        try
                        {
                            apdat_.SaveSystem();
                            // This screen marks the game form for redraw on a successful save as
                            // well as after the catch.
                            apdat_.frmGame_.SetAllDraw();
                        }
                        catch (System.Exception e)
                        {
                            if (Config.PRINT)
                            {
                                Log.Info(e);
                            }
                            Push(MakeDialog(LT("セーブに失敗しました")));
                        }
                        formMan_.DrawAllForms();
                        apdat_.frmGame_.SetAllDraw();
                        return Pop();
                    }
                }
            }
            else if (type_ == TYPE_MANUAL)
            {
                frame_ = (frame_ + 1) % JInteger.MAX_VALUE;
                // The old page is kept so the text is only rebuilt on the frame the page actually
                // changes.
                int oldSelect = page_;
                // SELECT or RIGHT goes to the next page and LEFT to the previous one. Both wrap
                // around the manualTexts_ list.
                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page_ = (page_ + 1) % apdat_.manualTexts_.Length;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    page_ = (page_ - 1 + apdat_.manualTexts_.Length) % apdat_.manualTexts_.Length;
                }
                if (oldSelect != page_)
                {
                    string text = apdat_.manualTexts_[page_];
                    // Pages 15 and 16 fill in amounts of 500000 and 1500000, formatted by YEN,
                    // before the text is set.
                    if (page_ == 15)
                    {
                        text = StringUtil.Replace(text, YEN("", 500000L));
                    }else if(page_ == 16)
                    {
                        text = StringUtil.Replace(text, YEN("", 1500000L));
                    }
                    textLay_.SetText(text);
                    // Flush shows the whole page at once instead of typing it out.
                    textLay_.Flush();
                }
                // Update_manual runs on every frame that the last page is showing, not only once.
                if (page_ == apdat_.manualTexts_.Length - 1)
                {
                    p_data.Update_manual();
                }

                if (apdat_.IsPushSoftLabel(2, Canvas.KEY_SELECT))
                {
                    return frmm.Pop();
                }
            }
            //データをセーブフォーム
            else if (type_ == TYPE_SAVE)
            {
                // State 0 only advances to 1, so the save itself runs on the second frame rather
                // than the first. State 1 saves once and moves to 2, and state 2 waits for the
                // player to close the form.
                if (saveState_ == 0)
                {
                    saveState_ = 1;
                }
                else if (saveState_ == 1)
                {
                    try
                    {
                        apdat_.SaveGame();
                        text_ = "ゲームセーブ完了";
                    }
                    catch (System.Exception e)
                    {
                        if (Config.PRINT)
                        {
                            Log.Info(e);
                        }
                        // The failure text includes apdat_.saveLine_ and the exception text, so it
                        // shows where the save stopped.
                        text_ = LT("セーブに失敗しました【<0>】", apdat_.saveLine_) + e;
                    }
                    saveState_ = 2;
                }
                else if (saveState_ == 2 && apdat_.IsPushSoftLabel(2, Canvas.KEY_SELECT))
                {
                    return frmm.Pop();
                }
            }
            //ヘルプフォーム
            else if (type_ == TYPE_NEWS)
            {
                frame_ = (frame_ + 1) % 20;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    // LEFT and RIGHT wrap around pagesNum_ pages.
                    page_ = (page_ - 1 + pagesNum_) % pagesNum_;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page_ = (page_ + 1 + pagesNum_) % pagesNum_;
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // SELECT moves forward without wrapping, and pressing it on the last page
                    // closes the form. With pagesNum_ = 3 and page_ = 2, page_ becomes 3 and the
                    // form pops.
                    page_++;
                    if (page_ >= pagesNum_)
                    {
                        return frmm.Pop();
                    }
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    return frmm.Pop();
                }

            }
            //資金獲得フォーム
            else if (type_ == TYPE_WAIT)
            {
                // value1_ is a frame countdown, and the form closes itself when it reaches 0 or
                // less.
                value1_--;
                if (value1_ <= 0)
                {
                    return frmm.Pop();
                }
            }
            //クリアポイントフォーム
            else if (type_ == TYPE_CLEARPOINT)
            {
                Update_clearPoint();
            }
            //今日の予定表示フォーム
            else if (type_ == TYPE_DIALOG_SYSTEM)
            {
                // All forms are redrawn every frame. Input is ignored until frame_ passes 3, so a
                // key still held from opening does not close the dialog at once.
                frame_++;
                formMan_.DrawAllForms();
                if (frame_ > 3)
                {
                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        frmm.Pop();
                    }else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }
                }
            }
            //サブウインドウ　エフェクト のフォーム
            else if (type_ == TYPE_TEST_BUILD)
            {
                
            }
            //サブウインドウ　ジャンプ のフォーム
            else if (type_ == TYPE_MAPCHANGE)
            {
                formMan_.DrawAllForms();
                frame_++;

                // oldPage lets the map change run only on frames where the page actually moved.
                int oldPage = page_;

                p_data.Update_btmBar();

                if (canvas_.CheckKeyPulse(Canvas.KEY_LEFT))
                {
                    // LEFT and RIGHT step over null slots in now_store until they reach a filled
                    // one, wrapping at both ends. This relies on at least one slot being non-null.
                    do
                    {
                        page_ = (page_ - 1 + p_data.now_store.Length) % p_data.now_store.Length;
                    } while (p_data.now_store[page_] == null);

                }
                // Soft label 7 moves right the same way the RIGHT key does.
                if (canvas_.CheckKeyPulse(Canvas.KEY_RIGHT) || apdat_.IsPushSoftLabel(7))
                {
                    do
                    {
                        page_ = (page_ + 1) % p_data.now_store.Length;
                    } while (p_data.now_store[page_] == null);

                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    frmm.Pop();
                }else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
                

                // The map change and full redraw run after the pop checks, so a page change made
                // in the same frame as a close is still applied.
                if (oldPage != page_)
                {
                    apdat_.ChangeMap(page_);
                    apdat_.frmGame_.SetAllDraw();
                }
                
            }
            //ゲスト情報のフォーム
            else if (type_ == TYPE_GUEST_INFO || type_ == TYPE_GUEST_INFO_FROM_G)
            {
                frame_++;

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // Only TYPE_GUEST_INFO resets the camera to state 1 on close;
                    // TYPE_GUEST_INFO_FROM_G closes without touching it.
                    if (type_ == TYPE_GUEST_INFO)
                    {
                        apdat_.camera.ChangeState(1);
                    }
                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(18))
                {
                    // The store evaluation form is given the same human_index, so it shows the
                    // guest currently being viewed.
                    SubForm sf = new SubForm(TYPE_GUEST_STOREEVA);
                    sf.human_index = human_index;
                    return Push(sf);
                }
             }
            //店員情報のフォーム
             else if ((type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT || type_ == TYPE_CLERK_JOBOFFER))
             {
                frame_++;

                // Where the clerk comes from depends on the form type. The from-main and from-all
                // types use clerkData_index, the info and job-offer types use ary2 at page2_, and
                // the select type looks up the id stored in clerks_stock at page2_.
                ClerkData clerk = null;
                if (type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL)
                {
                    clerk = apdat_.clerkData_[clerkData_index];
                }
                else if (type_ == TYPE_CLERK_INFO)
                {
                    clerk = (ClerkData)ary2.ElementAt(page2_);
                }
                else if (type_ == TYPE_CLERK_SELECT)
                {
                    int id = ((JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                    clerk = apdat_.clerkData_[id];
                }
                else if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    clerk = (ClerkData)ary2.ElementAt(page2_);
                }

                // In the job-offer form, value1_ on the dialog tags which question was asked: 1 is
                // the decline question and 2 is the hire question.
                if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    if (dialog_ != null)
                    {
                        if (dialog_.result_ == 0)
                        {
                            if (dialog_.value1_ == 1)
                            {
                                //採用ゲストの件　今回は見送る
                                frmm.Pop();

                                dialog_ = null;

                                // Declining moves the plan stored at mplan_index to its
                                // nextState_fail_ state.
                                ManagePlan plan = apdat_.mplan_[mplan_index];
                                plan.ChangeState(plan.nextState_fail_);
                            }
                            else if (dialog_.value1_ == 2)
                            {
                                //採用する
                                frmm.Pop();

                                dialog_ = null;

                                // Hiring shows event 185 the first time only. Event 33 then runs
                                // with the clerk's name, and its form is given humanCharaIndex_ =
                                // id_ + 1000. The clerk is then added, placed in the store and the
                                // store parameters are refreshed.
                                if (!apdat_.CheckAlreadyEvent(185))
                                {
                                    apdat_.ExecEvent(185, null, null);
                                }

                                SubForm sf = apdat_.ExecEvent(33, clerk.name_, null);
                                sf.humanCharaIndex_ = clerk.id_ + 1000;

                                p_data.AddNewClerk(clerk.id_);

                                p_data.SetClerkRestroomToStore(clerk);
                                p_data.RefreshStoreParam();
                            }
                        }
                        dialog_ = null;
                    }
                }
                else
                {
                    // In the other clerk forms, dialog_ is the kitchen-or-hall question. Any
                    // answer other than -1 opens the job select form with that button index in
                    // value1_: 0 for the first button and 1 for the second.
                    if (dialog_ != null)
                    {
                        if (dialog_.result_ != -1)
                        {
                            subForm_ = new SubForm(TYPE_CLERK_JOBSELECT);
                            subForm_.clerkData_index = clerk.id_;
                            subForm_.value1_ = dialog_.result_;

                            dialog_ = null;

                            return Push(subForm_);
                        }
                        dialog_ = null;
                    }
                    // The job select form sets result_ = 1 when a job change was started. In that
                    // case the job list in ary1 is rebuilt as {job index, level} pairs for every
                    // level above 0, and page_ is reset.
                    if (subForm_ != null)
                    {
                        if (subForm_.result_ == 1)
                        {
                            page_ = 0;
                            if (ary1.Size() > 0)
                            {
                                ary1.RemoveAllElements();
                            }
                            for (int i = 0; i < clerk.job_lv_.Length; i++)
                            {
                                if (clerk.job_lv_[i] > 0)
                                {
                                    ary1.AddElement(new int[] { i, clerk.job_lv_[i] });
                                }
                            }
                        }
                        subForm_ = null;

                    }
                }

                // scrollValue_ holds the page between frames, and page_ is reloaded from it here.
                // When the page moves onto the three-row page 1, the row is chosen by where it
                // came from: from page 0 it lands on row 0, and from page 2 it lands on row 2.
                if (page_ != scrollValue_ && scrollValue_ == 1)
                {
                    if (page_ == 0)
                    {
                        select_ = 0;
                    }
                    else if (page_ == 2)
                    {
                        select_ = 2;
                    }
                }
                page_ = scrollValue_;
                int oldpage = page_;
                // Page 0 is the top page, page 1 holds three skill rows, and the rest are job list
                // pages of 6 entries each. With 7 jobs: 2 + (6 / 6) + 1 = 4 pages. With 0 jobs,
                // (-1) / 6 truncates to 0, so there are 3 pages.
                int page_size = 2 + ((ary1.Size() - 1) / 6) + 1;

                if (page_ == 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        page_ = (page_ - 1 + page_size) % page_size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        page_ = (page_ + 1) % page_size;
                    }
                }
                else if (page_ == 1)
                {
                    // In the job-offer form, page 1 is stepped past directly instead of moving
                    // through its rows.
                    if (type_ == TYPE_CLERK_JOBOFFER)
                    {
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                        {
                            page_--;
                        }
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                        {
                            page_++;
                        }
                    }
                    else
                    {
                        // In the other forms, UP on row 0 leaves for page 0 and DOWN on row 2
                        // leaves for page 2; otherwise the row moves inside page 1.
                        if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                        {
                            if (select_ == 0)
                            {
                                page_ = 0;
                            }
                            else
                            {
                                select_--;
                            }
                        }
                        else if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                        {
                            if (select_ == 2)
                            {
                                page_ = 2;
                            }
                            else
                            {
                                select_++;
                            }
                        }
                    }
                }
                else
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        page_ = (page_ - 1 + page_size) % page_size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        page_ = (page_ + 1) % page_size;
                    }
                }
                // The page is written back into scrollValue_ so the next frame starts from it.
                scrollValue_ = page_;
                // Key moves onto page 1 pick the starting row the same way as the scrollValue_
                // check above, so both ways in behave alike.
                if (oldpage != page_)
                {
                    if (page_ == 1)
                    {
                        if (oldpage == 0)
                        {
                            select_ = 0;
                        }
                        else if (oldpage == 2)
                        {
                            select_ = 2;
                        }
                    }
                }

                if (type_ == TYPE_CLERK_SELECT)
                {
                    int oldpage2 = page2_;

                    // LEFT and RIGHT cycle through the stocked clerks, and the window data is
                    // rebuilt when the clerk changes.
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        page2_ = (page2_ - 1 + p_data.clerks_stock.Size()) % p_data.clerks_stock.Size();
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        page2_ = (page2_ + 1) % p_data.clerks_stock.Size();
                    }
                    if (page2_ != oldpage2)
                    {
                        SetClerkWindowData(type_);
                        page_ = 0;
                    }

                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        // On page 0, SELECT removes the clerk from the stock and passes its id
                        // back through result_. The clerk manager reads it from subForm_.result_
                        // and puts it in the chosen slot.
                        if (page_ == 0)
                        {
                            //訓練終了
                            if (page2_ < p_data.clerks_stock.Size())
                            {
                                int index = ((JInteger)p_data.clerks_stock.ElementAt(page2_)).IntValue();
                                p_data.clerks_stock.RemoveElementAt(page2_);
                                result_ = index;
                                return frmm.Pop();
                            }
                        }
                        else if (page_ == 1)
                        {
                            // When the job's learn_skillId[0] is set, row 0 runs event 51 instead
                            // of opening the skill picker.
                            if (select_ == 0 && clerk.job_.learn_skillId[0] != -1)
                            {
                                //チュートリアル特異　スキル入れ替え
                                apdat_.ExecEvent(51, null, null);
                            }
                            else
                            {
                                // clerk_skillSet_index tells the skill select form which equip
                                // slot to fill when a skill is chosen.
                                p_data.clerk_skillSet_index = select_;

                                SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                                sf.clerkData_index = clerk.id_;
                                return Push(sf);
                            }
                        }
                        else
                        {
                            // A clerk already placed in a store gets a default button taken from
                            // jobInfo_: 1 selects the second button and anything else selects the
                            // first. The current job is shown in the prompt. A clerk in no store
                            // gets no default.
                            if (clerk.nowStoreIndex != -1)
                            {
                                if (MyFormBase.Jp())
                                {
                                    string retStr = "現在担当　";
                                    int retnum = 0;

                                    if(clerk.jobInfo_ == 1){
                                        retStr += "ホール";
                                        retnum = 1;
                                    }else{
                                        retStr += "キッチン";
                                        retnum = 0;
                                    }

                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + retStr, "キッチン\tホール", retnum);
                                }
                                else
                                {
                                    // On non-Japanese screens the words go through LT and the
                                    // prompt starts with two spaces; the Japanese path builds the
                                    // same prompt without LT.
                                    string retStr = LT("現在担当") + "　";
                                    int retnum = 0;
                                    if (clerk.jobInfo_ == 1)
                                    {
                                        retStr += LT("ホール");
                                        retnum = 1;
                                    }
                                    else
                                    {
                                        retStr += LT("キッチン");
                                        retnum = 0;
                                    }
                                    string text = "  " + LT("どちらのタイプにしますか<br>") + retStr;
                                    dialog_ = MakeDialog(text, "キッチン\tホール", retnum);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }

                            return Push(dialog_);
                        }

                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        // Cancelling returns -1 through result_. The clerk manager treats -1 as no
                        // choice and fills no slot.
                        result_ = -1;
                        frmm.Pop();
                    }
                    // This form always returns here, so the info and job-offer handling below
                    // never runs for it.
                    return true;
                }
                else if (type_ == TYPE_CLERK_JOBOFFER)
                {
                    int oldpage2 = page2_;
                    int size = ary2.Size();

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        page2_ = (page2_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        page2_ = (page2_ + 1) % size;
                    }
                    if (page2_ != oldpage2)
                    {
                        SetClerkWindowData(type_);
                        page_ = 0;
                    }

                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        // Plan task 8 sends the hire through the mini-game instead of a yes/no
                        // question. The mini-game form gets the clerk index and plan id before it
                        // is pushed.
                        ManagePlan plan = apdat_.mplan_[mplan_index];
                        if (plan.task_ == 8)
                        {
                            apdat_.frmMiniGame_.clerkData_index = clerk.id_;
                            apdat_.frmMiniGame_.mplan_index = plan.id_;
                            Push(apdat_.frmMiniGame_);
                            // mended: the talk that explains the match goes above it, to be read first
                            apdat_.ExecEvent(32, clerk.name_, null);
                            return Pop();
                        }
                        string str = LT("<0>さんを<br>採用しますか", clerk.name_);
                        dialog_ = MakeDialog(str, BUTTONSTR_HAI_IIE);
                        // value1_ = 2 marks this as the hire question for the dialog handling
                        // above.
                        dialog_.value1_ = 2;
                        return Push(dialog_);
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        dialog_ = MakeDialog("今回の採用は見送りますか", BUTTONSTR_HAI_IIE);
                        // value1_ = 1 marks this as the decline question, which moves the plan to
                        // its fail state on yes.
                        dialog_.value1_ = 1;
                        return Push(dialog_);
                    }
                }
                else if (type_ == TYPE_CLERK_INFO)
                {
                    int oldpage2 = page2_;
                    int size = ary2.Size();

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        page2_ = (page2_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        page2_ = (page2_ + 1) % size;
                    }
                    if (page2_ != oldpage2)
                    {
                        SetClerkWindowData(type_);
                        page_ = 0;
                    }

                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        // On page 0, SELECT opens the menu-provide list for this clerk.
                        if (page_ == 0)
                        {
                            //提供メニュー
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE);
                            sf.clerkData_index = clerk.id_;
                            return Push(sf);
                        }
                        else if (page_ == 1)
                        {
                            if (select_ == 0 && clerk.job_.learn_skillId[0] != -1)
                            {
                                //チュートリアル特異　スキル入れ替え
                                apdat_.ExecEvent(51, null, null);
                                // Returning here keeps the skill picker from opening after the
                                // event starts.
                                return true;
                            }

                            p_data.clerk_skillSet_index = select_;

                            SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                            sf.clerkData_index = clerk.id_;
                            return Push(sf);
                        }
                        else
                        {
                            if (clerk.nowStoreIndex != -1)
                            {
                                if (MyFormBase.Jp())
                                {
                                    string retStr = "現在担当　";
                                    int retnum = 0;

                                    if(clerk.jobInfo_ == 1){
                                        retStr += "ホール";
                                        retnum = 1;
                                    }else{
                                        retStr += "キッチン";
                                        retnum = 0;
                                    }

                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + retStr, "キッチン\tホール", retnum);
                                }
                                else
                                {
                                    string retStr = LT("現在担当") + "　";
                                    int retnum = 0;
                                    if (clerk.jobInfo_ == 1)
                                    {
                                        retStr += LT("ホール");
                                        retnum = 1;
                                    }
                                    else
                                    {
                                        retStr += LT("キッチン");
                                        retnum = 0;
                                    }
                                    string text = "  " + LT("どちらのタイプにしますか<br>") + retStr;
                                    dialog_ = MakeDialog(text, "キッチン\tホール", retnum);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }

                            return Push(dialog_);
                        }

                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(17))
                    {
                        if(clerk.nowStoreIndex != -1){
                            if(MyFormBase.Jp())
                            {
                                string retStr = "現在担当　";
                                int retnum = 0;

                                if(clerk.jobInfo_ == 1){
                                    retStr += "ホール";
                                    retnum = 1;
                                }else{
                                    retStr += "キッチン";
                                    retnum = 0;
                                }

                                dialog_ = MakeDialog("どちらのタイプにしますか<br>" + retStr, "キッチン\tホール", retnum);
                            }
                            else
                            {
                                string retStr = LT("現在担当") + "　";
                                int retnum = 0;
                                if (clerk.jobInfo_ == 1)
                                {
                                    retStr += LT("ホール");
                                    retnum = 1;
                                }
                                else
                                {
                                    retStr += LT("キッチン");
                                    retnum = 0;
                                }
                                string text = "  " + LT("どちらのタイプにしますか<br>") + retStr;
                                dialog_ = MakeDialog(text, "キッチン\tホール", retnum);
                            }
                        }else{
                            dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                        }

                        return Push(dialog_);
                    }
                }
                else
                {
                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        if (page_ == 0)
                        {
                            //提供メニュー
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE);
                            sf.clerkData_index = clerk.id_;
                            return Push(sf);
                        }
                        else if (page_ == 1)
                        {
                            if (select_ == 0 && clerk.job_.learn_skillId[0] != -1)
                            {
                                //チュートリアル特異　スキル入れ替え
                                apdat_.ExecEvent(51, null, null);
                                return true;
                            }

                            p_data.clerk_skillSet_index = select_;

                            SubForm sf = new SubForm(TYPE_CLERK_SKILL_SELECT);
                            // This path passes clerkData_index, the index the clerk was looked up
                            // by, where the other paths pass clerk.id_.
                            sf.clerkData_index = clerkData_index;
                            return Push(sf);
                        }
                        else
                        {
                            if (clerk.nowStoreIndex != -1)
                            {
                                if (MyFormBase.Jp())
                                {
                                    string retStr = "現在担当　";
                                    int retnum = 0;

                                    if(clerk.jobInfo_ == 1){
                                        retStr += "ホール";
                                        retnum = 1;
                                    }else{
                                        retStr += "キッチン";
                                        retnum = 0;
                                    }

                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + retStr, "キッチン\tホール", retnum);
                                }
                                else
                                {
                                    string retStr = LT("現在担当") + "　";
                                    int retnum = 0;
                                    if (clerk.jobInfo_ == 1)
                                    {
                                        retStr += LT("ホール");
                                        retnum = 1;
                                    }
                                    else
                                    {
                                        retStr += LT("キッチン");
                                        retnum = 0;
                                    }
                                    string text = "  " + LT("どちらのタイプにしますか<br>") + retStr;
                                    dialog_ = MakeDialog(text, "キッチン\tホール", retnum);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }

                            return Push(dialog_);
                        }

                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(17))
                    {
                        if (clerk.nowStoreIndex != -1)
                        {
                            if (MyFormBase.Jp())
                            {
                                string retStr = "現在担当　";
                                int retnum = 0;

                                if(clerk.jobInfo_ == 1){
                                    retStr += "ホール";
                                    retnum = 1;
                                }else{
                                    retStr += "キッチン";
                                    retnum = 0;
                                }

                                dialog_ = MakeDialog("どちらのタイプにしますか<br>" + retStr, "キッチン\tホール", retnum);
                            }
                            else
                            {
                                string retStr = LT("現在担当") + "　";
                                int retnum = 0;
                                if (clerk.jobInfo_ == 1)
                                {
                                    retStr += LT("ホール");
                                    retnum = 1;
                                }
                                else
                                {
                                    retStr += LT("キッチン");
                                    retnum = 0;
                                }
                                string text = "  " + LT("どちらのタイプにしますか<br>") + retStr;
                                dialog_ = MakeDialog(text, "キッチン\tホール", retnum);
                            }
                        }
                        else
                        {
                            dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                        }

                        return Push(dialog_);
                    }
                }
            }
            //店員管理のフォーム
            else if (type_ == TYPE_CLERK_MANAGER)
            {
                frame_++;

                int oldpage2 = page2_;
                // The caught clerk's id is kept from the start of the frame. If it becomes -1
                // during the frame, the soft labels are restored at the end of this branch.
                int oldClerkId = p_data.s1_clerkId;

                // Each clerkM_menu row is an int pair. mArr[0] == 0 is a store row with the store
                // index in mArr[1]; any other value is the stock row.
                int[] mArr = (int[])p_data.clerkM_menu.ElementAt(page_);

                //ダイアログ処理
                if (dialog_ != null)
                {
                    //編集終了
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        p_data.RefreshStoreParam();
                        return frmm.Pop();
                    }

                    dialog_ = null;
                }

                //店員管理フォームから返ってきた時
                if (subForm_ != null)
                {
                    // subForm_ is the clerk select form pushed for an empty slot. A returned id on
                    // a store row goes into the kitchen slot (job 2) on page2_ 1, or the hall slot
                    // (job 1) on page2_ 2. It is then registered with hm and the belong ids are
                    // recomputed.
                    int num = subForm_.result_;

                    if (mArr[0] == 0 && num != -1)
                    {
                        Store store = p_data.now_store[mArr[1]];

                        int job = 0;
                        if (page2_ == 1)
                        {
                            store.clerk_kitchen[select_] = num;
                            job = 2;
                        }
                        else if (page2_ == 2)
                        {
                            store.clerk_hall[select_] = num;
                            job = 1;
                        }

                        apdat_.clerkData_[num].jobInfo_ = job;

                        apdat_.hm.AddClerk(mArr[1], job, num);

                        p_data.SetClerkBelongStoreId();

                        subForm_ = null;

                        // Hall placements take their message from CLERKGO_MESSAGE[1] and kitchen
                        // placements from CLERKGO_MESSAGE[0]. One message is picked at random and
                        // shown as a talk by character num + 1000.
                        int type = 0;
                        if (page2_ == 2)
                        {
                            type = 1;
                        }
                        int rand = GameUtil.Random(CLERKGO_MESSAGE[type].Length);
                        SubForm sf = MakeTalkForm(num + 1000, LT(CLERKGO_MESSAGE[type][rand]), apdat_.clerkData_[num].name_);

                        return Push(sf);
                    }

                    // With no id returned, or on the stock row, the child form is dropped and the
                    // belong ids are still recomputed.
                    subForm_ = null;
                    p_data.SetClerkBelongStoreId();
                }

                //店員管理フォームのボタン選択
                if (page2_ == 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        page_ = (page_ - 1 + p_data.clerkM_menu.Size()) % p_data.clerkM_menu.Size();
                    }
                    else if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        page_ = (page_ + 1) % p_data.clerkM_menu.Size();
                    }
                    else if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyPulse(Canvas.KEY_SELECT))
                    {
                        // A store row opens its kitchen slots. The stock row opens the stock grid
                        // only when at least one clerk is stocked.
                        if (mArr[0] == 0)
                        {
                            page2_ = 1;
                            select_ = 0;
                        }
                        else if (mArr[0] == 1 && p_data.clerks_stock.Size() > 0)
                        {
                            page2_ = 5;
                            select_ = 0;
                        }
                        // mended: the SELECT that enters the row is used up, or the slot check
                        // below took it too (caught the first clerk or opened 30 at once)
                        canvas_.DecideKeyState();
                    }
                }
                else if (page2_ == 1)
                {
                    // The number of kitchen slots is capa_kitNum_ at the store's extend_num.
                    Store store = p_data.now_store[mArr[1]];

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        if (select_ == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                        }
                        else
                        {
                            select_ = (select_ - 1 + store.capa_kitNum_[store.extend_num]) % store.capa_kitNum_[store.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        // RIGHT stops on the last slot instead of wrapping. With 3 slots and
                        // select_ = 2, 2 % 3 equals 3 - 1, so nothing moves.
                        if (select_ % store.capa_kitNum_[store.extend_num] != store.capa_kitNum_[store.extend_num] - 1)
                        {
                            select_ = (select_ + 1) % store.capa_kitNum_[store.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        page2_ = 2;
                    }
                }
                else if (page2_ == 2)
                {
                    // Hall slots are laid out in rows of 5. LEFT in column 0 goes back to the row
                    // list, UP from the first row moves to the kitchen slots, and DOWN moves 5
                    // only when there are more than 5 hall slots.
                    Store store = p_data.now_store[mArr[1]];
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        if (select_ % 5 == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                        }
                        else
                        {
                            select_ = (select_ - 1 + store.capa_hallNum_[store.extend_num]) % store.capa_hallNum_[store.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        if (select_ % store.capa_hallNum_[store.extend_num] != store.capa_hallNum_[store.extend_num] - 1)
                        {
                            select_ = (select_ + 1) % store.capa_hallNum_[store.extend_num];
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        if (select_ < 5)
                        {
                            page2_ = 1;
                        }
                        else
                        {
                            select_ -= 5;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        if (select_ < 5)
                        {
                            if(store.capa_hallNum_[store.extend_num] > 5)
                            {
                                select_ += 5;
                            }
                        }
                    }
                }
                else if (page2_ == 3)
                {
                    // The action menu has three choices: swap, info and stock. When the caught
                    // clerk came from the stock grid (s1_page2 5), the stock choice is left out.
                    int all = 3;
                    if (p_data.s1_page2 == 5)
                    {
                        all = 2;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + all) % all;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % all;
                    }
                }
                else if (page2_ == 5)
                {
                    // The stock grid is 5 columns wide. RIGHT stops at the row end or the last
                    // clerk, and DOWN clamps to the last clerk.
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                    {
                        if (select_ % 5 == 0)
                        {
                            page2_ = 0;
                            select_ = 0;
                            scrollValue_ = 0;
                        }
                        else
                        {
                            select_--;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                    {
                        if (select_ % 5 != 4 && select_ + 1 < p_data.clerks_stock.Size())
                        {
                            select_++;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        if (select_ < 5)
                        {
                        }
                        else
                        {
                            select_ -= 5;
                        }
                    }
                    else if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ += 5;
                        if (select_ >= p_data.clerks_stock.Size())
                        {
                            select_ = p_data.clerks_stock.Size() - 1;
                        }
                        
                    }
                }

                // Keeps the selected grid row inside a window of 4 rows. With select_ = 22 (row 4)
                // and scrollValue_ = 0, 0 + 4 <= 4 moves the window to 1, showing rows 1 to 4.
                if (page2_ == 5)
                {
                    int iii = select_ / 5;
                    if (scrollValue_ > iii)
                    {
                        scrollValue_ = iii;
                    }

                    if (scrollValue_ + 4 <= iii)
                    {
                        scrollValue_ = iii - 4 + 1;
                    }
                }
                
                // Clamps select_ to the current slot count, for example after moving from a wide
                // hall row to a narrower kitchen row.
                if (mArr[0] == 0)
                {
                    Store store = p_data.now_store[mArr[1]];
                    if (page2_ == 1 && select_ >= store.capa_kitNum_[store.extend_num])
                    {
                        select_ = store.capa_kitNum_[store.extend_num] - 1;
                    }
                    else if (page2_ == 2 && select_ >= store.capa_hallNum_[store.extend_num])
                    {
                        select_ = store.capa_hallNum_[store.extend_num] - 1;
                    }
                }

                //選択中店員のIDと人間のIDを取得
                int s1_cl = -1;

                // s1_cl is the clerk id in the focused slot or stock cell, or -1 when the slot is
                // empty or the cell is past the end of the stock.
                if (mArr[0] == 0)
                {
                    Store store = p_data.now_store[mArr[1]];
                    if (page2_ == 1)
                    {
                        s1_cl = store.clerk_kitchen[select_];
                    }
                    else if (page2_ == 2)
                    {
                        s1_cl = store.clerk_hall[select_];
                    }
                }
                else
                {
                    if (select_ < p_data.clerks_stock.Size())
                    {
                        int id = ((JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
                        s1_cl = id;
                    }
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    if (page2_ == 1 || page2_ == 2 || page2_ == 5)
                    {
                        // When a clerk is already caught, SELECT on a slot swaps with it; the
                        // stock is passed as page -1. The catch is then released.
                        if (p_data.s1_clerkId != -1)
                        {
                            //選択中の店員切替え
                            int pagee = 0;
                            if (mArr[0] == 0)
                            {
                                pagee = mArr[1];
                            }
                            else
                            {
                                pagee = -1;
                            }
                            p_data.Proc_clerkChange(pagee, page2_, select_, s1_cl);
                            p_data.ClearCatchClerk();
                            oldpage2 = -1;
                        }
                        else
                        {
                            if (s1_cl != -1)
                            {
                                //店員メニュー
                                if (mArr[0] == 0)
                                {
                                    // Catching a clerk records where it came from: store page,
                                    // area and index. The action menu opens next, and its choices
                                    // use these s1_ fields to return to the slot.
                                    p_data.s1_page = mArr[1];
                                }
                                else
                                {
                                    p_data.s1_page = -1;
                                }

                                p_data.s1_page2 = page2_;
                                p_data.s1_aryIndex = select_;
                                p_data.s1_clerkId = s1_cl;

                                page2_ = 3;
                                select_ = 0;

                            }else{
                                //空席に店員を配置する
                                subForm_ = new SubForm(TYPE_CLERK_SELECT);
                                return Push(subForm_);
                            }
                        }
                    }
                    else if (page2_ == 3)
                    {
                        if (select_ == 0)
                        {
                            //交換する
                            page2_ = p_data.s1_page2;
                            select_ = p_data.s1_aryIndex;
                            SetSoftLabel(AppData.softLabels_[14], AppData.softLabels_[13], null, null);

                            if (!apdat_.CheckAlreadyEvent(190))
                            {
                                apdat_.ExecEvent(190, null, null);
                            }
                        }
                        else
                        {
                            if (select_ == 1)
                            {
                                //情報確認

                                SubForm sf = new SubForm(TYPE_CLERK_INFO);
                                sf.clerkData_index = p_data.s1_clerkId;

                                page2_ = p_data.s1_page2;
                                select_ = p_data.s1_aryIndex;
                                p_data.ClearCatchClerk();
                                return Push(sf);
                            }
                            else if (select_ == 2)
                            {
                                //保管
                                if (p_data.s1_clerkId != -1)
                                {
                                    // Stocking uses the recorded position of the caught clerk. The
                                    // focus goes back there and a system dialog confirms the move.
                                    p_data.Proc_clerkStock(p_data.s1_page, p_data.s1_page2, p_data.s1_aryIndex, p_data.s1_clerkId);

                                    page2_ = p_data.s1_page2;
                                    select_ = p_data.s1_aryIndex;
                                    p_data.ClearCatchClerk();
                                    apdat_.Push(MakeSystemDialog(2, null));
                                }
                            }
                        }
                    }
                    
                }
                else if (apdat_.IsPushSoftLabel(20))
                {
                    //保管
                    if (p_data.s1_clerkId == -1 && s1_cl != -1)
                    {
                        int pagee = 0;

                        if (mArr[0] == 0)
                        {
                            pagee = mArr[1];
                        }
                        else
                        {
                            pagee = -1;
                        }

                        p_data.Proc_clerkStock(pagee, page2_, select_, s1_cl);
                        p_data.ClearCatchClerk();
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Back steps out one level: from the action menu to the slot, which releases
                    // the catch; from the slots to the row list; and from the row list it closes.
                    if (page2_ == 3)
                    {
                        page2_ = p_data.s1_page2;
                        select_ = p_data.s1_aryIndex;
                        p_data.ClearCatchClerk();
                    }else if(page2_ == 1 || page2_ == 2 || page2_ == 5)
                    {
                        page2_ = 0;
                        scrollValue_ = 0;
                        p_data.s1_clerkId = -1;
                    }
                    else if (value1_ == 0)
                    {
                        p_data.RefreshStoreParam();
                        frmm.Pop();
                    }
                    else
                    {
                        //フォームから出て行く処理
                        dialog_ = MakeDialog("店員編成を終了しても<br>よろしいですか", BUTTONSTR_HAI_IIE);
                        return Push(dialog_);
                    }
                }
                else if (apdat_.IsPushSoftLabel(13))
                {
                    // Soft label 13 releases a caught clerk.
                    if (page2_ == 1 || page2_ == 2 || page2_ == 5 || page2_ == 0)
                    {
                        //店員同士の交換
                        p_data.s1_clerkId = -1;
                    }
                }
                else if (apdat_.IsPushSoftLabel(14))
                {
                    //店員の情報
                    if (page2_ == 0)
                    {
                        // On the row list, info is only shown for a caught clerk; in the slots, it
                        // is shown for the focused one.
                        if (p_data.s1_clerkId != -1)
                        {
                            SubForm sf = new SubForm(TYPE_CLERK_INFO);
                            sf.clerkData_index = p_data.s1_clerkId;
                            return Push(sf);
                        }
                    }
                    else if (s1_cl != -1)
                    {
                        SubForm sf = new SubForm(TYPE_CLERK_INFO);
                        sf.clerkData_index = s1_cl;
                        return Push(sf);
                    }
                }

                // Restores the default soft labels on the frame a catch is released, undoing the
                // labels set when a swap began.
                if (oldClerkId != p_data.s1_clerkId && p_data.s1_clerkId == -1)
                {
                    SetSoftLabel(AppData.softLabels_[14], AppData.softLabels_[2], null, null);
                }
            }
            //転職先の職業を選択する
            else if (type_ == TYPE_CLERK_JOBSELECT)
            {
                frame_++;

                // Here ary1 holds Job objects, one per page, and LEFT and RIGHT wrap through them.
                Job job = (Job)ary1.ElementAt(page_);
                int size = ary1.Size();
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    page_ = (page_ - 1 + size) % size;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page_ = (page_ + 1) % size;
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // A job can be taken when its temp_possibleJobChange is set or
                    // Job.JOBCHANGE_ALLOK is on. Choosing the clerk's current job does nothing.
                    if (job.temp_possibleJobChange || Job.JOBCHANGE_ALLOK)
                    {
                        ClerkData clerk = apdat_.clerkData_[clerkData_index];
                        if (clerk.job_.id_ != job.id_)
                        {
                            // result_ = 1 tells the clerk info form to rebuild its job list. The
                            // skill-setting form, event 41 and the job-change form are then pushed
                            // in that order. Keep this order when editing, because it decides
                            // which of them shows first.
                            result_ = 1;
                            frmm.Pop();

                            SubForm setSkillForm = new SubForm(TYPE_JOB_CHANGE_SETSKILL);
                            setSkillForm.clerkData_index = clerkData_index;
                            apdat_.Push(setSkillForm);
                            apdat_.ExecEvent(41, null, null);

                            SubForm changeForm = new SubForm(TYPE_JOB_CHANGE);
                            changeForm.clerkData_index = clerkData_index;
                            changeForm.job_index = job.id_;
                            apdat_.Push(changeForm);
                        }
                    }
                    else
                    {
                        apdat_.ExecEvent(54, null, null);
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    result_ = 0;
                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(9))
                {
                    //転職条件の表示
                    string terms = string.Empty;
                    // Each condition is a pair of job id and level. A job whose state_ is 0 is
                    // shown with a generic name instead of its own. Event 28 lists the conditions,
                    // and event 29 runs when there are none.
                    if (job.termJobChange_.Length > 0)
                    {
                        for (int i = 0; i < job.termJobChange_.Length; i++)
                        {
                            Job termJob = apdat_.job_[job.termJobChange_[i][0]];
                            if (termJob.state_ == 0)
                            {
                                terms += "何かの職業 Lv" + job.termJobChange_[i][1] + "<br>";
                            }
                            else
                            {
                                terms += LT("<0> Lv<1><br>", termJob.name_ + "\t" + job.termJobChange_[i][1]);
                            }
                        }
                        apdat_.ExecEvent(28, terms, null);
                    }
                    else
                    {
                        apdat_.ExecEvent(29, null, null);
                    }
                }
            }
            //スキルの選択
            else if (type_ == TYPE_CLERK_SKILL_SELECT)
            {
                frame_++;

                int oldSelect = select_;
                // Here ary1 holds skill ids. An empty list leaves select_ alone.
                int size = ary1.Size();
                if (size > 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % size;
                    }
                }

                // Keeps select_ inside a window of 6 rows. With select_ = 7 and scrollValue_ = 0,
                // 0 + 6 <= 7 moves the window to 2, showing rows 2 to 7.
                int max = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }

                if (scrollValue_ + max <= select_)
                {
                    scrollValue_ = select_ - max + 1;
                }

                // The explanation box is only rebuilt when the selection changes, so it is not set
                // again on frames without movement.
                if (oldSelect != select_)
                {
                    int skillId = ((JInteger)ary1.ElementAt(select_)).IntValue();
                    Skill skill = apdat_.skill_[skillId];
                    textLay_.Init();
                    textLay_.SetSize(201f, 41f);
                    textLay_.SetSpeed(3000);
                    textLay_.SetColor(SC_WINDOW_BLACK);
                    textLay_.SetLineSpace(4);
                    textLay_.SetText(skill.explain_);
                    textLay_.Flush();
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    ClerkData clerk = apdat_.clerkData_[clerkData_index];
                    int skillId = ((JInteger)ary1.ElementAt(select_)).IntValue();
                    // The chosen skill goes into the equip slot named by
                    // p_data.clerk_skillSet_index. Display values and store parameters are then
                    // recalculated.
                    clerk.skill_equipId[p_data.clerk_skillSet_index] = skillId;
                    clerk.SetDispValue();
                    p_data.RefreshStoreParam();
                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            //メニュー開発の店員・レシピ・素材
            else if (type_ == TYPE_MDEV_CLERK_SELECT)
            {
                frame_++;

                // subwin_disp[0] holds the clerk ids offered for development.
                int size = data.Menu.subwin_disp[0].Size();

                if (size > 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % size;
                    }
                }

                int max = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }

                if (scrollValue_ + max <= select_)
                {
                    scrollValue_ = select_ - max + 1;
                }
                

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // The scroll position is saved in menuDev_scrollValue[0] so this list can be
                    // reopened at the same place.
                    p_data.menuDev_scrollValue[0] = scrollValue_;

                    data.PlayerData.menuDev_selectClerk = apdat_.clerkData_[((JInteger)(data.Menu.subwin_disp[0].ElementAt(select_))).IntValue()];

                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_INFO)
            {
                frame_++;

                // LEFT and RIGHT move through the store's menu_set slots. Graph parameters are
                // refreshed when the slot changes, unless it holds MENUSET_TOPINDEX.
                int[] menuSetAryLen = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
                int max = menuSetAryLen.Length;
                int oldSlect = data.Menu.menuSet_index;
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + max) % max;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    data.Menu.menuSet_index = (data.Menu.menuSet_index + 1) % max;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                {
                    select_ = (select_ - 1 + 2) % 2;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                {
                    select_ = (select_ + 1) % 2;
                }
                if (oldSlect != data.Menu.menuSet_index && menuSetAryLen[data.Menu.menuSet_index] != MENUSET_TOPINDEX)
                {
                    p_data.SetMDevGraphParam(apdat_.menu_[menuSetAryLen[data.Menu.menuSet_index]], apdat_.menu_[menuSetAryLen[data.Menu.menuSet_index]]);
                }

                // When select_ is 1, UP and DOWN also move value1_ through ary1 inside a window of
                // 4 rows.
                if (select_ == 1 && ary1.Size() > 0)
                {
                    max = ary1.Size();
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        value1_ = (value1_ - 1 + max) % max;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        value1_ = (value1_ + 1) % max;
                    }

                    int heilei = 4;
                    if (scrollValue_ > value1_)
                    {
                        scrollValue_ = value1_;
                    }

                    if (scrollValue_ + heilei <= value1_)
                    {
                        scrollValue_ = value1_ - heilei + 1;
                    }
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    SubForm sf = new SubForm(TYPE_MENU_SELECT);

                    return Push(sf);
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            //メニュー確認のフォーム
            else if (type_ == TYPE_MENU_GRAPH)
            {
                frame_++;

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    frmm.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            else if (type_ == TYPE_MENU_DEVELOP)
            {
                frame_++;

                //ダイアログ処理
                if (dialog_ != null)
                {
                    // A yes answer starts development: event 5 runs with the menu name, and
                    // Start_developMenu is given both food slots, either of which may be null.
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        frmm.Pop();

                        Menu targetMenu = data.PlayerData.menuDev_selectMenu;
                        apdat_.ExecEvent(5, targetMenu.name_, null);
                        Food fd_1 = null;
                        Food fd_2 = null;
                        if (data.PlayerData.menuDev_selectFood[0] != null)
                        {
                            fd_1 = data.PlayerData.menuDev_selectFood[0];
                        }

                        if (data.PlayerData.menuDev_selectFood[1] != null)
                        {
                            fd_2 = data.PlayerData.menuDev_selectFood[1];
                        }

                        p_data.Start_developMenu(targetMenu, fd_1, fd_2);

                        p_data.ChMenuAndFoodNewMark();

                        return true;
                    }
                    dialog_ = null;
                }

                // page_ 0 is the setup list and page_ 1 is the result preview. Entering the
                // preview builds the expected menu and its comment first.
                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) && page_ == 1)
                {
                    page_ = 0;
                }

                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) && page_ == 0)
                {
                    frame_ = 0;
                    page_ = 1;
                    Menu.CreateFinishMenu(data.PlayerData.menuDev_selectMenu, p_data.mdev_expect, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                    p_data.SetMDevComment(data.PlayerData.menuDev_selectMenu, p_data.mdev_expect);
                }
                
                

                if (page_ == 0)
                {
                    // The setup list has 5 rows: clerk, recipe, two food slots and start.
                    int max = 5;
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + max) % max;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % max;
                    }
                }

                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    if (page_ == 0)
                    {

                        // mdev_index records the chosen row. The food select form uses it to fill
                        // slot mdev_index - 2.
                        PlayerData.mdev_index = select_;
                        if (select_ == 0)
                        {
                            //店員選択

                            SubForm sf = new SubForm(TYPE_MDEV_CLERK_SELECT);
                            sf.nowStore_index = apdat_.GetNowStoreIndex();
                            return Push(sf);
                        }
                        else if (select_ == 1)
                        {
                            //レシピ選択
                            SubForm sf = new SubForm(TYPE_MDEV_MENU_SELECT);
                            return Push(sf);
                        }
                        else if (select_ == 2 || select_ == 3)
                        {
                            //素材選択
                            SubForm sf = new SubForm(TYPE_MDEV_FOOD_SELECT);
                            return Push(sf);
                        }
                        else if (select_ == 4)
                        {
                            //開発スタート
                            int clerkPoint = 0;
                            int menuPoint = 0;
                            
                            if (data.PlayerData.menuDev_selectClerk != null)
                            {
                                ClerkData clerk = data.PlayerData.menuDev_selectClerk;
                                clerkPoint = clerk.disp_v[3];
                            }
                            if (data.PlayerData.menuDev_selectMenu != null)
                            {
                                Menu menu = data.PlayerData.menuDev_selectMenu;
                                menuPoint += menu.rank_;
                            }
                            if (data.PlayerData.menuDev_selectFood[0] != null)
                            {
                                Food food = data.PlayerData.menuDev_selectFood[0];
                                menuPoint += food.star_;
                            }
                            if (data.PlayerData.menuDev_selectFood[1] != null)
                            {
                                Food food = data.PlayerData.menuDev_selectFood[1];
                                menuPoint += food.star_;
                            }
                            if (clerkPoint >= menuPoint)
                            {
                                dialog_ = MakeDialog("開発をスタートします", BUTTONSTR_HAI_IIE);
                                return Push(dialog_);
                            }
                            else
                            {
                                if (!apdat_.CheckAlreadyEvent(171))
                                {
                                    apdat_.ExecEvent(171, null, null);
                                }else{
                                    apdat_.ExecEvent(55, null, null);
                                }
                            }
                        }
                    }
                    else
                    {
                        page_ = 0;
                    }

                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Leaving from the setup list gives each selected food back to stock, one
                    // each, capped at 1000.
                    if (page_ == 0)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (data.PlayerData.menuDev_selectFood[i] != null)
                            {
                                Food fd = data.PlayerData.menuDev_selectFood[i];
                                fd.haveNum_ = AppData.ClampMax(fd.haveNum_ + 1, 1000);
                            }
                        }

                        p_data.ChMenuAndFoodNewMark();

                        return frmm.Pop();
                    }
                    else
                    {
                        page_ = 0;
                    }
                }
                else if (apdat_.IsPushSoftLabel(19))
                {
                    return Push(new SubForm(TYPE_RECIPE_DICTIONARY));
                }
                else if (apdat_.IsPushSoftLabel(8))
                {
                    if (page_ == 0)
                    {
                        // Soft label 8 on a food row empties that slot and gives the food back to
                        // stock.
                        if (select_ == 2 || select_ == 3)
                        {
                            //素材解除
                            if (data.PlayerData.menuDev_selectFood[select_ - 2] != null)
                            {
                                Food fd = data.PlayerData.menuDev_selectFood[select_ - 2];
                                fd.haveNum_ = AppData.ClampMax(fd.haveNum_ + 1, 1000);
                                data.PlayerData.menuDev_selectFood[select_ - 2] = null;
                            }
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(15))
                {
                    Menu.CreateFinishMenu(data.PlayerData.menuDev_selectMenu, p_data.mdev_expect, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                    SubForm sf = new SubForm(TYPE_MENU_GRAPH);
                    return Push(sf);
                }

                // The expected result is rebuilt every frame, so it reflects any slot changed by a
                // child form.
                Menu.CreateFinishMenu(data.PlayerData.menuDev_selectMenu, p_data.mdev_expect, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);

            }
            else if (type_ == TYPE_MENU_DEVELOP_FINISH)
            {
                frame_++;

                frame2_++;

                // frame_ runs through the anime_develFinish stages. Nothing happens before stage
                // 0, and input is only taken after stage 1.
                if (frame_ < anime_develFinish[0])
                {

                }
                else if (frame_ < anime_develFinish[1])
                {
                    // The changes are worked out once, on the exact frame stage 0 is reached.
                    // Taste and charm are compared in whole points. For example, a new taste of
                    // 12345 against an old taste of 10000 gives 12 - 10 = 2.
                    if (frame_ == anime_develFinish[0])
                    {
                        //変化分を割り出し
                        int add_money = data.PlayerData.develFinsh_menu.GetMenuPrice() - data.PlayerData.menuDev_selectMenu.GetMenuPrice();
                        int add_judge = (p_data.study_pt_taste / 1000) - (data.PlayerData.menuDev_selectMenu.menu_taste_ / 1000);
                        int add_charm = (p_data.study_pt_charm / 1000) - (data.PlayerData.menuDev_selectMenu.menu_charm_ / 1000);

                        //エフェクト登録
                        int x = 10;
                        int y = 12;
                        int pos = anime_develFinish[3] - anime_develFinish[0] - y;
                        int sp = (int)GameUtil.SetVStop((float)(-5000), y / 2);
                        int sp_a = (int)GameUtil.SetAStop(-5000, y / 2);
                        int add_io = 125;

                        if (MyFormBase.Jp())
                        {
                            apdat_.AddEffectMDevFinish(0, y, pos, 201, (add_io + 0) * 1000, sp, sp_a, (add_io) * 1000, add_money);
                        }
                        else
                        {
                            apdat_.AddEffectMDevFinishEnMoney(0, y, pos, 201, (add_io + 0) * 1000, sp, sp_a, (add_io) * 1000, add_money);
                        }
                        apdat_.AddEffectMDevFinish(0 + x, y, pos - x, 201, (add_io + 19) * 1000, sp, sp_a, (add_io + 19) * 1000, add_judge);
                        apdat_.AddEffectMDevFinish(0 + x * 2, y, pos - x * 2, 201, (add_io + 25) * 1000, sp, sp_a, (add_io + 25) * 1000, add_charm);
                    }
                }
                else
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) && page_ == 1)
                    {
                        page_ = 0;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) && page_ == 0)
                    {
                        frame2_ = 0;
                        page_ = 1;
                        p_data.SetMDevGraphParam(data.PlayerData.develFinsh_menu, data.PlayerData.develFinsh_menu);
                    }
                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        // Closing ends the study state, applies the finished menu's values to the
                        // selected menu, and reopens the development form with event 196 on it.
                        PlayerData.ChangeStudyState(0);

                        frmm.Pop();
                        data.Menu.CookEnd_setValue(data.PlayerData.develFinsh_menu, data.PlayerData.menuDev_selectMenu, false);
                        data.PlayerData.menuDev_selectMenu.menu_taste_ = p_data.study_pt_taste;
                        data.PlayerData.menuDev_selectMenu.menu_charm_ = p_data.study_pt_charm;

                        apdat_.Push(new SubForm(TYPE_MENU_DEVELOP));
                        apdat_.ExecEvent(196, null, null);

                        // Event 193 runs once when v_param_ 7, 4 and 5 all reach 100. Event 208
                        // runs once when the price reaches 50000.
                        if (data.PlayerData.menuDev_selectMenu.v_param_[7] == 100 &&
                            data.PlayerData.menuDev_selectMenu.v_param_[4] == 100 &&
                            data.PlayerData.menuDev_selectMenu.v_param_[5] == 100 &&
                            !apdat_.CheckAlreadyEvent(193))
                        {
                            apdat_.ExecEvent(193, data.PlayerData.menuDev_selectMenu.name_, null);
                        }

                        if (!apdat_.CheckAlreadyEvent(208) && data.PlayerData.menuDev_selectMenu.GetMenuPrice() >= 50000)
                        {
                            apdat_.ExecEvent(208, null, null);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }

                }
            }
            else if (type_ == TYPE_MDEV_MENU_SELECT)
            {
                frame_++;

                int oldPage = page_;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    // page_ picks the tab list in subwin_disp, and a tab change resets the row to
                    // 0.
                    page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                }

                if (oldPage != page_)
                {
                    select_ = 0;
                }

                int size = data.Menu.subwin_disp[page_].Size();

                if (size > 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % size;
                    }
                }

                int max = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }

                if (scrollValue_ + max <= select_)
                {
                    scrollValue_ = select_ - max + 1;
                }

                // If anything in this block throws, the error is logged and the form closes
                // instead of staying open.
                try
                {
                    data.Menu menu = (data.Menu)(data.Menu.subwin_disp[page_].ElementAt(select_));

                    // A true result from DispEnExplain takes the frame for the explanation panel,
                    // so no other input is handled.
                    if (DispEnExplain(menu, null))
                    {
                        return false;
                    }


                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        if (type_ == TYPE_MDEV_MENU_SELECT)
                        {
                            // The scroll position is only kept for tab 0; on other tabs it is
                            // saved as 0.
                            p_data.menuDev_scrollValue[1] = scrollValue_;
                            if (page_ != 0)
                            {
                                p_data.menuDev_scrollValue[1] = 0;
                            }
                            data.PlayerData.menuDev_selectMenu = menu;
                            frmm.Pop();
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }
                }
                catch (System.Exception e)
                {

                    Debug.LogError("发生异常：" + e);

                    frmm.Pop();
                }

            }
            //メニュー選択の処理　メニューフォームのサブウインドウ
            else if (type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE)
            {
                frame_++;

                // sub_pageNum counts the non-empty tabs, and page2_ is the position among them.
                // page_ skips over empty tabs. With tab sizes [3, 0, 2] and page_ = 0, RIGHT skips
                // tab 1 and stops on tab 2, and page2_ goes from 0 to 1.
                int sub_pageNum = 0;
                for (int i = 0; i < data.Menu.subwin_disp.Length; i++)
                {
                    if (data.Menu.subwin_disp[i].Size() > 0)
                    {
                        sub_pageNum++;
                    }
                }

                int oldPage = page_;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    page2_ = (page2_ - 1 + sub_pageNum) % sub_pageNum;
                    while (true)
                    {
                        page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                        if(data.Menu.subwin_disp[page_].Size() > 0){ break;}
                    }
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page2_ = (page2_ + 1 + sub_pageNum) % sub_pageNum;
                    while (true)
                    {
                        page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                        if (data.Menu.subwin_disp[page_].Size() > 0) { break; }
                    }
                }

                if (oldPage != page_)
                {
                    select_ = 0;
                }

                int size = data.Menu.subwin_disp[page_].Size();

                if (size > 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % size;
                    }
                }

                int max = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }

                if (scrollValue_ + max <= select_)
                {
                    scrollValue_ = select_ - max + 1;
                }

                data.Menu menu = (data.Menu)(data.Menu.subwin_disp[page_].ElementAt(select_));

                if (DispEnExplain(menu, null))
                {
                    return false;
                }


                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // A menu can only be chosen while haveNum_ is above 0.
                    if (menu.haveNum_ > 0)
                    {
                        if (type_ == TYPE_MENU_SELECT)
                        {
                            // TYPE_MENU_SELECT puts the menu into the store's menu_set slot at
                            // menuSet_index.
                            data.Menu.SetMenuSet(p_data.now_store[data.Menu.menuSet_storeIndex], data.Menu.menuSet_index, menu);
                            return frmm.Pop();
                        }
                        else if (type_ == TYPE_MENUPROVIDE)
                        {
                            //在庫減らす
                            menu.haveNum_ = AppData.ClampMin(menu.haveNum_ - 1, 0);
                            menu.new_ = false;
                            SubForm sf = new SubForm(TYPE_MENUPROVIDE_MAIN);
                            sf.clerkData_index = clerkData_index;
                            sf.menu_index = menu.id_;
                            return Push(sf);

                        }
                    }

                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    return frmm.Pop();
                }
            }
            else if (type_ == TYPE_MENUSTREN_UP)
            {
                frame_++;
                frame2_++;

                Menu menu = null;
                // The menu comes from the store's current menu_set slot, and the food from
                // menuStren_foodId.
                int id = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index];
                if (id != -1)
                {
                    menu = apdat_.menu_[id];
                }
                Food food = apdat_.food_[data.Menu.menuStren_foodId];

                // Before stage 6, SELECT skips straight to stage 6. If the skip comes at or before
                // frame 25, sound 13 is played then, because the skip would jump past frame 25
                // where it normally plays.
                if (frame_ < anime_strenFinish[6])
                {
                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        if (frame_ <= 25)
                        {
                            apdat_.PlaySe(13);
                        }
                        frame_ = anime_strenFinish[6];
                        return true;
                    }
                }

                if (frame_ < anime_strenFinish[0])
                {
                    if (frame_ == 25)
                    {
                        apdat_.PlaySe(13);
                    }

                }
                else if (frame_ < anime_strenFinish[1])
                {
                    if (frame_ == anime_strenFinish[0])
                    {

                    }
                }
                else if (frame_ < anime_strenFinish[6])
                {
                    // On stage 5, if none of the price grade, taste grade or charm grade would
                    // change, the stage 5 display is skipped by jumping to stage 6.
                    if (frame_ == anime_strenFinish[5])
                    {

                        //変化分を割り出し
                        int add_money = data.PlayerData.menu_stren.GetMenuPrice() - menu.GetMenuPrice();
                        int add_judge = (data.PlayerData.menu_stren.menu_taste_ / 1000) - (menu.menu_taste_ / 1000);
                        int add_charm = (data.PlayerData.menu_stren.menu_charm_ / 1000) - (menu.menu_charm_ / 1000);
                        bool skip = true;
                        int grade = Menu.GetPriceGrade(menu.GetMenuPrice());
                        if (grade != Menu.GetPriceGrade(menu.GetMenuPrice() + add_money)) { skip = false; }
                        // Mended: add_judge and add_charm are whole points, the grades take x1000 values.
                        grade = Menu.GetMenuPGrade(menu.menu_taste_);
                        if (grade != Menu.GetMenuPGrade(menu.menu_taste_ + add_judge * 1000)) { skip = false; }
                        grade = Menu.GetMenuPGrade(menu.menu_charm_);
                        if (grade != Menu.GetMenuPGrade(menu.menu_charm_ + add_charm * 1000)) { skip = false; }
                        if (skip)
                        {
                            frame_ = anime_strenFinish[6];
                        }
                    }
                }
                else
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) && page_ == 1)
                    {
                        page_ = 0;
                    }
                    // SELECT closes the form and applies the strengthened values with the food
                    // used. Event 193 runs once if v_param_ 7, 4 and 5 are all 100.
                    if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                    {
                        frmm.Pop();
                        data.Menu.MstrenEnd_setValue(data.PlayerData.menu_stren, menu, true, food);

                        if (menu.v_param_[7] == 100 &&
                            menu.v_param_[4] == 100 &&
                            menu.v_param_[5] == 100 &&
                            !apdat_.CheckAlreadyEvent(193))
                        {
                            apdat_.ExecEvent(193, menu.name_, null);
                        }
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        frmm.Pop();
                    }

                }
            }
            //メニュー開発の素材選択
            else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
            {
                frame_++;


                int oldPage = page_;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
                {
                    page_ = (page_ - 1 + data.Menu.subwin_disp.Length) % data.Menu.subwin_disp.Length;
                }
                if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
                {
                    page_ = (page_ + 1) % data.Menu.subwin_disp.Length;
                }

                if (oldPage != page_)
                {
                    select_ = 0;
                }

                int size = data.Menu.subwin_disp[page_].Size();

                if (size > 0)
                {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
                    {
                        select_ = (select_ - 1 + size) % size;
                    }
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
                    {
                        select_ = (select_ + 1) % size;
                    }
                }

                int max = 6;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }

                if (scrollValue_ + max <= select_)
                {
                    scrollValue_ = select_ - max + 1;
                }

                // Entries here are food ids, and an entry of -1 stands for the empty choice.
                int id = ((JInteger)data.Menu.subwin_disp[page_].ElementAt(select_)).IntValue();

                
                if (id != -1)
                {
                    data.Food food = apdat_.food_[id];

                    if (DispEnExplain(null, food))
                    {
                        return false;
                    }
                }





                if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(Canvas.KEY_S)))
                {
                    // Choosing the -1 entry empties the current food slot and gives its food back
                    // to stock.
                    if (id == -1)
                    {
                        Food food = data.PlayerData.menuDev_selectFood[data.PlayerData.mdev_index - 2];
                        if (food != null)
                        {
                            food.haveNum_ = AppData.ClampMax(food.haveNum_ + 1, 1000);
                            data.PlayerData.menuDev_selectFood[data.PlayerData.mdev_index - 2] = null;
                        }
                        return frmm.Pop();
                    }
                    else
                    {
                        Food food = apdat_.food_[id];

                        if (food.haveNum_ > 0)
                        {
                            if (type_ == TYPE_MDEV_FOOD_SELECT)
                            {

                                // The scroll is saved in menuDev_scrollValue[2] for the first food
                                // slot or [3] for the second, and saved as 0 when the tab is not
                                // 0.
                                int page2_2 = 2;
                                if (data.PlayerData.mdev_index == 2)
                                {
                                    page2_2 = 2;
                                }
                                else
                                {
                                    page2_2 = 3;
                                }
                                p_data.menuDev_scrollValue[page2_2] = scrollValue_;
                                if (page_ != 0)
                                {
                                    p_data.menuDev_scrollValue[page2_2] = 0;
                                }

                                // The food already in the slot is given back before one of the new
                                // food is taken, so swapping foods keeps the stock counts right.
                                if (data.PlayerData.mdev_index == 2 && data.PlayerData.menuDev_selectFood[0] != null)
                                {
                                    data.PlayerData.menuDev_selectFood[0].haveNum_ = AppData.ClampMax(data.PlayerData.menuDev_selectFood[0].haveNum_ + 1, 1000);
                                }
                                else if (data.PlayerData.mdev_index == 3 && data.PlayerData.menuDev_selectFood[1] != null)
                                {
                                    data.PlayerData.menuDev_selectFood[1].haveNum_ = AppData.ClampMax(data.PlayerData.menuDev_selectFood[1].haveNum_ + 1, 1000);
                                }
                                food.haveNum_--;
                                if (data.PlayerData.mdev_index == 2)
                                {
                                    data.PlayerData.menuDev_selectFood[0] = food;
                                }
                                else
                                {
                                    data.PlayerData.menuDev_selectFood[1] = food;
                                }
                                frmm.Pop();
                            }
                            else if (type_ == TYPE_MENUSTREN_FOODSELECT)
                            {
                                // Strengthening takes one of the food, records its id for
                                // TYPE_MENUSTREN_UP and opens that form.
                                food.haveNum_--;
                                data.Menu.menuStren_foodId = food.id_;
                                food.new_ = false;
                                return Push(new SubForm(TYPE_MENUSTREN_UP));
                            }
                        }
                    }


                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    frmm.Pop();
                }
            }
            else
            {
                // Window kinds not handled above go to Update2, and its result is returned.
                return Update2();
            }
            return true;
        }
    }

}
