/*
 * Sets up a sub-window according to its type_. It first chooses the soft key labels, then runs one
 * branch per window type. Each branch builds that window's menu items, lists (ary1, ary2,
 * Menu.subwin_disp), text layouts and starting cursor and scroll positions, reading and writing
 * static state in PlayerData and Menu along the way. Types without a branch in Init's chain go to
 * Init2, a switch. Some branches close the window with formMan_.Pop() or Pop(), run a follow-up
 * event and return early when there is nothing to show; otherwise Init returns true or the result
 * of Pop, Push or Init2.
 */
using System;
using UnityEngine;
using bririlin;
using main;
using data;

#pragma warning disable 162

using UIText = bririlin.unity.ui;
using UIGraphics = bririlin.unity.ui.Graphics;
using BitUtil = bririlin.unity.util.BitUtil;

namespace form {

	public partial class SubForm : MyFormBase
	{
		public override bool Init()
		{
			err_method = "init()";
			base.Init();
			
			// p_data is cached here because most branches below read or change player state
			// through it.
			p_data = PlayerData.GetInstance();
			
			canvas_.DecideKeyState();
			
			// jingle_ starts at -1 and frame_ at 0 on every Init, whatever an earlier run left in
			// them.
			jingle_ = -1;
			
			frame_ = 0;
						
			// type_ picks a row of softLabels_, so it must be within that table. The first two
			// entries of the row are indices into AppData.softLabels_, and the last two labels are
			// passed as null.
			int labelId = softLabels_[type_][0];
			int labelId2 = softLabels_[type_][1];
			// Each window type has its own pair of soft key labels.
			SetSoftLabel(AppData.softLabels_[labelId], AppData.softLabels_[labelId2], null, null);


            if (type_ == TYPE_MAIN_MENU) {
				//第一店
				menus_ = null;
				// menus_ is cleared just above, so the items are added in this order: 0, 1, the
				// optional 2, then 3, 4 and 5. Every item is added with 1 as its second argument.
				AddMenu(0, 1);
				AddMenu(1, 1);
				
				// Menu item 2 appears only after event 125, or with the debug menu flag.
				if(apdat_.CheckAlreadyEvent(125) || PlayerData.DEBUG_MENU_OPEN){
					AddMenu(2,1);
				} 
				
				AddMenu(3, 1);
				AddMenu(4, 1);
				AddMenu(5, 1);
			} else if (type_ == TYPE_MENU_MENU) {
				// Menu item 6 appears only after event 198, or with the debug menu flag.
				if (apdat_.CheckAlreadyEvent(198) || PlayerData.DEBUG_MENU_OPEN) {
					AddMenu(6, 1);
				}
				AddMenu(7, 1);
			
			} else if (type_ == TYPE_JIUSI_MANAGE) {
				AddMenu(23, 1);
				AddMenu(24, 1);
				
			} else if (type_ == TYPE_INFO_MENU) {
				AddMenu(8, 1);
				AddMenu(9, 1);
				AddMenu(10, 1);
				AddMenu(11, 1);
				AddMenu(12, 1);
				
			} else if (type_ == TYPE_SYSTEM_MENU) {
				AddMenu(13, 1);
				AddMenu(14, 1);
				AddMenu(15, 1);
				AddMenu(16, 1);
				AddMenu(17, 1);

			} else if (type_ == TYPE_MANUAL) {
				textLay_ = new UIText.TextLayout(false, true);

                // The layout depends on MyFormBase.Jp(). When it is true the text box is 146 by
                // 124 with line space 6. Otherwise it is 186 by 124 with line space 8 and font
                // size 10.
                if (MyFormBase.Jp())
                {
                    textLay_.SetSize(146, 124);
                    textLay_.SetLineSpace(6);
                }
                else {
                    textLay_.SetSize(186f, 124f);
                    textLay_.SetLineSpace(8);
                    textLay_.SetFontSize(10);
                }
				
				textLay_.SetColor(UIGraphics.GetColorOfRGB(30, 30, 30));
				
				// page_ indexes manualTexts_ directly, so it must hold a valid page number before
				// Init runs.
				textLay_.SetText(apdat_.manualTexts_[page_]);
				textLay_.Flush();
				
				p_data.Init_manual();
				
			} else if (type_ == TYPE_SAVE) {
				//レコード消去
				InitDialog("ゲームセーブ中", string.Empty);
				
			} else if (type_ == TYPE_GUEST_INFO || type_ == TYPE_GUEST_INFO_FROM_G) {
			
			} else if (type_ == TYPE_NEWS) {

			
			} else if (type_ == TYPE_CLEARPOINT) {
				apdat_.PlayBgm(0);
				// clearPoint_highScore keeps the value GetHighScore returns before
				// p_data.SetClearPoint() is called.
				clearPoint_highScore = apdat_.GetHighScore();
				p_data.SetClearPoint();
				
			} else if (type_ == TYPE_EVENT) {
				p_data.Init_miniChara();
				
			} else if (type_ == TYPE_CONFIG) {
				// The config window starts value1_ from slot 12 of the saved ints.
				value1_ = apdat_.save_.ints[12];
				
			} else if (type_ == TYPE_SAVE_MENU) {
				AddMenu(19, 1);
				AddMenu(20, 1);
				AddMenu(21, 1);
				
			} else if (type_ == TYPE_DIALOG_SYSTEM) {
				// The caller sets value1_ before Init, and it is copied here as the message index.
				systemMsg_index = value1_;
				
			} else if (type_ == TYPE_TEST_BUILD) {
				// ary1 holds one boxed index per furniture set, in array order; three sets give 0,
				// 1 and 2.
				ary1  = new java.util.Vector();
				for (int i=0; i<apdat_.furnitureSet_.Length; i++) {
					ary1.AddElement(new java.lang.JInteger(i));
				}
				
			} else if (type_ == TYPE_MAPCHANGE) {
				// The map change window opens on the page of the current store.
				page_ = apdat_.GetNowStoreIndex();
				
			} else if (type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == TYPE_CLERK_SELECT || type_ == TYPE_CLERK_JOBOFFER) {
				if (type_ == TYPE_CLERK_JOBOFFER) {
					// mplan_index selects the plan whose result fills the job offer list.
					ManagePlan mplan = apdat_.mplan_[mplan_index];
					//結果を取得する
					ary2  = new java.util.Vector();
					
					// Task 8 names one clerk in taskOpt_obj_. That clerk becomes the only entry,
					// and event 38 gets the clerk's name.
					if(mplan.task_ == 8){
						ClerkData clerk = apdat_.clerkData_[mplan.taskOpt_obj_];
						ary2.AddElement(clerk);
						
						apdat_.ExecEvent(38, clerk.name_, null);
					} else {
						// ary2 is new and empty here, so the size test below sees only what
						// SetClerkJobOfferList adds to it.
						SetClerkJobOfferList();
						
						// No job offer is left, so the window is popped and the result of Pop is
						// returned.
						if(ary2.Size() == 0){
							return formMan_.Pop();
						}
						
						// Bit 1 is set before the tip is pushed, so the scrollbar tip is shown
						// only once.
						if(!BitUtil.Check(p_data.flg_androidAddEvent, 1)){
							p_data.flg_androidAddEvent = BitUtil.On(p_data.flg_androidAddEvent, 1);
							SubForm endform = MakeTalkForm(-1, "スクロールバーを下に移動するとスキルや経験した職業を確認できますよ。", string.Empty);
							apdat_.Push(endform);
						}

						// The offer count is passed as a string.
						apdat_.ExecEvent(31, ary2.Size()+string.Empty, null);
					}
				} else if (type_ == TYPE_CLERK_INFO) {
					ary2  = new java.util.Vector();
					ClerkData clerk = apdat_.clerkData_[clerkData_index];
					// nowStoreIndex -1 means the clerk is unassigned, so the list comes from
					// stock. Otherwise it holds the hall or kitchen staff of the clerk's store,
					// chosen by jobInfo_ 1 meaning hall. page2_ lands on this clerk.
					if (clerk.nowStoreIndex != -1) {
						Store store = p_data.now_store[clerk.nowStoreIndex];

                        if (clerk.jobInfo_ == 1)
                        {
							
							for (int i=0; i<store.clerk_hall.Length; i++) {
								if (store.clerk_hall[i] == -1) continue;
								
								ary2.AddElement(apdat_.clerkData_[store.clerk_hall[i]]);
								// IndexOf finds the element just added, so page2_ becomes its row.
								// Hall slots {-1, 4, 7} with clerk 7 give ary2 [4, 7] and page2_
								// 1.
								if (store.clerk_hall[i] == clerk.id_) {
									page2_ = ary2.IndexOf((apdat_.clerkData_[store.clerk_hall[i]]));
								}
							}
						} else {
							for (int i=0; i<store.clerk_kitchen.Length; i++) {
								if (store.clerk_kitchen[i] == -1) continue;
								
                                ary2.AddElement(apdat_.clerkData_[store.clerk_kitchen[i]]);
								if (store.clerk_kitchen[i] == clerk.id_) {
									page2_ = ary2.IndexOf((apdat_.clerkData_[store.clerk_kitchen[i]]));
								}
							}
						}
					} else {
						//未配属リストから取得
						for (int i=0; i<p_data.clerks_stock.Size(); i++) {
							// clerks_stock holds boxed clerk ids, and each one is unboxed to index
							// clerkData_.
							int value = ((java.lang.JInteger)p_data.clerks_stock.ElementAt(i)).IntValue();
							ary2.AddElement(apdat_.clerkData_[value]);
							if (value == clerk.id_) {
								page2_ = ary2.IndexOf(clerk);
							}
						}
					}
					// Viewing the clerk clears the new mark.
					clerk.new_ = false;
				}
				
				
				// TYPE_CLERK_INFO_FROM_MAIN, TYPE_CLERK_INFO_FROM_ALL and TYPE_CLERK_SELECT skip
				// both list steps above and come straight here with the current type_.
				SetClerkWindowData(type_);
				
			} else if (type_ == TYPE_CLERK_MANAGER) {
				// Event 133 runs only the first time this window opens.
				if (!apdat_.CheckAlreadyEvent(133)) {
					apdat_.ExecEvent(133, null, null);
				}
				
				//clerkM_menu作成
                //## store + stock				
                p_data.ClearCatchClerk();
				// clerkM_menu lives in p_data and keeps its entries between windows, so it is
				// emptied before it is rebuilt.
				if (p_data.clerkM_menu.Size() > 0) p_data.clerkM_menu.RemoveAllElements();
				
				// Runs one step past the store count. That last step adds the stock entry {1,0},
				// so the list always ends with stock and is never empty. Stores appear as {0,i},
				// and null stores are skipped.
				for (int i=0; i<p_data.now_store.Length+1; i++) {
					// now_store.Length+1-1 is now_store.Length, the extra last step. With three
					// slots where slot 1 is null, the list becomes {0,0}, {0,2}, {1,0}.
					if (i == p_data.now_store.Length+1-1) {
						p_data.clerkM_menu.AddElement(new int[]{1, 0});
						continue;
					}
					if (p_data.now_store[i] == null) continue;
					p_data.clerkM_menu.AddElement(new int[]{0, i});
				}

			} else if (type_ == TYPE_CLERK_SELECT) {
                //店の店長
			
			} else if (type_ == TYPE_CLERK_JOBSELECT) {
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				
				//転職先候補セット
				Job.SetPossibleJobChange(clerk);
				
				ary1  = new java.util.Vector();
				for (int i=0; i<apdat_.job_.Length; i++) {
					// Jobs with state_ 0 are hidden. value1_ 0 needs flag bit 2, and any other
					// value needs bit 4.
					if(apdat_.job_[i].state_ == 0) continue;
					if(value1_ == 0){
						if(!BitUtil.Check(apdat_.job_[i].flag_ ,2)) continue;	
					} else {
						if(!BitUtil.Check(apdat_.job_[i].flag_ ,4)) continue;	
					}
					ary1.AddElement(apdat_.job_[i]);
				}
				
				
				//cusorPosを現在の値に移動する
				for (int i=0; i<ary1.Size(); i++) {
					Job job = (Job)ary1.ElementAt(i);
					if (clerk.job_.id_ == job.id_) {
						page_ = i;
						break;
					}
				}
				
			} else if (type_ == TYPE_CLERK_SKILL_SELECT) {
				ary1  = new java.util.Vector();
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				
				//現在装備中?でない
				for (int a=0; a<22; a++) {	
					int id = clerk.GetSkillIdFromCategory(a);
					if (id == -1) continue;
					Skill skill = apdat_.skill_[id];
					
					// A skill is offered only if no other equipped slot holds a skill of the same
					// category. The slot being edited, clerk_skillSet_index, is ignored in this
					// test. With slots [5, -1, 9] and slot 1 being edited, skills sharing a
					// category with skill 5 or skill 9 are left out.
					bool flg = true;
					for (int i=0; i<clerk.skill_equipId.Length; i++) {
						if (i == p_data.clerk_skillSet_index) continue;
						if (clerk.skill_equipId[i] == -1) continue;
						
						Skill eSkill = apdat_.skill_[clerk.skill_equipId[i]];
						if (skill.category_ == eSkill.category_) {
							flg = false;
							break;
						}
					}
					
					if (flg) ary1.AddElement(new java.lang.JInteger(skill.id_));
				}
				
				// With no skill to offer, the window closes and the follow-up event runs.
				if (ary1.Size() == 0) {
					formMan_.Pop();
					apdat_.ExecEvent(46, null, null);
					return true;
				}
				
				// Cursor starts at 0 unless a skill is already set in this slot.
				select_ = 0;
				//現在設定されているスキルがあるなら
				if (p_data.clerk_skillSet_index != -1 && clerk.skill_equipId[p_data.clerk_skillSet_index] != -1) {
					Skill skill = apdat_.skill_[clerk.skill_equipId[p_data.clerk_skillSet_index]];
					int skillId;
					for (int i=0; i<ary1.Size(); i++) {
						skillId = ((java.lang.JInteger)ary1.ElementAt(i)).IntValue();
						Skill skill2 = apdat_.skill_[skillId];
						if (skill2.id_ == skill.id_) {
							break;
						}
						// If the equipped skill is not in the list, this runs once per entry and
						// wraps select_ back to 0; with 4 entries, 0→1→2→3→0.
						select_ = (select_+1) % ary1.Size();
					}
					
					int dmax = 6;
					// Keeps select_ inside the 6 visible rows [scrollValue_, scrollValue_+5]. With
					// select_ 8 and scrollValue_ 0, scrollValue_ becomes 3.
					if (scrollValue_ > select_) {
						scrollValue_ = select_;
					}
					if (scrollValue_ + dmax <= select_) {
						scrollValue_ = select_ - dmax + 1;
					}
				}
				
				// The early return above guarantees ary1 is not empty, and the modulo keeps
				// select_ below its size, so this read stays in range.
				int value = ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue();
				Skill skill_ = apdat_.skill_[value];
				
				// The help box is 201 by 41 and shows the explain_ text of the skill under the
				// cursor.
				textLay_ = new UIText.TextLayout();
				textLay_.SetSize(201f, 41f);
				textLay_.SetSpeed(3000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(4);
				textLay_.SetText(skill_.explain_);
				textLay_.Flush();
				
			} else if(type_ == TYPE_MENU_INFO ){
				//開発中のメニュー情報
				ary1 = new java.util.Vector();

				Menu menu = null;
                // MENUSET_TOPINDEX in the slot means no menu is set, so graph values are left
                // untouched.
                int id = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
				if(id != MENUSET_TOPINDEX) menu = apdat_.menu_[id];
				
                if(menu != null){
					// The same menu is passed as both arguments of SetMDevGraphParam.
					p_data.SetMDevGraphParam(menu, menu);
				}
				
			} else if(type_ == TYPE_MENU_GRAPH){
			
			} else if(type_ == TYPE_MENU_DEVELOP){
                //手順:料理長 リスト
                bool flg = true;
                nowStore_index = apdat_.GetNowStoreIndex();
                flg = false;

                // flg becomes true only if the remembered chef's id appears in some store's
                // kitchen; the break at the end of the outer loop stops both loops.
                if (PlayerData.menuDev_selectClerk != null) {
					flg = false;
					for (int i=0; i<p_data.now_store.Length; i++) {
						if (p_data.now_store[i] == null) continue;
						for (int K=0; K<p_data.now_store[i].clerk_kitchen.Length; K++) {
							if (PlayerData.menuDev_selectClerk.id_ == p_data.now_store[i].clerk_kitchen[K]) {
								flg = true;
								break;
							}
						}
						
						if (flg) break;
					}
				}
				// The remembered chef is no longer in any kitchen, so another kitchen clerk is
				// chosen. With no kitchen clerk at all, the window closes and event 129 runs.
				if (!flg) {
					PlayerData.menuDev_selectClerk = null;
					
					int cookId = -1;
					// Only the inner loop breaks, so cookId ends as the first kitchen clerk of the
					// last store that has one.
					for (int i=0; i<p_data.now_store.Length; i++) {
						if (p_data.now_store[i] == null) continue;
						Store store = p_data.now_store[i];
						for (int K=0; K<store.clerk_kitchen.Length; K++) {
							if (store.clerk_kitchen[K] != -1) {
								cookId = store.clerk_kitchen[K];
								break;
							}
						}
					}
					
					if (cookId == -1) {
						formMan_.Pop();
						apdat_.ExecEvent(129, null, null);
						return true;
					}
					
					// From here on, menuDev_selectClerk is never null in this branch.
					PlayerData.menuDev_selectClerk = apdat_.clerkData_[cookId];
				} 
				
				//開発メニュー 決められていないが、一つなら自動で選択しておく
				if(PlayerData.menuDev_selectMenu == null){
					// This picks the first menu whose state_ is not 0. If there is none,
					// menuDev_selectMenu stays null.
					Menu menu = null;
					for (int i=0; i<apdat_.menu_.Length; i++) {
						if (apdat_.menu_[i].state_ == 0) continue;
						menu = apdat_.menu_[i];
						break;
					}
					PlayerData.menuDev_selectMenu = menu;
				}
				
				
				//使用する食材と配膳チームの決定
				if (PlayerData.menuDev_selectFood[0] != null) {
					// A food that is kept is reserved by taking one from haveNum_. A food with no
					// stock left is dropped from the slot.
					if (PlayerData.menuDev_selectFood[0].haveNum_ > 0) {
						PlayerData.menuDev_selectFood[0].haveNum_--;
					} else {
						PlayerData.menuDev_selectFood[0] = null;
					}
				} else if (PlayerData.menuDev_selectFood[1] == null) {
					//食材1が決められていないかつ食材2が決められていないなら、その日必要な食材を１つ自動で選択しておく。
					for (int i=0; i<apdat_.food_.Length; i++) {
						if (apdat_.food_[i].state_ == 0) continue;
						if (apdat_.food_[i].haveNum_ <= 0) continue;
						
						PlayerData.menuDev_selectFood[0] = apdat_.food_[i];
						PlayerData.menuDev_selectFood[0].haveNum_--;
						break;
					}
				}
				
				// Food slot 1 follows the same rule as slot 0: keep and reserve one, or clear when
				// out of stock.
				if (PlayerData.menuDev_selectFood[1] != null) {
					if (PlayerData.menuDev_selectFood[1].haveNum_ > 0) {
						PlayerData.menuDev_selectFood[1].haveNum_--;
					} else {
						PlayerData.menuDev_selectFood[1] = null;
					}
				} 
					
					
				// On the first visit only, a second food is also picked. It must differ from food
				// 0 and needs food 0 to be set.
				if (!apdat_.CheckAlreadyEvent(130)) {
					apdat_.ExecEvent(130, null, null);
					
					for (int i=0; i<apdat_.food_.Length; i++) {
						if (apdat_.food_[i].state_ == 0) continue;
						if (apdat_.food_[i].haveNum_ <= 0) continue;
						if (PlayerData.menuDev_selectFood[0] == null) continue;
						// Food 0's id_ is compared with the array index i, so the two slots never
						// pick the same food here.
						if (PlayerData.menuDev_selectFood[0].id_ == i) continue;
						
						PlayerData.menuDev_selectFood[1] = apdat_.food_[i];
						PlayerData.menuDev_selectFood[1].haveNum_--;
						break;
					}
				}

			} else if (type_ == TYPE_MENU_DEVELOP_FINISH) {
				//● 手順 完成
				p_data.Update_subWinTopClerkId();
				
				// Update_subWinTopClerkId runs first. The finished menu is then computed from the
				// chosen menu and both food slots.
				Menu.CookStart_setValue(PlayerData.menuDev_selectMenu, PlayerData.develFinsh_menu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
				// mended: the graph is set here too, as the page arrow's touch turns the page without it
				p_data.SetMDevGraphParam(PlayerData.develFinsh_menu, PlayerData.develFinsh_menu);

			} else if(type_ == TYPE_MDEV_MENU_SELECT){
                //★新メニュー計画
                if (Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 6) {
					// Menu.subwin_dispAll is shared with the food windows, which use 8 tabs, so it
					// is reallocated whenever its size is not 6.
					Menu.subwin_dispAll = new java.util.Vector[6];
					for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
						Menu.subwin_dispAll[i] = new java.util.Vector();
					}
				}
				for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
					if (Menu.subwin_dispAll[i].Size() > 0) Menu.subwin_dispAll[i].RemoveAllElements();
				}
				
				//新メニュー開発以外全部
				for (int i=0; i<apdat_.menu_.Length; i++) {
					if (apdat_.menu_[i].state_ == 0) continue;
					// category_ indexes the 6 tabs directly, so each active menu's category must
					// lie from 0 to 5.
					Menu.subwin_dispAll[apdat_.menu_[i].category_].AddElement(apdat_.menu_[i]);
				}
				//新メニュー開発なら
				for (int i=0; i<apdat_.menu_.Length; i++) {
					if (apdat_.menu_[i].state_ == 0) continue;
					// Category 0 also gets every active menu, after its own entries, so the first
					// tab lists all menus.
					Menu.subwin_dispAll[0].AddElement(apdat_.menu_[i]);
				}
				
				//表示するカテゴリー検索
				int index = 0;
				// index counts the non-empty tabs, and that count sets the size of subwin_disp and
				// subwin_categoryId.
				for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
					if (Menu.subwin_dispAll[i].Size() > 0) index++;
				}
				
				//必要分だけ作成
				Menu.subwin_disp = new java.util.Vector[index];
				Menu.subwin_categoryId = new int[index];
				
				int categoryId = 0;
				// Each visible tab takes the next non-empty category after the last one used.
				// Non-empty categories 0, 2 and 5 give subwin_categoryId [0, 2, 5].
				for (int i=0; i<Menu.subwin_disp.Length; i++) {
					for (int J=categoryId; J<Menu.subwin_dispAll.Length; J++) {
						if (Menu.subwin_dispAll[J].Size() > 0) {
							Menu.subwin_categoryId[i] = J;
							Menu.subwin_disp[i] = Menu.subwin_dispAll[J];
							categoryId = J+1;
							break;
						}
					}
				}
				
				if (PlayerData.menuDev_selectMenu != null) {
					int value = Menu.subwin_disp[0].IndexOf(PlayerData.menuDev_selectMenu);
					if (value != -1) {
						select_ = value;
						// Scroll for the menu list is restored from menuDev_scrollValue[1].
						scrollValue_ = p_data.menuDev_scrollValue[1];
						
						int max = 6;
						// The saved scroll is first pulled back so the last page stays full, then
						// raised to 0 for short lists. With 10 entries a saved 7 becomes 4; with 3
						// entries it becomes -3 and then 0.
						if (scrollValue_ + max >= Menu.subwin_disp[0].Size()) {
							scrollValue_ = Menu.subwin_disp[0].Size() - max;
						}
						if (scrollValue_ < 0) scrollValue_ = 0;
						
						// These two checks keep select_ inside the 6 visible rows, in the same way
						// as in the skill window.
						if (scrollValue_ > select_) {
                            scrollValue_ = select_;
                        }
                        
                        if (scrollValue_ + max <= select_) {
                            scrollValue_ = select_ - max + 1;
                        }
					}
				}
				
				
				// Every menu and food select branch sets this flag before returning.
				p_data.flg_seeMenuSelectWindow = true; 
				
				
			} else if(type_ == TYPE_MENU_SELECT || type_ == TYPE_MENUPROVIDE){
				//★新メニュー計画 裏
				if (Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 6) {
					Menu.subwin_dispAll = new java.util.Vector[6];
					for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
						Menu.subwin_dispAll[i] = new java.util.Vector();
					}
				}
				for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
					if (Menu.subwin_dispAll[i].Size() > 0) Menu.subwin_dispAll[i].RemoveAllElements();
				}
				
