/*
 * Tracks scheduled activities from a loaded config and works out each one's state (hidden, level
 * locked, not today, waiting, ten-minute warning, running) from server time and per-activity time
 * slots. CheckActive recomputes every activity, and each pass pushes the next moments a state can
 * change into the sorted RefreshTime list. After StartCheck, FixedUpdate polls roughly once a
 * second and reruns CheckActive once server time passes the earliest of those moments. The rest
 * are lookups over the same lists: display lists, remaining seconds, next start text, use counts,
 * VIP counts and red tips. The class also keeps the world boss records and their follow flags.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

using System.Xml.Serialization;

using System.Xml.Schema;

public class ActiveManager : UnitySingleton<ActiveManager>, IManager
{
    public List<ActiveInfo> actives = new List<ActiveInfo>();
    public List<ActiveItemInfo> itemInfos = new List<ActiveItemInfo>();

    /// <summary>
    /// Moments, in milliseconds since 1970, at which some activity's state may change. They are
    /// kept without duplicates and sorted, so index 0 is the earliest.
    /// </summary>
    public List<ulong> RefreshTime = new List<ulong>();

    private float LoopTime = 1f;
    private bool TimeGo = false;
    //世界boss信息
    public List<BossServerInfo> myBossInfo = new List<BossServerInfo>();


    /// <summary>
    /// Replaces the record with the same ucIndex, or appends one. A replaced record moves to the
    /// end of the list, so order follows the latest update.
    /// </summary>
    public void SetBossInfo(BossServerInfo bsi)
    {
        for (int i = 0; i < myBossInfo.Count; i++)
        {
            if (myBossInfo[i].ucIndex == bsi.ucIndex)
            {
                myBossInfo.RemoveAt(i);
                myBossInfo.Add(bsi);
                return;
            }
        }
        myBossInfo.Add(bsi);
       
    }
    //更新关注标记
    public void UpdateBossGZ(uint index,byte gz)
    {
        for (int i = 0; i < myBossInfo.Count; i++)
        {
            if (myBossInfo[i].ucIndex == index)
            {
                myBossInfo[i].bIsinterest = gz;
                return;
            }
        }
        myBossInfo.Add(new BossServerInfo(index, gz));
    }

    /// <summary>
    /// On a miss this returns a new record that is not stored, so changes made to it are lost.
    /// </summary>
    public BossServerInfo GetBossServerData(uint index)
    {
        for (int i = 0; i < myBossInfo.Count; i++)
        {
            if (myBossInfo[i].ucIndex == index)
            {
                return myBossInfo[i];
            }
        }
        return new BossServerInfo(index ,0);
    }
    /// <summary>
    /// 开始检查活动
    /// </summary>
    public void StartCheck()
    {
        // Resetting the countdown and checking at once lets states be correct now rather than
        // after the first poll.
        LoopTime = 1f;
        TimeGo = true;

        CheckActive();
        UIManager.Instance.ShowQAState();
    }
    /// <summary>
    /// 结束检查
    /// </summary>
    public void EndCheck()
    {
        // Only stops polling: RefreshTime and the computed states are kept.
        TimeGo = false;
    }

    /// <summary>
    /// 读取活动配置
    /// </summary>
    /// <param name="ta"></param>
    public void OnActiveRead(UnityEngine.Object ta)
    {
        ActiveConfig activeConfig = ta as ActiveConfig;
        // The lists are taken over from the config object as they are, replacing whatever was
        // loaded before.
        actives = activeConfig.activeiList;
        itemInfos = activeConfig.aItems;
    }

    /// <summary>
    /// 根据配置的ID获取活动
    /// </summary>
    /// <param name="actID"></param>
    /// <returns></returns>
    public ActiveInfo GetActiveByID(int actID)
    {
        // Linear scan that returns the first match; a miss is logged and gives null, which callers
        // below test for.
        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].ID == actID)
            {
                return actives[i];
            }
        }

        Debug.LogError("活动配置错误：" + actID);
        return null;
    }

    public int GetActiveSpecialType(int actID)
    {
        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].ID == actID)
            {
                return actives[i].SpecialType;
            }
        }

        // Unlike GetActiveByID, a miss here gives 0 without logging.
        return 0;
    }
    /// <summary>
    /// 获取活动是否立即开启，或当天开启，或已经开启
    /// </summary>
    /// <param name="actID"></param>
    /// <returns></returns>
    public bool GetActiveIsOpen(int actID)
    {
        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].ID == actID)
            {
                // Open means either open all day today or currently running (state 4).
                return actives[i].isOpenOneDay || actives[i].ActiveState == 4;
            }
        }

        return false;
    }
    /// <summary>
    /// 根据input的类型获取列表
    /// </summary>
    /// <param name="showType"></param>
    /// <returns></returns>
    public List<ActiveInfo> GetActiveListByDay(int showType)
    {
        // Type 0 lists every activity with ShowInDay set. Any other type keeps only the IDs its
        // item entry lists. Both paths skip activities whose app function (AppFID, 0 for none)
        // cannot be used.
        List<ActiveInfo> _showList = new List<ActiveInfo>();
        List<int> showIds = GetShowActiveListByType(showType);

        for (int i = 0; i < actives.Count; i++)
        {
            if (actives[i].ShowInDay == 1)
            {
                if (showType == 0)
                {
                    if (actives[i].AppFID == 0 || DataManager.AppConfig.FunctionCanUse(actives[i].AppFID))
                    {
                        _showList.Add(actives[i]);
                    }
                }
                else
                {
                    if (showIds.Contains(actives[i].ID))
                    {
                        if (actives[i].AppFID == 0 || DataManager.AppConfig.FunctionCanUse(actives[i].AppFID))
                        {
                            _showList.Add(actives[i]);
                        }
                    }
                }
            }
        }

        return _showList;
    }
    /// <summary>
    /// 获取ID列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private List<int> GetShowActiveListByType(int type)
    {
        // Type 0 means no filter, so no ID list is built.
        if (type == 0)
        {
            return new List<int>();
        }

        List<int> ids = new List<int>();
        int id = 0;
        for (int i = 0; i < itemInfos.Count; i++)
        {
            if (itemInfos[i].Index == type)
            {
                // IDs are separated by full-width commas. For example "3，5，3，x" gives [3, 5]: the
                // repeat is dropped, and "x" fails TryParse, which leaves 0 and is skipped.
                string[] idStrs = itemInfos[i].ActiveSList.Split('，');
                foreach (var str in idStrs)
                {
                    int.TryParse(str, out id);
                    if (id > 0 && !ids.Contains(id))
                    {
                        ids.Add(id);
                    }

                }

                // Only the first item entry with a matching Index is used.
                return ids;
            }
        }

        return new List<int>();
    }

    /// <summary>
    /// 添加刷新时间
    /// </summary>
    /// <param name="times"></param>
    private void AddRefrshTime(DateTime times)
    {
        
        DateTime temp = new DateTime(1970, 1, 1, 0, 0, 0);
        // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. For example
        // 1970-01-01 00:00:01 is 10,000,000 ticks past the epoch, which gives 1000. FixedUpdate
        // compares these values directly with Global.ServerTime.
        ulong ticks = (ulong)(times.Ticks - temp.Ticks) / 10000;
        if (!RefreshTime.Contains(ticks))
        {
            RefreshTime.Add(ticks);
        }
    }

    /// <summary>
    /// 去除刷新时间
    /// </summary>
    /// <param name="times"></param>
    private void DelRefrshTime(ulong times)
    {
        RefreshTime.Remove(times);
    }

    /// <summary>
    /// 检查配置
    /// </summary>
    public void CheckActive()
    {
        // Later activities overwrite earlier ones here, so the last running activity in list order
        // that is flagged for the bottom right is shown. 0 is passed when none is running.
        int bottomActive = 0;

        for (int i = 0; i < actives.Count; i++)
        {
            SetActiveInfo(actives[i], i);
            if (actives[i].ActiveState == 4 && actives[i].ShowInBottomRight == 1)
            {
                bottomActive = actives[i].ID;
            }
        }

        if (UIManager.Instance.HasThisUI(UI_ID_NAME.UIAcitveYuGao))
        {
            UIActiveYuGao.bRefresh = true;
        }

        // 显示底部的活动
        UIManager.Instance.ShowLimitActive(bottomActive);


        // 是否显示组战开始Tips
        TradeManager.Instance.ShowTradeWarStartTip();
    }

    /// <summary>
    /// 刷新活动
    /// </summary>
    /// <param name="info"></param>
    /// <param name="pos"></param>
    // 设置活动状态
    // -1 未通过规则验证，不显示
    // 0  等级暂时未开启，不显示
    // 1  当天活动，时间不满足条件，不显示
    // 2  活动时间已到，等待开启
    // 3  活动已到时间，开启前十分钟
    // 4  活动开启
    private void SetActiveInfo(ActiveInfo info, int pos)
    {
        // Each pass starts from cleared flags and state -1. iTempState holds the highest state any
        // slot has given so far, so a slot checked later cannot lower it. iLastState lets the code
        // detect a change into running.
        actives[pos].ActiveSpcial = 0;
        actives[pos].isOpenOneDay = false;
        int iTempState = -1;
        int iLastState = actives[pos].ActiveState;
        actives[pos].ActiveState = -1;
        //活动前10分钟提示
        int iTempTime = 0;

        // 等级不满足
        if (info.LevelLimit > PlayerManager.Instance.MainPlayer.byLevel)
        {
            actives[pos].ActiveState = 0;
            return;
        }


    	if (info.time == null || info.time.timeinfo.Count == 0)
    	{
            // An activity with no time slots is treated as open all day.
            actives[pos].isOpenOneDay = true;
    	}
    	else
    	{
	        // A slot with Week -1 but a real hour and minute fails both tests below and is timed
	        // against today, so it counts every day.
	        for (int i = 0; i < info.time.timeinfo.Count; i++)
	        {
	            TimeInfo tInfo = info.time.timeinfo[i];
				// 如果时间-1，-1，-1 那么当天开启
				if (tInfo.Week == -1 && tInfo.Hour == -1 && tInfo.Min == -1)
				{
					actives[pos].isOpenOneDay = true;
				}
				else
				{
			        // 格式化时间
			        DateTime now = Helper.GetServerUTCTime();

			        // 设置今天星期几
			        if (tInfo.Week != -1 && (int)now.DayOfWeek != tInfo.Week)
			        {
			            // A slot on another weekday marks "not today" only if no slot has set a
			            // state yet.
			            if (iTempState == -1)
			            {
			                actives[pos].ActiveState = 1;
			                iTempState = 1;
			            }
			        }
			        else if ((int)now.DayOfWeek == tInfo.Week && tInfo.Hour == -1 && tInfo.Min == -1)
			        {
			            // 当天开启(如果当天指定开启，那么时间为-1,-1，-1)
					    actives[pos].isOpenOneDay = true;
					}
			        else
			        {
			           
		            
		                // 今日正常提示时间
		                DateTime good = new DateTime(now.Year, now.Month, now.Day, tInfo.Hour, tInfo.Min, 0);
		                TimeSpan ts = good.Subtract(now);
		                // Seconds until today's slot start: positive when it is ahead, negative
		                // once it has passed.
		                int iNextTime = (int)ts.TotalSeconds; 

			            // Within ten minutes of the start, for example 20:00 checked at 19:52
			            // gives 480. The start time is queued so the next pass can switch the
			            // activity to running.
			            if (iNextTime <= 600 && iNextTime > 0)
			            {
			                // A slot already running (4) stays so.
			                if (iTempState > 3)
			                {
			                    continue;
			                }
			                actives[pos].ActiveState = 3;
			                iTempState = 3;
			                AddRefrshTime(good);
			                actives[pos].nextActiveTime = good;

			                actives[pos].ActiveSpcial = tInfo.IsTips;
			            }
			            else if (iNextTime < 0 && Mathf.Abs(iNextTime) < info.LastTime)
			            {
			                // The day-target UI is flagged only on the change into running, not on
			                // every pass while it runs.
			                if (iLastState != 4)
			                {
                                
			                    UIDayTargetActive.bRefresh = true;
			                }
			
			                actives[pos].ActiveState = 4;
			                iTempState = 4;
			                actives[pos].ActiveSpcial = tInfo.IsTips;
			                actives[pos].nextActiveTime = good;
			                actives[pos].ActiveEndTime = good.AddSeconds(info.LastTime);
			                AddRefrshTime(good.AddSeconds(info.LastTime));

			            }
			            else if (iNextTime < 0 && Mathf.Abs(iNextTime) >= info.LastTime)
			            {
			                // 如果已经被设置为开启或开启前，那么继续判断是否开启
			                if (iTempState > 1)
			                {
			                    continue;
			                }
			                iTempState = 1;
			                actives[pos].ActiveState = 1;
			            }
			            else
			            {
			                // 如果已经被设置为开启或开启前，那么继续判断是否开启
			                if (iTempState > 2)
			                {
			                    continue;
			                }
			
			                // More than ten minutes ahead, or starting this second. nextActiveTime
			                // keeps the earliest such start. Both the start and the ten-minute
			                // mark are queued: for example, 19:45 checked against 20:00 queues
			                // 19:50 and 20:00.
			                actives[pos].ActiveState = 2;

			                if (iTempTime == 0 || iTempTime > iNextTime)
			                {
			                    iTempTime = iNextTime;
			                    actives[pos].nextActiveTime = good;
			                }
			                AddRefrshTime(good);
			
			                AddRefrshTime(good.AddSeconds(-600));
			                
			            }
			        }
		        }   
	        }
		 }
        
        // Sorting after each activity keeps RefreshTime[0] the earliest pending moment for
        // FixedUpdate.
        actives[pos].TrySetBtnState();
        RefreshTime.Sort();
    }


    public int GetActiveState(int activeID)
    {
        ActiveInfo info = GetActiveByID(activeID);
        if(info != null)
        {
            // 0 is returned when the activity is missing, the same code as level locked.
            return info.ActiveState;
        }

        return 0;
    }

    public int GetActiveEndTime(int activeID)
    {
        ActiveInfo info = GetActiveByID(activeID);
        if (info != null && info.ActiveState == 4)
        {
            DateTime now = Helper.GetServerUTCTime();
            // Seconds left until a running activity ends, floored at 0. Anything that is not
            // running gives 0.
            int iNextTime = (int)info.ActiveEndTime.Subtract(now).TotalSeconds;
            if (iNextTime <= 0)
            {
                iNextTime = 0;
            }
            return iNextTime;
        }

        return 0;

    }
    /// <summary>
    /// 获取活动的下次活动时间字符串
    /// </summary>
    /// <param name="activeID"></param>
    /// <returns></returns>
    public string GetActiveNextTime(int activeID)
    {
        ActiveInfo info = GetActiveByID(activeID);
        if (info == null)
        {
            return string.Empty;
        }
		
		// 格式化时间
		bool IsTime = false;
		// Only slots with a real hour and minute count, and Week is ignored. The earliest start
		// still ahead today wins. iTime of 0 means nothing has been found yet.
		int iTime = 0;
        DateTime now = Helper.GetServerUTCTime();
        DateTime good = now;
        for (int i = 0; i < info.time.timeinfo.Count; i++)
        {
			TimeInfo tInfo = info.time.timeinfo[i];
			// A whole-day slot (-1, -1) has no start time.
			if (tInfo.Hour == -1 || tInfo.Min == -1)
				continue;
			DateTime tTime = new DateTime(now.Year, now.Month, now.Day, tInfo.Hour, tInfo.Min, 0);
			TimeSpan ts = tTime.Subtract(now);
            int iNextTime = (int)ts.TotalSeconds;
            if (iNextTime > 0)
            {
                IsTime = true;
                if (iTime == 0 || iTime > iNextTime)
                {
                    good = tTime;
                    iTime = iNextTime;
                }
            }
        }

        if(IsTime == false)
        {
            // If nothing is left today, the same slot times are tried tomorrow. For example, at
            // 21:30 with slots at 12:00 and 20:00 the result is tomorrow 12:00.
            for (int i = 0; i < info.time.timeinfo.Count; i++)
            {
                TimeInfo tInfo = info.time.timeinfo[i];
                if (tInfo.Hour == -1 || tInfo.Min == -1)
                    continue;
                DateTime tTime = new DateTime(now.Year, now.Month, now.Day, tInfo.Hour, tInfo.Min, 0);
                tTime = tTime.AddDays(1);
                int iNextTime = (int)tTime.Subtract(now).TotalSeconds;
                if (iNextTime > 0)
                {
                    IsTime = true;
                    if (iTime == 0 || iTime > iNextTime)
                    {
                        good = tTime;
                        iTime = iNextTime;
                    }
                }
            }
        }


		string str = string.Empty;
        if (IsTime)
        {
            str = Helper.IntToString(good.Hour, 2) + ":" + Helper.IntToString(good.Minute, 2);
            // String 100379 formats a start today and 100380 a start on another day, each with the
            // time as "HH:mm".
            if (now.Day == good.Day)
            {
                return string.Format(DataManager.Instance.GetString(100379), str);
            }
            else
            {
                return string.Format(DataManager.Instance.GetString(100380), str);
            }

            
        }

		return string.Empty;
		
    }
    /// <summary>
    /// 显示活动的次数 x/y
    ///  x为剩余次数， y为总次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetActiveMaxCount(int id)
    {
        int iNowCount = 0;
        ActiveInfo info = GetActiveByID(id);
        if (info == null)
        {
            if(LOG.LogError) Debug.LogError("未找到该活动 ID:" + id);
            return 0;
        }
        // Activity IDs are cast directly to ActiveType, so the enum values must match the
        // configured IDs.
        ActiveType type = (ActiveType)id;
        switch (type)
        {
            case ActiveType.Arena:
                {
                    // Arena uses add the purchases counted under "NewArenaBuyCount_Day" to the
                    // configured maximum.
                    iNowCount = info.MaxCount + PlayerManager.Instance.MainPlayer.GetIntData("NewArenaBuyCount_Day");
                }
                break;

            default:
                {
                    iNowCount = info.MaxCount;
                }
                break;
        }

        info = null;
        return iNowCount;
    }

    /// <summary>
    /// The configured maximum alone, without the arena purchase bonus that GetActiveMaxCount adds.
    /// </summary>
    public int GetActiveMaxCountWithOutVip(int id)
    {
        int iNowCount = 0;
        ActiveInfo info = GetActiveByID(id);
        if (info == null)
        {
            if (LOG.LogError) Debug.LogError("未找到该活动 ID:" + id);
            return 0;
        }
        else
         iNowCount = info.MaxCount;
        return iNowCount;
    }

    // 获取活动次数超文本字符串
    public string GetActiveCountStr(int id)
    {
        string str = string.Empty;
        ActiveInfo info = GetActiveByID(id);


        if (info == null)
        {
            return string.Empty;
        }

        int maxCount = 0;

        maxCount = GetActiveMaxCount(id);

        // Player data keyed by the activity's Script name holds the number of uses so far.
        int playerCount = PlayerManager.Instance.MainPlayer.GetIntData(info.Script);
        // A maximum of -1 shows fixed text from string 150637 instead of a count.
        if (maxCount == -1)
        {
            return DataManager.Instance.GetString(150637);
        }
        // The used count is capped at the maximum for display: 5 used of 3 shows "3/3", in red.
        if (playerCount >= maxCount)
        {
            str = maxCount.ToString() + "/" + maxCount.ToString();
        }
        else
        {
            str = playerCount.ToString() + "/" + maxCount.ToString();
        }

        if (playerCount < maxCount)
        {
            str = MyColor.GetColor(str, EMyColor.Green);
        }
        else
        {
            str = MyColor.GetColor(str, EMyColor.Red);
        }

        info = null;
        return str;
    }

    /// <summary>
    /// 显示达到的VIP等级以及可用次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetVipCountStr(int id)
    {
        string str = string.Empty;
        ActiveInfo info = GetActiveByID(id);
        // Uses past the regular maximum are counted as VIP uses. For example, with a maximum of 3,
        // 5 used and 4 VIP uses allowed, this gives "2/4" in green.
        int maxCount = GetActiveMaxCount(id);
        int playerCount = PlayerManager.Instance.MainPlayer.GetIntData(info.Script);

        // No text when the count is unlimited, when no VIP index is set, or when the VIP level
        // grants no extra uses.
        if (maxCount == -1 || info.VipIndex == 0)
        {
            return str;
        }
        else
        {
            int iVipCount = MyVip.GetVipCountByIndex(info.VipIndex);
            
            if (iVipCount <= 0)
            {
                return str;
            }
            int iUseCount = 0;


            if (playerCount > maxCount)
            {
                iUseCount = playerCount - maxCount;
            }

            str = DataManager.Instance.GetString(199003) + iUseCount + "/" + iVipCount;

            if (iUseCount < iVipCount)
            {
                str = MyColor.GetColor(str, EMyColor.Green);
            }
            else
            {
                str = MyColor.GetColor(str, EMyColor.Red);
            }


            info = null;
            return str;
        }
    }


    // 检查是否有红点提示
    public bool RedTip(ActiveInfo info)
    {
        if (info == null)
        {
            return false;
        }

        // Only the Arena type is checked for a red tip; every other type gives false.
        ActiveRedTip type = (ActiveRedTip)info.RedTipType;
        switch (type)
        {
            case ActiveRedTip.Arena:
                return UIArena.ChechRedTip();

            default:
                break;

        }



        return false;
    }

    /// <summary>
    /// Same check as the overload above, taking the type directly.
    /// </summary>
    public bool RedTip(ActiveRedTip type)
    {
        switch (type)
        {
            case ActiveRedTip.Arena:
                return UIArena.ChechRedTip();

            default:
                break;
        }

        return false;
    }

    // 刷新时间
    void FixedUpdate()
    {
        // 开始计时
        if (TimeGo)
        {
            // In FixedUpdate, Time.deltaTime gives the fixed step, so this counts down about one
            // second of game time.
            LoopTime -= Time.deltaTime;

            // 刷新
            if (LoopTime <= 0.01f)
            {
                if (RefreshTime.Count > 0)
                {
                    // At most one pending moment is handled per tick. After CheckActive has queued
                    // the new moments, the earliest entry is removed. That is the one that has
                    // just passed, unless the recheck queued an earlier one.
                    if (Global.ServerTime > RefreshTime[0])
                    {
                        CheckActive();
                        DelRefrshTime(RefreshTime[0]);
                        UIManager.Instance.ShowQAState();
                        DataManager.Instance.GetTimeActInfoRemind();
                       
                    }
                }
                LoopTime = 1f;
            }
        }
    }

    public bool Init()
    {
        return true;
    }
}
