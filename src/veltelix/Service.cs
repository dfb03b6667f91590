/*
 * Defines one int-backed enum that gives each named message a fixed numeric code. The codes are
 * grouped into numeric blocks by feature, not by the order the members are declared. Every member
 * sets its value explicitly, so moving or regrouping declarations changes no number. Casting works
 * both ways: (int)Service.LOGIN is 101, and (Service)5112 is Pvp_UseAction_Req. An int that no
 * member holds still casts to Service without error, but it matches no name.
 */
namespace veltelix
{
   // 以下对应LOGIC_PORT, 
    // c#中只能显式指定int整型，故暂时通过start/end段区分
    public enum Service
    {
        /// <summary>
        /// LOGIN opens the 100 block. Its only other members are CONNECT_EMPTY at 102 and
        /// loss_login at 103, and loss_login is declared further down, so reading by position does
        /// not show the whole block.
        /// </summary>
        LOGIN = 101, // 登出不作为请求的属性着重描述，故不单独列出

        //LOGIN
        CONNECT_EMPTY = 102,

        //LOGIN
        CREATE_ROLE = 201,
        /// <summary>
        /// TEAM_LOGIN at 202 closes the 200 block that CREATE_ROLE starts. The next member jumps to
        /// the 2000s, so a member declared after it is not numerically after it.
        /// </summary>
        TEAM_LOGIN = 202,
        /// <summary>
        /// These five members take 2001–2005 even though they sit among the login codes. A new
        /// member in the 2000s must avoid them, and the equipment block begins at 2101.
        /// </summary>
        nba_player_data_req = 2001,                  // //玩家信息获取接口请求 ,已完成
        nba_player_base_data = 2002,                 // //玩家信息获取接口响应,已完成
        nba_player_data_push = 2003,                 // //(服务器主动下发)玩家信息更新  NBA_PlayerData_Push,已完成
        NBA_ScheduleList_req = 2004, //获取赛程列表
        NBA_ScheduleDetail_req = 2005, //获取赛程详情 参数：赛程Id


        //NET
        loss_login = 103,

        // 以下对应3个di服

        Team_AttrChange = 301,

        //LOGIN
        Test = 302,

        /// <summary>
        /// TeamName is 303, and the next members are 305, 307, 308, 310 and 311, so no member here
        /// holds 304, 306 or 309.
        /// </summary>
        TeamName = 303,
        //改变球队名称(免费)
        OtherTeamBaseReq = 305,
        OtherTeamsBaseReq = 307,
        //请求替换球队名称资格
        ChangeTeamNameReq = 308,
        //修改球队图标
        ChangeTeamLogo = 310,
        //使用特殊的logo
        Special_TeamLogo_Req = 311,

        //获取引导数据
        Get_GuideReq = 321,
        //更新引导信息
        Update_GuideReq = 322,
        Update_PowerTips = 323,
        //封号
        Team_Banned = 325,
        //体力更新
        UpdateEnergyResp = 351,
        //距离体力下次更新时间
        NextUpdateEnergyTimeResp = 352,
        //踢下线
        Team_out_login = 328,

        /// <summary>
        /// ClientReadyReq at 391 is declared before AskVersion at 326 and Team_Daily_Reset_Module
        /// at 327. Since every value is written out, this order has no effect on the numbers.
        /// </summary>
        ClientReadyReq = 391,

        AskVersion = 326,

        Team_Daily_Reset_Module = 327,


