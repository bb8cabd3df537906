/*
 * Models one clerk as a definition row parsed from text plus mutable progress: parameters, per-job
 * levels and experience, and learned and equipped skills, all saved to a binary stream. A new
 * clerk runs NewGame, which calls Init, SetClerkJobData and then SetJob; a loaded clerk runs
 * Deserialize, which ends in SetJob. SetJob rebuilds learned skills from job levels, and LvUp and
 * AddJobExp grow parameters and skills. SetDispValue recomputes the shown values after each
 * change.
 */
using System;
using game;
using java.lang;
using java.util;
using java.io;
using bririlin.unity.util;
using main;


namespace data
{
	public class ClerkData : BaseData
	{
		// -------------------------
		public const int MAX_EQUIP_SKILL = 3;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		
		public const int FLG_TEMP_ANIME = 0x00000001;
		
		public const int CLERK_NONE = -1;
		public const int DATA_NOTHING = -2;
		
		public const int FLG_INIT		= 0x00000001;
		public const int FLG_KITCHEN	= 0x00000002;
		public const int FLG_JOBOFFER_OFF	= 0x00000002;
		
		public const int PARAM_SPEED = 0;
		public const int PARAM_CHARM = 1;
		public const int PARAM_COOK = 2;
		public const int PARAM_STUDY = 3;
		public const int PARAM_STUDY_MIN = 3;
		public const int PARAM_STUDY_MAX = 99;
		public const int PARAM_ELSE_MAX = 999;
		
		public const int SKILL_LEARNSTATE_NONE = 0;
		public const int SKILL_LEARNSTATE_GET = 1;
		public const int SKILL_LEARNSTATE_FIX = 2;
		// -------------------------

		public static readonly string[] JOBINFO_STR = {
			"ﾎｰﾙ", "ﾎｰﾙ", "ｷｯﾁﾝ", "ｷｯﾁﾝ"
		};
		public static readonly string[] PARAM_STR = {
			"速度", "魅力", "調理", "研究"
		};

		public const int BONUSUP_MAX = 4;
		
		public main.AppData apdat_;
		public string name_;	                //	名前
		public int sex_;						//	性別
		public int faceImgId_;					//	初期の顔のIMGID
		public int job_id_;						//	初期の職業
		/// <summary>
		/// Pairs of job id and starting level taken from the definition row and applied by NewGame.
		/// </summary>
		public int[][] acquireJob_;				//	初期職業の取得時の職業レベル
		public int p_energy_;					//	初期時のENERGY
		/// <summary>
		/// Four pairs, one per PARAM_* index. Slot 0 is the starting value, and both slots are the
		/// endpoints passed to GameUtil.RateConvert when levels add growth.
		/// </summary>
		public int[][] p_param_;				//	初期時のPARAM
		public int init_salary_;				//	支払い金額
		public int salary_;						//	途中で変化した場合の支払い額
		public int now_energy_;					//	現在のENERGY値
		public int goWorkMonthNum_;				//	出勤していた月の回数
		public int exp_storage_;				//	予備の経験値
		public int totalSalary_;				//	これまでの支払い金額
		public int jobInfo_;					//	ﾎｰﾙ　又はｷｯﾁﾝ
		public int nowStoreIndex;				//	現在の店舗へのindex
		/// <summary>
		/// The sum of all job levels. SetClerkJobData sets it, each LvUp adds one, and it drives
		/// parameter growth.
		/// </summary>
		public int lvUp_num_;					//	totalの職業LVを算出したものを記憶
		
		/// <summary>
		/// Base parameter values indexed by the PARAM_* constants; display and evaluation values
		/// are derived from these.
		/// </summary>
		private int[] v_param_ = new int[4];	//	実際のパラメータ値
		
		public int[] human_img_ = new int[3];
		
