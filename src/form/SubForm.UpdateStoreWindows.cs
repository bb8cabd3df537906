/*
 * Per-frame input and state handling for the many kinds of SubForm, chosen by type_. Update2 walks
 * a long if/else chain over type_ and hands any type it does not match to Update3, whose switch
 * handles further types. Each branch reads key repeats, key pulses and soft labels, moves select_,
 * page_ and scrollValue_, and opens child forms or dialogs with Push. Results come back on later
 * frames: a branch keeps the pushed form in dialog_ or subForm_, reads its result_ (and for
 * dialogs value1_) when this form updates again, then sets the field back to null so each answer
 * is handled once. State is shared through the PlayerData singleton, apdat_ and the static
 * data.Menu indices, and timed types (store open, move, extend, reform) act at fixed frame_ values
 * built from the FADE_TIME constants.
 */
using game;
using form;
using data;
using java;
using java.lang;
using java.util;
using main;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Handles one sub-form type per call, chosen by type_. A type matched nowhere in the chain
		/// falls through to Update3 at the end. Paths that open or close a form usually return the
		/// Push or Pop result directly; the rest reach the final return true.
		/// </summary>
		private bool Update2()
		{
			// Taken once per call because many branches close or switch forms through the manager
			// rather than through this form's own Pop.
			FormManager formMan_ = FormManager.GetInstance();
			// サブフォーム：ﾒﾆｭｰ設定
			if (type_ == TYPE_MENU_SET)
			{
				//フレーム加算
				frame_++;
				
				// ダイアログが存在するとき
				if (dialog_ != null)
				{
					// ダイアログが「はい」のとき
					if (dialog_.result_ == 0)
					{
						// The dialog's answer is read on the first update after it closes.
						// Clearing dialog_ before acting keeps the same answer from being handled
						// again on a later frame.
						dialog_ = null;

						// The new marks are cleared on this confirmed exit, just as on the direct
						// back exit below for value1_ 0.
						data.PlayerData.GetInstance().ChMenuAndFoodNewMark();	//★メニュー、食材新規マーク解除
						
						// ｻﾌﾞﾌｫｰﾑ：ﾒﾆｭｰ設計を閉じる
						return formMan_.Pop();
					}
					else
					{
						// Any answer other than 0 only drops the dialog, and the grid input below
						// still runs in this same frame.
						dialog_ = null;
					}
				}
				
				//ページが表(メニューリスト)のとき
				if (this.page_ == 0)
				{
					//メニュー設定インデックスが先頭のとき
					if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{
						//右が押されたとき
						if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
						{
							//メニュー設定インデックスを番号のある位置にする
							data.Menu.menuSet_index = 0;
						}
						//それ以外のとき
						else
						{
							//選択中の店舗インデックスのメニュー設定リストを選ぶ
							data.Menu.menuSet_storeIndex = data.PlayerData.GetInstance().SelectMoveStoreIndex(data.Menu.menuSet_storeIndex);
						}
					}
					//それ以外のとき
					else
					{
						//メニュー設定の長さを取得
						int menuSetLength = data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
						
						//左が押されたとき
						if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
						{
							//メニュー設定インデックスが3以上のとき
							if (data.Menu.menuSet_index >= 3)
							{
								//メニュー設定インデックスを左に1つ移動する
								data.Menu.menuSet_index = (data.Menu.menuSet_index - 3 + menuSetLength) % menuSetLength;
							}
							//それ以外のとき
							else
							{
								//メニュー設定インデックスを先頭位置にする
								data.Menu.menuSet_index = MENUSET_TOPINDEX;
							}
						}
						//右が押されたとき
						if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
						{
							//右の列があるとき
							if(data.Menu.menuSet_index + 3 < menuSetLength)
							{
								// 右のメニュー設定インデックスを設定する
								data.Menu.menuSet_index = (data.Menu.menuSet_index + 3 + menuSetLength)%menuSetLength;
							}
						}
						//上が押されたとき
						if(canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
						{
							//メニュー設定インデックスが3の倍数でないとき
							if(data.Menu.menuSet_index % 3 != 0)
							{
								// 上のメニュー設定インデックスを設定する
								data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + menuSetLength)%menuSetLength;
							 }
						}
						//下が押されたとき
						if(canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
						{
							//メニュー設定インデックスを3で割った余りが2でないとき
							if(data.Menu.menuSet_index % 3 != 2)
							{
								// 下のメニュー設定インデックスを設定する
								data.Menu.menuSet_index = (data.Menu.menuSet_index + 1 + menuSetLength)%menuSetLength;
							}
						}
					}
				}
				//それ以外のとき
				else if(this.page_ == 1)
				{
					//左が押されたとき
					if(canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						//選択する位置を設定する
						select_ = (select_ - 1 + 1 * 3 ) % 3;
					}
					//右が押されたとき
					if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//選択する位置を設定する
						 select_ = (select_ + 1 ) % 3;
					}
				}
				
				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if(canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//メニュー設定インデックスが先頭位置のとき
					if(data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{
						//メニュー設定インデックスを番号のある位置にする
						data.Menu.menuSet_index = 0;
					}
					//それ以外のとき
					else
					{
						//ページが表のとき
						if(page_ == 0)
						{
							//値が1、または選択中のメニューのメニュー設定が「空の場所」のとき
							if(value1_ == 1 || data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] == MENUSET_TOPINDEX)
							{
								//「メニューソース選択」をプッシュする
								return Push(new form.SubForm(TYPE_MENU_SELECT));
							}
							//それ以外のとき
							else
							{
								//ページを裏にする
								page_ = 1;
								//選択位置を先頭にする
								select_ = 0;
							}
								
						}
						//それ以外のとき(ページが裏)
						else if(this.page_ == 1)
						{
							//ページを表にする
							page_ = 0;
							//選択位置が0のとき
							if(select_ == 0)
							{
								// イベントを実行する
								apdat_.ExecEvent(65,null,null);

								// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：新ﾒﾆｭｰ食材選択（ﾒﾆｭｰの売り食材）をプッシュする
								return Push(new form.SubForm(TYPE_MENUSTREN_FOODSELECT));
							}
							//選択位置が1のとき
							else if(select_ == 1)
							{
								//サブフォーム：メニュー選択をプッシュする
								return Push(new form.SubForm(TYPE_MENU_SELECT));
							}
							//選択位置が2のとき
							else if(select_ == 2)
							{
								//サブフォーム：メニュー情報をプッシュする
								return Push(new form.SubForm(TYPE_MENU_INFO));
							}
						}
					}
				}
				//ソフトラベル[戻る]を押したとき
				else if(apdat_.IsPushSoftLabel(2))
				{
					//ページが表のとき
					if(this.page_ == 0)
					{
						// value1_ 0 closes at once. value1_ 1 is what the store-open and
						// store-move sequences near the end of Update2 pass in. For 1 the code
						// first asks for confirmation, and the yes answer is handled at the top of
						// this branch. With value1_ 1, deciding on any slot also goes straight to
						// the menu source choice instead of the back page.
						if(value1_ == 0)
						{
							// The Pop result is not returned here, so control goes on to the final
							// return true.
							data.PlayerData.GetInstance().ChMenuAndFoodNewMark();	//★メニュー、食材新規マーク解除
							//ｻﾌﾞﾌｫｰﾑ：ﾒﾆｭｰ設定を閉じる
							formMan_.Pop();
						}
						//値が1のとき
						else
						{
							//ダイアログ[「ﾒﾆｭｰ設定を終了して<br>よろしいですか」、「はい」、「いいえ」]を取得する
							dialog_ = MakeDialog("ﾒﾆｭｰ設定を終了して<br>よろしいですか",BUTTONSTR_HAI_IIE);
							//サブフォーム：汎用ダイアログをプッシュする
							return Push(dialog_);
						}
					}
					//それ以外のとき(ページが裏）
					else
					{
						//ページを表にする
						this.page_ = 0;
						//フォームマネージャーの全フォームを描写する
						formMan_.DrawAllForms();
					}
				}
				//ソフトラベル[ソース情報]を押したとき
				else if(apdat_.IsPushSoftLabel(14))
				{
					//ページが表のとき
					if(this.page_ == 0)
					{
						//サブフォーム：メニュー情報をプッシュする
						return Push(new form.SubForm(TYPE_MENU_INFO));
					}
				}
				//ソフトラベル[削除]を押したとき
				else if(apdat_.IsPushSoftLabel(8))
				{
					//メニュー設定インデックスが番号のある位置のとき
					if(data.Menu.menuSet_index != MENUSET_TOPINDEX)
					{
						//メニュー設定情報を削除する
						data.Menu.RemoveMenuSet(data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex] , data.Menu.menuSet_index);
						//ページを表にする
						this.page_ = 0;
					}
				}
			}
			//サブフォーム：御老公限定Lv3メニュー指定
			else if(type_ == TYPE_GUESTOLDER_MENUSELECT)
			{
				//フレーム加算
				frame_++;
				
				// ダイアログが存在するとき
				if (dialog_ != null)
				{
					// ダイアログが「はい」のとき
					if (dialog_.result_ == 0)
					{
						// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：御老公限定Lv3メニュー指定）を閉じる
						formMan_.Pop();
						
						// 客の情報を取得する
						Human custom_human = apdat_.hm.GetHumanFromId(this.nowStore_index,human_index);
						
						// メニューを選択しなかったとき
						if (dialog_.value1_ == 1)
						{
							// スクリプトをクリアする
							custom_human.ClearScript();
							// 指定されたフラグをＯＦＦにする
							custom_human.AddCommandFlagOff(28);
							//椅子を確保するコマンドを追加する
							custom_human.Proc_registPartChair(custom_human);
							// Part of the path where no menu is chosen. After ClearScript, the
							// flag-28-off, chair, this change with 0 and state-10 calls are made
							// in that order on the same customer.
							custom_human.AddCommandChangeSeb(0);
							//状態を変更するコマンドを追加する
							custom_human.AddCommandChangeState(10);
						}
						// メニューを選択したとき
						else if (dialog_.value1_ == 2)
						{
							// 出された料理の情報を取得する
							data.Menu serv_menu = apdat_.menu_[data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];
							// 出された料理情報をセットする　1が出された料理の数
							custom_human.older_menu.AddElement(new int[]{serv_menu.id_,1});
							// カウンターに出された料理の情報をセットする
							apdat_.hm.OlderDish(custom_human.map_id ,custom_human.use_tableSetMath.index ,  serv_menu.id_);
							
							//レビュー情報を得る(提供された食事に対して)
							PlayerData.CustomerGetStoreEva(1, custom_human);
						}
						
						// This form was already closed by formMan_.Pop() above, so the frame ends
						// here after the dialog is dropped.
						dialog_ = null;
						// Returning true here also skips the grid and key handling below for this
						// frame.
						return true;
					}
					else
					{
						// A no answer keeps the player on the grid with the dialog discarded.
						dialog_ = null;
					}
				}
				
				//メニュー設定インデックスが先頭のとき
				if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
				{
					//右が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//メニュー設定インデックスを番号のある位置にする
						data.Menu.menuSet_index = 0;
					}
				}
				//それ以外のとき
				else
				{
					// The slots form a grid of columns of three: index / 3 is the column and index
					// % 3 the row. MENUSET_TOPINDEX is the separate store selector to the left of
					// column 0. With 9 slots and index 4: left gives (4 - 3 + 9) % 9 = 1, right
					// gives 7 because 7 < 9, up gives 3 because 4 % 3 is not 0, and down gives 5
					// because 4 % 3 is not 2. The menu setting branch above moves the same way.
					int menuSetLength = data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
					
					//左が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						//メニュー設定インデックスが3以上のとき
						if (data.Menu.menuSet_index >= 3)
						{
							//メニュー設定インデックスを左に1つ移動する
							data.Menu.menuSet_index = (data.Menu.menuSet_index - 3 + menuSetLength) % menuSetLength;
						}
						//それ以外のとき
						else
						{
							//メニュー設定インデックスを先頭位置にする
							data.Menu.menuSet_index = MENUSET_TOPINDEX;
						}
					}
					//右が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//右の列があるとき
						if (data.Menu.menuSet_index + 3 < menuSetLength)
						{
							//右のメニュー設定インデックスを設定する
							data.Menu.menuSet_index = (data.Menu.menuSet_index + 3 + menuSetLength) % menuSetLength;
						}
					}
					//上が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
					{
						//メニュー設定インデックスが3の倍数でないとき
						if (data.Menu.menuSet_index % 3 != 0)
						{
							//上のメニュー設定インデックスを設定する
							data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + menuSetLength) % menuSetLength;
						}
					}
					//下が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
					{
						//メニュー設定インデックスを3で割った余りが2でないとき
						if (data.Menu.menuSet_index % 3 != 2)
						{
							//下のメニュー設定インデックスを設定する
							data.Menu.menuSet_index = (data.Menu.menuSet_index + 1 + menuSetLength) % menuSetLength;
						}
					}
				}
				
				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//メニュー設定インデックスが先頭位置のとき
					if (data.Menu.menuSet_index == MENUSET_TOPINDEX)
					{
						//メニュー設定インデックスを番号のある位置にする
						data.Menu.menuSet_index = 0;
					}
					//それ以外のとき
					else
					{
						//選択中のメニューのメニュー設定が「空の場所」でないとき
						if (data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] != MENUSET_TOPINDEX)
						{
							//出された料理の情報を取得する
							data.Menu serv_menu = apdat_.menu_[data.PlayerData.GetInstance().now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];
							//ダイアログ[「<0>で<br>よろしいですか」「はい」「いいえ」]を取得する
							this.dialog_ = MakeDialog(LT("<0>で<br>よろしいですか", serv_menu.name_), BUTTONSTR_HAI_IIE);
							//ダイアログのvalue1を2にする
							dialog_.value1_ = 2;
							//サブフォーム：汎用ダイアログをプッシュする
							return Push(this.dialog_);
						}
					}
				}
				//ソフトラベル[戻る]を押したとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ダイアログ[「ﾒﾆｭｰを選択しないで<br>よろしいですか」「はい」「いいえ」]を取得する
					dialog_ = MakeDialog("ﾒﾆｭｰを選択しないで<br>よろしいですか",BUTTONSTR_HAI_IIE);
					//ダイアログのvalue1を1にする
					dialog_.value1_ = 1;
					//サブフォーム：汎用ダイアログをプッシュする
					return Push(this.dialog_);
				}
				//ソフトラベル[ソース情報]を押したとき
				else if (apdat_.IsPushSoftLabel(14))
				{
					//ページが表のとき
					if(page_ == 0)
					{
						//サブフォーム：メニュー情報をプッシュする
						return Push(new form.SubForm(TYPE_MENU_INFO));
					}
				}
			}
			//サブフォーム：店長修行 引数:
			else if (type_ == TYPE_LEADER_STUDY)
			{
				//フレーム加算
				frame_++;
				
				//選択する位置を「上下」で取得し、代入する
				select_ = data.PlayerData.GetInstance().SelectMoveStoreIndexUpDown(select_);

				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 選択されている店の情報を取得する
					data.Store nowStore = data.PlayerData.GetInstance().now_store[select_];

					// 店がない場所の場合
					if(nowStore == null)
					{
						// An empty store slot ignores the decision key, and this form stays open.
						return true;
					}

					//店長の指示についての情報がないとき
					if(nowStore.acting_leaderInstructId_ == -1)
					{
						//サブフォーム：店長修行2をプッシュする
						SubForm subForm = new SubForm(TYPE_LEADER_STUDY2);
						// The slot index, not a store id, is passed on. The instruction form knows
						// the target store through it and copies it into the forms it pushes in
						// turn.
						subForm.nowStore_index = select_;
						// The pushed form's result is not read by this branch. The
						// TYPE_LEADER_STUDY2 branch does its own deciding.
						return Push(subForm);
					}
					//店長の指示についての情報があるとき
					else
					{
						//店長の指示情報を取得する
						data.ManagePlan manageplan = apdat_.mplan_[nowStore.acting_leaderInstructId_];

						// イベントを実行する 引数:店番号と指示名
						apdat_.ExecEvent(48 ,(select_ + 1) + "\t" + manageplan.name_,null);

						// A store already under an instruction only starts event 48. Its argument
						// is the slot number counted from 1, a tab, and the plan name. For
						// example, slot 0 sends "1", a tab, then the name.
						return true;
					}
				}
				//ソフトラベル[戻る]を押したとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//サブフォーム：店長修行を閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：長安行情報 引数:なし
			else if(type_ == TYPE_CHANGANXING_MAIN)
			{
				//フレーム加算
				frame_++;
				
				// ﾆｭｰｽの件数
				int size = 5;
				// page_ moves the selection over five news items and wraps. From 0, up gives (0 -
				// 1 + 5) % 5 = 4.
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
				{
					// 選択位置の場所を変更する
					page_ = (page_ - 1 + size) % size;
				}
				// Down wraps the other way: from 4, (4 + 1) % 5 = 0.
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
				{
					// 選択位置の場所を変更する
					page_ = (page_ + 1 ) % size;
				}
				//ソフトラベル[戻る]を押したとき
				if (apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：長安行情報）を閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：長安府情報 引数:なし
			else if(type_ == TYPE_CHANGANXING_FU)
			{
				//ソフトラベル[戻る]を押したとき
				if(apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：長安府情報）を閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：ビデオ終了 引数:なし
			else if(type_ == TYPE_VIDEO_END)
			{
				//ソフトラベル[戻る]を押したとき
				if(apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォームを閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：長安行情報 引数:なし
			else if(type_ == TYPE_CHANGANXING_INFO)
			{
				//ソフトラベル[戻る]を押したとき
				if(apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォームを閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：店長修行2 引数: nowStore_index
			else if(type_ == TYPE_LEADER_STUDY2)
			{
				//フレーム加算
				frame_++;
				
				// 指示リストのサイズが0の場合
				if(this.ary1.Size() == 0)
				{
					// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：店長修行2）を閉じる
					return formMan_.Pop();
				}

				//サブフォームが存在するとき
				if (subForm_ != null)
				{
					//サブフォームの結果が0のとき
					if (subForm_.result_ == 0)
					{
						// 指示情報を取得する
						data.ManagePlan manageplan = (data.ManagePlan) this.ary1.ElementAt(select_);
						//指示情報を決定する 返り値:判定結果(1:決定した,2:資金が足りない）
						int judge = manageplan.DecideLeaderInstruct(this.subForm_.nowStore_index);
						//サブフォームを初期化する
						this.subForm_ = null;
						
						//決定したとき
						if (judge == 1)
						{
							// 現在のフォームをゲームフォームに、「新規」を移さない
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);

							// イベントをまだ実行していない、かつ、指示のタスクが4のとき
							if (!apdat_.CheckAlreadyEvent(209) && manageplan.task_ == 4)
							{
								// 実際に選んでいるもののIDを-1にする
								int inserted_id = -1;
								// 実際に選んでいるものが1つ以上のとき
								if(manageplan.acting_dataAry.Length >= 1)
								{
									// 実際に選んでいるもののIDを取得する
									inserted_id = manageplan.acting_dataAry[0];
								}

								// 指示対象の店番号が0以上、かつ、2以下、かつ、実際に選んでいるもののIDが-1でないとき
								if(manageplan.taskOpt_storeNumber_ >= 0 
									&& manageplan.taskOpt_storeNumber_ <= 2
									&& inserted_id != -1)
								{
									// 指示対象の店の情報を取得する
									Store selectedOne = PlayerData.GetInstance().now_store[manageplan.taskOpt_storeNumber_];
									// 選んだ店の店情報を代入する
									Store appendOne = apdat_.store_[inserted_id];

									// 指示対象の店の情報がnullでないとき、かつ、拡張数が選んだ店の拡張数より大きいとき
									if(selectedOne != null 
										&& selectedOne.extend_num > appendOne.extend_num)
									{
										// 「店同士の差が大きい」イベントを実行する
										apdat_.ExecEvent(209 ,null,null);
									}
								}
							}

							// 「店長の指示後」イベントを実行する
							apdat_.ExecEvent(15 ,null,null);
							
							//指示情報の件数分ループをする
							for(int i = 0 ; i < apdat_.mplan_.Length ; i++)
							{
								// Every plan's new_ flag is cleared, not only the chosen one's, so
								// all new marks go once any instruction is decided.
								apdat_.mplan_[i].new_ = false;
							}
							
							//決定を返す
							return true;
						}
						//資金が足りないとき
						else if(judge == 2)
						{
							//「資金が足りません」ダイアログを作る
							this.dialog_ = MakeDialog("資金が足りません");
							//Pushしたフォームを返す
							return Push(dialog_);
						}
					}
					// 共通処理：サブフォームを初期化する
					this.subForm_ = null;
				}
				// Kept so that the explanation text is rebuilt only when the selection really
				// moved this frame.
				int oldSelect = select_;
				// The zero-size check at the top of this branch returns before this point, so the
				// modulo divisor below is at least 1.
				int leaderInstructLength = this.ary1.Size();
				//左右で選択する位置の場所を変更する
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// Backward wrap: with 6 instructions and select_ 0, (0 - 1 + 6) % 6 = 5.
					select_ = (select_ - 1 + leaderInstructLength) % leaderInstructLength;
				}
				// Forward wrap: with 6 instructions, select_ 5 becomes (5 + 1) % 6 = 0.
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					select_ = (select_ + 1 ) % leaderInstructLength;
				}
				//新しく選んだとき
				if (oldSelect != select_)
				{
					// 指示情報を取得する
					data.ManagePlan manageplan = (data.ManagePlan) this.ary1.ElementAt(select_);
					// 説明文を設定する
					textLay_ = new TextLayout();
					// A new TextLayout replaces the old one on each change of selection. Flush at
					// the end shows the whole explanation at once instead of letting it type out
					// frame by frame.
					textLay_.SetSize(218 ,38);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(manageplan.explain_);
					textLay_.Flush();
				}
				//選択する位置を代入する
				value1_ = this.select_;
				//表示する行数
				int lineMax = 5;
				//スクロールする位置が、選択している位置よりも大きい場合
				if(scrollValue_ > select_)
				{
					//スクロールする位置を、選択している位置にする
					scrollValue_ = select_ ;
				}
				//スクロールする位置と行数の合計が、選択する位置以下の場合
				if(scrollValue_ + lineMax <= select_)
				{
					//スクロールする位置を、選択している位置から行数、引いて代入する
					scrollValue_ = (select_ - lineMax + 1);
				}

				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 指示情報を取得する
					data.ManagePlan manageplan = (data.ManagePlan) this.ary1.ElementAt(select_);

					// 新規表示を消す
					manageplan.new_ = false;

					// 指示に応じたサブフォームを取得する
					subForm_ = manageplan.SelectLeaderInstruct();
					// サブフォームがあるとき
					if(subForm_ != null)
					{
						//サブフォームの引数に現在の店舗をいれる
						subForm_.nowStore_index = this.nowStore_index;
						// サブフォームの引数に店長の指示IDを入れる
						subForm_.mplan_index = manageplan.id_;
						//サブフォームをプッシュする
						Push(subForm_);
					}
					//それ以外のとき
					else
					{
						//指示情報を決定する 返り値:判定結果(1:決定した,2:資金が足りない）
						int judge = manageplan.DecideLeaderInstruct(nowStore_index);
						//判定結果が1のとき
						if(judge == 1)
						{
							//現在のフォームをゲームフォームにする
							formMan_.ChangeCurrentForm(apdat_.frmGame_,false);
							// 「店長の指示後」イベントを実行する
							apdat_.ExecEvent(15, null, null);

							//指示情報の件数分ループをする
							for(int i = 0 ; i < apdat_.mplan_.Length ; i++)
							{
								// As in the sub-form path above, all plans lose their new mark
								// once any instruction is decided.
								apdat_.mplan_[i].new_ = false;
							}

							//決定を返す
							return true;
						}
						//判定結果が2のとき
						else if(judge == 2)
						{
							// 「資金が足りません」ダイアログを作る
							dialog_ = MakeDialog("資金が足りません");
							// ダイアログをプッシュする
							return Push(dialog_);
						}
					}
				}
				//ソフトラベル[戻る]を押したとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：店長修行2）を閉じる
					formMan_.Pop();
					// 指示情報の件数分ループをする
					for(int i = 0 ; i < apdat_.mplan_.Length ; i++)
					{
						// 新規表示を消す
						apdat_.mplan_[i].new_ = false;
					}
				}
			}

			// サブフォーム：テーブル情報 引数: setMath_index
			else if (type_ == TYPE_TABLE_INFO)
			{
				//ダイアログがあるとき
				if (dialog_ != null)
				{
					// ダイアログが「はい」のとき
					if (dialog_.result_ == 0)
					{
						// ダイアログを初期化する
						dialog_ = null;
						
						// 指定したマップの指定した位置にある家具セットを取得する
						game.SetMath smath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
						
						//テーブルに家具があったとき
						if (smath.furniture_set != null)
						{
							// 家具セットで「所有してる数」に1を加える
							smath.furniture_set.haveNum_ ++;
							//テーブルの家具を空にする
							smath.furniture_set = null;
						}
						// ｻﾌﾞﾌｫｰﾑ：テーブル情報を閉じる
						return formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						// ダイアログを初期化する
						dialog_ = null;
					}
				}
				
				//フレーム加算
				frame_++;
				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//サブフォーム：テーブル入れ替えをプッシュする 引数: テーブルの位置
					SubForm subForm = new SubForm(TYPE_TABLE_CHANGE);
					// The change form reads the same table slot to find its SetMath in the current
					// store's map.
					subForm.setMath_index = setMath_index;
					// This branch does not read the pushed form's result. The table change form
					// works on the map itself.
					return Push(subForm);
				}
				//ソフトラベル[戻る]を押したとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					// 指定したフォーム（ｻﾌﾞﾌｫｰﾑ：テーブル情報）を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[テーブル撤退]を押したとき
				else if (apdat_.IsPushSoftLabel(11))
				{
					//指定したマップの指定した位置にある家具セットを取得する
					game.SetMath smath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
					//テーブルに家具があったとき
					if (smath.furniture_set != null)
					{
						//ダイアログ[「<0>を<br>撤去します」「はい」「いいえ」]を取得する
						dialog_ = MakeDialog(LT("<0>を<br>撤去します", smath.furniture_set.name_), BUTTONSTR_HAI_IIE);
						//サブフォーム：汎用ダイアログをプッシュする
						return Push(dialog_);
					}
				}
			}
			// サブフォーム：テーブル入れ替え 引数: setMath_index
			else if (type_ == TYPE_TABLE_CHANGE)
			{
				//ダイアログがあるとき
				if (dialog_ != null)
				{
					// ダイアログが「はい」のとき
					if (dialog_.result_ == 0)
					{
						//指定したマップの指定した位置にある家具セットを取得する
						game.SetMath smath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
						//使用している家具IDを取得する
						int used_id = ((JInteger)ary1.ElementAt(select_)).IntValue();
						
						//選択したのが「設置しない」の場合のとき
						if (used_id == -1)
						{
							//テーブルに家具があったとき
							if (smath.furniture_set != null)
							{
								//テーブルの家具を空にする
								smath.furniture_set = null;
							}
							
							
							//現在のフォームをゲームフォームに、「新規」を移さない
							formMan_.ChangeCurrentForm(apdat_.frmGame_ , false);
							// 家具の新規マークを更新する
							UpdateFSetNewMark();

							// The "設置しない" answer empties the table without touching any haveNum_
							// count, then leaves through ChangeCurrentForm instead of Pop.
							return true;
						}
						else
						{
							// 家具セットを取得する
							data.FurnitureSet setedFSet = apdat_.furnitureSet_[used_id];
							//家具セットのコストが所持金より大きい場合
							if (setedFSet.cost_ > apdat_.save_.lngs[0])
							{
								//「資金が足りません」をプッシュする
								Push(MakeDialog( "資金が足りません"));
							} 
							//それ以外のとき
							else
							{
								//家具セットのコストを資金から引く
								apdat_.SubMoney(setedFSet.cost_, 0);
								//家具セットで「所有してる数」に1を加える
								setedFSet.haveNum_++;
							
								//ダイアログのvalue1が1のとき
								if (dialog_.value1_ == 1)
								{
									// テーブルを組み立てる 引数:家具ID
									smath.BuildTable(setedFSet.id_);
									//現在のフォームをゲームフォームに、「新規」を移さない
									formMan_.ChangeCurrentForm(apdat_.frmGame_ , false);
									// 家具の新規マークを更新する
									UpdateFSetNewMark();
									//ゲームを全描写する
									apdat_.frmGame_.SetAllDraw();
									
									//客の出現データを設定する
									PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
									
									// 「テーブル購入」イベントを実行する。引数：購入家具の名前
									apdat_.ExecEvent(4,setedFSet.name_,null);
									
									//代表人気度が50以上の処理変更処理
									ChGenePopularOver50(true);

									// イベントを実施していない、かつ、「選択した家具セット」の設置サイズが4、かつ、家具IDの１つ目の要素が-1でないとき
									if(!apdat_.CheckAlreadyEvent(212) && setedFSet.setSize_ == 4 && setedFSet.funiture_[1] != -1)
									{
										// 「2人用テーブル」イベントを実行する
										apdat_.ExecEvent(212 ,null,null);
									}
								}
								//それ以外のとき
								else
								{
									//「テーブル購入」イベントを実行する。
									apdat_.ExecEvent(4,setedFSet.name_,null);
								}

								// The dialog is cleared here only after a successful purchase. A
								// yes that fails on money skips this and is cleared after this
								// block.
								dialog_ = null;
								// value1_ 2 comes from the [購入] soft label below and only buys the
								// set and fires event 4. value1_ 1 also builds and places the
								// table.
								return true;
							}
						}
					}
					// Reached on a no answer and on a yes that failed the money check. The list
					// input below still runs in the same frame.
					dialog_ = null;
				}
				
				//フレーム加算
				frame_++;
				// 左右が押されたとき
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// ary1 holds boxed furniture set ids, with -1 standing for "設置しない". Left
					// wraps: select_ 0 in a list of 5 gives (0 - 1 + 5) % 5 = 4.
					select_ = (select_ - 1 + ary1.Size()) % ary1.Size();
				}
				// Right wraps forward over the same list.
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// For example, select_ 4 in a list of 5 gives (4 + 1) % 5 = 0.
					select_ = (select_ + 1) % ary1.Size();
				}
				// Nine rows are visible, and scrollValue_ is nudged only as far as needed to keep
				// select_ on screen. With scrollValue_ 0 and select_ 9, 0 + 9 <= 9 holds, so
				// scrollValue_ becomes 9 - 9 + 1 = 1. Moving back to select_ 0 then resets
				// scrollValue_ to 0.
				int lineMax = 9;
				//スクロールする位置が、選択している位置よりも大きい場合
				if(scrollValue_ > select_)
				{
					//スクロールする位置を、選択している位置にする
					this.scrollValue_ = this.select_ ;
				}
				//スクロールする位置と行数の合計が、選択している位置以下の場合
				if (scrollValue_ + lineMax <= select_)
				{
					//スクロールする位置を、選択している位置から行数、引いて代入する
					scrollValue_ = (select_ - lineMax + 1);
				}
				
				//[Z]キーを押したとき 、[デバッグCMD][D押下]のとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//指定したマップの指定した位置にある家具セットを取得する
					game.SetMath smath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
					//使用している家具IDを取得する
					int used_id = ((JInteger)ary1.ElementAt(select_)).IntValue();
					
					//選択したのが「設置しない」の場合のとき
					if (used_id == -1)
					{
						//テーブルに家具があったとき
						if (smath.furniture_set != null)
						{
							//ダイアログ[「<0>を<br>倉庫にしまいます」「はい」「いいえ」]を取得する
							dialog_ = MakeDialog(LT("<0>を<br>倉庫にしまいます", smath.furniture_set.name_), BUTTONSTR_HAI_IIE);
							//サブフォーム：汎用ダイアログをプッシュする
							return Push(dialog_);
						}
					}
					//それ以外のとき
					else
					{
						// 家具セットを取得する
						data.FurnitureSet setedFSet = apdat_.furnitureSet_[used_id];
						//テーブルの家具のIDが、選択した家具のIDと同じとき
						if (smath.furniture_set != null && smath.furniture_set.id_ == setedFSet.id_)
						{
							//サブフォーム：テーブル入替を閉じる
							formMan_.Pop();
							//現在のフォームをゲームフォームに、「新規」を移さない
							formMan_.ChangeCurrentForm(apdat_.frmGame_ , false);
							//家具の新規マークを更新する
							UpdateFSetNewMark();
							// システムダイアログを出す 引数：家具名前
							apdat_.frmGame_.Push(MakeSystemDialog(1,setedFSet.name_));
							//家具セットの「所有してる数」から値1を引く
							smath.furniture_set.haveNum_--;
							// Choosing the set already on the table costs nothing. The list
							// closes, system dialog 1 is pushed on the game form with the set's
							// name, and that set's haveNum_ goes down by one, as on the back path
							// below.
							return true;
						}

						// 家具セットで「所持している数」が0のとき
						if (setedFSet.haveNum_ == 0)
						{
							//家具セットのコストが所持金より大きい場合
							if(setedFSet.cost_ > apdat_.save_.lngs[0])
							{
								//「資金が足りません」をプッシュする
								Push(MakeDialog("資金が足りません"));
							}
							//それ以外のとき
							else
							{
								//家具セットのコストを資金から引く
								apdat_.SubMoney(setedFSet.cost_, 0);
								//家具セットで「所有してる数」に1を加える
								setedFSet.haveNum_++;

								// テーブルを組み立てる 引数:家具ID
								smath.BuildTable(setedFSet.id_);
								//現在のフォームをゲームフォームに、「新規」を移さない
								formMan_.ChangeCurrentForm(apdat_.frmGame_ , false);
								//ゲームを全描写する
								apdat_.frmGame_.SetAllDraw();
								// 家具の新規マークを更新する
								UpdateFSetNewMark();

								//客の出現データを設定する
								PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
								
								//代表人気度が50以上の処理変更処理
								ChGenePopularOver50(false);
								
								// 「テーブル購入」イベントを実行する。引数：購入家具の名前
								apdat_.ExecEvent(4 ,setedFSet.name_,null);
								
								// イベントを実施していない、かつ、「選択した家具セット」の設置サイズが4、かつ、家具IDの１つ目の要素が-1でないとき
								if(!apdat_.CheckAlreadyEvent(212) && setedFSet.setSize_ == 4 && setedFSet.funiture_[1] != -1)
								{
									// 「2人用テーブル」イベントを実行する
									apdat_.ExecEvent(212 ,null,null);
								}

								// Buying path for a set with no stock: the cost is paid, haveNum_
								// is raised and the table built. After the appear data and the
								// popularity check, event 4 runs and then the once-only check for
								// event 212.
								return true;
							}
						} 
						//それ以外のとき
						else
						{
							// テーブルを組み立て
							smath.BuildTable(setedFSet.id_);
							//現在のフォームをゲームフォームに、「新規」を移さない
							formMan_.ChangeCurrentForm(apdat_.frmGame_ , false);
							// 家具の新規マークを更新する
							UpdateFSetNewMark();

							//客の出現データを設定する
							PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
							
							//代表人気度が50以上の処理変更処理
							ChGenePopularOver50(false);

							// システムダイアログを出す 引数：家具の名前 
							apdat_.Push(MakeSystemDialog(0,setedFSet.name_));

							// イベントを実施していない、かつ、「選択した家具セット」の設置サイズが4、かつ、家具IDの１つ目の要素が-1でないとき
							if(!apdat_.CheckAlreadyEvent(212) && setedFSet.setSize_ == 4 && setedFSet.funiture_[1] != -1)
							{
								// 「2人用テーブル」イベントを実行する
								apdat_.ExecEvent(212 ,null,null);
							}

							// Stock path for a set with haveNum_ above 0: nothing is paid, the
							// table is built and system dialog 0 is pushed through apdat_. Event 4
							// is not run on this path.
							return true;
						}
					}
				}
				//ソフトラベル[戻る]を押したとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//マップの情報を取得する
					game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					//指定したマップの指定した位置にある家具セットを取得する
					game.SetMath smath = map.setmath_node[setMath_index];

					//家具セットがあるとき
					if (smath.furniture_set != null)
					{
						//家具セットの「所有してる数」から1を引く
						smath.furniture_set.haveNum_--;
					}

					//サブフォーム：テーブル入替を閉じる
					formMan_.Pop();
					// 家具の新規マークを更新する
					UpdateFSetNewMark();
				}
				//ソフトラベル[購入]を押したとき
				else if (apdat_.IsPushSoftLabel(16))
				{
					// 使用している家具IDを取得する
					int used_id = ((JInteger)ary1.ElementAt(select_)).IntValue() ;
					
					//「設置しない」以外のとき
					if (used_id != -1)
					{
						//選択中の家具セットを取得する
						data.FurnitureSet fset = apdat_.furnitureSet_[used_id];
						
						//ダイアログ[「<0>を購入しますか<br>購入費：<1>」「はい」「いいえ」]を取得する
						dialog_ = MakeDialog(LT("<0>を購入しますか<br>購入費：<1>", (fset.name_ + "\t" + YEN("円", (long)fset.cost_))), BUTTONSTR_HAI_IIE);
						//ダイアログのvalue1を2にする
						dialog_.value1_ = 2;
						//ダイアログをプッシュする
						return Push(dialog_);
					}
				}				
			}
			// サブフォーム：店舗開始 引数:storeID
			else if(type_ == TYPE_STORE_START)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑ：店舗開始を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：店舗開始を閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：エリア開始 引数:areaID
			else if(type_ == TYPE_AREA_START)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑ：エリア開始を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：エリア開始を閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：TVﾆｭｰｽ 引数:なし
			else if(type_ == TYPE_TVNEWS)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//指定したフォーム（ｻﾌﾞﾌｫｰﾑ：TVﾆｭｰｽ）を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//指定したフォーム（ｻﾌﾞﾌｫｰﾑ：TVﾆｭｰｽ）を閉じる
					formMan_.Pop();
				}
			}

			// サブフォーム：エリア情報 引数: page_<-店ID
			else if ((type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M))
			{
				//フレーム加算
				frame_ = (frame_ + 1)%int.MaxValue;
				
				//エリアの更新処理
				PlayerData.GetInstance().Area_update(this);
				//エリアの移動中のとき
				if (PlayerData.GetInstance().AREA_MOVE_CNT != 0)
				{
					// While AREA_MOVE_CNT is nonzero the frame ends here, after Area_update, so no
					// key is read during the move.
					return true;
				}
				
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//サブフォーム：エリア情報からの場合のとき
					if (type_ == TYPE_AREA_INFO)
					{
						//店長指示情報を取得する
						data.ManagePlan m_plan = apdat_.mplan_[mplan_index];
						//プレイヤーの店情報から、店IDが同じものを検索する
						int area_index = -1;
						// Searches the player's store slots for the store whose id_ equals page_,
						// which holds a store id in this form. area_index stays -1 when no slot
						// has it, and that is what marks a store not yet owned.
						for (int s = 0; s < PlayerData.GetInstance().now_store.Length; s++)
						{
							// Empty slots are skipped so that the id comparison never reads a null
							// store.
							if (PlayerData.GetInstance().now_store[s] == null){
								// Empty slots hold no id, so the search moves straight on to the
								// next slot.
								continue;
							}
							// The first matching slot wins, and the break stops the search there.
							if (PlayerData.GetInstance().now_store[s].id_ == page_){
								// area_index now holds the slot number, which the branches below
								// use as the owned store's slot.
								area_index = s;
								// Stops at this slot, so a later slot with the same id would not
								// be used.
								break;
							}
						}
						//金額を半分にする処理フラグ
						bool pay_sset = false;
						// Plan task 4 halves the payment in both branches below, using integer
						// division. A cost of 1001 becomes 500.
						if (m_plan.task_ == 4)
						{
							// The flag only scales the payment. It does not change which branch
							// runs.
							pay_sset = true;
						}
						// Task 12 acts only on a store the player already has. Every other task
						// acts only on a store not yet owned, and an owned one is turned away with
						// event 52.
						if (m_plan.task_ == 12)
						{
							//既に持っている店の場合
							if (area_index != -1)
							{
								//店情報を取得する
								data.Store address = apdat_.store_[page_];
								//拡張数が2以上のとき
								if (address.extend_num >= 2)
								{
									//イベントを実行する
									apdat_.ExecEvent(84, null, null);
									// A store whose extend_num is already 2 or more is refused
									// with event 84 before any payment.
									return true;
								}
								//店長指示情報があるとき
								if (address.acting_leaderInstructId_ != -1)
								{
									//店長指示情報を取得する
									data.ManagePlan ap_m_plan = apdat_.mplan_[address.acting_leaderInstructId_];
									//指示のタスクが4のとき
									if (ap_m_plan.task_ == 4)
									{
										//イベントを実行する
										apdat_.ExecEvent(85, null, null);
										// A store whose running instruction has task 4 is refused
										// with event 85 and no payment.
										return true;
									}
								}
								
								//今回の拡張の費用の位置を算出する
								int cost = AppData.ClampMax(address.extend_num + 1, 2);
								// 今回の拡張の費用を取得する
								int pay = address.cost_[cost];

								//金額を半分にする処理フラグがtrueのとき
								if (pay_sset)
								{
									//費用を半分にする
									pay = pay / 2;
								}

								//プレイヤーの資金よりも高い場合
								if (pay > apdat_.save_.lngs[0])
								{
									//ダイアログ「資金が足りません」
									return Push(MakeDialog("資金が足りません"));
								}
								else
								{
									//プレイヤーの資金から支払を引く
									apdat_.SubMoney(pay, 3);
									//店IDを代入する
									m_plan.acting_dataAry = new int[]{ page_ };
									//対象の店番号を代入する
									m_plan.taskOpt_storeNumber_ = area_index;
									//拡張できる数を減らす
									PlayerData.GetInstance().extendable_num_ --;
									//結果を０にする
									result_ = 0;
									//ｻﾌﾞﾌｫｰﾑ：エリア情報を閉じる
									formMan_.Pop();
								}
							}
							else
							{
								// Task 12 on a store not owned only starts event 81.
								apdat_.ExecEvent(81, null, null);
								// The frame ends without paying and without closing this form.
								return true;
							}
						}
						else
						{
							//既に持っている店の場合
							if (area_index != -1)
							{
								//イベントを実行する 引数:店番号
								apdat_.ExecEvent(52,
										(area_index + 1) + "",
										null);
								// The slot number sent with event 52 counts from 1. Slot 0 sends
								// "1".
								return true;
							}
							//店情報を取得する
							data.Store rel_store = apdat_.store_[page_];
							//費用を取得する
							int pay = rel_store.cost_[rel_store.extend_num];
							// The opening cost is cost_ at the store's current extend_num, halved
							// for task 4.
							if (pay_sset)
							{
								// Integer division, so an odd cost rounds down.
								pay = pay / 2;
							}
							//プレイヤーの資金よりも高い場合
							if (pay > apdat_.save_.lngs[0])
							{
								// The balance checked is save_.lngs[0], the same value every
								// purchase in this file compares with. Nothing is paid when the
								// check fails.
								return Push(MakeDialog("資金が足りません"));
							}
							else
							{
								//金額を払う
								apdat_.SubMoney(pay, 3);
								//店IDを代入する
								m_plan.acting_dataAry = new int[]{ page_ };
								//結果を０にする
								result_ = 0;
								//ｻﾌﾞﾌｫｰﾑ：エリア情報を閉じる
								formMan_.Pop();
							}
						}
					} 
					//サブフォーム：エリア情報(店長指示)からの場合のとき
					else if (type_ == TYPE_AREA_INFO_FROM_M)
					{
						//ｻﾌﾞﾌｫｰﾑ：エリア情報（店長指示）を閉じる
						formMan_.Pop();
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：エリア情報を閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：給料を払う 引数:nil
			else if(type_ == TYPE_PAYSALARY)
			{
				//フレーム加算
				frame_++;
				//左右で選択位置を変更する
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// Two choices, so left and right both toggle select_ between 0 and 1. For
					// example, (0 - 1 + 2) % 2 = 1.
					select_ = (select_ - 1 + 2) % 2;
				}
				// Right wraps the same two choices forward.
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// For example, select_ 1 gives (1 + 1) % 2 = 0.
					select_ = (select_ + 1) % 2;
				}
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//選択位置が0のとき
					if(select_ == 0)
					{
						//給与総支払金額を取得する
						int salaryTotal = PlayerData.GetInstance().GetSalaryPay();
						//プレイヤーの資金から支払を引く
						apdat_.SubMoney(salaryTotal, 2);
						//従業員の出勤日数を初期化する
						PlayerData.GetInstance().ResetClerkWorkMonthNum();
						//ｻﾌﾞﾌｫｰﾑ：給金を払うを閉じる
						formMan_.Pop();
						//給金支払いイベントを実行
						apdat_.ExecEvent(14,null,null);
					}
					//選択位置が1のとき
					else if(select_ == 1)
					{
						//サブフォーム：雇われ人リスト情報をプッシュする
						SubForm subForm = new SubForm(TYPE_CLERK_ALL);
						// The clerk list starts on page 2 of the four pages that its Update3 case
						// wraps over, 0 to 3.
						subForm.page_ = 2;
						// The pay form stays under the list and handles its own choices again when
						// the list closes.
						return Push(subForm);
					}
				}
			}
			//サブフォーム：給料リストを見る 引数:nil
			else if(type_ == TYPE_PAYSALARY_LIST)
			{
				//フレーム加算
				frame_++;
				//左右で選択位置を変更する
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// select_ is toggled between 0 and 1, but decide and back both only close this
					// form.
					select_ = (select_ - 1 + 2) % 2;
				}
				// Right toggles select_ the other way; neither value changes what decide does
				// here.
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// The wrapped value only affects what is drawn for this form.
					select_ = (select_ + 1) % 2;
				}
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑ：給料リストを見るを閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：給料リストを見るを閉じる
					formMan_.Pop();
				}
			}

			// サブフォーム：食材探索場所
			else if(type_ == TYPE_FOODSEARCH_PLACE)
			{
				//フレーム加算
				frame_++;
				//ダイアログがあったとき
				if (dialog_ != null)
				{
					//ダイアログが「はい」が押されたとき
					if (dialog_.result_ == 0)
					{
						// ダイアログのインスタンスを閉じる
						dialog_ = null;
						//ｻﾌﾞﾌｫｰﾑ：食材探索場所を閉じる
						formMan_.Pop();
						// 食材探索中止のイベントを実行する
						apdat_.ExecEvent(12 ,null,null);
						
						// Cancelling the search clears the new mark of every listed place, not
						// only the selected one.
						for(int i = 0 ;i < ary1.Size(); i++)
						{
							//食材探索情報をひとつ取得する
							data.FoodSeach foodSeach = (data.FoodSeach) ary1.ElementAt(i);
							//新規表示を消す
							foodSeach.new_ = false;
						}
					}
					//それ以外のとき
					else
					{
						// ダイアログのインスタンスを閉じる
						dialog_ = null;
					}
				}
				
				//リストのサイズ
				int max = this.ary1.Size();
				//左で選択位置の場所を変更する
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// Wraps over the listed places. With 4 places, select_ 0 gives (0 - 1 + 4) % 4
					// = 3.
					select_ = (select_ - 1 + max ) % max ;
				}
				//右で選択位置の場所を変更する
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// With 4 places, select_ 3 gives (3 + 1) % 4 = 0.
					select_ = (select_ + 1 ) % max ;
				}

				//表示する行数
				int lineMax = 7;
				//スクロールする位置が、選択している位置よりも大きい場合
				if(scrollValue_ > select_)
				{
					//スクロールする位置を、選択している位置にする
					scrollValue_ = select_ ;
				}
				//スクロールする位置と行数の合計が、選択している位置以下の場合
				if(scrollValue_ + lineMax <= select_)
				{
					//スクロールする位置を、選択している位置から行数、引いて代入する
					scrollValue_ = (select_ - lineMax + 1);
				}
				
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//食材探索場所情報を取得する
					data.FoodSeach foodSeach = (data.FoodSeach) ary1.ElementAt(select_);

					//費用
					int pay = foodSeach.cost_;
					//プレイヤーの資金よりも高い場合
					if(pay > apdat_.save_.lngs[0])
					{
						//ｻﾌﾞﾌｫｰﾑ：食材探索場所に「資金が足りません」をプッシュ
						return Push(MakeDialog("資金が足りません"));
					}
					else
					{
						//プレイヤーの資金から支払を引く
						apdat_.SubMoney(pay, 4);
						//選択した食材探索場所のIDを反映させる
						PlayerData.GetInstance().selectFs_index = foodSeach.id_;
						//選択した食材探索のメータインデックスを反映させる
						PlayerData.GetInstance().selectFs_conquestIndex = foodSeach.GetMeterIndex();
						//ｻﾌﾞﾌｫｰﾑ：食材探索メインを作る
						SubForm subForm = new SubForm(TYPE_FOODSEARCH_MAIN);
						
						// Starting a search clears every listed place's new mark, the same as
						// cancelling does.
						for(int i = 0 ;i < ary1.Size(); i++)
						{
							//食材探索情報をひとつ取得する
							data.FoodSeach foodSearch = (data.FoodSeach) ary1.ElementAt(i);
							//新規表示を消す
							foodSearch.new_ = false;
						}
						//ｻﾌﾞﾌｫｰﾑ：食材探索メインをプッシュ
						Push(subForm);
						//食材探索開始のイベントを実行する (mended: after the push, so that its talk is read before the search runs, not after it)
						apdat_.ExecEvent(10 ,foodSeach.name_,null);
						//ｻﾌﾞﾌｫｰﾑ：食材探索場所を閉じる
						return Pop();
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if(apdat_.IsPushSoftLabel(2))
				{
					//ダイアログ[「今回の食材探索は中止しても<br>よろしいですか」「はい」「いいえ」]を取得する
					dialog_ = MakeDialog("今回の食材探索は中止しても<br>よろしいですか",BUTTONSTR_HAI_IIE);
					//サブフォーム：汎用ダイアログをプッシュする
					return Push(dialog_);
				}
			}

			// サブフォーム：食材探索メイン 引数:
			else if(type_ == TYPE_FOODSEARCH_MAIN)
			{
				//フレーム加算
				frame_++;
				// count is how many Update_fs steps run this frame. It is normally 1. With
				// DEBUG_CMD on it becomes 2, 20 or 10 while state 16, 32 or 64 is held, tested in
				// that order. State 64 also counts as decide below, so holding it both runs 10
				// steps and checks fs_end on each frame.
				int count = 1 ;
				//デバッグオンのときにNが押されたとき
				if((Config.DEBUG_CMD && canvas_.CheckKeyState(16)))
				{
					//変数を2にする
					count = 2 ;
				}
				//デバッグオンのときにSが押されたとき
				else if((Config.DEBUG_CMD && canvas_.CheckKeyState(32)))
				{
					//変数を20にする
					count = 20 ;
				}
				//デバッグオンのときにDが押されたとき
				else if((Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//変数を10にする
					count = 10 ;
				} 
				//回数分、食材探索を更新する
				for(int i = 0 ; i < count ; i++)
				{
					//食材探索を更新する
					PlayerData.GetInstance().Update_fs();
				}	

				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//食材探索が終了しているとき
					if(PlayerData.GetInstance().fs_end == 2)
					{
						//食材探索メインを閉じる
						formMan_.Pop();
						// イベントを実行していないとき
						if(!apdat_.CheckAlreadyEvent(187))
						{
						   	// イベントを実行する
						   	apdat_.ExecEvent(187,null,null);
						}
						//食材探索完了処理
						PlayerData.GetInstance().End_fs();
						// BGMを流す
						apdat_.PlayBgm(1);	//店Bgm
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if(apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：食材探索メインを閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：食材探索リスト 引数:無し
			else if(type_ == TYPE_FOODSEARCH_LIST)
			{
				//フレーム加算
				frame_++;
				// The size is read from fs_ary on each frame, so the wrap below follows the list
				// as it stands now.
				int max = PlayerData.GetInstance().fs_ary.Size();
				// 左右のキーが押されたとき
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// 選択している位置を１つ前にする
					select_ = (select_ - 1 + max ) % max ;
				}
				// Right wraps select_ forward over the same count.
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// With 3 entries, select_ 2 gives (2 + 1) % 3 = 0.
					select_ = (select_ + 1 ) % max ;
				}

				//表示する行数
				int lineMax = 7;
				//スクロールする位置が、選択している位置よりも大きい場合
				if(scrollValue_ > select_)
				{
					//スクロールする位置を選択している位置にする
					scrollValue_ = select_ ;
				}
				//スクロールする位置と行数の合計が、選択している位置以下の場合
				if(scrollValue_ + lineMax <= select_)
				{
					//スクロールする位置を選択している位置から「行数から1を引いたもの」を引いた数にする
					scrollValue_ = (select_ - lineMax + 1);
				}
				
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if(apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：MASKCLERK
			else if(type_ == TYPE_MASKCLERK)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if(apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
			}
			
			// サブフォーム：店選択 引数:なし
			else if(type_ == TYPE_STORE_INFO)
			{
				//フレーム加算
				frame_++;
				//選択している位置を取得しておく
				int oldIndex = this.page_;

				//選択する店を移動する
				page_ = PlayerData.GetInstance().SelectMoveStoreIndex(page_);

				//値が違う場合
				if(oldIndex != page_)
				{
					//人気度評価を設定する
					Store.SetPopularEvaFromSubForm(page_);
				}

				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑを閉じる
					formMan_.Pop();
				}
			}
			
			// サブフォーム：全客世代情報 引数:page_<-世代
			else if(type_ == TYPE_GUEST_INFOALL)
			{
				//フレーム加算
				frame_++;
				
				// Six generation pages. Each page holds 8 guests in two rows of four, so select_ %
				// 4 is the column and select_ / 4 the row. MENUSET_TOPINDEX marks the generation
				// title to the left. Up from the top row goes to the previous page's bottom row in
				// the same column: select_ 1 gives (1 - 4 + 8) % 8 = 5. Down from the bottom row
				// goes to the next page's top row: select_ 6 gives 2.
				int pageMax = 6;
				// 選択位置が先頭の場合
				if (select_ == MENUSET_TOPINDEX)
				{
					//右が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//選択位置を0にする
						select_ = 0;
					}
					//上が押されたとき、前の世代を表示する
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
					{
						//ページを前に移動する
						page_ = (page_ - 1 + pageMax) % pageMax;
					}
					//下が押されたとき、次の世代を表示する
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
					{
						//ページを次に移動する
						page_ = (page_ + 1 + pageMax) % pageMax;
					}
				}
				//選択位置が先頭ではないとき
				else
				{
					//左が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						//選択位置を4で割って、余りが0のとき
						if (select_ % 4 == 0)
						{
							//選択位置を先頭にする
							select_ = MENUSET_TOPINDEX;
						}
						//それ以外のとき
						else
						{
							//選択位置を左に移動する
							select_--;
						}
					}
					//右が押されたとき
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//選択位置を4で割った余りが3でないとき
						if (select_ % 4 != 3)
						{
							//選択位置を右に移動する
							select_++;
						}
					}
					//上が押されたとき
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
					{
						//選択位置が4以上のとき
						if (select_ >= 4)
						{
							//選択位置を上に移動する
							select_ -= 4;
						}
						//それ以外のとき
						else
						{
							//ページを前に移動する
							page_ = (page_ - 1 + pageMax) % pageMax;
							//選択位置を下の段に移動する
							select_ = (select_ - 4 + 8) % 8;
						}
					}
					//下が押されたとき
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
					{
						//選択位置が4より少ないとき
						if (select_ < 4)
						{
							//選択位置を下に移動する
							select_ += 4;
						}
						//それ以外のとき
						else
						{
							//ページを次に移動する
							page_ = (page_ + 1 + pageMax) % pageMax;
							//選択位置を上の段に移動する
							select_ = (select_ + 4 + 8) % 8;
						}
					}
				}
				
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 選択位置が先頭ではないとき
					if (select_ != MENUSET_TOPINDEX)
					{
						//選択した世代を取得する
						data.Generation gen = apdat_.generation_[page_];
						//選択している客を取得する
						data.Guest guest = apdat_.guest_[8 * gen.id_ + select_];
						//客の状態が0のとき
						if (guest.state_ == 0)
						{
							//イベントを実行する
							apdat_.ExecEvent(69,null,null);
						}
						//それ以外のとき
						else
						{
							//ｻﾌﾞﾌｫｰﾑ：客情報をプッシュする
							SubForm subForm = new SubForm(TYPE_GUEST_INFO_FROM_G);
							// The guest is found at 8 * gen.id_ + select_. For example, generation
							// id 2 and select_ 5 give guest_ index 21. Guests with state_ 0 start
							// event 69 instead of opening this form.
							subForm.guest_index = guest.id_;
							// The info form receives the guest's own id_, not the computed array
							// position.
							return Push(subForm);
						}
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：全客世代情報を閉じる
					formMan_.Pop();
				}
			}
			//サブフォーム：レイアウト決定 引数:option
			else if(type_ == TYPE_SETLAYOUT)
			{
				//フレーム加算
				frame_++;
				//左右でページを変更する
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					// page_ 0 to 2 choose one of the three layout lists in ary1, and page_ 3 is
					// the confirm position. Left wraps 0 back to 3.
					page_ = (page_ - 1 + 4) % 4;
				}
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// Right wraps 3 to 0. After the page moves, value1_ counts its last two digits
					// down to 0 once per frame. Up or down then sets it to page_ * 200 + 3, plus
					// 100 for down. Page 1 down gives 303, which becomes 300 three frames later.
					page_ = (page_ + 1) % 4;
				}
				//100で割った余りが0より大きいならば
				if(value1_ % 100 > 0)
				{
					//値1から1を引く
					value1_ --;
				}
				//もし表示している位置が3未満の場合
				if(page_ <= 2)
				{
					// レイアウト情報内の床or壁or入り口の情報のサイズを取得する
					int length = ((java.util.Vector)ary1.ElementAt(page_)).Size();
					
					//上が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
					{
						//表示している位置にあるレイアウトの選択位置を１つ前にする
						PlayerData.GetInstance().reform_index[page_] = (PlayerData.GetInstance().reform_index[page_] - 1 + length) % length;
						//出す画面を計算して入れる
						value1_ = page_ * 200 + 3;
					}
					//下が押されたとき
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
					{
						//表示している位置にあるレイアウトの選択位置を１つ後にする
						PlayerData.GetInstance().reform_index[page_] = (PlayerData.GetInstance().reform_index[page_] + 1) % length;
						//出す画面を計算して入れる
						value1_ = page_ * 200 + 100 + 3;
					}
				}
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ページが3未満のとき
					if(page_ < 3)
					{
						//決定の位置にする
						page_ = 3;
					}
					//それ以外のとき
					else
					{
						// 
						int totalCost = 0;
						//コストを合計する
						for(int i = 0; i < 3 ; i++)
						{
							//表示している位置にあるレイアウトリストを取得する
							Vector layout_vector = (Vector) ary1.ElementAt(i);
							//選択しているレイアウトを取得する
							data.Layout layout = (data.Layout) layout_vector.ElementAt(PlayerData.GetInstance().reform_index[i]);
							//コストを合計する
							totalCost += layout.cost_;
						}
						//トータルのコストがプレイヤーの資金よりも多い
						if(totalCost > apdat_.save_.lngs[0])
						{
							//「資金が足りません」
							Push(MakeDialog("資金が足りません"));
						}
						//それ以外のとき
						else
						{
							//店長指示情報を取得する
							ManagePlan manage = apdat_.mplan_[mplan_index];
							// true:変更なし, false:変更あり
							bool change = true;
							//対象の店情報を取得する
							Store store_ = PlayerData.GetInstance().now_store[manage.taskOpt_storeNumber_];
							//床(0) , 入り口(1) , 壁(2)の順番に処理をする
							for(int i = 0 ; i < 3 ; i++)
							{
								//レイアウトリストを取得する
								Vector layout_vector = (Vector) ary1.ElementAt(i);
								//選択しているレイアウトを取得する
								data.Layout layout = (data.Layout) layout_vector.ElementAt(PlayerData.GetInstance().reform_index[i]);
								//0で初期化しておく
								int suraRootIndex = 0;
								//もしiの値が0のとき　床の取得
								if(i == 0)
								{
									//値を店の情報から代入する
									suraRootIndex = store_.root_floor_;
								}
								//もしiの値が1のとき　入り口の取得
								else if(i == 1)
								{
									//値を店の情報から代入する
									suraRootIndex = store_.root_regi_;
								}
								//もしiの値が2のとき 壁の取得
								else if(i == 2)
								{
									//値を店の情報から代入する
									suraRootIndex = store_.root_wall_;
								}
									
								//店の値と、取得したレイアウトの値が違うとき
								if(suraRootIndex != layout.root_index_)
								{
									//変更する用の値をfalseにする
									change = false;
									// One differing part counts as a change, so the loop stops at
									// the first mismatch. If all three parts match the store's
									// current roots, nothing is paid and event 62 runs.
									break;
								}
							}
							//もしfalseのとき
							if(change == false)
							{
								//資金からコストを引く
								apdat_.SubMoney(totalCost, 3);
								//結果を０にする
								result_ = 0;
								//変数Dataを新しくする
								manage.acting_dataAry = new int[4];
								// acting_dataAry gets the three chosen layout ids in slots 0 to 2
								// and the store number in slot 3. The TYPE_REFORM branch reads it
								// back in that same order.
								for(int i = 0 ; i < 3 ; i++)
								{
									//レイアウトリストを取得する
									Vector layout_vector = (Vector) ary1.ElementAt(i);
									//選択しているレイアウトを取得する
									data.Layout layout = (data.Layout) layout_vector.ElementAt(PlayerData.GetInstance().reform_index[i]);
									//変数DataにレイアウトIDを代入する
									manage.acting_dataAry[i] = layout.id_;
								}
								//変数Dataの4番目に店番号を入れる
								manage.acting_dataAry[3] = manage.taskOpt_storeNumber_;
								//指定したフォーム（サブフォーム：レイアウトの決定）を閉じる
								formMan_.Pop();
							}
							else
							{
								//変更がないときのイベント
								apdat_.ExecEvent(62,null,null);
							}
						}
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//指定したフォーム（サブフォーム：レイアウトの決定）を閉じる
					formMan_.Pop();
				}
			}

			// サブフォーム：机受け取り 引数:なし
			else if(type_ == TYPE_GET_TABLE)
			{
				//最初のフレームかどうか
				if(frame_ == 0 )
				{
					//ジングルを流す
					apdat_.PlayJingle(10);
				}
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//フレームが合計した時間を超えているとき
					if(frame_ >= anime_getTable[anime_getTable.Length - 1])
					{
						//ｻﾌﾞﾌｫｰﾑ：机受け取りを閉じる
						formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						//フレームに合計した時間を入れる
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			// サブフォーム：客受け取り 引数:なし
			else if(type_ == TYPE_GET_GUEST)
			{
				//最初のフレームかどうか
				if(frame_ == 0 )
				{
					//ジングルを流す
					apdat_.PlayJingle(10);
				}
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//フレームが合計した時間を超えているとき
					if(frame_ >= anime_getTable[anime_getTable.Length - 1])
					{
						//ｻﾌﾞﾌｫｰﾑ：客受け取りを閉じる
						formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						//フレームに合計した時間を入れる
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			// サブフォーム：新メニュー受け取り 引数:なし
			else if(type_ == TYPE_GET_NEWMENU)
			{
				//最初のフレームかどうか
				if(frame_ == 0 )
				{
					//ジングルを流す
					apdat_.PlayJingle(10);
				}
				//フレーム加算
				frame_++;
				 //ボタンが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//フレームが合計した時間を越えているとき
					if(frame_ >= anime_getTable[anime_getTable.Length - 1])
					{
						//ｻﾌﾞﾌｫｰﾑ：新メニュー受け取りを閉じる
						formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						//フレームに合計した時間を入れる
						frame_ = anime_getTable[anime_getTable.Length - 1];
					}
				}
			}
			// サブフォーム：転職 引数:nil {雇われ人データId(転職の結果), 職業データID(判別用)}
			else if(type_ == TYPE_JOB_CHANGE)
			{
				//雇われ人のデータを取得する
				data.ClerkData clerk_data = apdat_.clerkData_[clerkData_index];
				//職情報を取得する
				data.Job job = apdat_.job_[job_index];

				//フレーム加算
				frame_++;
				//表示のタイミングになったら
				if(frame_ == anime_jobChange[1])
				{
					//向上する数値を入れる配列
					int[] upAbilities = new int[4];
					//転職後の表示数値を取得する
					int[] gainAbilities = clerk_data.GetDispValue(job);
					//表示する実力値を取得しておく
					int[] nowAbilities = clerk_data.disp_v_nonSkill;
					// upAbilities is the gain for each displayed ability. For example, a shown 40
					// that becomes 55 after the change gives 15.
					for(int i = 0 ; i < nowAbilities.Length ; i++)
					{
						//転職後の数値から、今表示している数値を引いて配列に入れる
						upAbilities[i] = gainAbilities[i] - nowAbilities[i];
						// Each ability's current, new and difference values go to Log.Info on this
						// one frame.
						bririlin.unity.util.Log.Info("■SubForm.java update2() i = " + i + ", now = " + nowAbilities[i] + ", next = " + gainAbilities[i] + ", up = " + upAbilities[i],null);
					}
					//上昇: 飛んでいく時間
					int up_move = 12;
					//上昇： フェードが変わる時間
					int up_time = anime_jobChange[4] - anime_jobChange[1] - up_move;
					//上昇: エフェクトの初速
					int v_start = (int) GameUtil.SetVStop( -5000f, up_move/2);
					//上昇: エフェクトの加速度
					int a = (int) GameUtil.SetAStop(-5000f, up_move/2);
					
					// One rising effect per ability, laid out in two columns. label_id is 99 for
					// even i and 197 for odd i. dest_y is 161 for i 0 and 1 and 181 for i 2 and 3.
					// Each effect starts 8 frames after the previous one, and its fade point moves
					// 8 frames earlier to match. SetJob runs only after the gains were computed
					// from the old values.
					int dest_y, label_id;
					//上昇： 実力値分ループをする
					for(int i = 0 ; i < nowAbilities.Length ; i++)
					{
						//ラベルのID
						label_id = 99 + (i%2) * 98;
						//表示位置y
						dest_y = 161 + (i/2) * 20;
						//上昇エフェクトを追加する
						apdat_.AddEffectMDevFinish(
								8 * i,//飛んでいくタイミング
								up_move,//飛んでいく時間
								 up_time - 8 * i,//フェードが変わるタイミング
								label_id,//ラベルのID
								dest_y * 1000,//移動先
								v_start,//初速
								a,//加速度
								dest_y * 1000,//指定位置
								upAbilities[i]//向上する実力値量
								);
					}
					//職業を設定する
					clerk_data.SetJob(job.id_);
				}
				//終了時間より少ない場合
				if(frame_ < anime_jobChange[4]) {return true;}
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//サブフォーム：転職を閉じる
					formMan_.Pop();
					
					//ホールならフラグ4、キッチンならフラグ2でスキル設定の有無を判定する
					bool skill_select 
						= (clerk_data.jobInfo_ == 1 ? 
								BitUtil.Check(clerk_data.job_.flag_, 4) 
								: 
								BitUtil.Check(clerk_data.job_.flag_, 2));

					//「スキル設定なし」
					if(!skill_select)
					{
						//イベントを実行する
						apdat_.ExecEvent(53 ,null,null);
					}
				}
			}
			//サブフォーム：スキル習得 引数:nil
			else if(type_ == TYPE_JOB_CHANGE_SETSKILL)
			{
				//雇われ人情報を取得する
				data.ClerkData clerk_data = apdat_.clerkData_[clerkData_index];
				
				//ダイアログがあるとき
				if(dialog_ != null)
				{
					//ダイアログが「はい」のとき
					if(dialog_.result_ == 0)
					{
						//ダイアログを閉じる
						dialog_ = null;
						
						//指定したフォーム（サブフォーム：スキル習得）を閉じる
						return formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						// A no answer keeps the skill slots open with the dialog dropped.
						dialog_ = null;
					}
				}
				
				//フレーム加算
				frame_++;
				//インデックスの総数
				int i_total = 3;
				//左で選択位置の場所を変更する
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
				{
					
					// Three skill slots wrap. select_ 0 gives (0 - 1 + 3) % 3 = 2.
					select_ = (select_ - 1 + i_total)%i_total;
				}
				//右で選択位置の場所を変更する
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
				{
					// select_ 2 gives (2 + 1) % 3 = 0.
					select_ = (select_ + 1)%i_total;
				}
				
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//選択位置が0で、習得スキルがあるとき
					if(select_ == 0 && clerk_data.job_.learn_skillId[0] != -1)
					{
						//イベントを実行する
						apdat_.ExecEvent(51,null,null);
					}
					//それ以外のとき
					else
					{
						//選んだスキルの位置を設定する
						PlayerData.GetInstance().clerk_skillSet_index = select_;
						//サブフォーム：スキル選択情報をプッシュする
						SubForm subForm = new SubForm(TYPE_CLERK_SKILL_SELECT);
						// The skill selection form works on the same clerk, and the chosen slot
						// travels separately through clerk_skillSet_index.
						subForm.clerkData_index = this.clerkData_index;
						// This form stays under the selection form and is updated again when it
						// closes.
						return Push(subForm);
					}
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ダイアログ[「ｽｷﾙ設定を終了して<br>よろしいですか」「はい」「いいえ」]を取得する
					dialog_ = MakeDialog("ｽｷﾙ設定を終了して<br>よろしいですか",BUTTONSTR_HAI_IIE);
					//サブフォーム：汎用ダイアログをプッシュする
					return Push(dialog_);
				}
			}

			// サブフォーム：転職長 引数:なし
			else if(type_ == TYPE_JOB_MASTER)
			{
				// Jingle 7 plays only on the first update, while frame_ is still 0 before the
				// increment below.
				if (frame_ == 0)
				{
					// Because the check comes before the increment, the jingle is not repeated on
					// later frames.
					apdat_.PlayJingle(7);
				}

				//フレーム加算
				frame_++;
				//雇われ人情報を取得する
				data.ClerkData clerk_data = apdat_.clerkData_[clerkData_index];
				
				//ダイアログがあるとき
				if(dialog_ != null)
				{
					//選択されたとき
					if(dialog_.result_ != -1 )
					{
						//サブフォーム：転職決定をインスタンス化する
						subForm_ = new SubForm(TYPE_CLERK_JOBSELECT);
						//サブフォーム：転職決定に雇われ人のIDを入れる
						subForm_.clerkData_index = clerk_data.id_;
						//サブフォームの値1をダイアログの結果にする
						subForm_.value1_ = dialog_.result_;
						//ダイアログを初期化する
						dialog_ = null;
						//「サブフォーム：転職決定」をプッシュする
						return Push(subForm_);
					}
					//それ以外のとき
					else
					{
						//ダイアログを初期化する
						dialog_ = null;
					}
				}
				
				//サブフォームがあるとき
				if(subForm_ != null)
				{
					//「サブフォーム：転職決定」で値が1になった場合(転職する)
					if(subForm_.result_ == 1)
					{
						//サブフォームを初期化する
						subForm_ = null;
						//ｻﾌﾞﾌｫｰﾑ：転職長を閉じる
						formMan_.Pop();
						// イベントを実行する
						SubForm subForm = apdat_.ExecEvent(176,clerk_data.name_,null);
						//イベントを起こさせた人の情報を入れる
						subForm.humanCharaIndex_ = clerk_data.id_ + 1000;
						
						// イベントを実行していない場合
						if(!apdat_.CheckAlreadyEvent(197))
						{
							// シェフマスターの判定をする
							bool decide = data.Job.Ch5ShefMaster(clerk_data);
							
							// 判定の結果がtrueの時
							if(decide)
							{
								// イベントを実行する
								apdat_.ExecEvent(197, null, null);
							}
						}
						// After a change the form is popped and event 176 starts with the clerk's
						// name. The form it returns gets humanCharaIndex_ set to the clerk id_
						// plus 1000. Event 197 is checked only if it has not run yet, and only
						// when Ch5ShefMaster returns true.
						return true;								
					}
					//それ以外のとき
					else
					{
						//サブフォームを初期化する
						subForm_ = null;
					}
				}
				//ページが0のとき
				if(page_ == 0)
				{
					//文字レイアウトのフレームを進める
					textLay_.Frame();
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//「文字レイアウトが全て表示されたかどうかの判定」
						if(textLay_.IsEnd())
						{
							//ページを２にする
							page_ = 2;
						}
						//それ以外のとき
						else
						{
							//「直ぐに全て表示する」
							textLay_.Flush();
						}
					}
				}
				//ページが1のとき
				else if(page_ == 1)
				{
					//文字レイアウトのフレームを進める
					textLay_.Frame();
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//「文字レイアウトが全て表示されたかどうかの判定」
						if(textLay_.IsEnd())
						{
							//ページを２にする
							page_ = 2;
						}
						//それ以外のとき
						else
						{
							//「直ぐに全て表示する」
							textLay_.Flush();
						}
					}
				}
				//ページが2のとき
				else if(page_ == 2)
				{
					//(左右で選択する位置の場所を変更する)
					if(canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						//選択する位置を0か1にする
						select_ = (select_ - 1 + 2)%2;
					}
					//(左右で選択する位置の場所を変更する)
					if(canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						//選択する位置を0か1にする
						select_ = (select_ + 1 )%2;
					}
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//選択する位置が0のとき
						if(select_ == 0)
						{
							// 店に配属されている時
							if(clerk_data.nowStoreIndex != -1)
							{
								//「言語が日本語かどうかの判定」
								if (Jp())
								{
									// ダイアログを作る　「どちらのタイプにしますか」「キッチン」「ホール」
									string message = "現在担当　";
									// type is passed as MakeDialog's third argument and follows
									// the clerk's current post. It is 1 when jobInfo_ is 1, where
									// the message says ホール, and 0 otherwise, where it says キッチン.
									// This matches the button order キッチン then ホール.
									int type = 0 ;
									// jobInfo_ 1 is the hall post throughout this form, and the
									// same test picks the skill flag in TYPE_JOB_CHANGE.
									if(clerk_data.jobInfo_ == 1)
									{
										// ホール担当の場合
										message += "ホール";
										// Index 1 of the buttons is ホール.
										type = 1 ;
									}
									else
									{
										// キッチン担当の場合
										message += "キッチン";
										// Index 0 of the buttons is キッチン.
										type = 0 ;
									}
									
									// The Japanese path builds the message text directly. The
									// other path translates each piece with LT and adds two
									// leading spaces.
									dialog_ = MakeDialog("どちらのタイプにしますか<br>"+message, "キッチン\tホール" ,type);
								}
								else
								{
									// ダイアログを作る　「どちらのタイプにしますか」「キッチン」「ホール」
									string message = LT("現在担当") + "　";
									// Same choice of type as the Japanese path, but each word goes
									// through LT.
									int type = 0 ;
									// The post test is repeated here so that each language path
									// sets type on its own.
									if(clerk_data.jobInfo_ == 1)
									{
										// ホール担当の場合
										message += LT("ホール");
										// Matches button index 1, as in the Japanese path.
										type = 1 ;
									}
									else
									{
										// キッチン担当の場合
										message += LT("キッチン");
										// Matches button index 0, as in the Japanese path.
										type = 0 ;
									}
									
									// The button text is passed untranslated here, the same string
									// as on the Japanese path.
									dialog_ = MakeDialog("  "+LT("どちらのタイプにしますか<br>") + message, "キッチン\tホール" , type);
								}
							}
							//それ以外のとき
							else
							{
								// ダイアログを作る　「どちらのタイプにしますか」「キッチン」「ホール」
								dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
							}
							//ダイアログをプッシュする
							return Push(dialog_);
						}
						else
						{
							// ｻﾌﾞﾌｫｰﾑ：転職長を閉じる
							formMan_.Pop();
							// イベントを実行する
							SubForm subForm = apdat_.ExecEvent(176,clerk_data.name_,null);
							//イベントを起こさせた人の情報を入れる
							subForm.humanCharaIndex_ = clerk_data.id_ + 1000;
							// イベントを実行していない場合
							if(!apdat_.CheckAlreadyEvent(197))
							{
								// シェフマスターの判定をする
								bool decide = data.Job.Ch5ShefMaster(clerk_data);
								// 判定の結果がtrueの時
								if(decide)
								{
									// イベントを実行する
									apdat_.ExecEvent(197, null, null);
								}
							}
							// Choosing select_ 1 skips the type dialog and ends the same way as a
							// completed change: pop, event 176 with the extra index, and the
							// once-only check for event 197.
							return true;								
						}
					}
				}
			}
			// サブフォーム：新メニュー開発情報
			else if(type_ == TYPE_NEW_DISH)
			{
				//フレーム加算
				frame_++;
				// clerkData_index must be a valid index into clerkData_, since it is read on every
				// frame before any input.
				data.ClerkData clerk_data = apdat_.clerkData_[clerkData_index];
				
				// サブフォームがあるとき
				if (subForm_ != null)
				{
					//サブフォームの値が1のとき
					if (subForm_.result_ == 1)
					{
						//サブフォームを初期化する
						subForm_ = null;
						//ｻﾌﾞﾌｫｰﾑ：新メニュー開発情報を閉じる
						return formMan_.Pop();
					}
					//それ以外のとき
					else
					{
						//サブフォームを初期化する
						subForm_ = null;
					}
				}
				
				//ページが0のとき
				if(page_ == 0)
				{
					// 文章レイアウトのフレームを進める
					textLay_.Frame();
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//「文章レイアウトが全て表示されたかどうかの判定」
						if(textLay_.IsEnd())
						{
							//ページを1にする
							this.page_ = 1;
							// frame_ restarts at 0 so that the next page's drawing counts from its
							// own start.
							this.frame_ = 0;
							//開発したメニューと食材から、レシピを求める
							data.Recipe recipe = data.Recipe.GetNewRecipe( PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1] );
							//「メニュー開発に成功した テキスト情報」
							string str = LT("<po=cm>なんと新しく<br><co=0064FF>「<0>」</co><br>の開発を成功しました!",apdat_.menu_[recipe.new_menu_].name_);
							// The recipe comes from the menu and two foods stored on PlayerData,
							// and its new_menu_ names the dish in the message. Unlike the leader
							// instruction text, this layout is not flushed, so it types out
							// through the Frame calls.
							textLay_ = new TextLayout();
							//文字レイアウトの大きさを初期化する
							textLay_.SetSize(192 ,106);
							//文字レイアウトの速度を設定する
							textLay_.SetSpeed(2000);
							//文字レイアウトの色を窓の黒色にする
							textLay_.SetColor(SC_WINDOW_BLACK);
							//文字レイアウトの行間を４にする
							textLay_.SetLineSpace(4);
							//文字レイアウトのテキストを設定する
							textLay_.SetText(str);
						}
						//それ以外のとき
						else
						{
							//「直ぐに全て表示する」
							textLay_.Flush();
						}
					}
				}
				//ページが1のとき
				else if(page_ == 1)
				{
					// 文章レイアウトのフレームを進める
					textLay_.Frame();
					 //[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//「文章レイアウトが全て表示されたかどうかの判定」
						if(textLay_.IsEnd())
						{
							//ページを2にする
							this.page_ = 2;
							// The third page is reset to frame 0 and built the same way, naming
							// the clerk stored in menuDev_selectClerk.
							this.frame_ = 0;
							// 開発した従業員の名前を入れたテキストを取得する
							string str = LT("<po=cm>新料理の発見に<0>さんも<br>ご満悦の様です。",data.PlayerData.menuDev_selectClerk.name_);
							//文字レイアウトをインスタンス化する
							textLay_ = new TextLayout();
							//文字レイアウトの大きさを初期化する
							textLay_.SetSize(192 ,106);
							//文字レイアウトの速度を設定する
							textLay_.SetSpeed(2000);
							//文字レイアウトの色を窓の黒色にする
							textLay_.SetColor(SC_WINDOW_BLACK);
							//文字レイアウトの行間を４にする
							textLay_.SetLineSpace(4);
							//文字レイアウトのテキストを設定する
							textLay_.SetText(str);
						}
						//それ以外のとき
						else
						{
							//「直ぐに全て表示する」
							textLay_.Flush();
						}
					}
				}
				//ページが2のとき
				else if(page_ == 2)
				{
					// 文章レイアウトのフレームを進める
					textLay_.Frame();
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//「文章レイアウトが全て表示されたかどうかの判定」
						if(textLay_.IsEnd())
						{
							//ｻﾌﾞﾌｫｰﾑ：新メニュー開発情報を閉じる
							return formMan_.Pop();
						}
						else
						{
							//「直ぐに全て表示する」
							textLay_.Flush();
						}
					}
				}
			}
			//新メニュー開発情報
			else if(type_ == TYPE_NEW_DISH_INFO)
			{
				//開発したレシピを取得する
				data.Recipe recipe = data.Recipe.GetNewRecipe( PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1] );
				//メニューデータを取得する
				data.Menu menu2 = apdat_.menu_[recipe.new_menu_];
				//フレーム加算
				frame_++;
				//上が押されたとき
				if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
				{
					//ページが1のとき
					if(page_ == 1)
					{
						//ページをゼロにする
						page_ = 0;
					}
				}
				//下が押されたとき
				if(canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
				{
					//ページが0のとき
					if(page_ == 0)
					{
						//フレームを０にしておく
						frame2_ = 0;
						//ページを1にする
						page_ = 1;
						//グラフの表示パラメータを計算する
						PlayerData.GetInstance().SetMDevGraphParam(menu2, menu2);
					}
				}
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//開発の状態を変更する
					data.PlayerData.ChangeStudyState(0);
					//フォームマネージャーからポップする
					formMan_.Pop();
				}
			}
			// サブフォーム：雇われ人リスト情報
			else if(type_ == TYPE_CLERK_LIST)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑ：雇われ人リスト情報を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：雇われ人リスト情報を閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：店改築 引数:なし
			else if(type_ == TYPE_REFORM)
			{
				//フレーム加算
				frame_++;
				//フォームマネージャーの全フォームを描写する
				formMan_.DrawAllForms();
				//フェードとウェイトが終わったとき
				if(frame_ == FADE_TIME_V + FADE_TIME_WAIT)
				{
					//店長指示情報を取得する
					data.ManagePlan m_plan = apdat_.mplan_[mplan_index];
					//引数が空ではないとき
					if (m_plan.acting_dataAry != null)
					{
						//改築した店情報を代入する
						data.Store store_reform = PlayerData.GetInstance().now_store[m_plan.acting_dataAry[3]];
						//改築した店情報があるとき
						if (store_reform != null)
						{
							//変数に床、入り口、壁のレイアウト情報を代入する
							data.Layout L1 = apdat_.layout_[m_plan.acting_dataAry[0]];
							// Slots 0 to 2 of acting_dataAry are layout ids and slot 3 is the
							// store number, as written by the TYPE_SETLAYOUT confirm. Their
							// root_index_ values become the store's floor, regi and wall roots.
							data.Layout L2 = apdat_.layout_[m_plan.acting_dataAry[1]];
							// Slot 2 holds the wall layout and slot 1 the entrance layout, in the
							// order the layout loop wrote them.
							data.Layout L3 = apdat_.layout_[m_plan.acting_dataAry[2]];
							//店情報にレイアウト情報を代入する
							store_reform.root_floor_ = L1.root_index_;
							// The store is changed only on the frame after the fade and wait. The
							// form pops FADE_TIME_V frames later.
							store_reform.root_regi_ = L2.root_index_;
							// The game view is redrawn after this through SetAllDraw, so the new
							// roots show on the next draw.
							store_reform.root_wall_ = L3.root_index_;
						}
						//ゲームを全描写する
						apdat_.frmGame_.SetAllDraw();
					}
				}
				//フェードが終わったとき
				else if(frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
				{
					//ｻﾌﾞﾌｫｰﾑ：店改築を閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：店開店 引数:開設する店のID
			else if(type_ == TYPE_STORE_NEWOPEN)
			{
				//フレーム加算
				frame_++;
				//フォームマネージャーの全フォームを描写する
				formMan_.DrawAllForms();
				//フレームがフェードフレームと等しい時
				if(frame_ == FADE_TIME_V)
				{
					//店長指示情報を取得する
					data.ManagePlan mplan = apdat_.mplan_[mplan_index];
					//1で初期化しておく
					int mp_id = 1 ;
					//店番号2が空いているとき
					if(PlayerData.GetInstance().now_store[2] == null)
					{
						// Slot 1 is the default. Slot 2 replaces it when slot 2 is empty, and slot
						// 1 wins again when slot 1 is empty, so slot 1 is preferred. For example,
						// slot 1 filled and slot 2 empty gives 2.
						mp_id = 2 ;
					}
					//店番号1が空いているとき
					if(PlayerData.GetInstance().now_store[1] == null)
					{
						// Checked after slot 2, so an empty slot 1 overrides any choice of slot 2.
						mp_id = 1 ;
					}

					//ログを出力する
					if(Config.PRINT)
					{
						// Logged only when Config.PRINT is set.
						bririlin.unity.util.Log.Info("■SubForm.java update2() nowStore_index = " + mp_id
								+ ", m_plan.acting_dataAry[0] = "  + mplan.acting_dataAry[0], null);
					}
					//店の従業員がいるとき
					if(apdat_.hm.clerks_s[mp_id].Size() > 0)
					{
						//店の従業員を初期化する
						apdat_.hm.clerks_s[mp_id].RemoveAllElements();
					}
					//新しい店を追加する
					PlayerData.GetInstance().AddNewStore(mp_id , mplan.acting_dataAry[0] , apdat_.store_[mplan.acting_dataAry[0]].extend_num );
					//マップを変更する
					apdat_.ChangeMap(mp_id);
					//カメラの移動を更新する
					apdat_.camera.Update_move();
					//プレイヤーの情報を元にしてテーブルに代入する
					PlayerData.GetInstance().SetTable(apdat_.GetMaps()[mp_id]);
					//客の出現データを設定する
					PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
					// 店のパラメータを更新する
					PlayerData.GetInstance().RefreshStoreParam();
				}
				//フレームがフェードフレームよりも大きく、ウェイトフレームよりも小さいとき
				else if(frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{
					//フレームがフェードフレームプラス1の値の時,
					if(frame_ == FADE_TIME_V + 1)
					{
						//ゲームを全描画する
						apdat_.frmGame_.SetAllDraw();
					}
				}
				//演出が終わったとき
				else if(frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
				{
					//ｻﾌﾞﾌｫｰﾑ：店開店を閉じる
					formMan_.Pop();
					//イベントを実行する
					apdat_.ExecEvent(37, null, null);
					// ｻﾌﾞﾌｫｰﾑ：メニュー設定をプッシュする
					apdat_.Push(new SubForm(TYPE_MENU_SET,1));
					// イベントを実行する
					apdat_.ExecEvent(36,null,null);
					// ｻﾌﾞﾌｫｰﾑ：雇われ人管理をプッシュする
					apdat_.Push(new SubForm(TYPE_CLERK_MANAGER,1));
					// イベントを実行する
					apdat_.ExecEvent(35,null,null);
				}
			}
			// サブフォーム：店移動 引数:nil
			else if(type_ == TYPE_STORE_MOVE)
			{
				//フレーム加算
				frame_++;
				//フォームマネージャーの全フォームを描写する
				formMan_.DrawAllForms();
				//フレームがフェードフレームと同じとき
				if(frame_ == FADE_TIME_V)
				{
					//店長指示情報を取得する
					data.ManagePlan mplan = apdat_.mplan_[mplan_index];
					//対象の店番号を取得する
					int mp_id = mplan.taskOpt_storeNumber_ ;
					//ログを出力する
					bririlin.unity.util.Log.Info("■SubForm.java update2() 引越しの実行 nowStore_index(m_plan.taskOpt_storeNumber_) = " + mp_id
							+ ", m_plan.acting_dataAry[0] = "  + mplan.acting_dataAry[0], null);
					//店を移動する
					PlayerData.GetInstance().MoveStore(mp_id , mplan.acting_dataAry[0] );
					//マップを変更する
					apdat_.ChangeMap(mp_id);
					//カメラの移動を更新する
					apdat_.camera.Update_move();
					//プレイヤーの情報を元にしてテーブルに代入する
					PlayerData.GetInstance().SetTable(apdat_.GetMaps()[mp_id]);
					//客の出現データを設定する
					PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
					// 店のパラメータを更新する
					PlayerData.GetInstance().RefreshStoreParam();
				}
				//フレームがフェードフレームよりも大きく、ウェイトフレームよりも小さいとき
				else if(frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{
					//フレームがフェードフレームプラス1の値の時,
					if(frame_ == FADE_TIME_V + 1)
					{
						//ゲームを全描画する
						apdat_.frmGame_.SetAllDraw();
					}
				}
				//演出が終わったとき
				else if(frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
				{
					//ｻﾌﾞﾌｫｰﾑ：店移動を閉じる
					formMan_.Pop();
					//イベントを実行する
					apdat_.ExecEvent(44, null, null);
					// ｻﾌﾞﾌｫｰﾑ：メニュー設定をプッシュする
					apdat_.Push(new SubForm(TYPE_MENU_SET,1));
					// イベントを実行する
					apdat_.ExecEvent(36,null,null);
					// ｻﾌﾞﾌｫｰﾑ：雇われ人管理をプッシュする
					apdat_.Push(new SubForm(TYPE_CLERK_MANAGER,1));
					// イベントを実行する
					apdat_.ExecEvent(43 ,null,null);
				}
			}
			// サブフォーム：店舗拡張 引数:なし
			else if(type_ == TYPE_STORE_EXTEND)
			{
				//フレーム加算
				frame_++;
				//フォームマネージャーの全フォームを描写する
				formMan_.DrawAllForms();
				//フレームがフェードフレームと同じとき
				if(frame_ == FADE_TIME_V)
				{
					//店長指示情報を取得する
					data.ManagePlan mplan = apdat_.mplan_[mplan_index];
					//対象の店番号を取得する
					int mp_id = mplan.taskOpt_storeNumber_ ;
					//店舗拡張処理
					PlayerData.GetInstance().ExtendStore(mp_id);
					//マップを変更する
					apdat_.ChangeMap(mp_id);
					//カメラの移動を更新する
					apdat_.camera.Update_move();
					//プレイヤーの情報を元にしてテーブルに代入する
					PlayerData.GetInstance().SetTable(apdat_.GetMaps()[mp_id]);
					//客の出現データを設定する
					PlayerData.GetInstance().SetHumanAppearData(apdat_.GetNowStoreIndex());
					//店のパラメータを更新する
					PlayerData.GetInstance().RefreshStoreParam();
				}
				//フレームがフェードフレームよりも大きく、ウェイトフレームよりも小さいとき
				else if(frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
				{
					//フレームがフェードフレームプラス1の値の時,
					if(frame_ == FADE_TIME_V + 1)
					{
						//ゲームを全描画する
						apdat_.frmGame_.SetAllDraw();
					}
				}
				//演出が終わったとき
				else if(frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
				{
					//ｻﾌﾞﾌｫｰﾑ：店舗拡張を閉じる
					formMan_.Pop();
					//イベントを実行する
					apdat_.ExecEvent(83, null, null);
				}
			}
			// サブフォーム：メダル紹介 引数:対象のメダル番号
			else if(type_ == TYPE_MEDAL_INFO)
			{
				//フレーム加算
				frame_++;
				//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
				if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
					|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					//ｻﾌﾞﾌｫｰﾑ：メダル紹介を閉じる
					formMan_.Pop();
				}
				//ソフトラベル[戻る]が押されたとき
				else if (apdat_.IsPushSoftLabel(2))
				{
					//ｻﾌﾞﾌｫｰﾑ：メダル紹介を閉じる
					formMan_.Pop();
				}
			}
			// サブフォーム：メダルゲット演出
			else if(type_ == TYPE_MEDAL_GET)
			{
				//フレーム加算
				frame_++;
				//フレームが3より大きい時
				if(frame_ > 3)
				{
					//[Z]キー、[デバッグCMD][D押下]のいずれかが押されたとき
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) 
						|| (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
					{
						//ｻﾌﾞﾌｫｰﾑ：メダルゲット演出を閉じる
						formMan_.Pop();
					}
					//ソフトラベル[戻る]が押されたとき
					else if (apdat_.IsPushSoftLabel(2))
					{
						//ｻﾌﾞﾌｫｰﾑ：メダルゲット演出を閉じる
						formMan_.Pop();
					}
				}
			}
			else if(type_ == TYPE_CLERK_JOBOFFER)// サブフォーム：転職依頼 引数:index
			{
				// 処理をしない
				
			}
			//それ以外の操作のとき
			else
			{
				//Update3を実行する
				Update3();
			}
			
			// Every branch that does not return early, including Update3's fallthrough, ends here
			// with true.
			return true;
		}

		/// <summary>
		/// Per-frame update of the types that Update and Update2 leave; the other parts add their
		/// types' cases. Its result is not read.
		/// </summary>
		private bool Update3()
		{
			// Each case returns the Push or Pop result when it opens or closes a form. The
			// explanation cases return false when DispEnExplain reports true. Any other path
			// breaks to the final return true.
			switch (type_)
			{
				// サブフォーム：エンディング　クリアの記録を付けてクリアポイント発表へ
				case TYPE_ENDING:
					// Slot 9 of the system save is set to 1 before the form changes. Pop runs
					// first so that the clear-point form takes this form's place.
					apdat_.sysSave_.ints[9] = 1;
					// The Pop result is not used. The Push result below is what this case returns.
					Pop();
					// The clear-point form is a new SubForm pushed straight after this one is
					// removed.
					return Push(new SubForm(TYPE_CLEARPOINT));
				// サブフォーム：新規開店　店の名前、最初のメニュー、ゲーム開始
				case TYPE_NEWGAME:
					// Three rows. Up adds 2 modulo 3, which is one step back: select_ 0 gives 2.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						// For example, select_ 1 gives (1 + 2) % 3 = 0.
						select_ = (select_ + 2) % 3;
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// Down is one step forward: select_ 2 gives 0.
						select_ = (select_ + 1) % 3;
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						// Four starting menus. Adding 3 modulo 4 is one step back: 0 gives 3.
						p_data.initMenuSelect_ = (p_data.initMenuSelect_ + 3) % 4;
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						// Forward: 3 gives 0.
						p_data.initMenuSelect_ = (p_data.initMenuSelect_ + 1) % 4;
					}
					else if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT))
					{
						// Decide acts only on row 0, the name keyboard, and row 2, game start. Row
						// 1 is changed only with left and right.
						if (select_ == 0)
						{
							//店の名前をキーボードで入力
							keyboard_ = new KeyboardForm(apdat_.frmTitle_.newGameName_, OnFinishMethod_SetNewGameName);
							// The keyboard starts from newGameName_, and
							// OnFinishMethod_SetNewGameName is handed in for when input finishes.
							return Push(keyboard_);
						}
						else if (select_ == 2)
						{
							//ゲーム開始
							p_data.NewGame(apdat_.frmTitle_.newGameName_);
							// The game starts with the name kept on the title form, and then the
							// game form becomes current with true as the second argument.
							return formMan_.ChangeCurrentForm(apdat_.frmGame_, true);
						}
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						// Back closes the new-game form without starting a game.
						return Pop();
					}
					// No key pressed leaves the form as it is.
					break;
				// サブフォーム：新規レシピ
				case TYPE_RECIPE_GET:
					// frame_ only counts up for this form. Decide closes it with no wait.
					frame_++;
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE))
					{
						// Decide closes the form on any frame.
						return Pop();
					}
					// Other frames keep the form open.
					break;
				// サブフォーム：レシピ辞典 見たレシピは新規マークを消す
				case TYPE_RECIPE_DICTIONARY:
				{
					// frame_ counts frames for this form only.
					frame_++;
					// The list size is read each frame for the wrap below.
					int max = ary1.Size();
					// The recipe under the cursor is read before the cursor moves. Left or right
					// therefore clears the new mark of the recipe being left, not the one arrived
					// at.
					data.Recipe recipe = (data.Recipe)ary1.ElementAt(p_data.subWindow_recipeSelect_);
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						// Leaving a recipe to the left marks it as seen.
						recipe.new_ = false;
						// Wraps left: with 10 recipes, index 0 gives 9.
						p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ - 1 + max) % max;
					}
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						// Leaving a recipe to the right marks it as seen.
						recipe.new_ = false;
						// Wraps right: with 10 recipes, index 9 gives 0.
						p_data.subWindow_recipeSelect_ = (p_data.subWindow_recipeSelect_ + 1) % max;
					}
					// When DispEnExplain returns true, the frame ends with false before the back
					// label is checked.
					if (DispEnExplain(apdat_.menu_[recipe.new_menu_], null))
					{
						// The back label is not checked on this frame.
						return false;
					}
					// Back is checked only when DispEnExplain returned false.
					if (apdat_.IsPushSoftLabel(2))
					{
						// Closing also marks the recipe shown last as seen.
						recipe.new_ = false;
						// The Pop result is returned.
						return Pop();
					}
					break;
				}
				// サブフォーム：メニューの提供 決定で最後まで、最後なら閉じる
				case TYPE_MENUPROVIDE_MAIN:
					// frame_ drives the animation, which ends at the last value of
					// anime_menuProvide.
					frame_++;
					// The first decide jumps the animation to its end. A second decide, or one
					// made after the animation ends, closes the form.
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE))
					{
						// Closes only once frame_ has reached the last value of the array.
						if (frame_ >= anime_menuProvide[anime_menuProvide.Length - 1])
						{
							// Closing returns the Pop result.
							return Pop();
						}
						// Skips to the end of the animation instead of closing.
						frame_ = anime_menuProvide[anime_menuProvide.Length - 1];
					}
					// Nothing else is read on this form.
					break;
				// サブフォーム：説明
				case TYPE_MENU_EXPLAIN:
				// Both explanation types close on decide or back and keep no state.
				case TYPE_FOOD_EXPLAIN:
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) || apdat_.IsPushSoftLabel(2))
					{
						// The Pop result is returned.
						return Pop();
					}
					// Otherwise the form stays.
					break;
				// サブフォーム：店員一覧 左右で項目、上下で店員、決定でその店員の情報
				case TYPE_CLERK_ALL:
				{
					// frame_ counts frames for this form.
					frame_++;
					// Four pages of clerk data.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						// Adding 3 modulo 4 steps back: page 0 gives 3.
						page_ = (page_ + 3) % 4;
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						// Forward: page 3 gives 0.
						page_ = (page_ + 1) % 4;
					}
					// clerks holds boxed clerk ids, and its size bounds the row selection.
					int size = p_data.clerks.Size();
					// Rows wrap over the clerk count.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						// With 5 clerks, select_ 0 gives 4.
						select_ = (select_ - 1 + size) % size;
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// With 5 clerks, select_ 4 gives 0.
						select_ = (select_ + 1) % size;
					}
					//8行のスクロール
					if (scrollValue_ > select_)
					{
						// Scrolls up just far enough to show the selected row.
						scrollValue_ = select_;
					}
					// Eight rows are visible. select_ 10 with scrollValue_ 0 moves scrollValue_ to
					// 10 - 8 + 1 = 3.
					if (scrollValue_ + 8 <= select_)
					{
						// Scrolls down just far enough that the selected row is the last one
						// shown.
						scrollValue_ = select_ - 8 + 1;
					}
					// Decide opens the selected clerk.
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE))
					{
						// The info form for the selected clerk is a new SubForm.
						SubForm sf = new SubForm(TYPE_CLERK_INFO_FROM_ALL);
						// The boxed id at the cursor becomes clerkData_index of the info form.
						sf.clerkData_index = ((JInteger)p_data.clerks.ElementAt(select_)).IntValue();
						// This list stays under the info form.
						return Push(sf);
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						// Back closes the list.
						return Pop();
					}
					// Other frames keep the list open.
					break;
				}
				// サブフォーム：月報、店舗評価、店舗の人気 決定か戻るで閉じる
				case TYPE_STORE_REPORT:
				// These three report types share one close rule.
				case TYPE_GUEST_STOREEVA:
				// They close on decide or back.
				case TYPE_STORE_POPULAR:
					// frame_ counts frames for these forms.
					frame_++;
					if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE) || apdat_.IsPushSoftLabel(2))
					{
						// The Pop result is returned.
						return Pop();
					}
					// Otherwise the form stays.
					break;
				// サブフォーム：店舗情報 左右でページ(0 全店舗、1～ 店)、上下と決定で項目。店の収支グラフで決定はその店へ
				case TYPE_STORE_INFO_TOP:
				{
					// frame_ counts frames for this form.
					frame_++;
					// Page 0 is the all-store summary, and pages 1 to nowStoreNum are the stores.
					// nowStoreNum 3 gives 4 pages.
					int pageMax = p_data.nowStoreNum + 1;
					// Kept to detect a page change on this frame.
					int oldPage = page_;
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_L))
					{
						// Wraps back: with 4 pages, page 0 gives 3.
						page_ = (page_ - 1 + pageMax) % pageMax;
					}
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_R))
					{
						// Wraps forward: with 4 pages, page 3 gives 0.
						page_ = (page_ + 1) % pageMax;
					}
					// Page 0 has four items, and each store page has two.
					int max = page_ == 0 ? 4 : 2;
					// Work is needed only when the page changed.
					if (oldPage != page_)
					{
						// select_ is limited with ClampMax against the new page's last item, so
						// moving from item 3 on page 0 to a store page passes 1 as the limit.
						select_ = AppData.ClampMax(select_, max - 1);
						// A store page refreshes the popularity evaluation of store page_ - 1.
						if (page_ != 0) Store.SetPopularEvaFromSubForm(page_ - 1);
					}
					// Rows wrap over the current page's item count.
					if (canvas_.CheckKeyRepeat(GameKeyState.BIT_U))
					{
						// With 4 items, select_ 0 gives 3.
						select_ = (select_ - 1 + max) % max;
					}
					else if (canvas_.CheckKeyRepeat(GameKeyState.BIT_D))
					{
						// With 4 items, select_ 3 gives 0.
						select_ = (select_ + 1) % max;
					}
					else if (canvas_.CheckKeyPulse(TouchManager.KEY_DECIDE))
					{
						//「タッチで<0>号店へ移動」
						if (page_ != 0 && select_ == 1)
						{
							// Item 1 on a store page moves to that store's map, page_ - 1, then
							// redraws and returns to the game form.
							apdat_.ChangeMap(page_ - 1);
							// The game view is redrawn for the new map before the form switches.
							apdat_.frmGame_.SetAllDraw();
							// ChangeCurrentForm gets false as its second argument here, unlike the
							// true passed when a new game starts.
							return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
						}
						// Any other decide steps to the next item, as down would.
						select_ = (select_ + 1) % max;
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						// Back closes the form.
						return Pop();
					}
					// Other frames keep the form open.
					break;
				}
				// サブフォーム：パンプキン商会　選んだ食材を1つ買う
				case TYPE_PUMPKIN:
				{
					// pumpkin_sellItem holds int arrays whose element 0 is a food index. Its size
					// bounds the selection.
					int size = p_data.pumpkin_sellItem.Size();
					// Up and down are both checked, so two keys in one frame both apply.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						// With 6 items, select_ 0 gives 5.
						select_ = (select_ - 1 + size) % size;
					}
					// Down wraps forward.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// With 6 items, select_ 5 gives 0.
						select_ = (select_ + 1) % size;
					}
					// Six rows are visible.
					int max = 6;
					// Scrolls up just far enough to show the selection.
					if (scrollValue_ > select_)
					{
						// The selected row becomes the first one shown.
						scrollValue_ = select_;
					}
					// select_ 7 with scrollValue_ 0 moves scrollValue_ to 7 - 6 + 1 = 2.
					if (scrollValue_ + max <= select_)
					{
						// The selected row becomes the last one shown.
						scrollValue_ = select_ - max + 1;
					}
					// Element 0 of the entry is the index into food_ used for the explanation.
					int[] item = (int[])p_data.pumpkin_sellItem.ElementAt(select_);
					// When DispEnExplain returns true, the frame ends with false before buying or
					// back is checked.
					if (DispEnExplain(null, apdat_.food_[item[0]]))
					{
						// Buying and back are not checked on this frame.
						return false;
					}
					// Buying uses the select key, not KEY_DECIDE.
					if (canvas_.CheckKeyPulse(Canvas.KEY_SELECT))
					{
						//品切れなら何もしない
						if (p_data.BuyPumpkin(select_) == 2)
						{
							// A result of 2 from BuyPumpkin shows the funds dialog. Other results
							// leave the form open with no dialog.
							return Push(MakeDialog("資金が足りません"));
						}
					}
					else if (apdat_.IsPushSoftLabel(2))
					{
						// Back closes the shop.
						return Pop();
					}
					// Other frames keep the shop open.
					break;
				}
				// Types not listed in this switch do nothing here.
				default:
					// Nothing happens for them in this call.
					break;
			}
			// Reached after any case that breaks.
			return true;
		}
	}
}