        /// <summary>
        /// myPlayers_SimpleInfo starts the 400 block. The skill members at 419–422 that complete it
        /// are declared much later, and the lineup trio uses 451–453.
        /// </summary>
        myPlayers_SimpleInfo = 401,
        //球员标志
        Team_PlayerFlag = 402,
        //升级
        Player_UpgradeLevel = 405,
        //升星
        Player_UpgradeStar = 406,
        //添加球员
        Add_Player = 407,
        //签约球员
        Sign_Player = 408,
        //球探信息
        Scouts_Info = 1501,
        //使用球探
        Use_Scout = 1502,
        //使用特殊球探
        UseSpecial_Scout = 1503,
        //吃卡加经验
        Players_AddExp = 412,
        //强化技能
        Player_Upgrade_Skill = 413,
        //购买技能点
        Buy_SkillPoint = 414,
        //球员提升忠诚度
        Upgrade_PlayerLoyal = 416,
        //球员状态更新
        Update_PlayerStatus = 417,
        //球员最底价格更新
        Update_PlayerLowsetPrice = 418,
        //球员阵容更新
        Update_Lineup = 451,
        /// <summary>
        /// Nothing in the enum ties one member to another as a pair. Any pairing of these lineup
        /// codes lives in the code that sends or handles them.
        /// </summary>
        Request_Lineup = 452,
        Update_DefaultLineup = 453,
        //签约续约后发信息
        Player_ContractChange = 409,
        // 更改角色
        Player_ChangeRole = 423,
        Player_ShowRedTips = 424,
        //放回碎片后服务器推送
        Player_PlayerShard_Push = 425,
        /// <summary>
        /// Bag_Info begins the 500 block, which runs 501–505 without gaps. A new item member in
        /// this block must take a value not already held here.
        /// </summary>
        Bag_Info = 501,

        Use_ItemReq = 502,


        Items_ChangeResp = 503,
        Items_InfoReq = 504,
        SellItemReq = 505,

        /// <summary>
        /// The notice pair at 1601–1602 sits between the scout members at 1501–1503 and the
        /// RealTime_ members at 1701–1714.
        /// </summary>
        System_Notice = 1601,
        System_Notice_list = 1602,

        /// <summary>
        /// Equipment members run 2101–2109, then Item_Exchange at 2111, with 2112 and 2113 declared
        /// before it. No member holds 2110.
        /// </summary>
        Equip_PutOnReq = 2101,
        Equip_TakeOffReq = 2102,
        Equip_SellReq = 2103,
        BagEquip_UpgradeQualityReq = 2104,
        PlayerEquip_UpgradeQualityReq = 2105,
        BagEquip_UpgradeLevelReq = 2106,
        PlayerEquip_UpgradeLevelReq = 2107,
        Item_CompoundReq = 2108,
        Players_SimpleEquipsReq = 2109,
        //装备精炼获得经验
        Players_EquJinglianExp = 2112,
        //精练成功
        Players_EquJinglianGrade = 2113,


        Item_Exchange = 2111,

        /// <summary>
        /// The chat block uses 601–607 and then 610–612, so no member holds 608 or 609.
        /// </summary>
        Chat_send_world = 601,
        Chat_get_world = 602,
        Chat_send_league = 603,
        Chat_get_league = 604,
        Chat_send_private = 605,
        Chat_get_private = 606,
        Chat_get_black = 607,

        //会话
        Chat_send_all_private = 610, // 发送 
        Chat_receive_world = 611,
        Chat_receive_league = 612,

        /// <summary>
        /// League members fill 801–820 in order. The other League-named members use separate
        /// blocks: League_Zuling at 3101–3104, League_FuBen at 3201–3204 and LeaguePk at 3301–3307.
        /// </summary>
        League_list = 801,
        League_info = 802,
        League_create = 803,

        League_info_my = 804,
        //修改公会资料（资金，等级）
        League_updata_info = 805,
        //修改公会成员信息
        League_updata_memeber = 806,
        League_join = 807,
        League_applys = 808,
        League_apply_Accept = 809,
        League_apply_clear = 810,
        League_exit = 811,
        League_kickout = 812,
        League_name = 813,
        League_donate = 814,
        //更新公告和招募(公告和招募信息)
        League_Setting = 815,
        //球探申请审批通过
        League_applySucc = 816,

        League_note = 817,

        League_refuse = 818,
        //获取其他公会成员信息
        League_member_req = 819,
        //球队清公会
        League_clean_leagueid = 820,

        //副本功能,关卡信息（副本进度）
        League_FuBen_GuanKa = 3201,
        League_FuBen_XiaoHao = 3202,
        //讨价
        League_FuBen_TaoJiao = 3203,
        // 扫荡
        League_Fuben_SD = 3204,

        //主场对抗
        //主场对抗---报名询问
        LeaguePk_RegistAsk = 3301,
        //主场对抗---副本(主场信息),现在两个公会都报名过了才会有数据，在争夺期不报名的话会出项以上报名信息，没报名的情况不会请求这个
        LeaguePk_Info = 3302,
        //主场对抗 -- 选宠
        LeaguePk_ChoicePet = 3303,
        //主场对抗 -- 所有宠物信息
        LeaguePk_AllPetInfo = 3304,
        /// <summary>
        /// The two members after LeaguePk_AwardGive start with a lower-case l. C# names are
        /// case-sensitive, and so is Enum.Parse by default, so they must be written exactly as
        /// declared.
        /// </summary>
        LeaguePk_AwardGive = 3305,
        //主场对抗 -- 退出
        leaguePk_Exit = 3306,