		/// <summary>
		/// Added before job rates in SetDispValue, but left out of GetDispValue.
		/// </summary>
		public int[] bonus_up = new int[BONUSUP_MAX];		// スキル会得ボーナスで増えたパラメータ分を値に含めない。
		
		
		/// <summary>
		/// Clamped, skill-adjusted values rebuilt by SetDispValue; disp_v_nonSkill keeps the same
		/// values as they were before skill effects.
		/// </summary>
		public int[] disp_v = new int[4];			//	表示用パラメータ値
		public int[] disp_v_nonSkill = new int[4];			//	表示用パラメータ値
		
		public int study_num_;					//	研修OPの支払金にかかる値を記憶
		public Job job_;						//	現在の職業
		public int[] job_lv_;					//	それぞれの職業レベル
		public int[] job_exp_;					//	それぞれの職業経験値
		/// <summary>
		/// Three slots of equipped skill ids, each -1 when empty. Slot 0 holds the job's own skill
		/// and is not moved while it is fixed.
		/// </summary>
		public int[] skill_equipId;				//	会得スキルと装着状態
		public int[] skill_learnState;			//　会得済みｽｷﾙ：SKILL_LEARNSTATE_*
		public int state_;						//	SLEEP、FINDED、ON_MAP
		public bool new_;						//	新規かどうか
		public int temp_flag;					//	一時的な状態管理に使用（保存しない）
		public int fs_barAni_index;				//	ファストに入った時点でのバーアニメーション状態
		public int fs_ary_index;				//	ファストに入った時点でのアルバイトの起動状態
		public int fs_endEnergy;				//	ファストに入った時点で終わったら使用する残りENERGY値
	
		public int[] eva_param = new int[4];		//	見積もり用のパラメータ値
	
		public ClerkData()
		{
			
		}

		public ClerkData( int no, string src )
		{
			apdat_ = main.AppData.GetInstance();
			Load( no, src );
		}
		
		/// <summary>
		/// One buffer shared by every clerk. GetDispValue overwrites and returns it, so callers
		/// must copy the values before the next call.
		/// </summary>
		private static int[] dummy_dispV = new int[4];
		
		// アクセサ
		public int[] GetVParam(){return v_param_;}
	
		//	データロード
		public void Load( int no, string src )
		{
			// Expects 15 tab-separated columns: id, name, sex, face image, job, acquired jobs,
			// energy, four min/max parameter pairs, salary and flags.
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ =  JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			sex_ =  JInteger.ParseInt(wval[idx++]);
			faceImgId_ =  JInteger.ParseInt(wval[idx++]);
			job_id_ =  JInteger.ParseInt(wval[idx++]);
	
			string wkA = wval[idx++];
			// The acquired-jobs column holds "&"-separated "job,level" pairs, so "2,3&4,1" gives
			// {{2,3},{4,1}}; an empty column gives no pairs.
			if(StringEx.Length(wkA)==0)
			{
				acquireJob_ = new int[0][];
			}
			else
			{
				string[] wA = StringUtil.Split(wkA,"&");
				acquireJob_ = JTool.MakeArray<int[][]>(new int[]{wA.Length,2});
				for (int loop1 = 0;loop1<wA.Length;loop1++)
				{
					string[] wB = StringUtil.Split(wA[loop1],",");
					acquireJob_[loop1][0]=JInteger.ParseInt(wB[0]);
					acquireJob_[loop1][1]=JInteger.ParseInt(wB[1]);
				}
			}
			
			p_energy_ =  JInteger.ParseInt(wval[idx++]);
			p_param_ = JTool.MakeArray<int[][]>(new int[]{4,2});
			for (int loop1 = 0; loop1 < p_param_.Length; loop1++)
			{
				p_param_[loop1][0] = JInteger.ParseInt(wval[idx++]);
				p_param_[loop1][1] = JInteger.ParseInt(wval[idx++]);
			}
			init_salary_ =  JInteger.ParseInt(wval[idx++]);
			flag_ = JInteger.ParseInt(wval[idx++]);
		}
		