				//在庫メニューのみ
				for (int i=0; i<apdat_.menu_.Length; i++) {
					if (apdat_.menu_[i].state_ == 0) continue;
					// Only menus in stock (haveNum_ not 0) are listed, unlike the development menu
					// list.
					if (apdat_.menu_[i].haveNum_ == 0) continue;
					
					Menu.subwin_dispAll[apdat_.menu_[i].category_].AddElement(apdat_.menu_[i]);
				}
				
				//新メニュー開発なら
				for (int i=0; i<apdat_.menu_.Length; i++) {
					if (apdat_.menu_[i].state_ == 0) continue;
					if (apdat_.menu_[i].haveNum_ == 0) continue;
					
					Menu.subwin_dispAll[0].AddElement(apdat_.menu_[i]);
				}
				
				
				//、表示するカテゴリー0なら
				bool flg = false;
				for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
					if (Menu.subwin_dispAll[i].Size() > 0) {flg = true; break;}
				}
				// No menu is in stock, so this window closes and the next step's event runs
				// instead.
				if (!flg) {
					formMan_.Pop();
					
					// TYPE_MENU_SELECT runs event 47. TYPE_MENUPROVIDE runs event 192, and also
					// event 191 if it has not run yet.
					if (type_ == TYPE_MENU_SELECT) {
                        apdat_.ExecEvent(47, null, null);
					} else {
						//テーブルに行く前にイベントを挟む
						apdat_.ExecEvent(192, null, null);
						
						
						if (!apdat_.CheckAlreadyEvent(191)) {
							apdat_.ExecEvent(191, null, null);
						}
					}
					
					return true;
				}
				
				//必要分だけ作成(新メニュー計画は裏面に入る)
				Menu.subwin_disp = new java.util.Vector[6];
				Menu.subwin_categoryId = new int[6];
				for (int i=0; i<Menu.subwin_disp.Length; i++) {
					Menu.subwin_categoryId[i] = i;
					Menu.subwin_disp[i] = Menu.subwin_dispAll[i];
				}
				
				
				// Tab 0 also receives every listed menu, so it is not empty whenever this point is
				// reached, and this loop sets page_ to 0.
				for (int i=0; i<Menu.subwin_disp.Length; i++) {
					if (Menu.subwin_disp[i].Size() > 0) {
						page_ = i;
						break;
					}
				}
				
				if(type_ == TYPE_MENUPROVIDE){
					// mended: the store's dishes are hidden only under the menu set, not left over from its last draw
					isBigMenu = false;
					// Event 191 runs only once, whether it was reached here or from the
					// empty-stock exit above.
					if (!apdat_.CheckAlreadyEvent(191)) {
						apdat_.ExecEvent(191, null, null);
					}
				}
				p_data.flg_seeMenuSelectWindow = true;
				
			} else if(type_ == TYPE_MENUSTREN_UP){
                p_data.Init_miniChara();
				Menu menu = null;
				// menu stays null when the slot holds MENUSET_TOPINDEX, and it is passed to
				// CreateFinishMenuStren either way.
				int id = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
				if(id != MENUSET_TOPINDEX) menu = apdat_.menu_[id];
				
				// Menu.menuStren_foodId indexes food_ directly.
				Food food = apdat_.food_[Menu.menuStren_foodId];
				
				Menu.CreateFinishMenuStren(menu, PlayerData.menu_stren, food);
				
			} else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT) {
                //★食材
                if (Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 8) {
					// Food windows use 8 category tabs, so the shared Menu.subwin_dispAll is
					// reallocated when its size is not 8.
					Menu.subwin_dispAll = new java.util.Vector[8];
					for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
						Menu.subwin_dispAll[i] = new java.util.Vector();
					}
				}
				for (int i=0; i<Menu.subwin_dispAll.Length; i++) {
					if (Menu.subwin_dispAll[i].Size() > 0) Menu.subwin_dispAll[i].RemoveAllElements();
				}
				
				
				//表示対象を格納する
				for (int i=0; i<apdat_.food_.Length; i++) {
					if(apdat_.food_[i].state_ == 0) continue;
					if(apdat_.food_[i].haveNum_ <= 0) continue;
					// Tabs hold boxed food indices, not Food objects.
					Menu.subwin_dispAll[apdat_.food_[i].category_].AddElement(new java.lang.JInteger(i));
				}
				
				// maxScroll stays 0, so the exit test below fires only when tab 0 is empty.
				int maxScroll = 0;
				if (type_ == TYPE_MDEV_FOOD_SELECT) {
					// mdev_index counts from 2 for the food slots, so 2 is food slot 0 and 3 is
					// food slot 1. Its scroll is stored at menuDev_scrollValue[mdev_index], while
					// the clerk list uses [0] and the menu list uses [1].
					Food o_food = PlayerData.menuDev_selectFood[PlayerData.mdev_index-2];                          
					if (o_food != null) {
						//「無し」
						Menu.subwin_dispAll[0].AddElement(new java.lang.JInteger(-1));
					}
				}
				for (int i=0; i<apdat_.food_.Length; i++) {
					if(apdat_.food_[i].state_ == 0) continue;
					if(apdat_.food_[i].haveNum_ <= 0) continue;
					Menu.subwin_dispAll[0].AddElement(new java.lang.JInteger(i));
				}
			
				//選択候補がなければ抜ける
				if(Menu.subwin_dispAll[0].Size() <= maxScroll) {
					// This exit closes the window with Pop() rather than formMan_.Pop(), then runs
					// event 172.
					Pop();
					apdat_.ExecEvent(172, null, null);
					return true;
				}
				
				
				//必要分だけ作成
				int dispCnt = 0;
				for(int i=0; i<Menu.subwin_dispAll.Length; i++){
					if(Menu.subwin_dispAll[i].Size() > 0) dispCnt++;
				}
				
				Menu.subwin_disp = new java.util.Vector[dispCnt];
				Menu.subwin_categoryId = new int[dispCnt];
				
				int categoryId = 0;
				// Tabs are built the same way as in the menu select branch: visible tab i gets the
				// next non-empty category.
				for (int i=0; i<Menu.subwin_disp.Length; i++) {
					for (int J=categoryId; J<Menu.subwin_dispAll.Length; J++) {
						if (Menu.subwin_dispAll[J].Size() > 0) {
							Menu.subwin_categoryId[i] = J;
							Menu.subwin_disp[i] = Menu.subwin_dispAll[J];
							categoryId = J+1;
							break;
						}
					}
				}
				
				//現在設定されている値をcusorPosに入れる
				if (type_ == TYPE_MDEV_FOOD_SELECT) {
					Food o_food = PlayerData.menuDev_selectFood[PlayerData.mdev_index-2];                          
					if (o_food != null) {
						int value = Menu.subwin_disp[0].IndexOf(new java.lang.JInteger(o_food.id_));
						if (value != -1) {
							select_ = value;
							// Scroll is restored from the slot's own entry,
							// menuDev_scrollValue[mdev_index].
							scrollValue_ = p_data.menuDev_scrollValue[PlayerData.mdev_index];
							
							int max = 6;
							if (scrollValue_ + max >= Menu.subwin_disp[0].Size()) {
								scrollValue_ = Menu.subwin_disp[0].Size() - max;
							}
							if (scrollValue_ < 0) scrollValue_ = 0;
							
							if (scrollValue_ > select_) {
                                scrollValue_ = select_;
                            }
                            
                            if (scrollValue_ + max <= select_) {
                                scrollValue_ = select_ - max + 1;
                            }
						}
					} 
				}
				
				
				if(type_ == TYPE_MENUSTREN_FOODSELECT){
					// Event 186 runs only the first time the strengthening food list opens.
					if (!apdat_.CheckAlreadyEvent(186)) {
						apdat_.ExecEvent(186, null, null);
					}
				}
				
				p_data.flg_seeMenuSelectWindow = true; 
				
			} else if (type_ == TYPE_MDEV_CLERK_SELECT) {
                //手順:料理長 シェフ リスト
                Menu.subwin_disp = new java.util.Vector[1];
				// A single tab of kitchen clerk ids from all stores, with empty slots (-1) left
				// out.
				Menu.subwin_disp[0] = new java.util.Vector();
				for (int i=0; i<p_data.now_store.Length; i++) {
					if (p_data.now_store[i] == null) continue;
					
					for (int K=0; K<p_data.now_store[i].clerk_kitchen.Length; K++) {
						if (p_data.now_store[i].clerk_kitchen[K] != -1) {
							// Ids are added in store order, then in kitchen slot order.
							Menu.subwin_disp[0].AddElement(new java.lang.JInteger(p_data.now_store[i].clerk_kitchen[K]));
						}
					}
				}
				
				//選択肢を現在の使用クラークに移動する
				if (PlayerData.menuDev_selectClerk != null) {
					int value = Menu.subwin_disp[0].IndexOf(new java.lang.JInteger(PlayerData.menuDev_selectClerk.id_));
					if (value != -1) {
						select_ = value;
						// The chef list restores its scroll from menuDev_scrollValue[0] and clamps
						// it like the menu list.
						scrollValue_ = p_data.menuDev_scrollValue[0];
						
						int max = 6;
						if (scrollValue_ + max >= Menu.subwin_disp[0].Size()) {
							scrollValue_ = Menu.subwin_disp[0].Size() - max;
						}
						if (scrollValue_ < 0) scrollValue_ = 0;
						
						if (scrollValue_ > select_) {
                            scrollValue_ = select_;
                        }
                        
                        if (scrollValue_ + max <= select_) {
                            scrollValue_ = select_ - max + 1;
                        }
					} 
				}
				
			} else if (type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT) {
                if (type_ == TYPE_MENU_SET) {
					// Both menu set types start at MENUSET_TOPINDEX. The store is the current one,
					// or the store named by the guest plan selected through p_data.guest_task.
					Menu.menuSet_index = MENUSET_TOPINDEX;
					Menu.menuSet_storeIndex = apdat_.GetNowStoreIndex();
				} else if (type_ == TYPE_GUESTOLDER_MENUSELECT) {
					Menu.menuSet_index = MENUSET_TOPINDEX;
					
					ManagePlan mp = apdat_.mplan_[p_data.guest_task];
					Menu.menuSet_storeIndex = mp.taskOpt_storeNumber_;
				}
				
			} else if (type_ == TYPE_LEADER_STUDY) {
                
                //リーダー研修
				if (p_data.nowStoreNum == 1) {
					formMan_.Pop();
					if(p_data.now_store[0].acting_leaderInstructId_ != -1){
						ManagePlan mplan = apdat_.mplan_[p_data.now_store[0].acting_leaderInstructId_];
						
						// The event gets the 1-based selection and the plan name, joined by a tab.
						apdat_.ExecEvent(48, (select_+1) +"\t" + mplan.name_, null);
						return true;
					} else {
						SubForm subWin = new SubForm(TYPE_LEADER_STUDY2);
						subWin.nowStore_index = 0;
						return Push(subWin);
					}
				} else {
					formMan_.Pop();
					
					//リーダー未設定店を探す
					for (int i=0; i<p_data.now_store.Length; i++) {
						// Stores that are null or already have an instruction are skipped. The
						// first remaining store gets TYPE_LEADER_STUDY2, and event 68 runs if
						// every store already has one.
						if (p_data.now_store[i] == null) continue;
						if (p_data.now_store[i].acting_leaderInstructId_ != -1) continue;
						SubForm subWin = new SubForm(TYPE_LEADER_STUDY2);
						subWin.nowStore_index = i;
						return Push(subWin);
					}
					apdat_.ExecEvent(68, null, null);
					return true;
				}
                
				
            } else {
				// Types not handled here are set up by Init2.
				return Init2();
			}
			
			return true;
		}

		/// <summary>
		/// Set-up of the types that Init does not handle; the other parts add their types' cases.
		/// </summary>
		private bool Init2()
		{
			// Types that have no case here fall to default and return true without further set-up.
			switch (type_)
			{
				//店員メニュー
				case TYPE_CLERK_MENU:
					menus_ = null;
					// The clerk menu clears menus_ and then holds items 3, 1 and 18, in that
					// order.
					AddMenu(3, 1);
					AddMenu(1, 1);
					AddMenu(18, 1);
					break;
				//食材探索場所: 行ける場所
				case TYPE_FOODSEARCH_PLACE:
					ary1 = new java.util.Vector();
					for (int i=0; i<apdat_.fs_.Length; i++) {
						// Only search places with state_ 1 are listed.
						if (apdat_.fs_[i].state_ == 1) ary1.AddElement(apdat_.fs_[i]);
					}
					break;
				//食材探索メイン: 探索の開始
				case TYPE_FOODSEARCH_MAIN:
					p_data.Init_fs();
					break;
				//长安行: 条件を満たした故事を解く
				case TYPE_CHANGANXING_MAIN:
					apdat_.CheckChangAnXing();
					break;
				//新メニュー受け取り
				case TYPE_GET_NEWMENU:
					p_data.Init_miniChara();
					break;
				//新料理の発見 1ページ目の文章、担当シェフ
				case TYPE_NEW_DISH:
					// This reads PlayerData.menuDev_selectClerk and menuDev_selectMenu, both of
					// which the development steps fill. Their names are joined by a tab to match
					// the <0> and <1> slots in the text.
					clerkData_index = PlayerData.menuDev_selectClerk.id_;
					textLay_ = new UIText.TextLayout();
					textLay_.SetSize(192, 106);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(LT("<po=cm><0>さんの<br><co=0064FF>「<1>」</co>の研究が<br>終わりました…。", PlayerData.menuDev_selectClerk.name_ + "\t" + PlayerData.menuDev_selectMenu.name_));
					break;
				case TYPE_NEW_DISH_INFO:
				{
					p_data.Update_subWinTopClerkId();
					//グラフは下キーでもページの矢印のタッチでも見られる
					Menu menu = apdat_.menu_[Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]).new_menu_];
					p_data.SetMDevGraphParam(menu, menu);
					break;
				}
				//レシピ辞典 入手したレシピだけ
				case TYPE_RECIPE_DICTIONARY:
					ary1 = new java.util.Vector();
					for (int i=0; i<apdat_.recipe_.Length; i++) {
						if (apdat_.recipe_[i].state_ == 0) continue;
						ary1.AddElement(apdat_.recipe_[i]);
					}
					// With no recipe owned, this window closes and a message window is pushed in
					// its place.
					if (ary1.Size() == 0) {
						Pop();
						return Push("まだレシピがありません");
					}
					// A saved selection beyond the list is reset; a saved 5 with 3 recipes becomes
					// 0.
					if (p_data.subWindow_recipeSelect_ >= ary1.Size()) p_data.subWindow_recipeSelect_ = 0;
					break;
				//店員にメニューを振る舞う 効果はここで入れる
				case TYPE_MENUPROVIDE_MAIN:
					// The effect of serving the menu is applied as soon as the window opens, and
					// store values are recomputed right after.
					Menu.MenuProvide_setValue(apdat_.menu_[menu_index], apdat_.clerkData_[clerkData_index]);
					p_data.RefreshStoreParam();
					break;
				//英語の説明
				case TYPE_MENU_EXPLAIN:
				case TYPE_FOOD_EXPLAIN:
					p_data.Update_subWinTopClerkId();
					textLay_ = new UIText.TextLayout();
					// The text box is 4 smaller than the ENEXPLAIN_POS width and height, entries 2
					// and 3.
					textLay_.SetSize(ENEXPLAIN_POS[2] - 4, ENEXPLAIN_POS[3] - 4);
					textLay_.SetSpeed(3000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					// value1_ indexes menu_ for TYPE_MENU_EXPLAIN and food_ for TYPE_FOOD_EXPLAIN.
					textLay_.SetText(type_ == TYPE_MENU_EXPLAIN ? apdat_.menu_[value1_].en_explain_ : apdat_.food_[value1_].en_explain_);
					textLay_.Flush();
					break;
				//店長の指示 引数: nowStore_index
				case TYPE_LEADER_STUDY2:
					//選べる指示 (指名の求人は雇っていない店員だけ、出店は店の空きがある時、増築は増築できる回数がある時、お客さんを招くのはテーブルのある時)
					ary1 = new java.util.Vector();
					for (int i=0; i<apdat_.mplan_.Length; i++) {
						ManagePlan mplan = apdat_.mplan_[i];
						if (mplan.state_ != ManagePlan.STATE_OPEN) continue;
						// Task 8 is left out when its clerk's state_ is STATE_FINDED, and task 2
						// is left out when now_store has no null slot.
						if (mplan.task_ == 8 && apdat_.clerkData_[mplan.taskOpt_obj_].state_ == ClerkData.STATE_FINDED) continue;
						if (mplan.task_ == 2 && System.Array.IndexOf(p_data.now_store, null) == -1) continue;
						if (mplan.task_ == 12 && p_data.extendable_num_ <= 0) continue;
						// Task 12 needs extendable_num_ above 0. Task 10 needs at least one node
						// on this store's map with a furniture_set.
						if (mplan.task_ == 10 && !System.Array.Exists(apdat_.GetMaps()[nowStore_index].setmath_node, s => s.furniture_set != null)) continue;
						// SetMinCost is called for nowStore_index on each plan before it joins the
						// list.
						mplan.SetMinCost(nowStore_index);
						ary1.AddElement(mplan);
					}
					textLay_ = new UIText.TextLayout();
					textLay_.SetSize(218f, 38f);
					textLay_.SetSpeed(2000);
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					// The help box starts with the first plan's explain_, or an empty string when
					// no plan is available.
					textLay_.SetText(ary1.Size() > 0 ? ((ManagePlan)ary1.ElementAt(0)).explain_ : "");
					textLay_.Flush();
					break;
				//給料 今期の総額
				case TYPE_PAYSALARY:
					value1_ = p_data.GetSalaryPay();
					break;
				//転職長 引数: clerkData_index
				case TYPE_JOB_MASTER:
					textLay_ = new UIText.TextLayout();
					textLay_.SetSize(192f, 48f);	// 3行 (名前が長いと1文目が2行になる)
					textLay_.SetColor(SC_WINDOW_BLACK);
					textLay_.SetLineSpace(4);
					textLay_.SetText(LT("転職長が<0>さんに会いに来ました。<br>新しい職業をすすめています。", apdat_.clerkData_[clerkData_index].name_));
					break;
				//雇われ人リスト 雇っている店員
				case TYPE_CLERK_LIST:
					ary1 = new java.util.Vector();
					for (int i=0; i<p_data.clerks.Size(); i++) {
						// p_data.clerks holds boxed clerk ids, and each one is unboxed into the
						// ClerkData it names.
						ary1.AddElement(apdat_.clerkData_[((java.lang.JInteger)p_data.clerks.ElementAt(i)).IntValue()]);
					}
					break;
				//テーブル入れ替え 引数: setMath_index
				case TYPE_TABLE_CHANGE:
				{
					game.SetMath smath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
					//選んでいる間、今のテーブルは倉庫に戻しておく
					if (smath.furniture_set != null) smath.furniture_set.haveNum_++;
					//その場所の大きさ(1,2,4人)の家具セット、最後に「倉庫にしまう」
					ary1 = new java.util.Vector();
					for (int i=0; i<apdat_.furnitureSet_.Length; i++) {
						FurnitureSet fs = apdat_.furnitureSet_[i];
						// Only sets of this spot's size are listed; data[5] of 0, 1 or 2 gives
						// setSize_ 1, 2 or 4.
						if (fs.setSize_ != 1 << smath.data[5]) continue;
						// select_ is set to the row of the table now in place; it is unchanged if
						// the spot is empty.
						if (fs == smath.furniture_set) select_ = ary1.Size();
						ary1.AddElement(new java.lang.JInteger(fs.id_));
					}
					// The final -1 entry stands for putting the table away.
					ary1.AddElement(new java.lang.JInteger(-1));
					break;
				}
				//エリア情報 引数: nowStore_index、mplan_index / 周辺地域: page_ は場所(店ID)、はじめは店の場所
				case TYPE_AREA_INFO:
				case TYPE_AREA_INFO_FROM_M:
					// page_ is the store's id_, not its slot index. TYPE_AREA_INFO uses
					// nowStore_index, and TYPE_AREA_INFO_FROM_M uses the current store.
					page_ = p_data.now_store[type_ == TYPE_AREA_INFO ? nowStore_index : apdat_.GetNowStoreIndex()].id_;
					p_data.AREA_MOVE_CNT = 0;
					break;
				//店選択
				case TYPE_STORE_INFO:
					page_ = apdat_.GetNowStoreIndex();
					Store.SetPopularEvaFromSubForm(page_);
					break;
				//レイアウト設定 引数: nowStore_index、mplan_index 床、レジ、壁のリストと今の店のスタイル
				case TYPE_SETLAYOUT:
				{
					// The plan is tied to the store being edited before the lists are built.
					apdat_.mplan_[mplan_index].taskOpt_storeNumber_ = nowStore_index;
					Store store = p_data.now_store[nowStore_index];
					// roots holds the current floor, register and wall layout roots, and ary1 gets
					// one vector for each, indexed by part_ 0 to 2.
					int[] roots = { store.root_floor_, store.root_regi_, store.root_wall_ };
					ary1 = new java.util.Vector();
					for (int i=0; i<roots.Length; i++) ary1.AddElement(new java.util.Vector());
					for (int i=0; i<apdat_.layout_.Length; i++) {
						Layout lay = apdat_.layout_[i];
						java.util.Vector vec = (java.util.Vector)ary1.ElementAt(lay.part_);
						// reform_index[part_] becomes the row where the store's current layout
						// lands. If the floor part has layouts with root_index_ 3, 5 and 8 and the
						// floor root is 5, reform_index[0] is 1.
						if (lay.root_index_ == roots[lay.part_]) p_data.reform_index[lay.part_] = vec.Size();
						vec.AddElement(lay);
					}
					break;
				}
				//客受け取り 引数: guest_index
				case TYPE_GET_GUEST:
					p_data.Init_miniChara();
					break;
				//月報 (Draw_storeReportは月間をselect_ 2で出す)
				case TYPE_STORE_REPORT:
					// select_ is fixed at 2 for the monthly report.
					select_ = 2;
					p_data.Update_subWinTopClerkId();
					break;
				//店舗情報
				case TYPE_STORE_INFO_TOP:
					p_data.Update_subWinTopClerkId();
					p_data.SetStoreInfoTopParam();
					break;
				//店舗の人気 引数: nowStore_index
				case TYPE_STORE_POPULAR:
					p_data.Update_subWinTopClerkId();
					break;
				default:
					break;
			}
			return true;
		}
		
	}
}