        leaguePk_GetMyLeagueMemberInfo = 3307,

        //租赁
        League_Zuling_ALL = 3101,
        League_Zuling_Lend = 3102,
        League_Zuling_GoBack = 3103,
        League_Zuling_MyLend = 3104,

        SysEmail_req_list = 701, //信件列表
        SysEmail_req_templates = 702, // 信件内容
        SysEmail_push_state = 703, // 修改信件状态
        SysEmail_req_box = 704, //补发邮件信箱
        SysEmail_req_getgift = 705,
        SysEmail_push_new = 706,


        Shop_Info = 901,
        Shop_BuyItem = 902,
        Shop_Force_Refresh = 903,

        /// <summary>
        /// Instance members start at 4002 and skip 4004, so no member holds 4001 or 4004.
        /// </summary>
        Instance_req_level = 4002,
        Instance_req_entryPk = 4003,
        Instance_req_quickMatch = 4005,
        Instance_req_buyNum = 4006,
        Instance_GetAward_Req = 4007,

        //球星卡
        Star_player_info = 2201, //詳情
        Star_players_info = 2202, //列表
        Star_active = 2203, //激活
        Star_CloseDot = 2204, //关闭小红点
        Star_OpenDot = 2205, //打开小红点


        //选秀
        Draft_req_info = 1001,
        /// <summary>
        /// Draft members run 1001–1009. They are separate from the RealTime_ draft members at
        /// 1701–1714, which are declared much later.
        /// </summary>
        Draft_allMission_info = 1002,
        Draft_mission_info = 1003,
        Draft_refresh_mission = 1004,
        Draft_accept_mission = 1005,
        Draft_get_missionAward = 1006,
        Draft_giveup_mission = 1007,
        Draft_update_missionState = 1008,
        Draft_clear_cd = 1009,
        //pvp 竞技场
        Arena_info = 1101,
        /// <summary>
        /// Arena members fill 1101–1111 with no gaps, beginning with Arena_info at 1101.
        /// </summary>
        Arena_opponent_refresh = 1102,
        Arena_opponent_info = 1103,
        Arena_challenge = 1104,
        Arena_record = 1105,
        Arena_reset_num = 1106,
        Arena_top = 1107,
        Arena_log = 1108,
        Arena_reset_cd = 1109,
        Arena_lineup_save = 1110,
        Arena_get_Lineup = 1111,

        /// <summary>
        /// Misssion_InfoResp is spelled with three s's. Code that names it, or parses it from text,
        /// must use that spelling.
        /// </summary>
        Misssion_InfoResp = 1201,
        Mission_UpdateResp = 1202,


        /// <summary>
        /// The Receive_ members continue the 1200 block at 1203–1207. That block ends at 1207, and
        /// the Vip members start at 1301.
        /// </summary>
        Receive_Mission_RewardReq = 1203,
        Receive_Mission_EnergyResp = 1204,
        Receive_MonthCard_Resp = 1205,
        Receive_QuickMatchItemResp = 1206,
        Receive_SeasonCard_Resp = 1207,


        VipInfo_Resp = 1301,
        VipLevelUpdateResp = 1302,
        VipNumberUpdateResp = 1303,
        ExchangeEnergyResp = 1304,
        BatchExchangeMoneyFpReq = 1305,
        VipBuySalaryCapResp = 1306,

        /// <summary>
        /// Match members take 1401–1405. The two record members follow the start, end and interrupt
        /// trio.
        /// </summary>
        Match_Start = 1401,
        Match_End = 1402,
        Match_Interrupt = 1403,

        MatchRecordHisReq = 1404,
        MatchRecordReq = 1405,

        //冠军之路
        ChampionRoad_info = 4201,
        /// <summary>
        /// ChampionRoad_sweep at 4203 is declared last, after 4207, and no member holds 4204.
        /// </summary>
        ChampionRoad_teamInfo = 4202,
        ChampionRoad_getAward = 4205,
        ChampionRoad_reset = 4206,
        ChampionRoad_rankList = 4207,
        ChampionRoad_sweep = 4203,