		/**
		* 新規のclerk
		*/
		public void NewGame()
		{
			main.AppData apdat = main.AppData.GetInstance();
			
			// Init must run first because it allocates the level, experience and skill arrays that
			// the steps below fill.
			Init();
			
			for( int loop1 = 0; loop1 < skill_equipId.Length; loop1++)
			{
				skill_equipId[loop1] = CLERK_NONE;
			}
			
			for ( int loop1 = 0; loop1 < v_param_.Length ; loop1++)
			{
				// Parameters start at each pair's first value, and SetClerkJobData later adds
				// growth for the starting levels.
				v_param_[loop1] = p_param_[loop1][0];
			}
			
			// ChangeState sets new_ on the move from unfound to found, so new_ is cleared right
			// after for clerks that are found from the start.
			if(BitUtil.Check(flag_,FLG_INIT))
			{
				ChangeState( STATE_FINDED );
				new_ = false;
			}
			
			for ( int loop1 = 0; loop1 < acquireJob_.Length; loop1++)
			{
				job_lv_[acquireJob_[loop1][0]] = acquireJob_[loop1][1];
			}
			// Job 0 always has at least level 1, even when no acquired pair names it.
			if(job_lv_[0]==0)
			{
				job_lv_[0] = 1;
			}
			
			// SetClerkJobData adds to v_param_, so it must follow the reset above; running it
			// twice would add the growth twice.
			SetClerkJobData();
			
			SetJob( job_id_ );
			
			SetDispValue();
		}
		
		public void Init()
		{
			// Resets progress and allocates arrays. job_lv_, job_exp_ and skill_learnState are
			// sized from the AppData tables, so apdat_ must already be set, and only the
			// two-argument constructor sets it.
			salary_ = init_salary_;
			now_energy_ = 0;
			goWorkMonthNum_ = 0;
			exp_storage_ = 0;
			totalSalary_ = 0;
			jobInfo_ = 0;
			nowStoreIndex = 0;
			
			lvUp_num_ = 0;
			study_num_ = 0;
			v_param_ = new int[4];
			human_img_ = new int[3];
			bonus_up = new int[BONUSUP_MAX];
			job_lv_ = new int[apdat_.job_.Length];
			job_exp_ = new int[apdat_.job_.Length];
			skill_equipId = new int[MAX_EQUIP_SKILL];
			skill_learnState = new int[apdat_.skill_.Length];
			state_ = STATE_UNFINDED;			//	SLEEP、FINDED、ON_MAP
			new_ = false;
			temp_flag = 0;
			fs_barAni_index = 0;
			fs_ary_index = 0;
			fs_endEnergy = 0;
			
			disp_v = new int[4];
			disp_v_nonSkill = new int[4];
			
		}
		
