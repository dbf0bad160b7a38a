//被击中的机甲 class
public class HitRig {

    /// <summary>
    /// Plain record of one hit on one target; it has no behaviour of its own.
    /// </summary>
    public Rig _targetRig;//目标机甲
    public int _hitHp;//造成的伤害
    public int _hitShield;//造成的护盾伤害
    public bool _isKill;//是否秒杀
    public int _targetPosition;//目标位置
    public bool _isMyDead;//是否杀死自己，撞死

}