        //交易
        //交易 - 交易操作
        Trade_Active_Player = 2301,//执行冻结等操作
        /// <summary>
        /// Trade codes fall into four runs, 2301–2302, 2311–2320, 2330–2333 and 2351–2354, one for
        /// each group marked by the comments.
        /// </summary>
        Trade_Change_PlayerPrice = 2302,//改变价格
        //交易 - 市场交易提交
        Trade_Publish_Info = 2311,//发布
        Trade_Update_Info = 2312,//更新
        Trade_Cancel_Info = 2313,//取消
        Trade_List_Info = 2314,//列表
        //交易 - 交易中的交易
        Trade_Send_TradeReq = 2315,//客户端向服务器发送交易请求
        Trade_Accept_TradeReq = 2316,//服务器返回客户端，接受交易请求
        Trade_Reject_TradeReq = 2317,//客户端拒绝交易
        Trade_Reject_TradePush = 2318,//拒绝交易时发送给对手
        Trade_Cancel_TradeReq = 2319,//客户端取消交易
        /// <summary>
        /// Trade_Cancle_TradePush is spelled Cancle, unlike Trade_Cancel_Info and
        /// Trade_Cancel_TradeReq. Lookups by name must use each spelling as written.
        /// </summary>
        Trade_Cancle_TradePush = 2320,//取消交易时发送给对手
        //交易 - 交易中的交易
        Trade_Room_ChangeReq = 2330,//交易房间内修改球员库或交易栏球员
        Trade_Room_ChangePush = 2331,//交易房间对手球员变动的推送
        Trade_Room_LockReq = 2332,//锁定交易
        Trade_Room_ConfirmReq = 2333,//确认交易

        //交易 - 市场交易查询
        Trade_Market_AddInfo = 2351,//挂牌
        Trade_Market_CancelInfo = 2352,//摘牌
        Trade_Market_ListInfo = 2353,//列表
        Trade_Market_Buy = 2354,// 买入


        //签到
        Activity_Sign = 360,
        //持续签到送大会员
        Activity_KeepingSign = 361,
        //跳月签到
        Activity_SkeepMonth = 362,
        //活动
        //获取活动列表
        Activity_OpenList_Req = 5001,
        //领取活动奖励
        Activity_GetAward_Req = 5002,
        //购买运营基金
        Activity_BuyOpenServiceFund_Req = 5003,
        /// <summary>
        /// Activity members run 5001–5016. The sign-in members declared just above them sit in the
        /// 300 block at 360–362.
        /// </summary>
        Activity_Change_Push = 5004,
        Activity_Close_Push = 5005,
        Activity_WeiChatChangeState = 5006,

        //限时抢礼包
        //实际函数名为 领取礼包
        Activity_LessTimeDrawSuperPlayerDraw = 5007,
        //获取礼包信息
        Activity_LessTimeDrawGetInfo = 5008,
        //获取幸运奖励
        Activity_LessTimeDrawGetLuckInfo = 5009,
        //报名
        Activity_LessTimeDrawRegist = 5010,
        //取消报名
        Activity_LessTimeDrawCancle = 5011,
        //推送幸运玩家
        Activity_LessTimeDrawPushLuck = 5013,

        //抽奖
        Activity_Lottery = 5014,
        //N个好礼
        Actitivy_StandActMain = 5015,
        /// <summary>
        /// These two members spell their prefix Actitivy, so a search for Activity_ misses 5015 and
        /// 5016.
        /// </summary>
        Actitivy_StandActGetAward = 5016,

