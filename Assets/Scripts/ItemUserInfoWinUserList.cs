/*
 * Shows one of the user's deployed teams with its owner's name, picture and a grid of hero entries
 * rebuilt on each initData. initData hides the recall button. A recall goes through a confirm
 * dialog to doCallBack, which sends message 20019 with the team id, destroys the row and asks
 * UserInfoWin's list to reposition.
 */
using UnityEngine;

public class ItemUserInfoWinUserList : MonoBehaviour
{
    public proto_index_fort_team_info dataVo;
    private UILabel userNameLab;
    private UISprite userImg;
    private UIGrid rigList;
    private UIButton callBackBt;

    void Awake()
    {
        this.userNameLab = this.transform.Find("userNameLab").GetComponent<UILabel>();
        this.userImg = this.transform.Find("userImg").GetComponent<UISprite>();
        this.rigList = this.transform.Find("rigList").GetComponent<UIGrid>();
        this.callBackBt = this.transform.Find("callBackBt").GetComponent<UIButton>();

        UIEventListener.Get(this.callBackBt.gameObject).onClick = this.callBackArmy;
    }
    public void initData(proto_index_fort_team_info __dataVo)
    {
        dataVo = __dataVo;

        userNameLab.text = dataVo.name;
        userImg.spriteName = dataVo.user_pic;

        this.callBackBt.gameObject.SetActive(false);

        #region 机甲列表

        //删除所有Rig
        while (rigList.transform.childCount > 0)
        {
            // DestroyImmediate removes the child at once, so childCount shrinks inside the loop;
            // Destroy is deferred to the end of the frame and would leave the loop spinning.
            DestroyImmediate(rigList.transform.GetChild(0).gameObject);
        }
        for (int i = 0; i < dataVo.hero_list.Count; i++)
        {
            ItemRigHero rigx = NGUITools.AddChild(rigList.gameObject, Data.rigHeroPerfab).AddComponent<ItemRigHero>();
            rigx.initData(dataVo.hero_list[i]);
            // Hero entries are scaled down to 70 percent to fit the row.
            rigx.transform.localScale = new Vector2(0.7f, 0.7f);
        }
        rigList.repositionNow = true; //重新排序

        #endregion
    }
	//召回军队
    void callBackArmy(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        IncClass.confirmWin(IncClass.Inter(681), this.doCallBack, null);
    }
    void doCallBack(object obj)
    {
        send_re_call vo = new send_re_call();
        vo.mission_id = dataVo.team_id;
        Net.send((ushort)20019, vo);
        // The row is destroyed at the end of the frame, and repositionNow makes the list lay out
        // the remaining rows again.
        Destroy(this.gameObject);
        if (UserInfoWin.Instance)
        {
            UserInfoWin.Instance.userNearList.repositionNow = true;
        }
    }

}
