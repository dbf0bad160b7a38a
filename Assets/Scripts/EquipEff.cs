/*
 * Plain data holder for one equipment effect: its type, value, display text and icon.
 */
using UnityEngine;
public class EquipEff{
		public EquipEff(){}
		public int eff_type{get;set;} //类型
		public float  eff_num{get;set;} ////效果值
		public string eff_name{get;set;}//效果字符串
		public string eff_icon{get;set;}//效果图片
		public bool eff_is_pre{get;set;}//是不是附加
		public string eff_str{get;set;}
}