		//	データの保存
		public void Serialize( OutputStream os )
		{
			// The field order must match Deserialize exactly. Array lengths are not written and
			// come back from fixed sizes and AppData table lengths, so resizing those tables
			// changes the layout. Values written as short keep only 16 bits.
			StreamUtil.WriteShort( os, (short)jobInfo_);
			StreamUtil.WriteShort( os, (short)nowStoreIndex);
			StreamUtil.WriteInt( os, p_energy_);
			StreamUtil.WriteInt( os, salary_);
			StreamUtil.WriteInt( os, now_energy_);
			StreamUtil.WriteInt( os, exp_storage_);
			StreamUtil.WriteShort( os, (short)goWorkMonthNum_);
			StreamUtil.WriteInt( os, totalSalary_);
			for(int loop1=0; loop1<v_param_.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)v_param_[loop1]);
			}
			StreamUtil.WriteShort( os, (short)lvUp_num_);
			StreamUtil.WriteShort( os, (short)study_num_);
			for(int loop1=0; loop1<human_img_.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)human_img_[loop1]);
			}
			for(int loop1=0; loop1<bonus_up.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)bonus_up[loop1]);
			}
			StreamUtil.WriteShort( os, (short)job_.id_);
			for(int loop1=0; loop1<job_lv_.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)job_lv_[loop1]);
			}
			for(int loop1=0; loop1<job_exp_.Length; loop1++)
			{
				StreamUtil.WriteInt( os, job_exp_[loop1]);
			}
			for(int loop1=0; loop1<skill_equipId.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)skill_equipId[loop1]);
			}
			for(int loop1=0; loop1<skill_learnState.Length; loop1++)
			{
				StreamUtil.WriteShort( os, (short)skill_learnState[loop1]);
			}
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
		}
		
		//	データの展開
		public void Deserialize( InputStream stream )
		{
			main.AppData apdat = main.AppData.GetInstance();
			
			// Reads into the existing v_param_, human_img_ and bonus_up arrays, so these must
			// already be allocated, as the field initializers do.
			jobInfo_ = StreamUtil.ReadShort( stream );
			nowStoreIndex = StreamUtil.ReadShort( stream );
			p_energy_ = StreamUtil.ReadInt( stream );
			salary_ = StreamUtil.ReadInt( stream );
			now_energy_ = StreamUtil.ReadInt( stream );
			exp_storage_ = StreamUtil.ReadInt( stream );
			goWorkMonthNum_ = StreamUtil.ReadShort( stream );
			totalSalary_ = StreamUtil.ReadInt( stream );
			for(int loop1=0; loop1<v_param_.Length; loop1++)
			{
				v_param_[loop1] = StreamUtil.ReadShort( stream );
			}
			lvUp_num_ = StreamUtil.ReadShort( stream );
			study_num_ = StreamUtil.ReadShort( stream );
			for(int loop1=0; loop1<human_img_.Length; loop1++)
			{
				human_img_[loop1] = StreamUtil.ReadShort( stream );
			}
			for(int loop1=0; loop1<bonus_up.Length; loop1++)
			{
				bonus_up[loop1] = StreamUtil.ReadShort( stream );
			}
			
			int job_id = StreamUtil.ReadShort( stream );
			job_ = apdat.job_[job_id];
			
			// These arrays are reallocated to the current table sizes before reading, so they line
			// up with what Serialize wrote only while the tables keep their size.
			job_lv_ = new int[apdat.job_.Length];
			job_exp_ = new int[apdat.job_.Length];
			skill_equipId = new int[ClerkData.MAX_EQUIP_SKILL];
			skill_learnState = new int[apdat.skill_.Length];
			for(int loop1=0; loop1<job_lv_.Length; loop1++)
			{
				job_lv_[loop1] = StreamUtil.ReadShort( stream );
			}
			for(int loop1=0; loop1<job_exp_.Length; loop1++)
			{
				job_exp_[loop1] = StreamUtil.ReadInt( stream );
			}
			for(int loop1=0; loop1<skill_equipId.Length; loop1++)
			{
				skill_equipId[loop1] = StreamUtil.ReadShort( stream );
			}
			for(int loop1=0; loop1<skill_learnState.Length; loop1++)
			{
				skill_learnState[loop1] = StreamUtil.ReadShort( stream );
			}
			
			state_ = StreamUtil.ReadShort( stream );		//	SLEEP、FINDED、ON_MAP
			new_ = StreamUtil.ReadBoolean( stream );
			
			// SetJob replaces the loaded skill_learnState and human_img_ values by rebuilding them
			// from job levels and the job table. It also raises the job one level if that job's
			// level is 0.
			SetJob( job_id );
			SetDispValue();
			if(job_lv_[0]==0)
			{
				job_lv_[0] = 1;
			}
			
		}
		
		public void ChangeState( int state )
		{
			// new_ turns on only on the move from unfound to found; any other change of state
			// leaves it as it is.
			if(state_==STATE_UNFINDED && state==STATE_FINDED)
			{
				new_ = true;
			}
			state_ = state;
		}
		
		public void SetJob( int job_index )
		{
			main.AppData apdat = main.AppData.GetInstance();
			
			job_ = apdat.job_[job_index];
			// An unplayed job at level 0 becomes level 1 through LvUp; job_ is assigned first
			// because LvUp reads it.
			if( job_lv_[job_index] == 0 )
			{
				LvUp( job_lv_[job_index] );
			}
			// Learned states are rebuilt from scratch. For each job at level 2 or higher,
			// learn_skillId entries 1 through level-1 become learned, and at level 5 entry 0 does
			// too. Example: level 3 marks entries 1 and 2.
			for(int loop1=0;loop1<skill_learnState.Length;loop1++ )
			{
				skill_learnState[loop1] = SKILL_LEARNSTATE_NONE;
			}
			for(int loop1=0;loop1<job_lv_.Length;loop1++)
			{
				if(job_lv_[loop1]==0)continue;
				if(job_lv_[loop1]==1)continue;
				for(int loop2=2;loop2<=job_lv_[loop1];loop2++)
				{
					int skill_id = apdat.job_[loop1].learn_skillId[loop2-1];
					if(skill_id==-1)continue;
					skill_learnState[skill_id] = SKILL_LEARNSTATE_GET;
					if(loop2==5)
					{
						int skill_id2 = apdat.job_[loop1].learn_skillId[0];
						if(skill_id2==-1)continue;
						skill_learnState[skill_id2] = SKILL_LEARNSTATE_GET;
					}
				}
			}
			// Slot 0 takes the job's entry-0 skill. It is replaced by the highest learned skill of
			// the same category when that id is not lower, and it is marked fixed so
			// Update_equipSkill leaves it in place.
			if( job_.learn_skillId[0] != -1 )
			{

				skill_equipId[0] = job_.learn_skillId[0];
				
				int skillId = GetSkillIdFromCategory( apdat.skill_[job_.learn_skillId[0]].category_ );
				if( skillId != -1 && skillId >= skill_equipId[0] )
				{
					skill_equipId[0] = skillId;
				}
				
				skill_learnState[skill_equipId[0]] = SKILL_LEARNSTATE_FIX;
			}
			Update_equipSkill(false);
			
			for(int loop1=0; loop1<MAX_EQUIP_SKILL; loop1++)
			{
				// The loop bound MAX_EQUIP_SKILL is 3, which matches human_img_'s three entries. A
				// -1 face image in the job table falls back to the clerk's own face.
				human_img_[loop1] = job_.human_img_[sex_][loop1];
			}
			if(human_img_[1]==-1)
			{
				human_img_[1] = faceImgId_;
			}
			
			SetDispValue();
		}
		
		public  int GetDishCarryNum()
		{
			// The number of dishes carried comes from skill effect 1 and is never less than one.
			int val = Skill.GetSkillEffect(1, this);
			if(val<1)
			{
				val = 1;
			}
			return val;
		}
		
		
		public void SetDispValue()
		{
			int val;
			
			for(int loop1=0; loop1<disp_v.Length; loop1++)
			{
				// Integer math truncates: v_param_ 50 with bonus 2 and rate 120 gives 52*120/100 =
				// 62. Study clamps to 3..99 and the other parameters clamp to 0..999.
				disp_v[loop1] = (v_param_[loop1] + bonus_up[loop1])*job_.clerkParam_rate_[loop1]/100;
				if(loop1 == PARAM_STUDY)
				{
					disp_v[loop1] = AppData.Clamp( disp_v[loop1], PARAM_STUDY_MIN, PARAM_STUDY_MAX);
				}
				else
				{
					disp_v[loop1] = AppData.Clamp( disp_v[loop1], 0, ClerkData.PARAM_ELSE_MAX);		//	ただし生成時に使われない
				}
				
				// This is a snapshot taken before skill effects. Only cooking, through effect 12,
				// and study, through effect 11, get a skill bonus, and each is clamped again to
				// its own range.
				disp_v_nonSkill[loop1] = disp_v[loop1];
				if(loop1==PARAM_COOK)
				{
					val = Skill.GetSkillEffect(12, this);
					disp_v[loop1] = AppData.Clamp(disp_v[loop1]+val,0,ClerkData.PARAM_ELSE_MAX);
				}
				else if(loop1 == PARAM_STUDY)
				{
					val = Skill.GetSkillEffect(11, this);
					disp_v[loop1] = AppData.Clamp(  disp_v[loop1]+val
													, ClerkData.PARAM_STUDY_MIN
													, ClerkData.PARAM_STUDY_MAX);
				}
			}
		}

		public int[] GetDispValue(Job select_job)
		{
			for(int loop1=0; loop1<dummy_dispV.Length; loop1++)
			{
				// Previews the parameters under another job, with no bonus_up and no skill
				// effects, using the same clamps as SetDispValue.
				dummy_dispV[loop1] = v_param_[loop1]*select_job.clerkParam_rate_[loop1]/100;
				
				if(loop1 == PARAM_STUDY)
				{
					dummy_dispV[loop1] = AppData.Clamp( dummy_dispV[loop1], PARAM_STUDY_MIN, PARAM_STUDY_MAX);
				}
				else
				{
					dummy_dispV[loop1] = AppData.Clamp( dummy_dispV[loop1], 0, ClerkData.PARAM_ELSE_MAX);
				}
			}
			return dummy_dispV;
		}
		
		public void SetClerkJobData()
		{
			main.AppData apdat = main.AppData.GetInstance();
			
			// Example: levels {1,3,0} give lvUp_num_ 4, and each parameter gains the RateConvert
			// value at 4 minus the value at 0.
			int sum = 0;
			for(int loop1=0; loop1<job_lv_.Length; loop1++)
			{
				int job_lv = job_lv_[loop1];
				sum += job_lv;
			}
			
			lvUp_num_ = sum;
			for ( int loop1 = 0; loop1 < v_param_.Length ; loop1++)
			{
				int p1 = GameUtil.RateConvert( 0, 0, Job.LVUP_NUM, p_param_[loop1][0], p_param_[loop1][1],true);
				int p2 = GameUtil.RateConvert( lvUp_num_, 0, Job.LVUP_NUM, p_param_[loop1][0], p_param_[loop1][1],true);
				v_param_[loop1] += p2-p1;

			}
			for(int loop1=0; loop1<job_lv_.Length; loop1++)
			{
				Job job = apdat.job_[loop1];
				// Each job adds its clerkLvUp_bonus_ once per level above 1, so a job at level 3
				// adds it twice.
				for( int loop2=0,max=job_lv_[loop1]-1; loop2<max; loop2++)
				{
					for ( int loop3 = 0; loop3 < v_param_.Length ; loop3++)
					{
						v_param_[loop3] += job.clerkLvUp_bonus_[loop3];
					}
				}
				
				// At level 5 every learn_skillId entry other than -1 is learned. Below level 5,
				// entries 1 through level-1 are learned and entry 0 is skipped.
				if(job_lv_[loop1]==5)
				{
					//	スキル習得
					for(int loop2=0; loop2<job.learn_skillId.Length; loop2++)
					{
						if(job.learn_skillId[loop2]!=-1)
						{
							int skill_id = job.learn_skillId[loop2];
							Skill skill = apdat.skill_[skill_id];
							skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
						}
					}
				}
				else
				{
					for(int loop2=0; loop2<job_lv_[loop1];loop2++)
					{
						int skill_id = job.learn_skillId[loop2];
						if(loop2==0)continue;
						if(skill_id==-1)continue;
						Skill skill = apdat.skill_[skill_id];
						skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
					}
				}
			}
		}
		
		/**
		* 今の職業の経験値: 足りればLVが上がる(LV5まで、LV5の経験値は0)。極めた店員には転職長が会いに来る
		* (ゲーム画面に戻った時に68)
		*/
		public void AddJobExp( int exp )
		{
			// Experience carries over between levels: each pass subtracts the threshold
			// exp_lv_[level] and levels up. Example: at level 1 with thresholds 100 and then 120,
			// gaining 250 gives level 3 with 30 left.
			int job = job_.id_;
			job_exp_[job] += exp;
			while( job_lv_[job] < Job.LV_MAX && job_exp_[job] >= job_.exp_lv_[job_lv_[job]] )
			{
				job_exp_[job] -= job_.exp_lv_[job_lv_[job]];
				LvUp( job_lv_[job] );
				// Reaching Job.LV_MAX records this clerk's id in PlayerData, and experience at the
				// maximum level is then set to zero.
				if( job_lv_[job] == Job.LV_MAX )PlayerData.GetInstance().jobMaster_clerkId = id_;
			}
			if( job_lv_[job] == Job.LV_MAX )job_exp_[job] = 0;
		}

		public void LvUp( int job_lv )
		{
			main.AppData apdat = main.AppData.GetInstance();
			
			// job_lv is the current level of job_, and the new level is stored under job_.id_.
			// Each level adds the RateConvert difference between lvUp_num_+1 and lvUp_num_, plus
			// the job's flat clerkLvUp_bonus_.
			for ( int loop1 = 0; loop1 < v_param_.Length ; loop1++)
			{
				int p1 = GameUtil.RateConvert(  lvUp_num_,
												0,
												Job.LVUP_NUM,
												p_param_[loop1][0],
												p_param_[loop1][1]
				,true);
				int p2 = GameUtil.RateConvert(  lvUp_num_+1,
												0,
												Job.LVUP_NUM,
												p_param_[loop1][0],
												p_param_[loop1][1]
				,true);
				v_param_[loop1] += p2-p1;
				
				v_param_[loop1] += job_.clerkLvUp_bonus_[loop1];
			}

			// Leaving level job_lv learns learn_skillId[job_lv], and leaving level 4 also learns
			// entry 0; leaving level 0 learns nothing. Each learned skill calls Update_equipSkill
			// with inserting on.
			if( job_lv >= 1 && job_lv < job_.learn_skillId.Length )
			{
				if(job_.learn_skillId[job_lv]!= -1 )
				{
					int skill_id = job_.learn_skillId[job_lv];
					Skill skill = apdat.skill_[skill_id];
					
					skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
					Update_equipSkill(true);
				}
				
				if(job_lv==4 && job_.learn_skillId[0]!=-1)
				{
					Skill skill = apdat.skill_[job_.learn_skillId[0]];
					
					skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
					Update_equipSkill(true);
				}
			}
			
			lvUp_num_++;
			job_lv_[job_.id_] = job_lv + 1;
			SetDispValue();
		}
			
		public void Update_equipSkill(bool flg_insert)
		{
			// 店長スキルが選択されていたら他のスキルの存在を消す
			if( skill_equipId[0] != -1 )
			{
				Skill ma_skill = apdat_.skill_[skill_equipId[0]];
				if(skill_learnState[ma_skill.id_] == SKILL_LEARNSTATE_FIX)
				{
					for( int loop1 = 1;loop1<skill_equipId.Length;loop1++)
					{
						if( skill_equipId[loop1]==-1 )continue;
						Skill skill = apdat_.skill_[skill_equipId[loop1]];
						if( ma_skill.category_ == skill.category_)
						{
							skill_equipId[loop1]=-1;
						}
					}
				}
			}
			
			// 低位のスキルを高位に変更
			for ( int loop1 = 0; loop1 < skill_equipId.Length ; loop1++ )
			{
				if( skill_equipId[loop1] == -1 )continue;
				
				Skill skill = apdat_.skill_[skill_equipId[loop1]];
				// A fixed slot-0 skill keeps its id. GetSkillIdFromCategory counts only learned
				// states, not fixed ones, so an upgrade here would pick a different skill.
				if(loop1 == 0 && skill_learnState[skill.id_] == SKILL_LEARNSTATE_FIX)continue;
				
				int skillId = GetSkillIdFromCategory( skill.category_ );
				if( skillId != -1 )
				{
					skill_equipId[loop1] = skillId;
				}
			}
			
			if( !flg_insert )return;
			
			// 上書きでスキルを変更された場合、スキルの開きにｽｷﾙを挿入する
			for ( int loop1 = 0; loop1 < skill_equipId.Length ; loop1++ )
			{
				if(skill_equipId[loop1] == -1)
				{
					// Categories 0 through 21 are tried in order. The first category with a
					// learned skill that is not already in another slot fills this slot, and each
					// empty slot is filled at most once.
					for( int loop2 = 0; loop2 < 22 ; loop2++ )
					{
						int skillId = GetSkillIdFromCategory( loop2 );
						if( skillId == -1 )continue;
						
						Skill skill = apdat_.skill_[skillId];
						
						bool insert_flg = false;
						for ( int loop4 = 0; loop4 < skill_equipId.Length ; loop4++ )
						{
							if(loop1 == loop4)continue;
							
							if( skill_equipId[loop4] == -1 )continue;
							
							Skill temp_skill = apdat_.skill_[skill_equipId[loop4]];
							if( skill.category_ == temp_skill.category_)
							{
								insert_flg = true;
								break;
							}
						}
						
						if(insert_flg)continue;		//	既に入っているものは挿入しない
						
						skill_equipId[loop1] = skillId;
						break;
					}
				}
				else
				{
					// 低位のｽｷﾙを高位に変更
					Skill skill = apdat_.skill_[skill_equipId[loop1]];
					if(loop1 == 0 && skill_learnState[skill.id_] == SKILL_LEARNSTATE_FIX)continue;
					
					int skillId = GetSkillIdFromCategory( skill.category_ );
					if( skillId != -1 )
					{
						skill_equipId[loop1] = skillId;
					}
				}
			}
		}
		
		// 指定したスキルのカテゴリの最も上位のスキルを返す
		public int GetSkillIdFromCategory( int skill_category )
		{
			// Scans in ascending order and keeps the last match, so the highest index among
			// learned skills in the category wins; returns -1 when there is none. Skills marked
			// fixed do not count.
			int skill_id = -1;
			for( int loop1 = 0; loop1 < skill_learnState.Length; loop1++)
			{
				if(skill_learnState[loop1]!=SKILL_LEARNSTATE_GET )
				{
					continue;
				}
				
				Skill skill = apdat_.skill_[loop1];
				if(skill.category_ != skill_category)
				{
					continue;
				}
				skill_id = loop1;
			}
			return skill_id;
		}
		
		public int[] GetEvaParam()
		{
			// Maps the display values onto a 0..100 scale in the reused eva_param array. Study is
			// mapped over 3..30. Other values below 256 map from 0..256 to 0..80, and values from
			// 256 to 999 map to 80..100.
			for(int loop1=0; loop1<eva_param.Length; loop1++)
			{
				eva_param[loop1] = disp_v[loop1];
			}
			for(int loop1=0; loop1<eva_param.Length; loop1++)
			{
				if(loop1==PARAM_STUDY)
				{
					eva_param[loop1] = GameUtil.RateConvert(	 	eva_param[loop1]
																	, PARAM_STUDY_MIN
																	, 30
																	,0,100,true);
				}
				else
				{
					if(eva_param[loop1]<256)
					{
						eva_param[loop1] = GameUtil.RateConvert( eva_param[loop1], 0, 256, 0, 80, true);
					}
					else
					{
						eva_param[loop1] = GameUtil.RateConvert( 	eva_param[loop1]
																	, 256
																	, ClerkData.PARAM_ELSE_MAX
																	,80,100,true);
					}
				}
			}
			return eva_param;
		}
	}
}
