using java.lang;
using bririlin.unity.util;

namespace data
{
	public class Skill : BaseData
	{
		// The effect id a skill gives is its category: 1 dishes carried at once, 11 study, 12 cook ...
		public static readonly string[] CATEGORY_NAME = {
			"店長", "まとめ運び", "早足", "接客", "笑顔", "声かけ",
			"片付け", "呼び込み", "下ごしらえ", "盛り付け", "早炊き", "研究",
			"調理", "火加減", "包丁", "味見", "仕入れ", "節約",
			"体力", "人気者", "指導", "幸運"
		};

		public string dispName_;			//	表示名
		public int category_;				//	カテゴリー(効果の種類) 0..21
		public int lv_;						//	カテゴリー内のLV
		public int value_;					//	効果量
		public string explain_;				//	説明

		public Skill()
		{
		}

		public Skill( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, category, lv, value, explain.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			dispName_ = wval[idx++];
			category_ = JInteger.ParseInt(wval[idx++]);
			lv_ = JInteger.ParseInt(wval[idx++]);
			value_ = JInteger.ParseInt(wval[idx++]);
			explain_ = wval[idx++];
		}

		/**
		* 装備スキルの効果量の合計: カテゴリーがeffectIdのもの
		*/
		public static int GetSkillEffect( int effectId, ClerkData clerk )
		{
			main.AppData apdat = main.AppData.GetInstance();
			int val = 0;
			for(int loop1=0; loop1<clerk.skill_equipId.Length; loop1++)
			{
				if(clerk.skill_equipId[loop1]==-1)continue;
				Skill skill = apdat.skill_[clerk.skill_equipId[loop1]];
				if(skill.category_==effectId)
				{
					val += skill.value_;
				}
			}
			return val;
		}
	}
}
