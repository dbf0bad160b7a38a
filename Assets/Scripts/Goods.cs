/*
 * Plain data holder for one item. It bundles general fields (name, icon, prices, sort ids) with
 * fields that only apply to rigs or equipment, plus counts for owning and combining materials. It
 * has no methods; every field is public and is set and read directly by other code.
 */
using System.Collections.Generic;

//物品类
public class Goods {

    public long _userBagId=0;
    public string _name = string.Empty;//名称
    public string _info = string.Empty;//描述
    public string _way = string.Empty;//获取途径
    public string _goodsBg = string.Empty;//背景图片
    public string _icon = string.Empty;//图标
    /// <summary>
    /// No initialiser, so it defaults to 0, the same as the numeric fields that are set explicitly.
    /// </summary>
    public sbyte _goodsSortId;//物品大类
    public int _goodsId=0;//物品id
    public int _rank = 0;//等级
    public int _sellPrice = 0;//出售获得的gold
    public int _buyPrice = 0;//购买花费的gold
    public int _materialSortId = 0;//原料类型id
    public int _itemSortId = 0;//道具类型id(是道具的话意味着可以使用)
    public int _effNum = 0;//作用效果值
    public bool _isUse = false;//是否可以使用

    //机甲
    public int _rigSortId = 0;//机甲类型
    public string _rigTypeName = string.Empty;//机甲类型名字
    public int _rigTypeId = 0;//机甲的大类型：battle驱逐舰,attack侦查机等
    public string _rigPic = string.Empty;//机甲图标
    public string _bigPic = string.Empty;
    public string _smallPic = string.Empty;

    //装备
    public int _equipTypeId = 0;//装备类型id
    public string _equipTypeName = string.Empty;//类型名字
    public int _equipParentId = 0;//顶级父类id
    public int _skillId = 0;//装备技能id
    public string _skillPic = string.Empty;//图标
    public string _skillName = string.Empty;//技能名字
    public string _skillInfo = string.Empty;//技能描述
    public float _skillEff = 0;//技能触发效果说明


    /// <summary>
    /// Unlike the strings, both lists start as null and must be assigned before use.
    /// </summary>
    public List<EquipEff> _effList;//属性作用
    public List<EquipEff> _nextEffList;//下级属性作用

    public int _lv=0;//等级
    public int _nowNum = 0;//当前拥有材料数量
    public int _needNum = 0;//合成需要数量
    public int _num = 0;//数量
}