        //为你代言
        Endorse_MyEndorseReq = 4301,
        /// <summary>
        /// Endorse members take 4301–4311, and no member holds 4306.
        /// </summary>
        Endorse_GetNewEndorseReq = 4302,
        Endorse_endorse = 4303,
        Endorse_SearchEndorse_Req = 4304,
        Endorse_StartRob_Req = 4305,
        Endorse_receiveHelp = 4307,
        Endorse_changeFormation = 4308,
        Endorse_robRecord_Req = 4309,
        Endorse_GetAward_Req = 4310,
        Endorse_HelpReq = 4311,
        // //选秀(实时)
        // 请求选秀信息
        RealTime_DraftInfo_Req = 1701,
        // 启动选秀监听状态
        RealTime_StartMonitorDraftState_Req = 1702,
        // 关闭选秀监听状态
        RealTime_StopMonitorDraftState_Req = 1703,
        // 监听选秀状态推送
        RealTime_DraftState_Push = 1704,
        // 加入选秀房间
        RealTime_JoinDraftRoom_Req = 1705,
        // 选秀房间成员推送
        RealTime_DraftRoomMember_Push = 1706,
        // 退出选秀房间
        RealTime_ExitDraftRoom_Req = 1707,
        // 选秀签选择阶段开始
        RealTime_StartDraftSign_Push = 1708,
        // 请求提交选秀签
        RealTime_SelectDraftSign_Req = 1709,
        // 选秀签提交推送
        RealTime_SelectDraftSign_Push = 1710,
        // 选秀球员选择阶段开始
        RealTime_StartSelectDraftProp_Push = 1711,
        // 选秀选择阶段结束(玩家选择完毕｜弃权｜十秒超时)
        RealTime_DraftSelectEnd_Push = 1712,
        // 请求选择选秀球员
        RealTime_StartSelectDraftProp_Req = 1713,
        // 购买选秀次数
        RealTime_BuyDraftNum_Req = 1714,

        /// <summary>
        /// The skill members at 419–422 fill the gap between Update_PlayerLowsetPrice at 418 and
        /// Player_ChangeRole at 423, even though they are declared far from both.
        /// </summary>
        Skill_Refresh = 419,//技能刷新
        Skill_ReplaceOld = 420,//保留或替换新技能
        Skill_CheckOldDate = 421,//查看旧技能
        Skill_ClearOldDate = 422,//清除旧技能


        //自由训练
        PlayerTraining_Info_Req = 4101, //更新迭代信息推送
        PlayerTraining_Sweep_Req = 4102, //更新迭代请求接口

        //PVP
        PVP_ActionReq = 5101,// 动作请求 下统一使用 Pvp_UseAction_Req
        /// <summary>
        /// The 5101–5115 block uses both the PVP_ and Pvp_ prefixes. Because names are
        /// case-sensitive, each member must be written with its own casing.
        /// </summary>
        PVP_Forward_Push = 5102,// 阵型更換
        PVP_GetLock_Req = 5103,// 上鎖
        PVP_ReleaseLock_Req = 5104,// 解鎖
        PVP_SaveActionReq = 5105,// 動作廣播
        PVP_PvpScoreReq = 5106,// 球員PVP評鑑廣播
        PVP_PvpPkEnd = 5107,//VIP玩家請求試看第二場
        PVP_MatchInfo_Req = 5110,//服务端推送操作信息
        Pvp_UpFrameCount_Req = 5111,//进入比赛确认
        Pvp_UseAction_Req = 5112,//玩家使用动作 动作值1位攻防轮换 =-4550修改成-1
        Pvp_OppUseAction_Push = 5113,//玩家使用动作 动作值1位攻防轮换 =-4550修改成-1
        Pvp_LastUseInsightTime = 5114,//剩余冥想时间
        Pvp_UseInsight = 5115,//冥想

        // 勾连赛（创建私人房间改队友）
        Pvp_invite = 5201, //为队友发起勾连比赛    
        Pvp_Accept = 5202, //玩家选择接受的通知
        Pvp_Reject = 5203, // 玩家选择拒绝
        Pvp_Reject_rev = 5204, // 拒绝通知
        Pvp_Reject_cancal = 5205, // 等待中取消
        Pvp_Reject_cancaled = 5206, //雙方確認時,玩家取消的通知
        Pvp_create_room = 5207, //玩家創建房間后的通知
        Pvp_tactic_select = 5208, //玩家戰術確認
        Pvp_tactic_ready = 5209, // 雙方確認后雙方應確認進入比賽房間(5201-5203確認后推送)
        Pvp_start_match = 5210, //雙方同時發起比賽請求 
        Pvp_end_match = 5211, // 比赛结束结算


        //獲取pvp直播資訊	5150 5151 5152
        PvpWatchMatchStartReq = 5150,
        /// <summary>
        /// PvpWatchMatchStartReq and these two fill 5150–5152, well above Pvp_UseInsight at 5115 in
        /// the same 5100 block.
        /// </summary>
        PvpWatchMatchEndReq = 5151,
        PvpMatchUpdateResp = 5152,


