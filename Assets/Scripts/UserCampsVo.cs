/*
 * Pairs a camps value with a list of user ids, which starts empty rather than null.
 */
using System.Collections.Generic;

public class UserCampsVo {

    public long camps;
    public List<long> userIdList = new List<long>();
}