        //多人比赛相关
        //获取多人比赛的基础信息 包括最高评分最高排名以及最高奖励
        Pvp_Multiple_getBaseInfo = 5301,
        //玩家一进入这个界面服务器会推送一个弹出界面，让玩家选择播报到指定界面 
        Pvp_Multiple_getAlertLogin = 5302,
        /// <summary>
        /// Pvp_Multiple_ members fill 5301–5316 with no gaps, ending with Pvp_Multiple_Empty.
        /// </summary>
        Pvp_Multiple_getAlertChoiceTx = 5303,
        //玩家点击报名 
        Pvp_Multiple_regist = 5304,
        //报名成功后会立马推送一个界面让玩家选择战术  
        Pvp_Multiple_choiceTx = 5305,
        //请求某一轮的比赛结果界面
        Pvp_Multiple_pkRoundInfo = 5306,
        //请求比赛. 返回本轮的比赛结果 
        Pvp_Multiple_pkStart = 5307,
        //比赛结束  
        Pvp_Multiple_pkEnd = 5308,
        //请求单场比赛的详细信息
        Pvp_Multiple_singlePkInfo = 5309,
        //更换阵容   
        Pvp_Multiple_changeLineUp = 5310,
        Pvp_Multiple_getLineUp = 5311,
        Pvp_Multiple_pkRoundStart = 5312,
        Pvp_Multiple_pkRoundEnd = 5313,
        Pvp_Multiple_getOtherTeamInfo = 5314,
        //进入排名界面
        Pvp_Multiple_getRankInfo = 5315,
        Pvp_Multiple_Empty = 5316,
        //新赛事
        //进入主界面
        TOUR_MainInfo = 5401,
        //获取当前赛事奖励    
        TOUR_OpenDivisionGift = 5402,
        //比赛
        TOUR_Batch = 5403,
        //整场比赛 
        TOUR_BatchAll = 5404,
        //购买pk次数
        TOUR_BuyPkCount = 5405,
        //重置 
        TOUR_ResetProgress = 5406,

        /// <summary>
        /// Friend members run 1801–1810. MY_Friend_search at 1810 uses an upper-case MY, unlike the
        /// other nine.
        /// </summary>
        My_Friend_list = 1801,//好友列表
        My_Friend_apply_req = 1802,//发送一条好友请求
        My_Friend_agree_req = 1803,//同意玩家的好友请求
        My_Friend_refuse_req = 1804,//拒绝好友请求
        My_Friend_del_req = 1805,//删除好友
        My_Friend_viewinfo_req = 1806,//查看玩家信息
        My_Friend_change_push = 1807,//新的好友请求推送
        My_Friend_addBlack_req = 1808,//增加一个玩家到黑名单
        My_Friend_delBlack_req = 1809,//从黑名单解除一个玩家
        MY_Friend_search = 1810,//查询玩家


        /// <summary>
        /// The honor members here take 1901–1903. The Honor_ members at 5601–5603 form a separate
        /// block.
        /// </summary>
        Team_Honors_list = 1901,

        Team_Honor_change_push = 1902,//荣誉推送，如团队数据变化，符合条件的可以点击领取，客户端更新一次列表

        Team_Honor_getaward_req = 1903,//领取数据


        //竞猜活动
        GuessGame_GuessInfoList = 5501,//比赛列表，服务器推送完了以后会推送一遍
        /// <summary>
        /// GuessGame members take 5501–5504, and the Honor_ block follows at 5601.
        /// </summary>
        GuessGame_GuessSetMsgFpAndFk = 5502,//玩家竞猜
        GuessGame_GuessSetMsgFp = 5503,//请求选手球队剩余可以竞猜的次数
        GuessGame_GuessInfo = 5504,//请求比赛信息

        //自选荣誉
        Honor_HonorBaseInfo = 5601,//玩家荣誉信息
        /// <summary>
        /// These two members close the enum at 5602 and 5603. A member added after them without an
        /// explicit value would implicitly take 5604, one more than the member before it.
        /// </summary>
        Honor_UseTeamProp = 5602,//手册道具使用
        Honor_UseTeamPropSoon = 5603,//手册道具直接拿卡
    }
}
